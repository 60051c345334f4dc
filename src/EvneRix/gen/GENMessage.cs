/*
 * Defines shared transaction code constants and parses a bracket-tagged message of the form
 * [code]value[code]value into a table of values keyed by field code. buildHeader wraps the raw
 * message in a GENHeader, buildMessage fills messageData from the same string, and both are
 * virtual so subclasses can replace either step. getFieldFromMsgByFC is a static lookup that reads
 * one field straight from a raw string without building a message.
 */
using System;
namespace ValviVex.evnerix.gen
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GENMessage
	{
		public const string GM_TXN_CODE_AUTH_CREDIT                 = "10";
		public const string GM_TXN_CODE_AUTH_DEBIT                  = "12";
		public const string GM_TXN_CODE_SETTLEMENT_HEADER           = "90";
		public const string GM_TXN_CODE_SETTLEMENT_PARAM            = "91";
		public const string GM_TXN_CODE_SETTLEMENT_PURCHASE         = "25";
		public const string GM_TXN_CODE_SETTLEMENT_RETURN_CREDIT    = "26";
		public const string GM_TXN_CODE_SETTLEMENT_DEBIT_RETURN     = "24";
		public const string GM_TXN_CODE_SETTLEMENT_DEBIT_SALE       = "21";
		public const string GM_TXN_CODE_SETTLEMENT_DEBIT_CASHBACK   = "22";
		public const string GM_TXN_CODE_SETTLEMENT_PRIOR_AUTH       = "30";
		public const string GM_TXN_CODE_TRAILER                     = "92";

        public static sbyte REQUESTED_ACI_NOT_CPS_CAP = (sbyte)'N';
        internal         sbyte REQUESTED_ACI_MASTERCARD_TIPS = (sbyte)'P';
        internal         sbyte REQUESTED_ACI_MASTERCARD_SIIP = (sbyte)'R';
        public static sbyte REQUESTED_ACI_CPS_CAP            = (sbyte)'Y';
        public static sbyte REQUESTED_ACI_CPS_CAP_MHL        = (sbyte)'P';
        public static sbyte REQUESTED_ACI_CPS_CAP_IAR        = (sbyte)'I';
        public static sbyte REQUESTED_ACI_RECURR_OR_INST     = (sbyte)'R';

        
        public const sbyte CD_CARD_HOLDER_ID_CODE        = (sbyte)'@';
        public const sbyte CD_CARD_HOLDER_ID_CODE_CNP    = (sbyte)'N';
        public const sbyte CD_CARD_HOLDER_ID_CODE_CP_AD  = (sbyte)'M';

		public             GENHeader ghdr;
		/// <summary>
		/// Field values keyed by field code, filled by buildMessage; a later call on the same
		/// object adds to the existing entries.
		/// </summary>
		protected System.Collections.Hashtable messageData = new System.Collections.Hashtable();

		/// <summary>
		/// Overriddable method that builds the message header
		/// </summary>
		virtual public void buildHeader(string msg, ValviVex.tlog.TLog tlog)
		{
			ghdr = new GENHeader(msg, tlog);
		}

		/// <summary>
		/// Overrideable method that splits the message into its fields
		/// </summary>
		virtual public void buildMessage(string msg, ValviVex.tlog.TLog tlog)
		{
			// Chop off any [CR]'s if they show up
			int i = msg.IndexOf((char)13);
			if(i != -1)
				msg = msg.Substring(0, i);

			// Parsing starts at index 19, so the first field code is whatever text lies between
			// index 19 and the first ']'.
			int start = 19;
			int len = msg.Length;
			string FC = null;
			for(i = 0; i < len; ++i)
			{
				char ch = msg[i];
				// A '[' ends the current value; if that code is already stored, the new value is
				// dropped and the first occurrence wins.
				if(ch == '[')
				{
					if(FC != null)
					{
						if(messageData.ContainsKey(FC) == false	)
							messageData.Add(FC, msg.Substring(start, (i - start)));

						FC = null;
						start = i + 1;
					}
				}
				else if(ch == ']')
				{
					FC = msg.Substring(start, (i - start));
					start = i + 1;
				}
				else if(ch == (char)0x0a) //'\n'
				{
					if(FC != null)
					{
						// Unlike the '[' branch, this Add is not guarded, so a code already stored
						// makes Hashtable throw ArgumentException.
						messageData.Add(FC, msg.Substring(start, (i - start)));
						FC = null;
						break;
					}
				}
			}

			// The last field has no closing '[', so its value runs to the end of the string.
			if(FC != null)
			{
				messageData.Add(FC, msg.Substring(start));
			}
		}

		// This one is used for returning back by FC
		public static string getFieldFromMsgByFC(string sRec, string sFC)
		{
			string sFCTag = "[" + sFC + "]";
			int iStart=0, iEnd=0;

			// Example: sRec "[A]12[B]34", sFC "A" finds the tag at 0, moves iStart to 3, finds the
			// next '[' at 5 and returns "12"; sFC "B" returns "34" from index 8 to the end.
			iStart = sRec.IndexOf(sFCTag);

			if (iStart == -1)
				return null;
			else 
			{
				iStart += sFCTag.Length;
				iEnd = sRec.IndexOf("[", iStart);
			
				if (iEnd == -1)
					return sRec.Substring(iStart);
				else
					return sRec.Substring(iStart, iEnd - iStart);
			}
		} 
	}
}
