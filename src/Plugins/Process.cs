namespace ValviVex.Plugins {
    using System;
    using System.Runtime.InteropServices;	// for COM stuff

    /// <summary>
    /// Summary description for Process.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)] // gives the COM variable two interfaces, inperface and class
    public class Process {
        #region Class Data
        /// <summary>
        /// Because the class is AutoDual, COM clients can bind to the layout of its public members.
        /// Adding, removing or reordering public members changes what an early-bound client sees.
        /// The fields below hold the result of the most recent Authorize call until the next one
        /// replaces them.
        /// </summary>
        dbAccess m_db;
        MerchantSettings m_ms;
        bool errorflag;
        string errormsg;
        int m_Transaction_RECNO;
        Transaction m_Transaction;
        string m_Approval_Code;
        string m_CVV_Response;
        string m_AVS_Response;
        string m_Error_Code;
        string m_Error_Message;
        string m_Error_Detail;
        string m_cnn;
        int m_merchrec;
        #endregion

        #region LifeCycle
        public Process() {
            // Only the connection name is set here. m_db stays null until an init overload runs,
            // so call init() or init(db) before any transaction or query method.
            m_cnn = "tipnet.dsn";
            errorflag = false;
            errormsg = "";
        }

        public Process(dbAccess db) {
            // The supplied dbAccess is used as is; this class never opens or disposes it.
            m_db = db;
            errorflag = false;
            errormsg = "";
        }

        // default database (if not initialized)
        public void init() {
            // Uses m_cnn as it is at this moment. Set cnn or call setDatabaseConnection before
            // init(); changing cnn afterwards does not replace m_db.
            m_db = new dbAccess(m_cnn);
        }
        // database supplied by client
        public void init(dbAccess db) {
            m_db = db;
        }
        public void init(GardaTroCredentials cred, string passkey) {
        }
        /// <summary>
        /// DO NOT USE
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="dsn"></param>
        public void init_SYS(string cnn, string dsn) {
            m_db = new dbAccess();
            m_db.init(cnn,dsn);
        }
        #endregion

        #region Client Properties
        public string cnn {
            get {
                return m_cnn;
            }
            set {
                // Null or blank falls back to the default name. Any other value is stored trimmed,
                // e.g. "  tip.dsn " becomes "tip.dsn".
                if (value == null || value.Trim().Equals(""))
                    m_cnn = "tipnet.dsn";
                else
                    m_cnn = value.Trim();
            }
        }

        public int MerchRec {
            get {
                return m_merchrec;
            }
            set {
                // Zero and negative values are clamped to 1. After any assignment MerchRec is at
                // least 1; before the first one it reads 0.
                if (value < 1) m_merchrec = 1;
                else m_merchrec = value;
            }
        }

        public string AVS_Response {
            get {
                return m_AVS_Response;
            }
        }

        public string CVV_Response {
            get {
                return m_CVV_Response;
            }
        }

        public int TransactionRECNO {
            get {
                return (m_Transaction_RECNO);
            }
        }

        public Transaction TransactionDETAIL {
            get {
                return (m_Transaction);
            }
        }

        public string Approval_Code {
            get {
                return m_Approval_Code;
            }
        }

        public string Error_Code {
            get {
                return (m_Error_Code);
            }
        }

        public string Error_Msg {
            get {
                return (m_Error_Message);
            }
        }

        public string Error_Detail {
            get {
                return (m_Error_Detail);
            }
        }
        #endregion

        #region Client Methods
        /// <summary>
        /// Set connection to local TIP.mdb file
        /// </summary>
        /// <param name="cnn">TIP file name</param>
        public void setDatabaseConnection(string cnn) {
            // Only the stored name changes. Call init() afterwards for the new name to reach the
            // database object.
            this.cnn = cnn;
        }

        /// <summary>
        /// Perform a manually entered credit transaction.
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="CardNo"></param>
        /// <param name="ExpDAte"></param>
        /// <param name="CVV"></param>
        /// <param name="Street"></param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Zip"></param>
        /// <param name="RefID"></param>
        /// <param name="Amount"></param>
        /// <returns>(string) Authorization Response</returns>
        public string Sale(string FirstName, string LastName, string CardNo, string ExpDate, string CVV, string Street, string City, string State, string Zip, string RefID, float Amount, int Merch, string User) {
            // Every entry point funnels into Authorize with a one-letter mode: "S" sale, "R"
            // refund, "A" auth only, "V" forced auth. Manual entry passes empty track strings, so
            // no track data is attached.
            return (Authorize(FirstName, LastName, CardNo, ExpDate, "", "", CVV, Street, City, State, Zip, RefID, "", Amount, Merch, User, "S"));
        }

        /// <summary>
        /// Perform a swiped credit transaction.
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="CardNo"></param>
        /// <param name="ExpDAte"></param>
        /// <param name="Track1"></param>
        /// <param name="Track2"></param>
        /// <param name="CVV"></param>
        /// <param name="Street"></param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Zip"></param>
        /// <param name="RefID"></param>
        /// <param name="Amount"></param>
        /// <returns>(string) Authorization Response</returns>
        public string CardPresent_Sale(string FirstName, string LastName, string CardNo, string ExpDate, string Track1, string Track2, string CVV, string Street, string City, string State, string Zip, string RefID, float Amount, int Merch, string User) {
            // Track1 and Track2 are attached to the request only when they are not blank.
            return (Authorize(FirstName, LastName, CardNo, ExpDate, Track1, Track2, CVV, Street, City, State, Zip, RefID, "", Amount, Merch, User, "S"));
        }

        /// <summary>
        /// Perform a manually entered credit refund.
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="CardNo"></param>
        /// <param name="ExpDAte"></param>
        /// <param name="Street"></param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Zip"></param>
        /// <param name="RefID"></param>
        /// <param name="Amount"></param>
        /// <returns>(string) Refund Response</returns>
        public string Refund(string FirstName, string LastName, string CardNo, string ExpDate, string Street, string City, string State, string Zip, string RefID, float Amount, int Merch, string User) {
            return (Authorize(FirstName, LastName, CardNo, ExpDate, "", "", "", Street, City, State, Zip, RefID, "", Amount, Merch, User, "R"));
        }

        /// <summary>
        /// Refund a transaction based on a recno
        /// </summary>
        /// <param name="recno"></param>
        /// <returns></returns>
        public string Refund(int recno, string User) {
            Transaction t = new Transaction();
            t = m_db.getTransaction(recno);
            EP_Accounts ep = new EP_Accounts();
            ep.MerchRec = t.MERCH_REC;
            ep.AcctNo = t.ACCT_NO;
            // getAccount fills ep in place, so ep.Account can be read only after this call.
            m_db.getAccount(ep);
            // SETTLE_DETAILS.AMOUNT holds whole cents as text, so it is divided by 100, e.g.
            // "1250" refunds 12.50. Street, city, state and CVV are sent empty.
            string retval = Authorize(t.ACCT_FIRST_NAME, t.ACCT_LAST_NAME, ep.Account, t.EXP_DATE, "", "", "", "", "", "", t.ZIP, t.REF_ID, "", (float)(Convert.ToDouble(t.SETTLE_DETAILS.AMOUNT) / 100.0), t.MERCH_REC, User, "R");
            t = null;
            ep = null;
            return (retval);
        }

        /// <summary>
        /// Refund a transaction based on a recno
        /// </summary>
        /// <param name="recno"></param>
        /// <returns></returns>
        public string Refund(int recno, float amt, string User) {
            Transaction t = new Transaction();
            t = m_db.getTransaction(recno);
            EP_Accounts ep = new EP_Accounts();
            ep.MerchRec = t.MERCH_REC;
            ep.AcctNo = t.ACCT_NO;
            m_db.getAccount(ep);
            // amt is in currency units, not cents. Nothing here compares it with the amount of the
            // original record.
            string retval = Authorize(t.ACCT_FIRST_NAME, t.ACCT_LAST_NAME, ep.Account, t.EXP_DATE, "", "", "", "", "", "", t.ZIP, t.REF_ID, "", amt, t.MERCH_REC, User, "R");
            t = null;
            ep = null;
            return (retval);
        }

        /// <summary>
        /// Perform a manually entered credit authorize only.
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="CardNo"></param>
        /// <param name="ExpDAte"></param>
        /// <param name="CVV"></param>
        /// <param name="Street"></param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Zip"></param>
        /// <param name="RefID"></param>
        /// <param name="Amount"></param>
        /// <returns>(string) Authorization Response</returns>
        public string AuthOnly(string FirstName, string LastName, string CardNo, string ExpDate, string CVV, string Street, string City, string State, string Zip, string RefID, float Amount, int Merch, string User) {
            return (Authorize(FirstName, LastName, CardNo, ExpDate, "", "", CVV, Street, City, State, Zip, RefID, "", Amount, Merch, User, "A"));
        }

        /// <summary>
        /// Performs a swiped credit authorize only.
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="CardNo"></param>
        /// <param name="ExpDAte"></param>
        /// <param name="Track1"></param>
        /// <param name="Track2"></param>
        /// <param name="CVV"></param>
        /// <param name="Street"></param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Zip"></param>
        /// <param name="RefID"></param>
        /// <param name="Amount"></param>
        /// <returns>(string) Authorization Response</returns>
        public string CardPresent_AuthOnly(string FirstName, string LastName, string CardNo, string ExpDate, string Track1, string Track2, string CVV, string Street, string City, string State, string Zip, string RefID, float Amount, int Merch, string User) {
            return (Authorize(FirstName, LastName, CardNo, ExpDate, Track1, Track2, CVV, Street, City, State, Zip, RefID, "", Amount, Merch, User, "A"));
        }

        /// <summary>
        /// Perform a manually entered forced auth.
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="CardNo"></param>
        /// <param name="ExpDAte"></param>
        /// <param name="CVV"></param>
        /// <param name="Street"></param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Zip"></param>
        /// <param name="RefID"></param>
        /// <param name="ApprCode"></param>
        /// <param name="Amount"></param>
        /// <returns>(string) Force Response</returns>
        public string ForcedAuth(string FirstName, string LastName, string CardNo, string ExpDate, string CVV, string Street, string City, string State, string Zip, string RefID, string ApprCode, float Amount, int Merch, string User) {
            // Only forced auths forward an approval code to Authorize; CVV is sent empty.
            return (Authorize(FirstName, LastName, CardNo, ExpDate, "", "", "", Street, City, State, Zip, RefID, ApprCode, Amount, Merch, User, "V"));
        }

        /// <summary>
        /// Perform a forced auth based on a recno
        /// </summary>
        /// <param name="Recno"></param>
        /// <returns>Authorization Response</returns>
        public string ForcedAuth(int Recno, string User) {
            Transaction t = new Transaction();
            t = m_db.getTransaction(Recno);
            EP_Accounts ep = new EP_Accounts();
            ep.MerchRec = t.MERCH_REC;
            ep.AcctNo = t.ACCT_NO;
            float amt;
            // Converted from cents as in the full refund, e.g. "4999" becomes 49.99.
            amt = (float)(Convert.ToDouble(t.SETTLE_DETAILS.AMOUNT) / 100.0);
            m_db.getAccount(ep);
            // The stored TXN_CODE is forwarded as the approval code for the forced auth.
            string retval = Authorize(t.ACCT_FIRST_NAME, t.ACCT_LAST_NAME, ep.Account, t.EXP_DATE, "", "", "", "", "", "", t.ZIP, t.REF_ID, t.TXN_CODE, amt, t.MERCH_REC, User, "V");
            t = null;
            ep = null;
            return (retval);
        }

        /// <summary>
        /// Perform a forced auth based on a recno
        /// </summary>
        /// <param name="Recno"></param>
        /// <returns>Authorization Response</returns>
        public string ForcedAuth(int Recno, float amt, string User) {
            Transaction t = new Transaction();
            t = m_db.getTransaction(Recno);
            EP_Accounts ep = new EP_Accounts();
            ep.MerchRec = t.MERCH_REC;
            ep.AcctNo = t.ACCT_NO;
            m_db.getAccount(ep);
            // amt is in currency units, and the stored TXN_CODE still supplies the approval code.
            string retval = Authorize(t.ACCT_FIRST_NAME, t.ACCT_LAST_NAME, ep.Account, t.EXP_DATE, "", "", "", "", "", "", t.ZIP, t.REF_ID, t.TXN_CODE, amt, t.MERCH_REC, User, "V");
            t = null;
            ep = null;
            return (retval);
        }
        #endregion

        #region Client Methods (Private)
        private string Authorize(string FirstName, string LastName, string CardNo, string ExpDate, string Track1, string Track2, string CVV, string Street, string City, string State, string Zip, string RefID, string ApprCode, float Amount, int Merch, string User, string mode) {
            string retval = "";
            // Reset on every call, so a validation failure from an earlier call cannot block this
            // one.
            errorflag = false;
            errormsg = "";
            Transaction t = new Transaction();
            // Merchant settings must be loaded before updateAuthInfo, because it reads the
            // merchant number and record from m_ms. Assigning through MerchRec clamps a Merch
            // below 1 to 1.
            MerchRec = Merch; m_ms = m_db.getMerchantSettings(MerchRec);

            lanlarix.Authorize a = new lanlarix.Authorize();
            a.init(m_db, MerchRec);
            a.Mode = mode;
            // updateAuthInfo reports validation failure through errorflag and errormsg rather than
            // by throwing.
            a.ac = updateAuthInfo(FirstName, LastName, CardNo, ExpDate, Track1, Track2, CVV, Street, City, State, Zip, RefID, Amount);
            // On a validation failure nothing is sent, and the caller gets e.g. "999 - Card is
            // expired.".
            if (errorflag) return "999 - " + errormsg;
            a.ac.VoiceAuthorization = ApprCode;
            t = updateAuthInfo2(FirstName, LastName, CardNo, ExpDate, CVV, Street, City, State, Zip, RefID, Amount);
            string gah = a.set_ac();
            // Each send is given the next batch number from the database.
            string response = a.send(m_db.getNextBatchNumber(), t);
            // Prefixes the record number, e.g. 42 followed by " - " and the processor text.
            // Callers can split the record number off before the first " - ".
            response = a.TransactionRECNO + " - " + response;
            m_Transaction_RECNO = a.TransactionRECNO;
            // Reloads the stored record, so TransactionDETAIL reflects what send wrote.
            m_Transaction = getTransaction(m_Transaction_RECNO);
            lanlarix.Forms.FormUtilities fu;
            // Approval is detected by a case-insensitive "APPROV" substring anywhere in the
            // prefixed response.
            if (response.ToUpper().Contains("APPROV")) {
                // TPP response so get messages.
                fu = new lanlarix.Forms.FormUtilities();
                m_AVS_Response = fu.avsMsg(a.AVS_Response);
                m_CVV_Response = fu.cvvMsg(a.CVV_Response);
                m_Approval_Code = a.Approval_Code;
            }
            else {
                m_Error_Code = a.Error_Code;
                m_Error_Message = a.Error_Message;
                m_Error_Detail = a.Error_Detail;
            }

            return (response);
        }
        #endregion

        #region ACH
        /// <summary>
        /// Perform ACH Transaction
        /// </summary>
        /// <param name="FirstName">First Name On Check</param>
        /// <param name="LastName">Last Name On Check</param>
        /// <param name="AcctNo">Checking Account Number</param>
        /// <param name="RoutingNo">Checking ABA Number</param>
        /// <param name="AcctType">Business or Consumer</param>
        /// <param name="AcctSource">Checking or Savings</param>
        /// <param name="RefID">Reference Number</param>
        /// <param name="Phone">Phone Number</param>
        /// <param name="Street">Street Address</param>
        /// <param name="City">City</param>
        /// <param name="State">State</param>
        /// <param name="Zip">Zip Code</param>
        /// <param name="DL">Driver's License Number</param>
        /// <param name="DLState">DL State</param>
        /// <param name="Amount">Check Amount</param>
        /// <returns>Approval or Failure String</returns>
        public string ACH_Send(string FirstName, string LastName, string AcctNo, string RoutingNo, string AcctType, string AcctSource,
            string RefID, string Phone, string Street, string City, string State, string Zip, string DL, string DLState, float Amount, int Merch, string User) {
            string retval = "";
            // Only MerchRec is updated here. Unlike Authorize, no merchant settings are loaded and
            // errorflag is not reset.
            MerchRec = Merch;
            lanlarix.ACH ach = new lanlarix.ACH();
            ach.FirstName = FirstName;
            ach.LastName = LastName;
            ach.AccountNumber = AcctNo;
            ach.ABA = RoutingNo;
            // The provider is fixed. AcctType and AcctSource are compared trimmed and
            // case-insensitively: anything but "BUSINESS" is consumer, and anything but "SAVINGS"
            // is checking. A null in either throws NullReferenceException.
            ach.Provider = lanlarix.ACH.PROVIDER.TELEDRAFT;
            // AcctType is Consumer (default) or Bussiness
            // AcctSource is Checking (default) or Savings
            if (AcctType.Trim().ToUpper().Equals("BUSINESS")) {
                if (AcctSource.Trim().ToUpper().Equals("SAVINGS")) {
                    ach.AccountType = lanlarix.ACH.ACCOUNT_TYPE.Business_Savings;
                }
                else {
                    ach.AccountType = lanlarix.ACH.ACCOUNT_TYPE.Business_Checking;
                }
            }
            else {
                if (AcctSource.Trim().ToUpper().Equals("SAVINGS")) {
                    ach.AccountType = lanlarix.ACH.ACCOUNT_TYPE.Consumer_Savings;
                }
                else {
                    ach.AccountType = lanlarix.ACH.ACCOUNT_TYPE.Consumer_Checking;
                }
            }
            ach.Address1 = Street;
            ach.City = City;
            ach.State = State;
            ach.Zip = Zip;
            ach.Reference = RefID;
            ach.HomePhone = Phone;
            ach.DriversLicense = DL;
            ach.DriversLicenseState = DLState;
            // Amount is passed in currency units, whereas card amounts are turned into cents by
            // updateAuthInfo.
            ach.CheckAmount = Amount;
            lanlarix.Teledraft td = new lanlarix.Teledraft();
            td.init(m_db, MerchRec);
            retval = td.send(ach);
            return retval;
        }
        #endregion

        #region Settle
        /// <summary>
        /// Settlement - closes batch for merchant. Batch is all open transactions.
        /// </summary>
        /// <returns></returns>
        public string Settle(int MerchRec, string User) {
            string retval = "";
            // Settles every open transaction under the next batch number.
            m_ms = m_db.getMerchantSettings(MerchRec);
            lanlarix.Settle s = new lanlarix.Settle();
            s.init(m_db, MerchRec);
            s.Batch = m_db.getNextBatchNumber();
            retval = s.send();
            return retval;
        }

        public string SettleByList(int[] lst, int MerchRec, string User) {
            // Listed transactions go into batch b and all other open ones into b + 1, so sending
            // batch b settles only the listed ones. For example, with b = 7 and lst = {12, 15},
            // records 12 and 15 end in batch 7 and every other open record in batch 8.
            int b = m_db.getNextBatchNumber();
            int xb = b + 1;  // using client string, cannot use real batchnumber as the batch number is only returned AFTER settlement.
            // get the open ones
            Transaction[] openones = new Transaction[m_db.getSettlementCount("SELECT COUNT(*) FROM [SETTLEMENT_DETAILS] WHERE [STATUS] = 'OPEN'")];
            // fin is the count listTransactions reports; only the first fin entries of openones
            // are read.
            int fin = m_db.listTransactions(openones, "OPEN");   // gets OPEN transactions
            // step 1 - change all open settles to xb
            for (int i = 0; i < fin; i++) {
                // Every open record is first moved to xb, then back to b if listed, so a listed
                // record always ends in b. Recnos in lst that are not open are ignored, and
                // duplicates just repeat the reset. An empty lst leaves batch b empty.
                m_db.resetBatchNo(openones[i].RECNO, xb.ToString());
                for (int j = 0; j < lst.Length; j++) {
                    if (openones[i].RECNO == lst[j]) m_db.resetBatchNo(openones[i].RECNO, b.ToString());
                }
            }
            string retval = "";
            m_ms = m_db.getMerchantSettings(MerchRec);
            lanlarix.Settle s = new lanlarix.Settle();
            s.init(m_db, MerchRec);
            s.Batch = b;
            retval = s.send();
            return retval;
        }

        /// <summary>
        /// Void most recent transaction.
        /// </summary>
        /// <returns></returns>
        public bool voidLastTransaction() {
            // Uses the record number of the most recent Authorize call, which is 0 if none has run
            // on this instance. Returns true only when voidTransaction returns exactly "OK".
            if (m_db.voidTransaction(m_Transaction_RECNO).Equals("OK")) return true;
            else return false;
        }

        public bool voidTransaction(int recno) {
            // Any reply other than exactly "OK", including a different letter case, yields false.
            if (m_db.voidTransaction(recno).Equals("OK")) return true;
            else return false;
        }
        #endregion

        #region Queries
        /// <summary>
        /// Get the last transaction
        /// </summary>
        /// <returns></returns>
        public Transaction getTransaction() {
            // Reads fresh from the database rather than returning the cached m_Transaction.
            return (m_db.getTransaction(m_Transaction_RECNO));
        }

        /// <summary>
        /// Get transaction based on a recno
        /// </summary>
        /// <param name="recno"></param>
        /// <returns></returns>
        public Transaction getTransaction(int recno) {
            return (m_db.getTransaction(recno));
        }

        /// <summary>
        /// Set the ref_id on a transaction (such as an invoice number)
        /// </summary>
        /// <param name="recno"></param>
        /// <param name="refid"></param>
        public bool setTransactionRefid(int recno, string refid) {
            return (m_db.updateReferenceID(recno, refid));
        }
        #endregion

        #region Error Codes
        public ErrorCode getErrorDetails(string errcode) {
            ErrorCode ec = new ErrorCode(errcode, m_db);
            return (ec);
        }
        #endregion

        #region Private methods
        private GenReqAuthCode updateAuthInfo(string FirstName, string LastName, string CardNo, string ExpDate, string Track1, string Track2, string CVV, string Street, string City, string State, string Zip, string RefID, float Amount) {
            GenReqAuthCode ac = new GenReqAuthCode();
            lanlarix.Verify v = new lanlarix.Verify(m_db);
            // Both "NO" and "XX" from CardNumberL2 count as an invalid card; any other value is
            // sent as the card type.
            string cardtype = v.CardNumberL2(CardNo,m_db);   // same thing as CardNumberLevel2, but enhanced
            if (cardtype.Equals("NO") || cardtype.Equals("XX")) {
                errorflag = true;
                errormsg = "Invalid card number.";
            }
            // ExpirationDate returns 1 for a bad month, 2 for a bad format and -1 for an expired
            // card. Any other value passes.
            int ed = v.ExpirationDate(ExpDate);
            if (ed == 1) {
                errorflag = true;
                errormsg = "Invalid Month specified in date.";
                return null;
            }
            else if (ed == 2) {
                errorflag = true;
                errormsg = "Invalid date or format (mmyy).";
                return null;
            }
            else if (ed == -1) {
                errorflag = true;
                errormsg = "Card is expired.";
                return null;
            }
            else if (!v.Amount(Amount.ToString())) {
                errorflag = true;
                errormsg = "Invalid amount.";
                return null;
            }
            // MerchRec is overwritten from the loaded merchant settings, so m_ms must belong to
            // the merchant of this call.
            MerchRec = m_ms.MERCH_INFO.MERCH_RECNO;
            ac.MerchantNumber = m_ms.MERCH_INFO.MERCH_NO;
            // Spaces are removed from the card number sent, e.g. "1234 5678" becomes "12345678".
            ac.AccountNumber = CardNo.Replace(" ", "").Trim();
            ac.FirstName = FirstName.Trim();
            ac.LastName = LastName.Trim();
            ac.ExpirationDate = ExpDate.Trim();
            ac.CardType = cardtype;
            // Sent as whole cents without point or sign, e.g. 12.50 becomes 1250 and gives "1250".
            // -5 also gives "500", so the mode, not the sign, carries direction.
            float fup = Amount * 100;
            ac.Amount = fup.ToString().Replace(".", "").Replace("-", "");
            ac.PTAVSZip = Zip.Trim();
            // Parts are joined with single spaces, so blank parts leave extra spaces in the AVS
            // address.
            ac.PTAVSAddress = Street.Trim() + " " + City.Trim() + " " + State.Trim();
            // Blank track data leaves the request fields unset.
            if (!Track1.Trim().Equals(""))
                ac.Track1 = Track1;
            if (!Track2.Trim().Equals(""))
                ac.Track2 = Track2;
            ac.CVV2 = CVV.Trim();
            v = null;
            return (ac);
        }

        /// <summary>
        /// Used for the local TIP.mdb database
        /// </summary>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="CardNo"></param>
        /// <param name="ExpDate"></param>
        /// <param name="CVV"></param>
        /// <param name="Street"></param>
        /// <param name="City"></param>
        /// <param name="State"></param>
        /// <param name="Zip"></param>
        /// <param name="RefID"></param>
        /// <param name="Amount"></param>
        /// <returns></returns>
        private Transaction updateAuthInfo2(string FirstName, string LastName, string CardNo, string ExpDate, string CVV, string Street, string City, string State, string Zip, string RefID, float Amount) {
            Transaction t = new Transaction();			// The transaction record
            t.SETTLE_DETAILS.AMOUNT = (Amount * 100).ToString().Replace(".", "").Replace("-", "");
            t.ACCT_FIRST_NAME = FirstName.Trim();
            t.ACCT_LAST_NAME = LastName.Trim();
            // Trimmed only. Unlike the request in updateAuthInfo, internal spaces in the card
            // number are kept in the stored record.
            t.ACCT_NO = CardNo.Trim();
            t.EXP_DATE = ExpDate.Trim();
            lanlarix.Verify z = new lanlarix.Verify(m_db);
            string cardtype = z.CardNumberL2(CardNo,m_db);	// same thing as CardNumberLevel2, but enhanced
            z = null;
            t.CARD_TYPE = cardtype;
            t.CUST_LAST_NAME = LastName.Trim();
            t.CUST_FIRST_NAME = FirstName.Trim();
            t.ADDRESS = Street.Trim() + " " + City.Trim() + " " + State.Trim();
            t.ZIP = Zip.Trim();
            t.REF_ID = RefID.Trim();
            // MerchRec here is the value updateAuthInfo took from merchant settings, so this
            // method must run after updateAuthInfo.
            t.MERCH_REC = MerchRec;
            // Every record built here is stamped with payment type "C".
            t.PAYMENT_TYPE = "C";
            return (t);
        }
        #endregion
    }
}
