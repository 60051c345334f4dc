/*
 * Holds one consent record that ties a person, an account and a merchant record to a payment
 * arrangement: amount bounds, a day count, a start and end date, a payment schedule and a status,
 * all exposed as plain properties for COM clients. The constructor sets each amount to zero, the
 * two range dates and the two audit dates to today, and each string to empty. ConsentID and
 * AccountID are left at the language default of zero. String setters map null to empty, while
 * numeric and date setters store any value without range checks.
 */
using System;

namespace ValviVex
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class EP_Consent
	{
		public EP_Consent()
		{
			m_PersonID = 0;
			m_MerchRec = 0;
			m_ReferenceID = "";
			m_ConsentType = "";
			// The amounts are single-precision floats, so a value such as 0.1 is stored
			// approximately and sums built from these fields can differ by small fractions.
			m_MinAmount = 0.0F;
			m_MaxAmount = 0.0F;
			m_Days = 0;
			m_StartDate = DateTime.Today;
			// EndDate starts equal to StartDate, so a new consent spans a single day until a
			// caller changes it; neither setter checks the order of the two dates.
			m_EndDate = DateTime.Today;
			m_ServiceDesc = "";
			m_Status = "";
			m_TotalAmount = 0.0F;
			m_NoPayments = 0;
			m_Period = 0;
			m_PaymentAmount = 0.0F;
			m_LastPayment = 0.0F;
			m_CreateDate = DateTime.Today;
			m_DateLastChanged = DateTime.Today;
			m_LastChangedBy = "";
		}

		/// <summary>
		/// The constructor does not set this field; as an int it starts at 0, the same value given
		/// to the assigned identifiers.
		/// </summary>
		private int m_ConsentID;
		public int ConsentID
		{
			get { return m_ConsentID; }
			set { m_ConsentID = value; }
		}


		private int m_AccountID;
		public int AccountID
		{
			get { return m_AccountID; }
			set { m_AccountID = value; }
		}

		private int m_PersonID;
		public int PersonID
		{
			get { return m_PersonID; }
			set { m_PersonID = value; }
		}

		private int m_MerchRec;
		public int MerchRec
		{
			get { return m_MerchRec; }
			set { m_MerchRec = value; }
		}

		private string m_ReferenceID;
		public string ReferenceID
		{
			get { return m_ReferenceID; }
			set { if(value == null) m_ReferenceID = ""; else { m_ReferenceID = value; }}
		}

		private string m_ConsentType;
		public string ConsentType
		{
			get { return m_ConsentType; }
			set { if(value == null) m_ConsentType = ""; else { m_ConsentType = value; }}
		}

		/// <summary>
		/// MinAmount and MaxAmount are set independently, and neither setter checks that MinAmount
		/// stays at or below MaxAmount.
		/// </summary>
		private float m_MinAmount;
		public float MinAmount
		{
			get { return m_MinAmount; }
			set { m_MinAmount = value; }
		}

		private float m_MaxAmount;
		public float MaxAmount
		{
			get { return m_MaxAmount; }
			set { m_MaxAmount = value; }
		}

		private int m_Days;
		public int Days
		{
			get { return m_Days; }
			set { m_Days = value; }
		}

		private DateTime m_StartDate;
		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}
		
		private DateTime m_EndDate;
		public DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; }
		}

		private string m_ServiceDesc;
		public string ServiceDesc
		{
			get { return m_ServiceDesc; }
			set { if(value == null) m_ServiceDesc = ""; else { m_ServiceDesc = value; }}
		}

		private string m_Status;
		public string Status
		{
			get { return m_Status; }
			set { if(value == null) m_Status = ""; else { m_Status = value; }}
		}

		private float m_TotalAmount;
		public float TotalAmount
		{
			get { return m_TotalAmount; }
			set { m_TotalAmount = value; }
		}

		private int m_NoPayments;
		public int NoPayments
		{
			get { return m_NoPayments; }
			set { m_NoPayments = value; }
		}

		private int m_Period;
		public int Period
		{
			get { return m_Period; }
			set { m_Period = value; }
		}

		private float m_PaymentAmount;
		public float PaymentAmount
		{
			get { return m_PaymentAmount; }
			set { m_PaymentAmount = value; }
		}

		private float m_LastPayment;
		public float LastPayment
		{
			get { return m_LastPayment; }
			set { m_LastPayment = value; }
		}

		private DateTime m_CreateDate;
		public DateTime CreateDate
		{
			get { return m_CreateDate; }
			set { m_CreateDate = value; }
		}

		private DateTime m_DateLastChanged;
		public DateTime DateLastChanged
		{
			get { return m_DateLastChanged; }
			set { m_DateLastChanged = value; }
		}

		private string m_LastChangedBy;
		public string LastChangedBy
		{
			get { return m_LastChangedBy; }
			set { if(value == null) m_LastChangedBy = ""; else { m_LastChangedBy = value; }}
		}

	}
}
