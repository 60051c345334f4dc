/*
 * Describes one transaction as reported in a settlement: account holder names, card number,
 * expiry, date, time, authorization, code, card type and amount add-ons, plus a nested
 * SettleDetails. The constructor only creates SETTLE_DETAILS, so the string properties read null
 * until they are set and RECNO reads 0. Setters map null to empty, and the two name setters also
 * trim the value and swap characters. All values are stored as text, with no parsing.
 */
using System;

namespace ValviVex
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SettleInfo
	{
		public SettleInfo()
		{
			// Assigned through the setter, which also swaps null for a new SettleDetails, so
			// SETTLE_DETAILS never reads null after construction.
			SETTLE_DETAILS = new SettleDetails();
		}

		public void setSettleDetails(SettleDetails SETTLE_DETAILS)
		{
			return;
		}

		private SettleDetails m_SETTLE_DETAILS;
		public SettleDetails SETTLE_DETAILS
		{
			get { return m_SETTLE_DETAILS; }
			set { if(value == null) m_SETTLE_DETAILS = new SettleDetails(); else m_SETTLE_DETAILS = value; }
		}

		private int m_RECNO;
		public int RECNO
		{
			get { return m_RECNO; }
			set { m_RECNO = value; }
		}

		private string m_ACCT_LAST_NAME;
		public string ACCT_LAST_NAME
		{
			get { return m_ACCT_LAST_NAME; }
			// Trims outer whitespace, then replaces each apostrophe with a backtick: "  O'Neil "
			// is stored as "O`Neil". ACCT_FIRST_NAME below applies the same steps.
			set { if(value == null) m_ACCT_LAST_NAME = "";
				else
				{ m_ACCT_LAST_NAME= value.Trim().Replace("'","`"); }}
		}


		
		private string m_ACCT_FIRST_NAME;
		public string ACCT_FIRST_NAME
		{
			get { return m_ACCT_FIRST_NAME; }
			set { if(value == null) m_ACCT_FIRST_NAME = "";
				else
				{ m_ACCT_FIRST_NAME= value.Trim().Replace("'","`"); }}
		}

		
		private string m_ACCT_NO;
		public string ACCT_NO
		{
			get { return m_ACCT_NO; }
			set { if(value == null) m_ACCT_NO = ""; else { m_ACCT_NO = value; }}
		}

		private string m_EXP_DATE;
		public string EXP_DATE
		{
			get { return m_EXP_DATE; }
			set { if(value == null) m_EXP_DATE = ""; else { m_EXP_DATE = value; }}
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


	}
}
