/*
 * Holds the table name and column names of MERCHANT_LOCATIONS as strings. Each property starts at
 * its default name and resets to it when set to null, empty or blank text; any other value is kept
 * exactly as given. The AutoDual class interface exposes these properties to COM clients.
 */
using System;
namespace ValviVex.dbscheme
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class DB_MERCHANT_LOCATIONS
	{
		
		public DB_MERCHANT_LOCATIONS()
		{
			m_TABLE = "MERCHANT_LOCATIONS";
			m_LOCATION_ID = "LOCATION_ID";
			m_MERCH_RECNO = "MERCH_REC";
			m_LOCATION = "LOCATION";
			m_ADDRESS = "ADDRESS";
			m_CITY = "CITY";
			m_STATE = "STATE";
			m_ZIP = "ZIP";
			m_PHONE = "PHONE";
			m_EMAIL = "EMAIL";
		}
		
		private string m_TABLE;
		public string TABLE
		{
			get
			{
				return m_TABLE;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_TABLE = "MERCHANT_LOCATIONS";
				else
				{
					m_TABLE = value;
				}
			}
		}
		
		private string m_LOCATION_ID;
		public string LOCATION_ID
		{
			get
			{
				return m_LOCATION_ID;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_LOCATION_ID = "LOCATION_ID";
				else
				{
					m_LOCATION_ID = value;
				}
			}
		}
		
		private string m_MERCH_RECNO;
		/// <summary>
		/// Unlike the other properties, this default differs from the property name: it reads
		/// "MERCH_REC". A blank assignment also restores "MERCH_REC", so the constructor and the
		/// setter must be changed together.
		/// </summary>
		public string MERCH_RECNO
		{
			get
			{
				return m_MERCH_RECNO;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_MERCH_RECNO = "MERCH_REC";
				else
				{
					m_MERCH_RECNO = value;
				}
			}
		}
		
		private string m_LOCATION;
		public string LOCATION
		{
			get
			{
				return m_LOCATION;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_LOCATION = "LOCATION";
				else
				{
					m_LOCATION = value;
				}
			}
		}
		
		private string m_ADDRESS;
		public string ADDRESS
		{
			get
			{
				return m_ADDRESS;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_ADDRESS = "ADDRESS";
				else
				{
					m_ADDRESS = value;
				}
			}
		}
		
		private string m_CITY;
		public string CITY
		{
			get
			{
				return m_CITY;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_CITY = "CITY";
				else
				{
					m_CITY = value;
				}
			}
		}
		
		private string m_STATE;
		public string STATE
		{
			get
			{
				return m_STATE;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_STATE = "STATE";
				else
				{
					m_STATE = value;
				}
			}
		}
		
		private string m_ZIP;
		public string ZIP
		{
			get
			{
				return m_ZIP;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_ZIP = "ZIP";
				else
				{
					m_ZIP = value;
				}
			}
		}
		
		private string m_PHONE;
		public string PHONE
		{
			get
			{
				return m_PHONE;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_PHONE = "PHONE";
				else
				{
					m_PHONE = value;
				}
			}
		}
		
		private string m_EMAIL;
		/// <summary>
		/// PHONE and EMAIL hold column names, not contact details, and nothing here validates their
		/// format.
		/// </summary>
		public string EMAIL
		{
			get
			{
				return m_EMAIL;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_EMAIL = "EMAIL";
				else
				{
					m_EMAIL = value;
				}
			}
		}
	}
}
