/*
 * Parses and rebuilds an 18-character fixed-width message header. The fields are type "60", a
 * 4-character destination, a 4-character source, one version character, one transaction-type
 * character, then 2-character transaction code, response code and filler. The parsing constructor
 * accepts only version '1' request headers that end in "00" and throws GENException for anything
 * else. The default constructor builds a blank request header instead. Callers change the
 * transaction type and codes through the get/set pairs and render the header with ToString, while
 * rmHeaderFromMsg returns the text that follows the header.
 */
using System;
using System.Text;

namespace ValviVex.evnerix.gen
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GENHeader
	{
		public const string TYPE_ID = "60";
		public const char VERSION = '1';
		public const char TXN_TYPE_REQUEST = '0';
		public const char TXN_TYPE_RESPONSE = '1';
		public const string FILLER = "00";
		private string type;
		private string destination;

		private string source;

		private char version;

		private char txnType;

		private string transactionCode;

		private string responseCode;

		private string filler;

		public GENHeader(string msg, ValviVex.tlog.TLog tlog)
		{
			// Everything from the first carriage return on is dropped, so the header must be on
			// the first line. A string shorter than 18 characters makes one of the Substring calls
			// below throw.
			int ipos = msg.IndexOf('\r');
			if (ipos != - 1)
				msg = msg.Substring(0, ipos - 0);

			type = msg.Substring(0, 2-0);
			if (!type.Equals(TYPE_ID))
			{
				throw new GENException("Message does not start with 60");
			}

			destination = msg.Substring(2, 6-2);
			tlog.debug(">> (GMRH) destination: " + destination, 3);

			source = msg.Substring(6, 10-6);
			tlog.debug(">> (GMRH) source: " + source, 3);

			version = msg[10];
			tlog.debug(">> (GMRH) version: " + version + " != " + VERSION, 3);
			if (version != VERSION)
			{
				throw new GENException("Message version is not " + VERSION);
			}

			txnType = msg[11];
			tlog.debug(">> (GMRH) txnType: " + txnType + " != " + TXN_TYPE_REQUEST, 3);
			if (txnType != TXN_TYPE_REQUEST)
			{
				throw new GENException("Can only process request messages.");
			}

			tlog.debug(">> (GMRH) type: " + txnType, 3);

			transactionCode = msg.Substring(12, 14-12);
			tlog.debug(">> (GMRH) transaction code: " + transactionCode, 3);

			responseCode = msg.Substring(14, 16-14);
			tlog.debug(">> (GMRH) response code: " + responseCode, 3);

			filler = msg.Substring(16, 18-16);
			if (!filler.Equals(FILLER))
			{
				throw new GENException("Message header does not end with 00");
			}
		}

		public GENHeader()
		{
			type = TYPE_ID;
			destination = "0000";
			source = "0000";
			version = '0';
			txnType = TXN_TYPE_REQUEST;
			transactionCode = FILLER;
			responseCode = FILLER;
			filler = FILLER;
		}

		public virtual char get_txnType()
		{
			return txnType;
		}

		public virtual void set_txnType(char txnType)
		{
			this.txnType = txnType;
		}

		public virtual string get_responseCode()
		{
			return responseCode;
		}

		public virtual void set_responseCode(string responseCode)
		{
			this.responseCode = responseCode;
		}

		public virtual string get_transactionCode()
		{
			return transactionCode;
		}

		public virtual void set_transactionCode(string transactionCode)
		{
			this.transactionCode = transactionCode;
		}

		/// <summary>
		/// Two-character codes, the same width as the transactionCode and responseCode slots.
		/// </summary>
		public static string RM_TXN_CODE_TXN_ERROR = "FI";
		public static string RM_TXN_CODE_INV_LIC_KEY = "KE";
		public static string RM_TXN_CODE_INV_MERCH_INFO = "ME";
		public static string RM_MODEM_TIMEOUT = "MT";
		public static string RM_MODEM_TIMEOUT_X = "MX";
		public static string RM_TXN_CODE_MODEM_TIMEOUT = "NE";
		public static string RM_TXN_CODE_MODEM_COMM_ERROR = "PO";
		public static string RM_TXN_CODE_TXN_OK = "00";

		/// <summary>
		/// Skips the fixed 18 header characters (2+4+4+1+1+2+2+2) and returns the rest of the
		/// message. A message shorter than 18 characters throws.
		/// </summary>
		public static string rmHeaderFromMsg(string msg)
		{
			return msg.Substring(18);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(type);
			// For a response the two address fields trade places. A header parsed from a request
			// and switched to TXN_TYPE_RESPONSE therefore writes the original source into the
			// destination slot.
			if (txnType == TXN_TYPE_RESPONSE)
			{
				sb.Append(source);
				sb.Append(destination);
			}
			else
			{
				sb.Append(destination);
				sb.Append(source);
			}
			sb.Append(version);
			sb.Append(txnType);
			sb.Append(transactionCode);
			sb.Append(responseCode);
			sb.Append(filler);
			return sb.ToString();
		}
	} // end GENHeader
} // end ValviVex.evnerix.gen
