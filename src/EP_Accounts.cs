using System;

namespace ValviVex
{
	/// <summary>
	/// AutoDual builds the COM vtable from the order of the public members, so reordering or
	/// inserting members changes the layout that early-bound clients were compiled against.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class EP_Accounts
	{
		public EP_Accounts()
		{
			m_AccountID = 0;
			m_PersonID = 0;
			m_MerchRec = 0;
			m_ExpDate = "";
			m_Address = "";
			m_ZIP = "";
			m_AcctNo = "";
			m_Account = "";
			m_IV = "";
			m_Email = "";
			// Payment_Type starts as "C" rather than empty, so a new record carries that code
			// until a caller overwrites it.
			m_Payment_Type = "C";
			// DateTime.Today is the local date at midnight, so both timestamps start with no
			// time-of-day part.
			m_CreateDate = DateTime.Today;
			m_DateLastChanged = DateTime.Today;
			m_LastChangedBy = "";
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

		private string m_ExpDate;
		public string ExpDate
		{
			get { return m_ExpDate; }
			set { if(value == null) m_ExpDate = ""; else { m_ExpDate = value; }}
		}

		private string m_Address;
		public string Address
		{
			set { if(value == null) m_Address = ""; else { m_Address = value; }}
			get { return m_Address; }
		}

		private string m_ZIP;
		public string ZIP
		{
			get { return m_ZIP; }
			set { if(value == null) m_ZIP = ""; else { m_ZIP = value; }}
		}

		private string m_AcctNo;
		public string AcctNo
		{
			get { return m_AcctNo; }
			set { if(value == null) m_AcctNo = ""; else { m_AcctNo = value; }}
		}

		private string m_Account;
		public string Account
		{
			get { return m_Account; }
			set { if(value == null) m_Account = ""; else { m_Account = value; }}
		}

		private string m_IV;
		public string IV
		{
			get { return m_IV; }
			set { if(value == null) m_IV = ""; else { m_IV = value; }}
		}

		private string m_Email;
		public string Email
		{
			get { return m_Email; }
			set { if(value == null) m_Email = ""; else { m_Email = value; }}
		}

		/// <summary>
		/// The constructor leaves this field unset, so Phone returns null until its setter runs;
		/// after any assignment it is never null.
		/// </summary>
		private string m_Phone;
		public string Phone
		{
			get { return m_Phone; }
			set { if(value == null) m_Phone = ""; else { m_Phone = value; }}
		}

		private string m_Payment_Type;
		public string Payment_Type
		{
			get { return m_Payment_Type; }
			set { if(value == null) m_Payment_Type = ""; else { m_Payment_Type = value; }}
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
