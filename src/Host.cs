/*
 * Host holds the connection settings for one host: a name, a gateway port, dial-up and HTTP flags,
 * retry and timeout counts, serial line parameters, and three append-only lists of URLs, baud
 * rates and phone numbers. The full constructor sets the scalar settings and creates the three
 * lists. The parameterless constructor leaves the lists null, so a caller using it must assign
 * URL, BaudRate and PhoneNumber before reading them. Parity, data bits and stop bits can only be
 * set through setSerialConfig, after construction. Equality and hashing depend only on the name
 * and gateway port.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using Org.Mentalis.Security;

namespace ValviVex
{
	public class Host
	{
		private string _Name;
		private int _GatewayPort;
		private bool _DialupEnabled;

		private bool _HttpEnabled;
		/// <summary>
		/// HttpPrimary is the only field with an initializer, so it is true under either
		/// constructor until a caller sets it.
		/// </summary>
		private bool _HttpPrimary = true;

		private int _DialAttempts;
		private int _DataTimeout;
		private int _CarrierTimeout;

		private int _DataBits;
		private System.IO.Ports.Parity _Parity;
		private System.IO.Ports.StopBits _StopBits;

		public string Name
		{
			get { return _Name; }
		}
		public int GatewayPort
		{
			get { return _GatewayPort; }
		}
		public bool DialupEnabled
		{
			get { return _DialupEnabled; }
		}

		public bool HttpEnabled
		{
			get { return _HttpEnabled; }
		}

		public bool HttpPrimary
		{
			get { return _HttpPrimary; }
			set { _HttpPrimary = value; }
		}

		public int DialAttempts
		{
			get { return _DialAttempts; }
			set { _DialAttempts = value; }
		}
		public int DataTimeout
		{
			get { return _DataTimeout; }
			set { _DataTimeout = value; }
		}
		public int CarrierTimeout
		{
			get { return _CarrierTimeout; }
			set { _CarrierTimeout = value; }
		}

		public int DataBits
		{
			get { return _DataBits; }
		}
		public System.IO.Ports.Parity Parity
		{
			get { return _Parity; }
		}
		public System.IO.Ports.StopBits StopBits
		{
			get { return _StopBits; }
		}

		public class URLList
		{
			private List<string> urlList = new List<string>();

			public void Add( string strURL )
			{
				urlList.Add( strURL );
			}

			/// <summary>
			/// An index at or past the end returns null instead of throwing. A negative index is
			/// not checked and reaches the List indexer, which throws ArgumentOutOfRangeException.
			/// </summary>
			public string Get( int index )
			{
				string retURL = null;
				if(index < urlList.Count)
					retURL = urlList[index];
				return retURL;
			}

			public int Count()
			{
				return urlList.Count;
			}
		}

		public URLList URL;

		public class BaudRateList
		{
			private List<int> baudRateList = new List<int>();

			public void Add( int strBaudRate )
			{
				baudRateList.Add( strBaudRate );
			}

			/// <summary>
			/// An index at or past the end returns 0, the same value a stored zero would give, so
			/// callers that need to tell the two apart should compare against Count first.
			/// </summary>
			public int Get( int index )
			{
				int retBaudRate = 0;
				if(index < baudRateList.Count)
					retBaudRate = baudRateList[index];
				return retBaudRate;
			}

			public int Count()
			{
				return baudRateList.Count;
			}
		}

		public BaudRateList BaudRate;

		public class PhoneNumberList
		{
			private List<string> phoneNumberList = new List<string>();

			public void Add( string strPhoneNumber )
			{
				phoneNumberList.Add( strPhoneNumber );
			}

			public string Get( int index )
			{
				string retPhoneNumber = null;
				if(index < phoneNumberList.Count)
					retPhoneNumber = phoneNumberList[index];
				return retPhoneNumber;
			}

			public int Count()
			{
				return phoneNumberList.Count;
			}
		}

		public PhoneNumberList PhoneNumber;

		public Host()
		{ }

		/// <summary>
		/// Serial settings are not parameters here; call setSerialConfig afterwards, or DataBits
		/// stays 0 and Parity and StopBits keep their enum defaults.
		/// </summary>
		public Host( string name, int gatewayPort, bool dialupEnabled, bool httpEnabled,
		             int dialAttempts, int dataTimeout, int carrierTimeout )
		{
			_Name = name;
			_GatewayPort = gatewayPort;
			_DialupEnabled = dialupEnabled;
			_HttpEnabled = httpEnabled;
			_DialAttempts = dialAttempts;
			_DataTimeout = dataTimeout;
			_CarrierTimeout = carrierTimeout;
			BaudRate = new BaudRateList();
			URL = new URLList();
			PhoneNumber = new PhoneNumberList();
		}

		public void setSerialConfig( System.IO.Ports.Parity parity, int dataBits, System.IO.Ports.StopBits stopBits )
		{
			_Parity = parity;
			_DataBits = dataBits;
			_StopBits = stopBits;
		}

		/// <summary>
		/// Equality is decided by GetHashCode, so two hosts are equal when their name and gateway
		/// port produce the same hash.
		/// </summary>
		public override bool Equals( object obj )
		{
			return obj != null && GetHashCode() == obj.GetHashCode();
		}

		public override int GetHashCode()
		{
			// For example, name "Main" and port 8080 give the key "Main8080". A null name
			// concatenates as empty, giving "8080", so no exception is thrown.
			string uniqueName = _Name + _GatewayPort;
			return uniqueName.GetHashCode();
		}
	}
}
