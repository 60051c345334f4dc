/*
 * Holds one payment transaction: account and customer names, address, contact details, card data,
 * date and time, authorization and status codes, amount add-ons as strings, identifiers and audit
 * fields, plus a nested SettleDetails. The constructor first runs clear() to reset most fields
 * through their setters, then creates SETTLE_DETAILS. Every string setter maps null to empty and
 * stores other values unchanged, with no trimming or character replacement.
 */
using System;

namespace ValviVex
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Transaction
	{
		public Transaction()
		{
			// clear() does not touch SETTLE_DETAILS, so creating it here is the step that gives a
			// new Transaction a non-null one; the two calls do not depend on each other's order.
			clear();
			SETTLE_DETAILS = new SettleDetails();
		}

		/// <summary>
		/// Private and called only from the constructor. It writes through the properties, so any
		/// rule a setter applies also runs during the reset. It zeroes RECNO, MERCH_REC and
		/// ACCOUNTID and empties the strings it names.
		/// </summary>
		private void clear()
		{
			RECNO = 0;
			ACCT_LAST_NAME = "";
			ACCT_FIRST_NAME = "";
			CUST_LAST_NAME = "";
			CUST_FIRST_NAME = "";
			ADDRESS = "";
			ZIP = "";
			ACCT_NO = "";
			EXP_DATE = "";
			TXN_DATE = "";
			TXN_TIME = "";
			TXN_AUTH = "";
			TXN_CODE = "";
			STATUS = "";
			REF_ID = "";
			MERCH_REC = 0;
			CARD_TYPE = "";
			SALE_TAX = "";
			SURCHARGE = "";
			CASHBACK = "";
			ACCOUNTID = 0;
			SERVER = "";
			TIP = "";
			PAYMENT_TYPE = "";
		}

		public void setSettleDetails(SettleDetails SETTLE_DETAILS)
		{
			return;
		}

		private SettleDetails m_SETTLE_DETAILS;
		public SettleDetails SETTLE_DETAILS
		{
			get { return m_SETTLE_DETAILS; }
			// Swapping null for a new SettleDetails keeps the getter non-null, so callers can read
			// SETTLE_DETAILS.AMOUNT and similar members without a null check.
			set { if(value == null) m_SETTLE_DETAILS = new SettleDetails(); else m_SETTLE_DETAILS = value; }
		}

		private int m_RECNO;
		public int RECNO
		{
			get { return m_RECNO; }
			set { m_RECNO = value; }
		}

		/// <summary>
		/// Unlike in SettleInfo, this setter neither trims nor replaces apostrophes, so " O'Neil"
		/// is stored exactly as given; the same holds for ACCT_FIRST_NAME.
		/// </summary>
		private string m_ACCT_LAST_NAME;
		public string ACCT_LAST_NAME
		{
			get { return m_ACCT_LAST_NAME; }
			set { if(value == null) m_ACCT_LAST_NAME = ""; else { m_ACCT_LAST_NAME= value; }}
		}
		
		private string m_ACCT_FIRST_NAME;
		public string ACCT_FIRST_NAME
		{
			get { return m_ACCT_FIRST_NAME; }
			set { if(value == null) m_ACCT_FIRST_NAME = ""; else { m_ACCT_FIRST_NAME= value; }}
		}

		private string m_CUST_LAST_NAME;
		public string CUST_LAST_NAME
		{
			get { return m_CUST_LAST_NAME; }
			set { if(value == null) m_CUST_LAST_NAME = ""; else { m_CUST_LAST_NAME= value; }}
		}

		private string m_CUST_FIRST_NAME;
		public string CUST_FIRST_NAME
		{
			get { return m_CUST_FIRST_NAME; }
			set { if(value == null) m_CUST_FIRST_NAME = ""; else { m_CUST_FIRST_NAME = value; }}
		}

		private string m_ADDRESS;
		public string ADDRESS
		{
			get { return m_ADDRESS; }
			set { if(value == null) m_ADDRESS = ""; else { m_ADDRESS= value; }}
		}

		private string m_ZIP;
		public string ZIP
		{
			get { return m_ZIP; }
			set { if(value == null) m_ZIP = ""; else {m_ZIP = value; }}
		}

		/// <summary>
		/// clear() does not reset this field, so EMAIL reads null on a new instance until it is
		/// set; PHONE below behaves the same way.
		/// </summary>
		private string m_EMAIL;
		public string EMAIL
		{
			get { return m_EMAIL; }
			set { if(value == null) m_EMAIL = ""; else { m_EMAIL= value; }}
		}

		private string m_PHONE;
		public string PHONE
		{
			get { return m_PHONE; }
			set { if(value == null) m_PHONE = ""; else { m_PHONE= value; }}
		}

		private string m_ACCT_NO;
		public string ACCT_NO
		{
			get { return m_ACCT_NO; }
			set { if(value == null) m_ACCT_NO = ""; else { m_ACCT_NO = value; }}
		}

		/// <summary>
		/// ACCOUNTID and MERCH_REC are plain ints set to 0 by clear(); their setters keep any
		/// value, including negative ones.
		/// </summary>
		private int m_ACCOUNTID;
		public int ACCOUNTID
		{
			get{ return m_ACCOUNTID; }
			set { m_ACCOUNTID = value; }
		}

		private string m_EXP_DATE;
		public string EXP_DATE
		{
			get { return m_EXP_DATE; }
			set { if(value == null) m_EXP_DATE = ""; else { m_EXP_DATE= value; }}
		}

		private string m_TXN_DATE;
		public string TXN_DATE
		{
			get { return m_TXN_DATE; }
			set { if(value == null) m_TXN_DATE = ""; else { m_TXN_DATE = value; }}
		}

		private string m_TXN_TIME;
		public string TXN_TIME
		{
			get { return m_TXN_TIME; }
			set { if(value == null) m_TXN_TIME = "";
				else
				{ m_TXN_TIME= value; }}
		}
	
		private string m_TXN_AUTH;
		public string TXN_AUTH
		{
			get { return m_TXN_AUTH; }
			set { if(value == null) m_TXN_AUTH = ""; else { m_TXN_AUTH= value; }}
		}

		private string m_TXN_CODE;
		public string TXN_CODE
		{
			get { return m_TXN_CODE; }
			set { if(value == null) m_TXN_CODE = ""; else { m_TXN_CODE= value; }}
		}

		private string m_STATUS;
		public string STATUS
		{
			get { return m_STATUS; }
			set { if(value == null) m_STATUS = "";
				else
				{ m_STATUS= value; }}
		}

		private string m_REF_ID;
		public string REF_ID
		{
			get { return m_REF_ID; }
			set { if(value == null) m_REF_ID = ""; else { m_REF_ID= value; }}
		}

		private int m_MERCH_REC;
		public int MERCH_REC
		{
			get { return m_MERCH_REC; }
			set {  m_MERCH_REC= value; }
		}

		private string m_CARD_TYPE;
		public string CARD_TYPE
		{
			get { return m_CARD_TYPE; }
			set { if(value == null) m_CARD_TYPE = ""; else { m_CARD_TYPE= value; }}
		}

		private string m_SALE_TAX;
		public string SALE_TAX
		{
			get { return m_SALE_TAX; }
			set { if(value == null) m_SALE_TAX = ""; else { m_SALE_TAX= value; }}
		}

		private string m_SURCHARGE;
		public string SURCHARGE
		{
			get { return m_SURCHARGE; }
			set { if(value == null) m_SURCHARGE = ""; else { m_SURCHARGE= value; }}
		}

		private string m_CASHBACK;
		public string CASHBACK
		{
			get { return m_CASHBACK; }
			set { if(value == null) m_CASHBACK = ""; else { m_CASHBACK= value; }}
		}

		private string m_SERVER;
		public string SERVER
		{
			get { return m_SERVER; }
			set { if(value == null) m_SERVER = ""; else { m_SERVER= value; }}
		}

		private string m_TIP;
		public string TIP
		{
			get { return m_TIP; }
			set { if(value == null) m_TIP = ""; else { m_TIP= value; }}
		}

		private string m_PAYMENT_TYPE;
		public string PAYMENT_TYPE
		{
			get { return m_PAYMENT_TYPE; }
			set { if(value == null) m_PAYMENT_TYPE = ""; else { m_PAYMENT_TYPE= value; }}
		}

		/// <summary>
		/// The constructor sets neither this date nor LastChangedBy, so on a new instance they read
		/// DateTime.MinValue and null.
		/// </summary>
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
			set { if(value == null) m_LastChangedBy = ""; else { m_LastChangedBy= value; }}
		}
	}
}
