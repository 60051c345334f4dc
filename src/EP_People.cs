/*
 * Holds one person linked to an account and a merchant record, with a first and last name, a
 * card-holder value stored as an int, and audit fields, for use by COM clients. The constructor
 * zeroes the ids and the card-holder value, sets both dates to today and each string to empty.
 * String setters turn null into empty, so no string property reads null.
 */
using System;

namespace ValviVex
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class EP_People
	{
		public EP_People()
		{
			m_PersonID = 0;
			m_AccountID = 0;
			m_MerchRec = 0;
			m_FirstName = "";
			m_LastName = "";
			m_CardHolder = 0;
			m_CreateDate = DateTime.Today;
			m_DateLastChanged = DateTime.Today;
			m_LastChangedBy = "";

		}

		private int m_PersonID;
		public int PersonID
		{
			get { return m_PersonID; }
			set { m_PersonID = value; }
		}

		private int m_AccountID;
		public int AccountID
		{
			get { return m_AccountID; }
			set { m_AccountID = value; }
		}
		
		private int m_MerchRec;
		public int MerchRec
		{
			get { return m_MerchRec; }
			set { m_MerchRec = value; }
		}

		private string m_FirstName;
		public string FirstName
		{
			get { return m_FirstName; }
			set { if(value == null) m_FirstName = ""; else { m_FirstName = value; }}
		}

		private string m_LastName;
		public string LastName
		{
			get { return m_LastName; }
			set { if(value == null) m_LastName = ""; else { m_LastName = value; }}
		}

		/// <summary>
		/// Stored as a plain int with no range check, so any value a caller assigns is kept as
		/// given.
		/// </summary>
		private int m_CardHolder;
		public int CardHolder
		{
			get { return m_CardHolder; }
			set { m_CardHolder = value; }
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
