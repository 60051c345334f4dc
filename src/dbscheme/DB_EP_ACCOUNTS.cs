/*
 * DB_EP_ACCOUNTS exposes sixteen string properties. The first defaults to "EP_ACCOUNTS" and each
 * of the other fifteen defaults to its own property name. Each setter restores that default when
 * given null, empty or whitespace, so a getter never returns null or blank. Any other value is
 * stored exactly as given, without trimming. The class is exposed to COM through an automatically
 * generated dual interface.
 */
using System;
using System.Runtime.InteropServices;  

namespace ValviVex.dbscheme
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DB_EP_ACCOUNTS
	{
		#region Private data members

		/// <summary>
		/// These fields hold names used to refer to the table and its fields, not row data.
		/// </summary>
		private string m_TABLE;
		private string m_ACCOUNTID;
		private string m_PERSONID;
		private string m_MERCHREC;
		private string m_EXP_DATE;
		private string m_ADDRESS;
		private string m_ZIP;
		private string m_ACCT_NO;
		private string m_ACCOUNT;
		private string m_IV;
		private string m_EMAIL;
		private string m_PHONE;
		private string m_PAYMENT_TYPE;
		private string m_CREATE_DATE;
		private string m_DATE_LAST_CHANGED;
		private string m_LAST_CHANGED_BY;

		#endregion

		/// <summary>
		/// The defaults set here match the setter fallbacks, so a fresh instance reads the same as
		/// one whose properties were all set to "".
		/// </summary>
		public DB_EP_ACCOUNTS()
		{
			m_TABLE = "EP_ACCOUNTS";
			m_ACCOUNTID = "ACCOUNTID";
			m_PERSONID = "PERSONID";
			m_MERCHREC = "MERCHREC";
			m_EXP_DATE = "EXP_DATE";
			m_ADDRESS = "ADDRESS";
			m_ZIP = "ZIP";
			m_ACCT_NO = "ACCT_NO";
			m_ACCOUNT = "ACCOUNT";
			m_IV = "IV";
			m_EMAIL = "EMAIL";
			m_PHONE = "PHONE";
			m_PAYMENT_TYPE = "PAYMENT_TYPE";	
			m_CREATE_DATE = "CREATE_DATE";
			m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
			m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
		}

		#region Public Properties

		/// <summary>
		/// Only TABLE defaults to a name that differs from its property; every other property
		/// defaults to its own name.
		/// </summary>
		public string TABLE
		{
			get { return m_TABLE; }
			set 
			{
				// For example, "   " trims to empty and reverts to the default, while " X " is
				// stored with its spaces intact.
				if(value == null || value.Trim().Equals(""))
					m_TABLE = "EP_ACCOUNTS";
				else
					m_TABLE = value;
			}
		}

		public string ACCOUNTID
		{
			get { return m_ACCOUNTID; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_ACCOUNTID = "ACCOUNTID";
				else
					m_ACCOUNTID = value;
			}
		}

		public string PERSONID
		{
			get { return m_PERSONID; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_PERSONID = "PERSONID";
				else
					m_PERSONID = value;
			}
		}

		public string MERCHREC
		{
			get { return m_MERCHREC; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_MERCHREC = "MERCHREC";
				else
					m_MERCHREC = value;
			}
		}

		public string EXP_DATE
		{
			get { return m_EXP_DATE; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_EXP_DATE = "EXP_DATE";
				else
					m_EXP_DATE = value;
			}
		}

		public string ADDRESS
		{
			get { return m_ADDRESS; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_ADDRESS = "ADDRESS";
				else
					m_ADDRESS = value;
			}
		}

		public string ZIP
		{
			get { return m_ZIP; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_ZIP = "ZIP";
				else
					m_ZIP = value;
			}
		}

		public string ACCT_NO
		{
			get { return m_ACCT_NO; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_ACCT_NO = "ACCT_NO";
				else
					m_ACCT_NO = value;
			}
		}

		public string ACCOUNT
		{
			get { return m_ACCOUNT; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_ACCOUNT = "ACCOUNT";
				else
					m_ACCOUNT = value;
			}
		}

		public string IV
		{
			get { return m_IV; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_IV = "IV";
				else
					m_IV = value;
			}
		}

		public string EMAIL
		{
			get { return m_EMAIL; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_EMAIL = "EMAIL";
				else
					m_EMAIL = value;
			}
		}

		public string PHONE
		{
			get { return m_PHONE; }
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_PHONE = "PHONE";
				else
					m_PHONE = value;
			}
		}
		public string PAYMENT_TYPE
		{
			get 
			{ 
				return m_PAYMENT_TYPE; 
			}
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_PAYMENT_TYPE = "PAYMENT_TYPE";
				else
					m_PAYMENT_TYPE = value;
			}
		}


		public string CREATE_DATE
		{
			get 
			{ 
				return m_CREATE_DATE; 
			}
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_CREATE_DATE = "CREATE_DATE";
				else
					m_CREATE_DATE = value;
			}
		}

		public string DATE_LAST_CHANGED
		{
			get 
			{ 
				return m_DATE_LAST_CHANGED; 
			}
			set 
			{
				if(value == null || value.Trim().Equals(""))
					m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
				else
					m_DATE_LAST_CHANGED = value;
			}
		}

		public string LAST_CHANGED_BY
		{
			get 
			{ 
				return m_LAST_CHANGED_BY; 
			}
			set 
			{
				// The same blank-reverts-to-default rule holds here, as it does for every property
				// in the class.
				if(value == null || value.Trim().Equals(""))
					m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
				else
					m_LAST_CHANGED_BY = value;
			}
		}
		#endregion
	}
}
