/*
 * Holds one object per database table type, all created in the constructor, and exposes each
 * through a property. Each setter swaps a null value for a new default instance, so no getter
 * returns null.
 */
using System.Runtime.InteropServices;

namespace ValviVex.dbscheme
{
	/// <summary>
	/// AutoDual generates a dual COM class interface from the public members, so adding, removing
	/// or reordering properties changes the interface that COM clients bind to.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Schema
	{
		private DB_BINTEST m_Bintest;
		private DB_CONNECTION_SETTINGS m_Connection_Settings;
		private DB_MERCHANT_SETTINGS m_Merchant_Settings;
		private DB_MERCHANT_LOCATIONS m_Merchant_Locations;
		private DB_MODEM_SETTINGS m_Modem_Settings;
		private DB_SETTLEMENT_DETAILS m_Settlement_Details;
		private DB_SETTLEMENT_HISTORY m_Settlement_History;
		private DB_TRANSACTION m_Transaction;
		private DB_EP_PEOPLE m_People;
		private DB_EP_ACCOUNTS m_Accounts;
		private DB_EP_CONSENT m_Consent;
		private DB_EP_SCHEDULE m_Schedule;
		private DB_ERRORS m_Errors;

		/// <summary>
		/// Creates every table object up front so each getter has a value before any setter runs; a
		/// new table field needs its own line here, or its getter returns null.
		/// </summary>
		public Schema()
		{
			m_Bintest = new DB_BINTEST();
			m_Connection_Settings = new DB_CONNECTION_SETTINGS();
			m_Merchant_Settings = new DB_MERCHANT_SETTINGS();
			m_Merchant_Locations = new DB_MERCHANT_LOCATIONS();
			m_Modem_Settings = new DB_MODEM_SETTINGS();
			m_Settlement_Details = new DB_SETTLEMENT_DETAILS();
			m_Settlement_History = new DB_SETTLEMENT_HISTORY();
			m_Transaction = new DB_TRANSACTION();
			m_People = new DB_EP_PEOPLE();
			m_Accounts = new DB_EP_ACCOUNTS();
			m_Consent = new DB_EP_CONSENT();
			m_Schedule = new DB_EP_SCHEDULE();
			m_Errors = new DB_ERRORS();
		}


		public DB_BINTEST BinTest
		{
			get
			{ return m_Bintest; }
			set
			{
				// Assigning null resets the table to a new default instance instead of storing
				// null; any other value replaces the current one.
				if (value == null)
					m_Bintest = new DB_BINTEST();
				else
				{
					m_Bintest = value;
				}
			}
		}


		public DB_CONNECTION_SETTINGS Connection_Settings
		{
			get
			{ return m_Connection_Settings; }
			set
			{
				if (value == null)
					m_Connection_Settings = new DB_CONNECTION_SETTINGS();
				else
				{
					m_Connection_Settings = value;
				}
			}
		}


		public DB_MERCHANT_SETTINGS Merchant_Settings
		{
			get
			{ return m_Merchant_Settings; }
			set
			{
				if (value == null)
					m_Merchant_Settings = new DB_MERCHANT_SETTINGS();
				else
				{
					m_Merchant_Settings = value;
				}
			}
		}


		public DB_MERCHANT_LOCATIONS Merchant_Locations
		{
			get
			{ return m_Merchant_Locations; }
			set
			{
				if (value == null)
					m_Merchant_Locations = new DB_MERCHANT_LOCATIONS();
				else
				{
					m_Merchant_Locations = value;
				}
			}
		}


		public DB_MODEM_SETTINGS Modem_Settings
		{
			get
			{ return m_Modem_Settings; }
			set
			{
				if (value == null)
					m_Modem_Settings = new DB_MODEM_SETTINGS();
				else
				{
					m_Modem_Settings = value;
				}
			}
		}


		public DB_SETTLEMENT_DETAILS Settlement_Details
		{
			get
			{ return m_Settlement_Details; }
			set
			{
				if (value == null)
					m_Settlement_Details = new DB_SETTLEMENT_DETAILS();
				else
				{
					m_Settlement_Details = value;
				}
			}
		}


		public DB_SETTLEMENT_HISTORY Settlement_History
		{
			get
			{ return m_Settlement_History; }
			set
			{
				if (value == null)
					m_Settlement_History = new DB_SETTLEMENT_HISTORY();
				else
				{
					m_Settlement_History = value;
				}
			}
		}


		public DB_TRANSACTION Transaction
		{
			get
			{ return m_Transaction; }
			set
			{
				// As with the other tables, a null value puts a new default transaction in place
				// of whatever instance was held before.
				if (value == null)
					m_Transaction = new DB_TRANSACTION();
				else
				{
					m_Transaction = value;
				}
			}
		}


		public DB_EP_PEOPLE People
		{
			get
			{ return m_People; }
			set
			{
				if (value == null)
					m_People = new DB_EP_PEOPLE();
				else
				{
					m_People = value;
				}
			}
		}


		public DB_EP_ACCOUNTS Accounts
		{
			get
			{ return m_Accounts; }
			set
			{
				if (value == null)
					m_Accounts = new DB_EP_ACCOUNTS();
				else
				{
					m_Accounts = value;
				}
			}
		}


		public DB_EP_CONSENT Consent
		{
			get
			{ return m_Consent; }
			set
			{
				if (value == null)
					m_Consent = new DB_EP_CONSENT();
				else
				{
					m_Consent = value;
				}
			}
		}


		public DB_EP_SCHEDULE Schedule
		{
			get
			{ return m_Schedule; }
			set
			{
				if (value == null)
					m_Schedule = new DB_EP_SCHEDULE();
				else
				{
					m_Schedule = value;
				}
			}
		}


		public DB_ERRORS Errors
		{
			get
			{ return m_Errors; }
			set
			{
				// A null value yields a new default instance, so assigning null cannot leave the
				// errors table unset.
				if (value == null)
					m_Errors = new DB_ERRORS();
				else
				{
					m_Errors = value;
				}
			}
		}

	}
}
