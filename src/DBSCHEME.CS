using System.Web;

namespace ValviVex
{
    namespace dbscheme
    {
        public class DB_INFO
        {
            public DB_INFO()
            {
            }
            public string TABLE;
        }

        public class DB_MERCHANT_SETTINGS : DB_INFO
        {
            public DB_MERCHANT_SETTINGS()
            {
                TABLE = "EP_Merchant_Settings";
                INVNO = "InvNo";
                MERCHNUMBER = "MerchantNumber";
                MERCHDESCR = "Merchant_Description";
                LKEY_1 = "Lkey1";
                LKEY_2 = "Lkey2";
                REGKEY = "RegKey";
                SETTLEMODE = "Settle_Mode";
                CUTTIME = "Cut_Time";
                DDA_ACCT = "DDA_Account";
                BANK_BRANCH = "Bank_Branch";
                TRACEINIT = "TraceInit";
                ACCESSCODE = "AccessCode";
                ECR_MODE = "ECR_Mode";
                MERCH_REC = "Merch_rec";
                CLIENTNUM = "clientnum";
            }

            public string INVNO;
            public string MERCHNUMBER;
            public string MERCHDESCR;
            public string LKEY_1;
            public string LKEY_2;
            public string REGKEY;
            public string SETTLEMODE;
            public string CUTTIME;
            public string DDA_ACCT;
            public string BANK_BRANCH;
            public string TRACEINIT;
            public string ACCESSCODE;
            public string ECR_MODE;
            public string MERCH_REC;
            public string CLIENTNUM;
        }


        public class DB_SETTLEMENT_DETAILS : DB_INFO
        {
            public DB_SETTLEMENT_DETAILS()
            {
                TABLE = "EP_Settlement_Details";
            }
            public string RECNO;
            public string CLIENT_NUM;
            public string BATCH_NO;
            public string SEQ_NO;
            public string PAYMENT_TYPE;
            public string TXN_TYPE;
            public string AUTH_MSG;
            public string AUTH_RESP;
            public string TXN_DATE;
            public string TXN_TIME;
            public string AMOUNT;
            public string USER_DATA_1;
            public string USER_DATA_2;
            public string IO_FLAG;
        }

        public class DB_TRANSACTION : DB_INFO
        {
            public DB_TRANSACTION()
            {
                TABLE = "EP_Transactions";
            }
            public string RECNO;
            public string CLIENT_NUM;
            public string TPDM_DATE;
            public string MERCH_LOC;
            public string MERCH_NO;
            public string TERM_ID;
            public string PAYMENT_TYPE;
            public string TXN_TYPE;
            public string BATCH_NO;
            public string SEQ_NO;
            public string DATE_TIME;
            public string AUTH_MSG;
            public string AUTH_RESP;
            public string AUTH_DATE_TIME;
            public string AUTH_NO;
            public string USER_DATA_1;
            public string USER_DATA_2;

            public string AMOUNT;
            public string RELATED_TPDM_DATE;
            public string RELATED_MERCH_LOC;
            public string RELATED_TERM_ID;
            public string RELATED_BATCH_NO;
            public string RELATED_SEQ_NO;
            public string HOLD_DATE;
            public string HOLD_TIME;
            public string STATUS;
            public string IV;
        }

        public class DB_EP_TABLES: DB_INFO
        {
            public DB_EP_TABLES()
            {
                TABLE = "EP_Tables";
            }
            public string RECNO; 
            public string MERCHREC;
            public string TABLEID;
            public string NXTID;
            public string PREFIX;
            public string IV;
            public string DESCRIPTION;
        }


        public class DB_EP_ACCOUNTS: DB_INFO
        {
            public DB_EP_ACCOUNTS()
            {
                TABLE = "EP_Accounts";
            }
            public string IV;
            public string MERCHREC;
            public string ACCOUNTID;
            public string PERSONID;
            public string ACCT_NO;
            public string ACCOUNT;
            public string EXP_DATE;
            public string EMAIL;
            public string PHONE;
            public string ADDRESS;
            public string ZIP;
            public string CREATE_DATE;
            public string PAYMENT_TYPE;
            public string DATE_LAST_CHANGED;
            public string LAST_CHANGED_BY;
        }

        public class DB_EP_PEOPLE: DB_INFO
        {
            public DB_EP_PEOPLE()
            {
                TABLE = "EP_People";
            }
            public string MERCHREC;
            public string PERSONID;
            public string ACCOUNTID;
            public string FIRST_NAME;
            public string LAST_NAME;
            public string CARD_HOLDER;
        }

    }
}
