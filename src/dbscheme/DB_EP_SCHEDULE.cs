/*
 * Holds the table name and column names of EP_SCHEDULE as strings, so callers can read or override
 * them in one place. Each property starts as its own column name. Each setter turns a null, empty
 * or whitespace-only value back into that default, so no property ever reads as empty. Nonblank
 * values are stored exactly as given, surrounding spaces included. The AutoDual class interface
 * exposes these properties to COM clients.
 */
using System;
namespace ValviVex.dbscheme
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class DB_EP_SCHEDULE
	{
		
		/// <summary>
		/// Sets each field to the same text its setter falls back to, so a fresh instance and one
		/// reset with blank values read the same.
		/// </summary>
		public DB_EP_SCHEDULE()
		{
			m_TABLE = "EP_SCHEDULE";
			m_SCHEDRECNO = "SCHEDRECNO";
			m_SCHEDID = "SCHEDID";
			m_CONSENTID = "CONSENTID";
			m_MERCHREC = "MERCHREC";
			m_PAYMENT_NO = "PAYMENT_NO";
			m_SCHEDULE_DATE = "SCHEDULE_DATE";
			m_PAYMENT_DATE = "PAYMENT_DATE";
			m_AMOUNT = "AMOUNT";
			m_STATUS = "STATUS";
			m_CREATE_DATE = "CREATE_DATE";
			m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
			m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
		}
		
		private string m_TABLE;
		/// <summary>
		/// Setting null or "  " restores "EP_SCHEDULE", while setting "EP_SCHEDULE_TEST" stores
		/// that text unchanged.
		/// </summary>
		public string TABLE
		{
			get
			{
				return m_TABLE;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_TABLE = "EP_SCHEDULE";
				else
				{
					m_TABLE = value;
				}
			}
		}
		
		private string m_SCHEDRECNO;
		public string SCHEDRECNO
		{
			get
			{
				return m_SCHEDRECNO;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_SCHEDRECNO = "SCHEDRECNO";
				else
				{
					m_SCHEDRECNO = value;
				}
			}
		}
		
		private string m_SCHEDID;
		public string SCHEDID
		{
			get
			{
				return m_SCHEDID;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_SCHEDID = "SCHEDID";
				else
				{
					m_SCHEDID = value;
				}
			}
		}
		
		private string m_CONSENTID;
		public string CONSENTID
		{
			get
			{
				return m_CONSENTID;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_CONSENTID = "CONSENTID";
				else
				{
					m_CONSENTID = value;
				}
			}
		}
		
		private string m_MERCHREC;
		public string MERCHREC
		{
			get
			{
				return m_MERCHREC;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_MERCHREC = "MERCHREC";
				else
				{
					m_MERCHREC = value;
				}
			}
		}
		
		private string m_PAYMENT_NO;
		/// <summary>
		/// Holds the column name "PAYMENT_NO" itself, not a payment number; every property here
		/// likewise holds a name, not a value.
		/// </summary>
		public string PAYMENT_NO
		{
			get
			{
				return m_PAYMENT_NO;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_PAYMENT_NO = "PAYMENT_NO";
				else
				{
					m_PAYMENT_NO = value;
				}
			}
		}
		
		private string m_SCHEDULE_DATE;
		/// <summary>
		/// Date columns are names only, and no date value or format is checked anywhere in this
		/// class.
		/// </summary>
		public string SCHEDULE_DATE
		{
			get
			{
				return m_SCHEDULE_DATE;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_SCHEDULE_DATE = "SCHEDULE_DATE";
				else
				{
					m_SCHEDULE_DATE = value;
				}
			}
		}
		
		private string m_PAYMENT_DATE;
		public string PAYMENT_DATE
		{
			get
			{
				return m_PAYMENT_DATE;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_PAYMENT_DATE = "PAYMENT_DATE";
				else
				{
					m_PAYMENT_DATE = value;
				}
			}
		}
		
		private string m_AMOUNT;
		public string AMOUNT
		{
			get
			{
				return m_AMOUNT;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_AMOUNT = "AMOUNT";
				else
				{
					m_AMOUNT = value;
				}
			}
		}
		
		private string m_STATUS;
		public string STATUS
		{
			get
			{
				return m_STATUS;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_STATUS = "STATUS";
				else
				{
					m_STATUS = value;
				}
			}
		}
		
		private string m_CREATE_DATE;
		public string CREATE_DATE
		{
			get
			{
				return m_CREATE_DATE;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_CREATE_DATE = "CREATE_DATE";
				else
				{
					m_CREATE_DATE = value;
				}
			}
		}
		
		private string m_DATE_LAST_CHANGED;
		public string DATE_LAST_CHANGED
		{
			get
			{
				return m_DATE_LAST_CHANGED;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
				else
				{
					m_DATE_LAST_CHANGED = value;
				}
			}
		}
		
		private string m_LAST_CHANGED_BY;
		public string LAST_CHANGED_BY
		{
			get
			{
				return m_LAST_CHANGED_BY;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
				else
				{
					m_LAST_CHANGED_BY = value;
				}
			}
		}
	}
}
