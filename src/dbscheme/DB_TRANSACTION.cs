/*
 * Holds the table name and column names for transaction records as strings that a caller can
 * replace. The table defaults to SETTLEMENT_DETAILS, and each column defaults to the same text as
 * its property name, all set once in the constructor. Each property has a plain getter and a
 * setter that falls back to that same default when given null, empty or whitespace-only input, so
 * assigning a blank restores the default. The class holds no data rows and runs no queries.
 * AutoDual lets COM clients use it both as a class and through an interface.
 */
namespace ValviVex.dbscheme {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Transaction Scheme - default is Transaction Detail Table (TIP)
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)] // gives the COM variable two interfaces, inperface and class
    public class DB_TRANSACTION {
        /// <summary>
        /// Each field holds the text that the property of the same name returns. m_TABLE holds a
        /// table name and the others each hold one column name. Nothing else in the class reads or
        /// writes them.
        /// </summary>
        private string m_TABLE;
        private string m_RECNO;
        private string m_SEQ_NO;
        private string m_ACCT_LAST_NAME;
        private string m_ACCT_FIRST_NAME;
        private string m_ACCT_NO;
        private string m_ACCOUNTID;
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
        private string m_CUST_LAST_NAME;
        private string m_CUST_FIRST_NAME;
        private string m_STATUS;
        private string m_REF_ID;
        private string m_MERCH_REC;
        private string m_SERVER;
        private string m_TIP;
        private string m_IV;
        private string m_PAYMENT_TYPE;
        private string m_DATE_LAST_CHANGED;
        private string m_LAST_CHANGED_BY;

        /// <summary>
        /// Seeds every field with its default before any setter can run. Together with the blank
        /// checks in the setters, this means no getter ever returns null or a whitespace-only
        /// string.
        /// </summary>
        public DB_TRANSACTION() {
            m_TABLE = "SETTLEMENT_DETAILS";
            m_RECNO = "RECNO";
            m_SEQ_NO = "SEQ_NO";
            m_ACCT_LAST_NAME = "ACCT_LAST_NAME";
            m_ACCT_FIRST_NAME = "ACCT_FIRST_NAME";
            m_ACCT_NO = "ACCT_NO";
            m_ACCOUNTID = "ACCOUNTID";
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
            m_CUST_LAST_NAME = "CUST_LAST_NAME";
            m_CUST_FIRST_NAME = "CUST_FIRST_NAME";
            m_STATUS = "STATUS";
            m_REF_ID = "REF_ID";
            m_MERCH_REC = "MERCH_REC";
            m_SERVER = "SERVER";
            m_TIP = "TIP";
            m_IV = "IV";
            m_PAYMENT_TYPE = "PAYMENT_TYPE";
            m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
            m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
        }

        /// <summary>
        /// The only mapping that names a table rather than a column. Process.SettleByList writes
        /// [SETTLEMENT_DETAILS] and [STATUS] directly into its count query, so changing TABLE or
        /// STATUS here does not change that query.
        /// </summary>
        public string TABLE {
            get {return m_TABLE;}
            set {
                // The trimmed copy is used only for this test. A kept value is stored as given.
                // For example, "  " becomes "SETTLEMENT_DETAILS", but " TXN " is stored as " TXN "
                // with its spaces.
                if (value == null || value.Trim().Equals(""))
                    m_TABLE = "SETTLEMENT_DETAILS";
                else
                    m_TABLE = value;
            }
        }
        /// <summary>
        /// Same fallback rule as TABLE. A blank value resets this property to "RECNO". Any other
        /// text is kept, and nothing checks that it names a real column.
        /// </summary>
        public string RECNO {
            get {return m_RECNO;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_RECNO = "RECNO";
                else
                    m_RECNO = value;
            }
        }
        public string SEQ_NO {
            get {return m_SEQ_NO;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_SEQ_NO = "SEQ_NO";
                else
                    m_SEQ_NO = value;
            }
        }
        public string ACCT_LAST_NAME {
            get {return m_ACCT_LAST_NAME;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_ACCT_LAST_NAME = "ACCT_LAST_NAME";
                else
                    m_ACCT_LAST_NAME = value;
            }
        }
        public string ACCT_FIRST_NAME {
            get {return m_ACCT_FIRST_NAME;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_ACCT_FIRST_NAME = "ACCT_FIRST_NAME";
                else
                    m_ACCT_FIRST_NAME = value;
            }
        }
        public string ACCT_NO {
            get {return m_ACCT_NO;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_ACCT_NO = "ACCT_NO";
                else
                    m_ACCT_NO = value;
            }
        }
        public string ACCOUNTID {
            get {return m_ACCOUNTID;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_ACCOUNTID = "ACCOUNTID";
                else
                    m_ACCOUNTID = value;
            }
        }
        public string EXP_DATE {
            get {return m_EXP_DATE;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_EXP_DATE = "EXP_DATE";
                else
                    m_EXP_DATE = value;
            }
        }
        /// <summary>
        /// Only the column name is stored here, not the amount itself. Whatever format the amount
        /// values take is decided by the code that reads and writes the rows.
        /// </summary>
        public string AMOUNT {
            get {return m_AMOUNT;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_AMOUNT = "AMOUNT";
                else
                    m_AMOUNT = value;
            }
        }
        public string TXN_DATE {
            get {return m_TXN_DATE;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_TXN_DATE = "TXN_DATE";
                else
                    m_TXN_DATE = value;
            }
        }
        public string TXN_TIME {
            get {return m_TXN_TIME;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_TXN_TIME = "TXN_TIME";
                else
                    m_TXN_TIME = value;
            }
        }
        public string TXN_CODE {
            get {return m_TXN_CODE;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_TXN_CODE = "TXN_CODE";
                else
                    m_TXN_CODE = value;
            }
        }
        public string AUTH_RESP {
            get {return m_AUTH_RESP;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_AUTH_RESP = "AUTH_RESP";
                else
                    m_AUTH_RESP = value;
            }
        }
        public string AUTH_MSG {
            get {return m_AUTH_MSG;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_AUTH_MSG = "AUTH_MSG";
                else
                    m_AUTH_MSG = value;
            }
        }
        /// <summary>
        /// No setter compares its value with the other properties. Nothing stops BATCH_NO and
        /// another property, for example SEQ_NO, from naming the same column.
        /// </summary>
        public string BATCH_NO {
            get {return m_BATCH_NO;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_BATCH_NO = "BATCH_NO";
                else
                    m_BATCH_NO = value;
            }
        }
        public string CARD_TYPE {
            get {return m_CARD_TYPE;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_CARD_TYPE = "CARD_TYPE";
                else
                    m_CARD_TYPE = value;
            }
        }
        public string SALE_TAX {
            get {return m_SALE_TAX;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_SALE_TAX = "SALE_TAX";
                else
                    m_SALE_TAX = value;
            }
        }
        public string SURCHARGE {
            get {return m_SURCHARGE;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_SURCHARGE = "SURCHARGE";
                else
                    m_SURCHARGE = value;
            }
        }
        public string CASHBACK {
            get {return m_CASHBACK;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_CASHBACK = "CASHBACK";
                else
                    m_CASHBACK = value;
            }
        }
        public string CUST_LAST_NAME {
            get {return m_CUST_LAST_NAME;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_CUST_LAST_NAME = "CUST_LAST_NAME";
                else
                    m_CUST_LAST_NAME = value;
            }
        }
        public string CUST_FIRST_NAME {
            get {return m_CUST_FIRST_NAME;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_CUST_FIRST_NAME = "CUST_FIRST_NAME";
                else
                    m_CUST_FIRST_NAME = value;
            }
        }
        /// <summary>
        /// Process.SettleByList matches the literal 'OPEN' against a column named [STATUS] and
        /// passes "OPEN" to listTransactions. If STATUS is renamed here, that query still uses the
        /// literal name.
        /// </summary>
        public string STATUS {
            get {return m_STATUS;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_STATUS = "STATUS";
                else
                    m_STATUS = value;
            }
        }
        public string REF_ID {
            get {return m_REF_ID;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_REF_ID = "REF_ID";
                else
                    m_REF_ID = value;
            }
        }
        public string MERCH_REC {
            get {return m_MERCH_REC;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_MERCH_REC = "MERCH_REC";
                else
                    m_MERCH_REC = value;
            }
        }
        public string SERVER {
            get {return m_SERVER;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_SERVER = "SERVER";
                else
                    m_SERVER = value;
            }
        }
        public string TIP {
            get {return m_TIP;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_TIP = "TIP";
                else
                    m_TIP = value;
            }
        }
        public string IV {
            get {return m_IV;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_IV = "IV";
                else
                    m_IV = value;
            }
        }
        /// <summary>
        /// Process.updateAuthInfo2 sets PAYMENT_TYPE to "C" on the Transaction objects it builds.
        /// This property maps only the name of the column and has no effect on that value.
        /// </summary>
        public string PAYMENT_TYPE {
            get {return m_PAYMENT_TYPE;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_PAYMENT_TYPE = "PAYMENT_TYPE";
                else
                    m_PAYMENT_TYPE = value;
            }
        }
        public string DATE_LAST_CHANGED {
            get {return m_DATE_LAST_CHANGED;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
                else
                    m_DATE_LAST_CHANGED = value;
            }
        }
        /// <summary>
        /// The last mapping. Like the others, it falls back to its own name when set blank, so a
        /// set followed by a get never gives an empty result.
        /// </summary>
        public string LAST_CHANGED_BY {
            get {return m_LAST_CHANGED_BY;}
            set {
                if (value == null || value.Trim().Equals(""))
                    m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
                else
                    m_LAST_CHANGED_BY = value;
            }
        }
    }
}
