/*
 * Runs card-debit authorizations and ACH check transactions for a merchant, and records each
 * outcome through dbAccess. Debit is configured by one of its init overloads and builds a request
 * string in set. Its send then opens a connection through GenC, submits that string, parses the
 * reply with GenDebitSettleCode and stores a settlement row. VanGuard is exposed to COM; after an
 * init call it maps an ACH object onto ACHInputs and calls the ACH web service through
 * ACHInputs.Send, Delete or Process. It writes transactions and settlement history with status
 * strings such as ACHOPEN, which settle later looks for. ACHReturn carries each service reply
 * back, and any exception becomes an "Abort" reply.
 */
using ValviVex.dbscheme;
using ValviVex.ACHNOW;
using ValviVex.lanlarix.Forms;
using System;
using System.Data.OleDb;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ValviVex.lanlarix
{
    /// <summary>
    /// Holds one debit authorization at a time. The order of calls is fixed: an init overload
    /// first, then set to build and remember the request, then one of the send overloads to
    /// transmit and record it. Settings, dbAccess and the merchant record are shared by all of
    /// these calls through the fields below.
    /// </summary>
    public class Debit
    {

        /// <summary>
        /// Database access used by send to persist the settlement detail; it is also handed to GenC
        /// for the connection.
        /// </summary>
        private dbAccess m_db;
        /// <summary>
        /// Settings supply the header pieces, the response code used in set and, for most init
        /// overloads, the merchant record number.
        /// </summary>
        private Settings m_st;
        private GenC m_gencx;
        /// <summary>
        /// Schema handed to dbAccess; several init overloads set it back to null once dbAccess has
        /// been built.
        /// </summary>
        private Schema s;

        /// <summary>
        /// The request last passed to set; send reads the names, account, expiry, amount and
        /// sequence number from it, so set must run first.
        /// </summary>
        private GenDebitReqCode m_ac;
        /// <summary>
        /// Parser for the authorization reply. It is created fresh in each send, filled by
        /// setAuthResponse and then queried with getCode for trace number, approval code and
        /// response text.
        /// </summary>
        private GenDebitSettleCode m_strl;
        /// <summary>
        /// Settlement record built by the first send overload and written with addSettlementDetail.
        /// </summary>
        private SettleInfo m_sd;
        private string cnn, dbtype;
        /// <summary>
        /// Merchant record number passed to GenC and, in the second send overload, stamped on the
        /// transaction.
        /// </summary>
        private int merchrec;

        //FIeld constants
        private string FILLER = "00";
        /// <summary>
        /// Message header rebuilt on every set call from the Settings fields, in the order type,
        /// destination, source, version, request type.
        /// </summary>
        private string TXN_HDR = "";
        /// <summary>
        /// Full authorization message produced by set and sent by send; it stays empty until set
        /// has run.
        /// </summary>
        private string m_authmsg = "";
        /// <summary>
        /// Set to true only by the init overload that takes a connection string, database type and
        /// merchant record.
        /// </summary>
        private bool SAFLAG = false;
        /// <summary>
        /// Set to true by the overloads that build dbAccess from a connection string or take only a
        /// merchant record.
        /// </summary>
        private bool REMOTEDB = false;
        public Debit()
        {
        }
        /// <summary>
        /// Default setup: a new Schema and Settings, with the merchant record taken from
        /// Settings.MERCH_REC.
        /// </summary>
        public void init()
        {
            Schema x = new Schema();
            s = x;
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = new dbAccess(x, m_st);
            merchrec = m_st.MERCH_REC;
            x = null;
        }

        /// <summary>
        /// Uses the caller's Schema and keeps it in s; the merchant record still comes from
        /// Settings.
        /// </summary>
        public void init(Schema s)
        {
            this.s = s;
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = new dbAccess(s, m_st);
            merchrec = m_st.MERCH_REC;
        }

        /// <summary>
        /// Connection-string and database-type variant that takes the merchant record from the
        /// caller instead of Settings.
        /// </summary>
        public void init(String cnn, String dbtype, int merchrec)
        {
            s = new Schema();
            this.cnn = cnn;
            this.dbtype = dbtype;
            this.merchrec = merchrec;
            SAFLAG = true;
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = new dbAccess(s, m_st, cnn, dbtype);
            s = null;
        }

        /// <summary>
        /// Connection-string variant; the merchant record comes from Settings.
        /// </summary>
        public void init(String cnn)
        {
            s = new Schema();
            this.cnn = cnn;
            SAFLAG = false;
            REMOTEDB = true;
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = new dbAccess(s, m_st, cnn);
            merchrec = m_st.MERCH_REC;
            s = null;
        }

        /// <summary>
        /// Like the connection-string variant, but keeps the caller's Schema in s instead of
        /// discarding it.
        /// </summary>
        public void init(String cnn, Schema schema)
        {
            s = schema;
            this.cnn = cnn;
            SAFLAG = false;
            REMOTEDB = true;
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = new dbAccess(s, m_st, cnn);
            merchrec = m_st.MERCH_REC;
        }


        /// <summary>
        /// Reuses an existing dbAccess, which fills the new Settings object through getSettings
        /// before MERCH_REC is read. The read must follow getSettings, or the value would come from
        /// an unfilled Settings.
        /// </summary>
        public void init(dbAccess db)
        {
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = db;
            db.getSettings(m_st);
            merchrec = m_st.MERCH_REC;
            SAFLAG = false;
            s = null;
        }

        /// <summary>
        /// Connection-string variant with an explicit merchant record, which overrides
        /// Settings.MERCH_REC.
        /// </summary>
        public void init(String cnn, int mrec)
        {
            s = new Schema();
            this.cnn = cnn;
            SAFLAG = false;
            REMOTEDB = true;
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = new dbAccess(s, m_st, cnn);
            merchrec = mrec;
        }
        /// <summary>
        /// Default database access, with the merchant record supplied by the caller.
        /// </summary>
        public void init(int mrec)
        {
            s = new Schema();
            SAFLAG = false;
            REMOTEDB = true;
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = new dbAccess(s, m_st);
            merchrec = mrec;
        }


        /// <summary>
        /// Reuses an existing dbAccess for settings but takes the merchant record from the caller.
        /// </summary>
        public void init(dbAccess db, int mrec)
        {
            m_ac = new GenDebitReqCode();
            m_st = new Settings();
            m_db = db;
            m_db.getSettings(m_st);
            merchrec = mrec;
        }


        /// <summary>
        /// Builds the authorization string as header + "12" + Settings.RESP_CODE + FILLER + the
        /// request's own code string. PinEnable is forced to "1" before getCodeString runs, so the
        /// generated code always carries that value. The request is stored in m_ac for send and the
        /// message is returned.
        /// </summary>
        public string set(GenDebitReqCode auth)
        {
            auth.PinEnable = "1";
            TXN_HDR = m_st.TYPE_ID + m_st.DESTINATION + m_st.SOURCE + m_st.VERSION + m_st.TXN_TYPE_REQUEST;
            String code = auth.getCodeString();
            m_authmsg = TXN_HDR + "12" + m_st.RESP_CODE + FILLER + code;
            m_ac = auth;
            return m_authmsg;
        }

        /// <summary>
        /// Sends the message built by set and records the result as a SettleInfo row under batchno.
        /// If the connection cannot be opened it returns at once and writes nothing. If the request
        /// itself fails, ResponseMsg stays empty, the reply parses as not approved and the row is
        /// still written with BATCH_NO "ERROR".
        /// </summary>
        public String send(int batchno)
        {
            String Rtnmsg = "";
            m_gencx = new GenC(m_db, m_st, merchrec);
            m_sd = new SettleInfo();
            m_strl = new GenDebitSettleCode();
            String ResponseMsg = "";
            int m_rv = 0;


            // The outgoing message is kept on the record alongside the reply.
            m_sd.SETTLE_DETAILS.AUTH_MSG = m_authmsg;
            m_rv = m_gencx.connectService();

            if (m_rv != 0)
            {
                Rtnmsg = "Error Connecting to the EvneRix Service.";
                return Rtnmsg;
            }
            m_rv = m_gencx.procAuthTxn(m_authmsg);
            if (m_rv != 0)
            {
                Rtnmsg = "Error Processing Authorization Request: ";

            }
            else
            {
                ResponseMsg = m_gencx.getResponseMsg();
            }
            // The status code is read before disconnecting, while GenC still holds the reply.
            string statuscode = m_gencx.getMsgStatusCode();

            m_rv = m_gencx.disConnectService();


            DateTime dt = DateTime.Now;
            // Date is MMDDYY: the four-digit year keeps only its last two digits. Time is HHMMSS
            // on a 24-hour clock.
            String Date = dt.Month.ToString("00") + dt.Day.ToString("00") + dt.Year.ToString("0000").Substring(2);
            String Time = dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00");

            // Parses the raw reply so that the getCode calls below can pull trace number, approval
            // code and response text from it.
            int sm = m_strl.setAuthResponse(ResponseMsg);

            // A reply counts as approved here only when "APPROVED" appears after the first
            // character. Anything else, including an empty reply, marks the batch as "ERROR".
            if (ResponseMsg.IndexOf("APPROVED") < 1)
                m_sd.SETTLE_DETAILS.BATCH_NO = "ERROR";
            else
                m_sd.SETTLE_DETAILS.BATCH_NO = Convert.ToString(batchno);
            m_sd.SETTLE_DETAILS.AUTH_RESP = ResponseMsg;


            m_sd.ACCT_FIRST_NAME = m_ac.FirstName;
            m_sd.ACCT_LAST_NAME = m_ac.LastName;
            m_sd.SETTLE_DETAILS.SEQ_NO = m_strl.getCode(m_ac.TransactionSeqNumber);
            // Fixed card-type tag for debit rows.
            m_sd.CARD_TYPE = "DB";
            m_sd.ACCT_NO = m_strl.getCode(m_ac.AccountNumber);
            m_sd.EXP_DATE = m_strl.getCode(m_ac.ExpirationDate);
            m_sd.SETTLE_DETAILS.AMOUNT = m_strl.getCode(m_ac.Amount);
            m_sd.TXN_AUTH = m_strl.getCode(m_strl.TraceNo);
            m_sd.TXN_CODE = m_strl.getCode(m_strl.ApprovalCode);
            m_sd.TXN_DATE = Date;
            m_sd.TXN_TIME = Time;

            string respmsg = m_strl.getCode(m_strl.ResponseMessage);
            string respcode = m_strl.getCode(m_strl.ResponseCode);

            // addSettlementDetail returns "OK" on success; any other text is treated as an error
            // message and added to the returned string.
            string m_strx = m_db.addSettlementDetail(m_sd);

            if (m_strx.Equals("OK"))
            {
                // After a successful write, callers get either the approval code and trace number
                // or "ERROR: " with the parsed response text.
                if (ResponseMsg.IndexOf("APPROVED") > 1)
                    return "Approval Code: " + m_sd.TXN_CODE + "  Trace No: " + m_sd.TXN_AUTH;
                else
                    return "ERROR: " + respmsg;

            }
            else
                return "Error: Unable to add debit transaction to database. " + m_strx;
        }

        /// <summary>
        /// Same flow as the other send, but it fills the caller's Transaction and passes it by
        /// reference to addSettlementDetail, so the database layer may update it. It also sets
        /// STATUS to "OPEN" for an approved reply or "FAILED" otherwise, and stamps the merchant
        /// record.
        /// </summary>
        public String send(int batchno, Transaction m_tr)
        {
            String Rtnmsg = "";
            m_gencx = new GenC(m_db, m_st, merchrec);
            m_strl = new GenDebitSettleCode();
            String ResponseMsg = "";
            int m_rv = 0;

            m_tr.SETTLE_DETAILS.AUTH_MSG = m_authmsg;
            m_rv = m_gencx.connectService();

            if (m_rv != 0)
            {
                Rtnmsg = "Error Connecting to the EvneRix Service.";
                return Rtnmsg;
            }
            m_rv = m_gencx.procAuthTxn(m_authmsg);
            if (m_rv != 0)
            {
                Rtnmsg = "Error Processing Authorization Request: ";

            }
            else
            {
                ResponseMsg = m_gencx.getResponseMsg();
            }
            string statuscode = m_gencx.getMsgStatusCode();

            m_rv = m_gencx.disConnectService();


            DateTime dt = DateTime.Now;
            String Date = dt.Month.ToString("00") + dt.Day.ToString("00") + dt.Year.ToString("0000").Substring(2);
            String Time = dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00");

            int sm = m_strl.setAuthResponse(ResponseMsg);

            // The status written here feeds the later batch: approved rows get the batch number
            // and OPEN, others get "ERROR" and FAILED.
            if (ResponseMsg.IndexOf("APPROVED") < 1)
            {
                m_tr.SETTLE_DETAILS.BATCH_NO = "ERROR";
                m_tr.STATUS = "FAILED";
            }
            else
            {
                m_tr.SETTLE_DETAILS.BATCH_NO = Convert.ToString(batchno);
                m_tr.STATUS = "OPEN";
            }
            m_tr.SETTLE_DETAILS.AUTH_RESP = ResponseMsg;


            m_tr.ACCT_FIRST_NAME = m_ac.FirstName;
            // The merchant record comes from the init overload used, not from the Transaction
            // passed in.
            m_tr.MERCH_REC = merchrec;
            m_tr.ACCT_LAST_NAME = m_ac.LastName;
            m_tr.SETTLE_DETAILS.SEQ_NO = m_strl.getCode(m_ac.TransactionSeqNumber);
            m_tr.CARD_TYPE = "DB";
            m_tr.ACCT_NO = m_strl.getCode(m_ac.AccountNumber);
            m_tr.EXP_DATE = m_strl.getCode(m_ac.ExpirationDate);
            m_tr.SETTLE_DETAILS.AMOUNT = m_strl.getCode(m_ac.Amount);
            m_tr.TXN_AUTH = m_strl.getCode(m_strl.TraceNo);
            m_tr.TXN_CODE = m_strl.getCode(m_strl.ApprovalCode);
            m_tr.TXN_DATE = Date;
            m_tr.TXN_TIME = Time;


            string respmsg = m_strl.getCode(m_strl.ResponseMessage);
            string respcode = m_strl.getCode(m_strl.ResponseCode);

            // Passed by reference, so fields the database layer assigns on insert are visible to
            // the caller afterwards.
            string m_strx = m_db.addSettlementDetail(ref m_tr);

            if (m_strx.Equals("OK"))
            {
                if (ResponseMsg.IndexOf("APPROVED") > 1)
                    return "Approval Code: " + m_tr.TXN_CODE + "  Trace No: " + m_tr.TXN_AUTH;
                else
                    return "ERROR: " + respmsg;

            }
            else
                return "Error: Unable to add debit transaction to database. " + m_strx;
        }

        /// <summary>
        /// Drops the references to the database, settings, request and reply objects; init and set
        /// must run again before another send.
        /// </summary>
        public void dispose()
        {
            m_db = null;
            m_st = null;
            m_ac = null;
            m_strl = null;
            m_sd = null;
            m_gencx = null;

        }
    }

    /// <summary>
    /// COM-visible class that sends, deletes and settles ACH transactions for one merchant. The
    /// merchant's settings supply the service credentials and the merchant id sent with each entry.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class VanGuard
    {
        /// <summary>
        /// Exposed to COM callers; send reads the account type from the ACH object's own
        /// ACCOUNT_TYPE instead.
        /// </summary>
        public enum ACCOUNT_TYPE
        {
            Consumer_Checking,
            Consumer_Savings,
            Business_Checking
        }

        /// <summary>
        /// Request object rebuilt on each send, delete or settle call before use.
        /// </summary>
        private ACHInputs m_achin;
        private ACHReturn m_achrtn;
        private AchNowService m_achsvc;
        /// <summary>
        /// Captured once in the constructor. send stamps TXN_DATE and TXN_TIME from it, so all
        /// sends on one instance carry the creation time.
        /// </summary>
        private DateTime m_dt;
        /// <summary>
        /// Merchant settings loaded by init; they provide the ACH username, password, MID and
        /// merchant record number.
        /// </summary>
        private MerchantSettings m_ms;
        private dbAccess m_db;
        private FormUtilities m_ut;
        private ACH ach;
        /// <summary>
        /// The transaction from the last send or delete; TRN, getTransactionRecNo and
        /// getTransactionID read it.
        /// </summary>
        private Transaction m_trn;
        private int m_curMerchRec;

        /// <summary>
        /// Never holds null through this setter: assigning null stores a new, empty Transaction
        /// instead.
        /// </summary>
        public Transaction TRN
        {
            get
            {
                return m_trn;
            }
            set
            {
                if (value == null) m_trn = new Transaction();
                else m_trn = value;
            }
        }

        /// <summary>
        /// Negative values are stored as 1; for example, setting -5 makes curMerchRec return 1.
        /// Zero is kept as is.
        /// </summary>
        public int curMerchRec
        {
            get
            {
                return m_curMerchRec;
            }
            set
            {
                if (value < 0) m_curMerchRec = 1;
                else m_curMerchRec = value;
            }
        }


        /// <summary>
        /// Three-slot array allocated on construction.
        /// </summary>
        private string[] m_accttype = new string[3];
        /// <summary>
        /// Result text of the last send; it is returned as is and not cleared between calls.
        /// </summary>
        private string m_rtn = "";

        /// <summary>
        /// Builds the helpers and the default Transaction. m_db stays unset until an init overload
        /// runs, and send, delete and settle all need it.
        /// </summary>
        public VanGuard()
        {
            reset();
            m_dt = System.DateTime.Now;
            m_trn = new Transaction();
            m_achin = new ACHInputs();
            m_achrtn = new ACHReturn();
            m_achsvc = new AchNowService();
            m_ut = new FormUtilities();
            m_ms = new MerchantSettings();
        }

        private void reset()
        {
            ach = new ACH();
        }

        /// <summary>
        /// Uses a new dbAccess and asks it for the current merchant, then loads that merchant's
        /// settings.
        /// </summary>
        public void init()
        {
            m_db = new dbAccess();
            m_curMerchRec = m_db.getCurrentMerchant();
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }

        /// <summary>
        /// New dbAccess with a caller-chosen merchant record.
        /// </summary>
        public void init(int merchrec)
        {
            m_db = new dbAccess();
            m_curMerchRec = merchrec;
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }

        /// <summary>
        /// Reuses the caller's dbAccess and asks it for the current merchant.
        /// </summary>
        public void init(dbAccess dbx)
        {
            m_db = dbx;
            m_curMerchRec = m_db.getCurrentMerchant();
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }

        /// <summary>
        /// Reuses the caller's dbAccess with a caller-chosen merchant record.
        /// </summary>
        public void init(dbAccess dbx, int merchrec)
        {
            m_db = dbx;
            m_curMerchRec = merchrec;
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }

        /// <summary>
        /// Validates the ACH input and returns ValidateACHInputs' text unchanged unless it is "OK".
        /// It then copies the input to ACHInputs, adds the merchant's credentials and sends the
        /// entry. The reply is recorded as a transaction with status ACHOPEN on success, or
        /// ACHFAILED otherwise. dispose runs at the end and nulls m_db and m_ms, so another init
        /// call is required before the next send, delete or settle.
        /// </summary>
        public string send(ACH ach)
        {
            m_trn = new Transaction();
            m_achin = new ACHInputs();
            m_achrtn = new ACHReturn();
            m_achsvc = new AchNowService();
            m_ut = new FormUtilities();
            // The provider is forced to ACHNOW before validation, whatever the caller set.
            ach.Provider = ACH.PROVIDER.ACHNOW;
            string x = ach.ValidateACHInputs();
            if (!x.Equals("OK"))
            {
                return x;
            }
            // SetACHInputs calls Convert.ToInt32 on the routing and check numbers without a try
            // block, so a value it cannot convert throws out of send.
            m_achin = SetACHInputs(ach);
            m_achin.UserId = m_ms.ACH_USERNAME;
            m_achin.Password = m_ms.ACH_PASSWORD;
            m_achin.CustomerInHouseId = m_ms.MID;
            // The check date sent is the time of this call, unlike the transaction date below,
            // which comes from m_dt.
            m_achin.CheckDate = System.DateTime.Now;
            if (m_achin != null)
            {
                m_achrtn = m_achin.Send(m_achsvc);

                // Stored as type%account%routing; for example, a checking entry gives
                // "C%12345%67890".
                m_trn.SETTLE_DETAILS.AUTH_MSG = m_achin.AccountType.ToString() + "%" + m_achin.AccountNumber.ToString() + "%" + m_achin.ABA.ToString();

                m_trn.SETTLE_DETAILS.SEQ_NO = m_achin.CheckNumber.ToString();
                m_trn.TXN_AUTH = m_achrtn.TransactionId.ToString();
                // MMDDYY from m_dt: the year string keeps its last two digits.
                m_trn.TXN_DATE = (m_dt.Month.ToString("00") + m_dt.Day.ToString("00") + m_dt.Year.ToString("00").Substring(2, 2));
                m_trn.TXN_TIME = (m_dt.Hour.ToString("00") + m_dt.Minute.ToString("00") + m_dt.Second.ToString("00"));
                m_trn.PAYMENT_TYPE = "A";
                // Amounts are stored as the check amount times 100. A debit of 12.5 is stored as
                // "1250"; a credit of -12.5 is negated first and is also stored as "1250".
                if (m_achin.TransactionType.Equals("Debit"))
                {
                    m_trn.SETTLE_DETAILS.AMOUNT = (m_achin.CheckAmount * 100).ToString();
                }
                else
                {
                    m_trn.SETTLE_DETAILS.AMOUNT = ((-m_achin.CheckAmount) * 100).ToString();
                }
                m_trn.REF_ID = m_achin.Reference;
                m_trn.MERCH_REC = m_ms.MERCH_INFO.MERCH_RECNO;
                m_trn.ADDRESS = m_achin.Address1 + " " + m_achin.Address2;
                m_trn.ACCT_FIRST_NAME = ach.FirstName;
                m_trn.CUST_FIRST_NAME = m_trn.ACCT_FIRST_NAME;
                m_trn.ACCT_LAST_NAME = ach.LastName;
                m_trn.CUST_LAST_NAME = m_trn.ACCT_LAST_NAME;
                // The stored account number goes through m_ut.Mask; AUTH_MSG above keeps the value
                // from m_achin.
                m_trn.ACCT_NO = m_ut.Mask(m_achin.AccountNumber);
                m_trn.PHONE = m_achin.HomePhone;
                // The service's transaction id is stored as TXN_CODE; delete later reads it back
                // to identify the entry at the service.
                m_trn.TXN_CODE = m_achrtn.TransactionId.ToString();

                // Success needs both the "SUCCESS" message, ignoring case and surrounding spaces,
                // and a zero return code. An exception inside ACHInputs.Send yields "Abort" and
                // lands in the failure branch below. Both outcomes write a row, and only the
                // ACHOPEN rows are picked up by settle.
                if (m_achrtn.ResponseMsg.Trim().ToUpper().Equals("SUCCESS"))
                {
                    if (m_achrtn.ReturnCode == 0)
                    {
                        m_trn.SETTLE_DETAILS.BATCH_NO = "ACH";
                        m_trn.STATUS = "ACHOPEN";
                        m_trn.SETTLE_DETAILS.AUTH_RESP = m_achrtn.ResponseMsg;
                        m_db.addSettlementDetail(ref m_trn);
                        m_rtn = "Success";
                    }
                    else
                    {
                        m_trn.SETTLE_DETAILS.BATCH_NO = "ACHERROR";
                        m_trn.STATUS = "ACHFAILED";
                        m_trn.SETTLE_DETAILS.AUTH_RESP = m_achrtn.ResponseMsg.Trim() + " " + m_achrtn.ResponseText.Trim();
                        m_db.addSettlementDetail(ref m_trn);
                        m_rtn = "ACH Failed.\n\nReason: " + m_achrtn.ResponseMsg.Trim() + " " + m_achrtn.ResponseText.Trim();
                    }
                }
                else
                {
                    m_trn.SETTLE_DETAILS.BATCH_NO = "ACHERROR";
                    m_trn.STATUS = "ACHFAILED";
                    m_trn.SETTLE_DETAILS.AUTH_RESP = m_achrtn.ResponseMsg.Trim() + " " + m_achrtn.ResponseText.Trim();
                    m_db.addSettlementDetail(ref m_trn);
                    m_rtn = "ACH Failed.\n\nReason: " + m_achrtn.ResponseMsg.Trim() + " " + m_achrtn.ResponseText.Trim();
                }
            }
            dispose();
            return m_rtn;
        }

        /// <summary>
        /// Copies the ACH fields onto a fresh ACHInputs. Account types map to C, S, B and R; any
        /// other value keeps the "C" default set by ACHInputs.init. A positive amount becomes
        /// "Debit", and zero or a negative amount becomes "Credit", which is the value send
        /// compares against.
        /// </summary>
        private ACHInputs SetACHInputs(ACH ach)
        {
            ACHInputs x = new ACHInputs();
            x.ABA = Convert.ToInt32(ach.ABA);
            x.AccountName = ach.AccountName;
            x.AccountNumber = ach.AccountNumber;
            if (ach.AccountType == ACH.ACCOUNT_TYPE.Consumer_Checking)
                x.AccountType = "C";
            else if (ach.AccountType == ACH.ACCOUNT_TYPE.Consumer_Savings)
                x.AccountType = "S";
            else if (ach.AccountType == ACH.ACCOUNT_TYPE.Business_Checking)
                x.AccountType = "B";
            else if (ach.AccountType == ACH.ACCOUNT_TYPE.Business_Savings)
                x.AccountType = "R";
            x.Address1 = ach.Address1;
            x.Address2 = ach.Address2;
            x.CellPhone = ach.CellPhone;
            x.CheckAmount = ach.CheckAmount;
            x.CheckNumber = Convert.ToInt32(ach.CheckNumber);
            x.City = ach.City;
            x.HomePhone = ach.HomePhone;
            x.PaymentRelatedInformation = "";
            if (x.CheckAmount > 0)
                x.TransactionType = "Debit";
            else
                x.TransactionType = "Credit";
            x.Reference = ach.Reference;
            x.State = ach.State;
            x.WorkPhone = ach.WorkPhone;
            x.Zip = ach.Zip;
            return x;
        }

        /// <summary>
        /// COM-visible entry point for delete, which itself is hidden from COM.
        /// </summary>
        public string deleteCheck(int recno)
        {
            return delete(recno);
        }



        /// <summary>
        /// Loads the stored transaction by record number and asks the service to delete it using
        /// its TXN_CODE. The local row is removed only after the service reports success, and the
        /// two messages tell a remote failure apart from a local one. This method does not call
        /// dispose, so the instance stays usable afterwards.
        /// </summary>
        [ComVisible(false)]
        public string delete(int recno)
        {
            string m_rtnmsg = "";
            string m_tx = "";
            m_achsvc = new AchNowService();
            m_achin = new ACHInputs();

            SettleHistory m_sh = new SettleHistory();

            m_trn = m_db.getTransaction(recno);

            m_achin.UserId = m_ms.ACH_USERNAME;
            m_achin.Password = m_ms.ACH_PASSWORD;
            m_achin.TransactionID = m_trn.TXN_CODE;
            m_achrtn = m_achin.Delete(m_achsvc);

            if (m_achrtn.ResponseMsg.ToUpper().Trim().Equals("SUCCESS"))
            {
                if ((!(m_db.deleteACHTransaction(recno))))
                    m_rtnmsg = "Transaction delete at processor, but unable to update local database.";
                else
                    m_rtnmsg = "Success";
            }
            else
                m_rtnmsg = "Unable to delete ACH transaction at processor. Details: \n\n" + m_achrtn.ResponseText;


            return m_rtnmsg;
        }

        /// <summary>
        /// Asks the service to process the pending entries and records the attempt in settlement
        /// history with batch "ACH". A successful run with return code 0 writes ACHCOMPLETE, then
        /// moves this merchant's ACHOPEN transactions to ACHSETTLED. dispose runs at the end, so
        /// init is needed before the next call.
        /// </summary>
        public string settle()
        {
            string m_rtnmsg = "";
            string m_tx = "";
            m_achsvc = new AchNowService();
            m_achin = new ACHInputs();

            SettleHistory m_sh = new SettleHistory();
            m_achin.UserId = m_ms.ACH_USERNAME;
            m_achin.Password = m_ms.ACH_PASSWORD;
            m_achrtn = m_achin.Process(m_achsvc);

            if (m_achrtn.ResponseMsg.ToUpper().Trim().Equals("SUCCESS"))
            {
                if (m_achrtn.ReturnCode == 0)
                {
                    m_sh.SETTLEMENT_DATE = DateTime.Now;
                    // History rows written here always carry an amount of zero.
                    m_sh.SETTLEMENT_AMOUNT = 0;
                    m_sh.SETTLEMENT_STATUS = "ACHCOMPLETE";
                    m_sh.SETTLEMENT_RESP = m_achrtn.ResponseText;
                    m_sh.BATCH_NO = "ACH";
                    m_tx = m_db.addSettlementHistory(m_sh);
                    if (!(m_tx.Equals("OK")))
                        m_rtnmsg = "ACH Processed but unable to write history recored. " + m_tx;

                    // If both the history write and the status update fail, this message replaces
                    // the history message. The text appended at its end is the history result,
                    // m_tx.
                    if (!(m_db.statusACHTransactions("ACHOPEN", "ACHSETTLED", m_ms.MERCH_INFO.MERCH_RECNO)))
                        m_rtnmsg = "ACH Processed but unable to update transaction status. " + m_tx;
                    // "Success" is returned only when neither write reported a problem.
                    if (m_rtnmsg.Length == 0)
                        m_rtnmsg = "Success";
                }
                else
                {
                    // Reply reported SUCCESS but with a non-zero return code. When the history
                    // write succeeds, this branch leaves m_rtnmsg empty, so the method returns an
                    // empty string.
                    m_sh.SETTLEMENT_DATE = DateTime.Now;
                    m_sh.SETTLEMENT_AMOUNT = 0;
                    m_sh.SETTLEMENT_STATUS = "ACHFAILED";
                    m_sh.SETTLEMENT_RESP = "ACH RETURN INDICATES NOT PROCESSED";
                    m_sh.BATCH_NO = "ACH";
                    m_tx = m_db.addSettlementHistory(m_sh);
                    if (!(m_tx.Equals("OK")))
                        m_rtnmsg = "ACH Failed to process and unable to write history recored. " + m_tx;
                }
            }
            else
            {
                // The service's response text is returned; a history write failure is appended
                // after it.
                m_rtnmsg = "ACH failed to process. \n\n" + m_achrtn.ResponseText;
                m_sh.SETTLEMENT_DATE = DateTime.Now;
                m_sh.SETTLEMENT_AMOUNT = 0;
                m_sh.SETTLEMENT_STATUS = "ACHFAILED";
                m_sh.SETTLEMENT_RESP = m_achrtn.ResponseText;
                m_sh.BATCH_NO = "ACH";
                m_tx = m_db.addSettlementHistory(m_sh);
                if ((!(m_tx.Equals("OK"))))
                    m_rtnmsg = m_rtnmsg + "\n\nACH Failed to process and unable to write history recored. " + m_tx;
            }

            m_sh = null;
            dispose();
            return m_rtnmsg;
        }



        /// <summary>
        /// Reads from the transaction held by TRN, which the last send or delete set.
        /// </summary>
        public int getTransactionRecNo()
        {
            return TRN.RECNO;
        }

        public string getTransactionID()
        {
            return TRN.TXN_AUTH;
        }

        /// <summary>
        /// Releases the service objects, the database and the merchant settings. m_trn is kept, so
        /// TRN and its getters still work afterwards.
        /// </summary>
        private void dispose()
        {
            m_achin = null;
            m_achrtn = null;
            m_achsvc = null;
            m_db = null;
            m_ms = null;
            m_ut = null;
        }
    }

    /// <summary>
    /// Field set for one ACH service request, with null-safe setters. Send, Process and Delete each
    /// pass the fields they need to the web service and convert the reply, or any exception, into
    /// an ACHReturn.
    /// </summary>
    class ACHInputs
    {
        private string m_UserId;
        private string m_Password;
        private string m_TransactionID;
        private string m_AccountName;
        private int m_ABA;
        private string m_AccountNumber;
        private string m_AccountType;
        private float m_CheckAmount;
        private int m_CheckNumber;
        private DateTime m_CheckDate;
        private string m_PaymentTypeCode;
        private string m_PaymentRelatedInformation;
        private string m_Reference;
        private string m_CustomerInHouseId;
        private string m_PrivateData;
        private string m_Address1;
        private string m_Address2;
        private string m_City;
        private string m_State;
        private string m_Zip;
        private string m_HomePhone;
        private string m_WorkPhone;
        private string m_CellPhone;
        private string m_TransactionType;

        public ACHInputs()
        {
            init();
        }

        /// <summary>
        /// Resets every field. Strings become empty except the account type "C", transaction type
        /// "D" and payment type code "S"; numbers become zero and the check date becomes now.
        /// </summary>
        public void init()
        {
            m_UserId = "";
            m_Password = "";
            m_TransactionID = "";
            m_AccountName = "";
            m_AccountNumber = "";
            m_AccountType = "C"; //Default to Consumer checking
            m_Address1 = "";
            m_Address2 = "";
            m_City = "";
            m_State = "";
            m_Zip = "";
            m_Reference = "";
            m_PaymentRelatedInformation = "";
            m_CustomerInHouseId = "";
            m_CheckAmount = 0;
            m_CheckDate = System.DateTime.Now;
            m_CheckNumber = 0;
            m_TransactionType = "D"; //Default to Debit always for now
            m_PaymentTypeCode = "S";  //Default to single entry
            m_ABA = 0;
            m_PrivateData = "";
            m_WorkPhone = "";
            m_HomePhone = "";
            m_CellPhone = "";
        }

        public string UserId
        {
            get
            {
                return m_UserId;
            }
            set
            {
                if (value == null) m_UserId = "";
                else
                    m_UserId = value;
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                if (value == null) m_Password = "";
                else
                    m_Password = value;
            }
        }

        public string TransactionID
        {
            get
            {
                return m_TransactionID;
            }
            set
            {
                if (value == null) m_TransactionID = "";
                else
                    m_TransactionID = value;
            }
        }

        public string AccountName
        {
            get
            {
                return m_AccountName;
            }
            set
            {
                if (value == null) m_AccountName = "";
                else
                    m_AccountName = value;
            }
        }

        public int ABA
        {
            get
            {
                return m_ABA;
            }
            set
            {
                m_ABA = value;
            }
        }

        public string AccountNumber
        {
            get
            {
                return m_AccountNumber;
            }
            set
            {
                if (value == null) m_AccountNumber = "";
                else
                    m_AccountNumber = value;
            }
        }

        /// <summary>
        /// Null falls back to "C", the same default init uses.
        /// </summary>
        public string AccountType
        {
            get
            {
                return m_AccountType;
            }
            set
            {
                if (value == null) m_AccountType = "C";
                else
                    m_AccountType = value;
            }
        }


        /// <summary>
        /// Sent to the service with two decimals by Send; for example, 12.5 is sent as "12.50".
        /// </summary>
        public float CheckAmount
        {
            get
            {
                return m_CheckAmount;
            }
            set
            {
                m_CheckAmount = value;
            }
        }

        public int CheckNumber
        {
            get
            {
                return m_CheckNumber;
            }
            set
            {
                m_CheckNumber = value;
            }
        }

        /// <summary>
        /// Sent in the current culture's short date format ("d").
        /// </summary>
        public DateTime CheckDate
        {
            get
            {
                return m_CheckDate;
            }
            set
            {
                m_CheckDate = value;
            }
        }

        public string PaymentTypeCode
        {
            get
            {
                return m_PaymentTypeCode;
            }
            set
            {
                if (value == null) m_PaymentTypeCode = "";
                else
                    m_PaymentTypeCode = value;
            }
        }

        public string PaymentRelatedInformation
        {
            get
            {
                return m_PaymentRelatedInformation;
            }
            set
            {
                if (value == null) m_PaymentRelatedInformation = "";
                else
                    m_PaymentRelatedInformation = value;
            }
        }

        public string Reference
        {
            get
            {
                return m_Reference;
            }
            set
            {
                if (value == null) m_Reference = "";
                else
                    m_Reference = value;
            }
        }

        public string CustomerInHouseId
        {
            get
            {
                return m_CustomerInHouseId;
            }
            set
            {
                if (value == null) m_CustomerInHouseId = "";
                else
                    m_CustomerInHouseId = value;
            }
        }


        public string PrivateData
        {
            get
            {
                return m_PrivateData;
            }
            set
            {
                if (value == null) m_PrivateData = "";
                else
                    m_PrivateData = value;
            }
        }

        public string Address1
        {
            get
            {
                return m_Address1;
            }
            set
            {
                if (value == null) m_Address1 = "";
                else
                    m_Address1 = value;
            }
        }

        public string Address2
        {
            get
            {
                return m_Address2;
            }
            set
            {
                if (value == null) m_Address2 = "";
                else
                    m_Address2 = value;
            }
        }

        public string City
        {
            get
            {
                return m_City;
            }
            set
            {
                if (value == null) m_City = "";
                else
                    m_City = value;
            }
        }

        public string State
        {
            get
            {
                return m_State;
            }
            set
            {
                if (value == null) m_State = "";
                else
                    m_State = value;
            }
        }

        public string Zip
        {
            get
            {
                return m_Zip;
            }
            set
            {
                if (value == null) m_Zip = "";
                else
                    m_Zip = value;
            }
        }


        public string HomePhone
        {
            get
            {
                return m_HomePhone;
            }
            set
            {
                if (value == null) m_HomePhone = "";
                else
                    m_HomePhone = value;
            }
        }

        public string WorkPhone
        {
            get
            {
                return m_WorkPhone;
            }
            set
            {
                if (value == null) m_WorkPhone = "";
                else
                    m_WorkPhone = value;
            }
        }
        public string CellPhone
        {
            get
            {
                return m_CellPhone;
            }
            set
            {
                if (value == null) m_CellPhone = "";
                else
                    m_CellPhone = value;
            }
        }

        /// <summary>
        /// Null becomes "Debit", unlike init, which starts the field at "D".
        /// </summary>
        public string TransactionType
        {
            get
            {
                return m_TransactionType;
            }
            set
            {
                if (value == null) m_TransactionType = "Debit";
                else m_TransactionType = value;
            }
        }

        /// <summary>
        /// Inserts one PPD entry using every field on this object, sending an empty string in the
        /// slot after the check date. The service's reply and its transaction id are copied into an
        /// ACHReturn. Any exception, including a transaction id that Convert.ToInt32 rejects,
        /// becomes ResponseMsg "Abort" with ReturnCode 1 and id 0. Callers therefore always get an
        /// ACHReturn with a non-null ResponseMsg.
        /// </summary>
        public ACHReturn Send(AchNowService svc)
        {
            ACHReturn m_r = new lanlarix.ACHReturn();
            try
            {
                AchNowInsertTransactionResponse a_n = new AchNowInsertTransactionResponse();

                a_n = svc.AchNowInsertPPDTransaction(
                    UserId, Password, AccountName, ABA.ToString(), AccountNumber, AccountType, TransactionType, CheckAmount.ToString("f2"), CheckNumber.ToString(), CheckDate.ToString("d"), "", PaymentRelatedInformation,
                    Reference, CustomerInHouseId, PrivateData, Address1, Address2, City, State, Zip, HomePhone, WorkPhone, CellPhone);

                m_r.ResponseMsg = a_n.ResponseMsg;
                m_r.ResponseText = a_n.ResponseText;
                m_r.ReturnCode = a_n.ResponseCode;
                m_r.TransactionId = Convert.ToInt32(a_n.TransactionId);
                a_n = null;
            }
            catch (System.Exception)
            {
                m_r.ResponseMsg = "Abort";
                m_r.ReturnCode = 1;
                m_r.ResponseText = "System exception occurred while trying to communicate to the web service.";
                m_r.TransactionId = 0;
            }
            finally
            {
            }
            return m_r;
        }


        /// <summary>
        /// Submits all pending entries for these credentials; only UserId and Password are read.
        /// The transmittal register XML is copied back on success, and failures map to the same
        /// "Abort" reply as Send.
        /// </summary>
        public ACHReturn Process(AchNowService svc)
        {
            ValviVex.lanlarix.ACHReturn m_r = new ValviVex.lanlarix.ACHReturn();
            try
            {
                AchNowProcessTransactionsResponse a_n = new AchNowProcessTransactionsResponse();

                a_n = svc.AchNowProcessTransactions(UserId, Password);

                m_r.ResponseMsg = a_n.ResponseMsg;
                m_r.ResponseText = a_n.ResponseText;
                m_r.ReturnCode = a_n.ResponseCode;
                m_r.TransmittalRegisterXML = a_n.TransmittalRegisterXml;
            }
            catch (System.Exception)
            {
                m_r.ResponseMsg = "Abort";
                m_r.ReturnCode = 1;
                m_r.ResponseText = "System exception occurred while trying to communicate to the web service.";
                m_r.TransactionId = 0;
            }
            finally
            {
            }
            return m_r;
        }

        /// <summary>
        /// Deletes the entry named by TransactionID at the service; any exception yields the
        /// "Abort" reply with ReturnCode 1.
        /// </summary>
        public ACHReturn Delete(AchNowService svc)
        {
            ValviVex.lanlarix.ACHReturn m_r = new ValviVex.lanlarix.ACHReturn();
            try
            {
                AchNowDeleteTransactionResponse a_n = new AchNowDeleteTransactionResponse();

                a_n = svc.AchNowDeleteTransaction(UserId, Password, TransactionID);

                m_r.ResponseMsg = a_n.ResponseMsg;
                m_r.ResponseText = a_n.ResponseText;
                m_r.ReturnCode = a_n.ResponseCode;
            }
            catch (System.Exception)
            {
                m_r.ResponseMsg = "Abort";
                m_r.ReturnCode = 1;
                m_r.ResponseText = "System exception occurred while trying to communicate to the web service.";
                m_r.TransactionId = 0;
            }
            finally
            {
            }
            return m_r;
        }

    }

    /// <summary>
    /// Reply carried back from the ACH calls. String setters turn null into an empty string, but
    /// fields no caller assigns stay null; Delete, for instance, never sets TransmittalRegisterXML.
    /// </summary>
    class ACHReturn
    {
        private string m_ResponseMsg;
        private string m_ResponseText;
        private int m_TransctionId;
        private int m_ReturnCode;
        private string m_TransmittalRegisterXML;


        public ACHReturn()
        {

        }

        public string ResponseMsg
        {
            get
            {
                return m_ResponseMsg;
            }
            set
            {
                if (value == null) m_ResponseMsg = "";
                else
                    m_ResponseMsg = value;
            }
        }

        public string ResponseText
        {
            get
            {
                return m_ResponseText;
            }
            set
            {
                if (value == null) m_ResponseText = "";
                else
                    m_ResponseText = value;
            }
        }

        /// <summary>
        /// Set from the service's id in Send and zeroed on exceptions; Process and Delete leave it
        /// at 0 on success.
        /// </summary>
        public int TransactionId
        {
            get
            {
                return m_TransctionId;
            }
            set
            {
                m_TransctionId = value;
            }
        }

        /// <summary>
        /// Zero means success to VanGuard.send and settle; the exception paths set it to 1.
        /// </summary>
        public int ReturnCode
        {
            get
            {
                return m_ReturnCode;
            }
            set
            {
                m_ReturnCode = value;
            }
        }

        public string TransmittalRegisterXML
        {
            get
            {
                return m_TransmittalRegisterXML;
            }
            set
            {
                if (value == null) m_TransmittalRegisterXML = "";
                else
                    m_TransmittalRegisterXML = value;
            }
        }
    }



}
