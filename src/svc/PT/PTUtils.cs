using System;
using System.Runtime.InteropServices;

namespace ValviVex.svc.PT
{
    /// <summary>
    /// Utility methods for PayTrust
    /// </summary>
    [ComVisible(false)] 
	public class PTUtils
	{
        /// <summary>
        /// Right justify the string
        /// </summary>
        /// <param name="sInStr">Input string to justify</param>
        /// <param name="sLeadChar">Character to do the right justify</param>
        /// <param name="iTotalLen">Total length to compute for the right justify</param>
        /// <returns>Right justified string</returns>
        public static string fmtRightJustify( string sInStr, string sLeadChar, int iTotalLen )
        {
            string sOutStr = "";

            // Compute the amount of leading characters
            int iLeadLen = iTotalLen - sInStr.Length;

            for ( int i = 0; i < iLeadLen; i++ )
            {
                // The whole sLeadChar is appended on each pass, so a multi-character value yields
                // more than iTotalLen characters.
                sOutStr += sLeadChar;
            }

            sOutStr += sInStr;

            return sOutStr;

        } // fmtRightJustify()

        /// <summary>
        /// Left justify the string
        /// </summary>
        /// <param name="sInStr">Input string to justify</param>
        /// <param name="sTrailChar">Character to do the left justify</param>
        /// <param name="iTotalLen">Total length to compute for the left justify</param>
        /// <returns>Left justified string</returns>
        public static string fmtLeftJustify( string sInStr, string sTrailChar, int iTotalLen )
        {
            string sOutStr = sInStr;

            // Longer inputs come back unchanged. For example, "AB", " ", 4 gives "AB  ".
            for ( int iLen = sOutStr.Length; iLen < iTotalLen; iLen++ )
            {
                sOutStr += sTrailChar;
            }

            return sOutStr;

        } // fmtLeftJustify()

        public static void fmtGENAmount(VString vsAmount)
        {
            string sAmount = vsAmount._s();
            // The amount is in minor units, so "12345" becomes "123.45". A one-character value is
            // padded first, so "5" gives "0.05". Two digits get no leading zero ("12" gives
            // ".12"), and an empty string gives ".00".
            if (sAmount.Length < 2)
                sAmount = "00" + sAmount;

            sAmount = sAmount.Substring(0, sAmount.Length - 2) + "." + sAmount.Substring( sAmount.Length - 2 ) ;

            vsAmount.s_(sAmount);

        }

        public static string fmtTaxAmount(VString vsAmount, int len)
        {
            // get first the string
            string sAmount =vsAmount._s();
            string sLeadingCh="";
            // handle if the slot in the input for tax_amounts is empty
            if ((null==sAmount) || (sAmount.Equals("")))
                sAmount = "0.00";

            for (int i = 0; i < (len - sAmount.Length); i++)
                sLeadingCh = sLeadingCh + "0";

            sAmount = sLeadingCh + sAmount;

            return sAmount;

        }

        /// <summary>
        /// Format transaction sequence number
        /// </summary>
        /// <returns>Formatted transaction sequence number</returns>
        public static string fmtTxnSeqNum( int iTxnSeqNum )
        {
            string sTxnSeqNum = "";

            // Pads to at least three digits: 7 gives "007", 42 gives "042", and 1234 stays "1234".
            // Negative numbers get no padding.
            if ( iTxnSeqNum >= 0 && iTxnSeqNum < 10 )
                sTxnSeqNum = "00";

            if ( iTxnSeqNum >= 10 && iTxnSeqNum < 100 )
                sTxnSeqNum = "0";

            if ( iTxnSeqNum >= 100 )
                sTxnSeqNum = "";

            sTxnSeqNum = sTxnSeqNum + iTxnSeqNum.ToString();

            return sTxnSeqNum;

        } // fmtTxnSeqNum()

        public static void fmtDebitTxnSeqNum(VString seqno)
        {
            string s = seqno._s();
            
            // Zero-padded to six digits, so "42" gives "000042". Longer numbers are not truncated,
            // and non-numeric text throws FormatException.
            int i = Convert.ToInt32(s);
    
            seqno.s_(i.ToString("000000"));
        }

        public static string map_PT_EDS_V_ADS(
            sbyte bEntryDataSrc
        )
        {
            string bVAcctDataSrc = null;

            // '3' maps to "D" and '4' to "H"; '2' and every other code map to "@".
            switch ( bEntryDataSrc )
            {
                case ( sbyte ) ('3'):
                    bVAcctDataSrc = "D";
                    break;
                case ( sbyte ) ('4'):
                    bVAcctDataSrc = "H";
                    break;
                case ( sbyte ) ('2'):
                    bVAcctDataSrc = "@";
                    break;
                default:
                    bVAcctDataSrc = "@";
                    break;
            }

            return bVAcctDataSrc;

        } // map_PT_EDS_V_ADS()

        public static string map_V_ADS_PT_EDS(
            sbyte bAcctDataSrc
        )
        {
            string bEntryDataSrc = null;

            // This reverses map_PT_EDS_V_ADS, except that 'T' also maps to "3" and unknown codes
            // give "1". Round trips are therefore not exact for those codes.
            switch ( bAcctDataSrc )
            {
                case ( sbyte ) ('D'):
                    bEntryDataSrc = "3";
                    break;
                case ( sbyte ) ('H'):
                    bEntryDataSrc = "4";
                    break;
                case ( sbyte ) ('T'):
                    bEntryDataSrc = "3";
                    break;
                case ( sbyte ) ('@'):
                    bEntryDataSrc = "2";
                    break;
                default:
                    bEntryDataSrc = "1";
                    break; // No value is defined in PayTrust
            }

            return bEntryDataSrc;

        } // map_V_ADS_PT_EDS()
    }
}
