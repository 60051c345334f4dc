/*
 * Holds the name of a settlement-details table and the names of its seventeen columns as strings
 * that a caller may replace. Every field starts out as its own name in the constructor. Every
 * setter puts that default back when given null, an empty string or only whitespace, so no
 * property ever returns null or a blank name. Missing XML documentation warnings (1591) are
 * switched off for the file and switched back on at its end.
 */
#pragma warning disable 1591

namespace ValviVex.dbscheme {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// AutoDual makes COM generate a class interface from the public members, with both dispatch
    /// and vtable entries. Adding, removing or reordering properties therefore changes the layout
    /// that COM clients bind to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DB_SETTLEMENT_DETAILS {
		/// <summary>
		/// Table name; each field after it holds one column name, kept separate so that one can be
		/// renamed without touching the rest.
		/// </summary>
		private string m_TABLE;
		
		private string m_RECNO;
		
		private string m_SEQ_NO;
		
		private string m_ACCT_LAST_NAME;
		
		private string m_ACCT_FIRST_NAME;
		
		private string m_ACCT_NO;
		
		private string m_EXP_DATE;
		
		private string m_AMOUNT;
		
		private string m_TXN_DATE;
		
		private string m_TXN_TIME;
		
		private string m_TXN_CODE;
		
		private string m_AUTH_RESP;
		
		private string m_AUTH_MSG;
		
		private string m_BATCH_NO;
		
		private string m_CARD_TYPE;
		
		private string m_SALE_TAX;
		
		private string m_SURCHARGE;
		
		private string m_CASHBACK;

        /// <summary>
        /// Sets each field to the text of its own name, which is also the value its setter falls
        /// back to. If a default changes here, the matching setter must change too, or a blank
        /// assignment would bring back a different name.
        /// </summary>
        public DB_SETTLEMENT_DETAILS () {
            m_TABLE = "SETTLEMENT_DETAILS";
			m_RECNO = "RECNO";
			m_SEQ_NO = "SEQ_NO";
			m_ACCT_LAST_NAME = "ACCT_LAST_NAME";
			m_ACCT_FIRST_NAME = "ACCT_FIRST_NAME";
			m_ACCT_NO = "ACCT_NO";
			m_EXP_DATE = "EXP_DATE";
			m_AMOUNT = "AMOUNT";
			m_TXN_DATE = "TXN_DATE";
			m_TXN_TIME = "TXN_TIME";
			m_TXN_CODE = "TXN_CODE";
			m_AUTH_RESP = "AUTH_RESP";
			m_AUTH_MSG = "AUTH_MSG";
			m_BATCH_NO = "BATCH_NO";
			m_CARD_TYPE = "CARD_TYPE";
			m_SALE_TAX = "SALE_TAX";
			m_SURCHARGE = "SURCHARGE";
			m_CASHBACK = "CASHBACK";
		}

        public string TABLE {
			get { 
				return m_TABLE;
			}
            set {
                // The null test comes first, so Trim is never called on null. Trim is used only
                // for the blank test: "  " falls back to "SETTLEMENT_DETAILS", while " X " is
                // stored with its spaces kept.
                if ((value == null) || value.Trim().Equals("")) {
                    m_TABLE = "SETTLEMENT_DETAILS";
                }
                else {
                    m_TABLE = value;
                }
			}
		}

        public string RECNO {
			get { 
				return m_RECNO;
			}
            set {
                // Same rule as TABLE: null, "" or whitespace restores "RECNO", and any other text
                // is stored as given.
                if ((value == null) || value.Trim().Equals("")) {
                    m_RECNO = "RECNO";
                }
                else {
                    m_RECNO = value;
                }
			}
		}

        public string SEQ_NO {
			get { 
				return m_SEQ_NO;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_SEQ_NO = "SEQ_NO";
                }
                else {
                    m_SEQ_NO = value;
                }
			}
		}

        public string ACCT_LAST_NAME {
			get { 
				return m_ACCT_LAST_NAME;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_ACCT_LAST_NAME = "ACCT_LAST_NAME";
                }
                else {
                    m_ACCT_LAST_NAME = value;
                }
			}
		}

        public string ACCT_FIRST_NAME {
			get { 
				return m_ACCT_FIRST_NAME;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_ACCT_FIRST_NAME = "ACCT_FIRST_NAME";
                }
                else {
                    m_ACCT_FIRST_NAME = value;
                }
			}
		}

        public string ACCT_NO {
			get { 
				return m_ACCT_NO;
			}
            set {
                // Any non-blank text is accepted as the column name; nothing checks that it names
                // a real column.
                if ((value == null) || value.Trim().Equals("")) {
                    m_ACCT_NO = "ACCT_NO";
                }
                else {
                    m_ACCT_NO = value;
                }
			}
		}

        public string EXP_DATE {
			get { 
				return m_EXP_DATE;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_EXP_DATE = "EXP_DATE";
                }
                else {
                    m_EXP_DATE = value;
                }
			}
		}

        public string AMOUNT {
			get { 
				return m_AMOUNT;
			}
            set {
                // The value is a column name, not an amount; blank input restores "AMOUNT".
                if ((value == null) || value.Trim().Equals("")) {
                    m_AMOUNT = "AMOUNT";
                }
                else {
                    m_AMOUNT = value;
                }
			}
		}

        public string TXN_DATE {
			get { 
				return m_TXN_DATE;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_TXN_DATE = "TXN_DATE";
                }
                else {
                    m_TXN_DATE = value;
                }
			}
		}

        public string TXN_TIME {
			get { 
				return m_TXN_TIME;
			}
            set {
                // Blank input restores "TXN_TIME", so the getter keeps returning a usable name
                // after a bad assignment.
                if ((value == null) || value.Trim().Equals("")) {
                    m_TXN_TIME = "TXN_TIME";
                }
                else {
                    m_TXN_TIME = value;
                }
			}
		}

        public string TXN_CODE {
			get { 
				return m_TXN_CODE;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_TXN_CODE = "TXN_CODE";
                }
                else {
                    m_TXN_CODE = value;
                }
			}
		}

        public string AUTH_RESP {
			get { 
				return m_AUTH_RESP;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_AUTH_RESP = "AUTH_RESP";
                }
                else {
                    m_AUTH_RESP = value;
                }
			}
		}

        public string AUTH_MSG {
			get { 
				return m_AUTH_MSG;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_AUTH_MSG = "AUTH_MSG";
                }
                else {
                    m_AUTH_MSG = value;
                }
			}
		}

        public string BATCH_NO {
			get { 
				return m_BATCH_NO;
			}
            set {
                // Same fallback rule; "BATCH_NO" is restored on null or whitespace.
                if ((value == null) || value.Trim().Equals("")) {
                    m_BATCH_NO = "BATCH_NO";
                }
                else {
                    m_BATCH_NO = value;
                }
			}
		}

        public string CARD_TYPE {
			get { 
				return m_CARD_TYPE;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_CARD_TYPE = "CARD_TYPE";
                }
                else {
                    m_CARD_TYPE = value;
                }
			}
		}

        public string SALE_TAX {
			get { 
				return m_SALE_TAX;
			}
            set {
                if ((value == null) || value.Trim().Equals("")) {
                    m_SALE_TAX = "SALE_TAX";
                }
                else {
                    m_SALE_TAX = value;
                }
			}
		}

        public string SURCHARGE {
			get { 
				return m_SURCHARGE;
			}
            set {
                // Blank or null restores "SURCHARGE"; leading and trailing spaces of non-blank
                // input are kept.
                if ((value == null) || value.Trim().Equals("")) {
                    m_SURCHARGE = "SURCHARGE";
                }
                else {
                    m_SURCHARGE = value;
                }
			}
		}

        public string CASHBACK {
			get { 
				return m_CASHBACK;
			}
            set {
                // The last column follows the same rule as the rest: null or whitespace brings
                // back "CASHBACK".
                if ((value == null) || value.Trim().Equals("")) {
                    m_CASHBACK = "CASHBACK";
                }
                else {
                    m_CASHBACK = value;
                }
			}
		}
    }
}

#pragma warning restore 1591
