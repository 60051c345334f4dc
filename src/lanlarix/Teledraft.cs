using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;
using ValviVex.TELEDRAFT_PROD;

namespace ValviVex.lanlarix
{
	/// <summary>
	/// AutoDual exposes this class and its public members to COM clients; members marked
	/// ComVisible(false), such as delete, stay hidden from them.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)] 

	public class Teledraft
	{
		private TeledraftEncService m_svc = null;
		private DateTime m_dt = DateTime.Now;
		private MerchantSettings m_ms = null;
		private dbAccess m_db = null;
		private FormUtilities m_ut = null;
		private ACH m_ach = null;
		private Transaction m_trn = null;
		private string[] m_customercd = new string[2];
		private string[] m_accttypecd = new string[2];
		private string[] m_validationtype = new string[4];
		private string[] m_transactiontype = new string[2];
		private string m_rtn = "";
		private int m_curMerchRec = 0;

        public Transaction TRN
        {
            get
            {
                return this.m_trn;
            }
            set
            {
                // Assigning null stores a fresh Transaction instead.
                if (value == null)
                    this.m_trn = new Transaction();
                else
                    this.m_trn = value;
            }
        }

        public int curMerchRec
        {
            get
            {
                return this.m_curMerchRec;
            }
            set
            {
                // A negative record number falls back to 1, not 0.
                if (value < 0)
                    this.m_curMerchRec = 1;
                else
                    this.m_curMerchRec = value;
            }
        }

		// Constructor
		public Teledraft()
		{
			m_svc = new TeledraftEncService();
			m_ut = new FormUtilities();
			m_ms = new MerchantSettings();
		}
        // Initialization 
        public void init()
        {
            m_svc = new TeledraftEncService();
            m_ut = new FormUtilities();
            m_db = new dbAccess();
            m_curMerchRec = m_db.getCurrentMerchant();
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }
        public void init(int merchrec)
        {
            m_svc = new TeledraftEncService();
            m_ut = new FormUtilities();
            m_db = new dbAccess();
            m_curMerchRec = merchrec;
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }
        public void init(dbAccess dbx)
        {
            m_svc = new TeledraftEncService();
            m_ut = new FormUtilities();
            m_db = dbx;
            m_curMerchRec = m_db.getCurrentMerchant();
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }
        public void init(dbAccess dbx, int merchrec)
        {
            m_svc = new TeledraftEncService();
            m_ut = new FormUtilities();
            m_db = dbx;
            m_curMerchRec = merchrec;
            m_ms = m_db.getMerchantSettings(m_curMerchRec);
        }
		// Send check request
		public string send(ACH ach)
		{
            string rr;
			EnterTransaction2Input enterInput = new EnterTransaction2Input();
			EnterTransaction2Response enterResponse = new EnterTransaction2Response();
			m_trn = new Transaction();

            // Date and time are captured once, so TXN_DATE and TXN_TIME describe the same instant.
            m_dt = DateTime.Now;
            ach.Provider = ACH.PROVIDER.TELEDRAFT;
            // Anything other than "OK" is a validation message. It is returned without contacting
            // the service and without calling dispose.
            rr = ach.ValidateACHInputs();
            if (rr.Equals("OK") == false)
            {
                return rr;
            }
            enterInput = SetInputs(ach);
            enterInput.Credentials = new Credentials();
            enterInput.Credentials.username = m_ms.ACH_USERNAME;
            enterInput.Credentials.password = m_ms.ACH_PASSWORD;
            // An empty TELEDRAFT_FILTER setting is sent as "NONE".
            enterInput.ValidationType      = m_db.getSettingValue("TELEDRAFT_FILTER");
            if (enterInput.ValidationType.Equals(""))
                enterInput.ValidationType  = "NONE";
            enterResponse = m_svc.enterTransaction2(enterInput);

            if (enterResponse != null)
            {
                // Account type, account number and routing number are joined with "%", as in
                // "C%123%456".
                m_trn.SETTLE_DETAILS.AUTH_MSG  = enterInput.AcctTypeCD.ToString() + "%" + enterInput.AccountNumber.ToString() + "%" + enterInput.RoutingNumber.ToString();
                m_trn.SETTLE_DETAILS.SEQ_NO    = "";
                m_trn.TXN_AUTH                 = enterResponse.TransactionID.ToString();
                // Built as MMDDYY. Month 3 and day 7 give "0307", and the four-digit year keeps
                // only its last two digits.
                m_trn.TXN_DATE                 = m_dt.Month.ToString("00") 
                                                    + m_dt.Day.ToString("00") 
                                                    + m_dt.Year.ToString("00").Substring(2,2);
                // Built as HHMMSS on the 24-hour clock, so 2:05:09 pm gives "140509".
                m_trn.TXN_TIME                 = m_dt.Hour.ToString("00") 
                                                    + m_dt.Minute.ToString("00") 
                                                    + m_dt.Second.ToString("00"); 
                m_trn.PAYMENT_TYPE             = "A";
                // The amount is stored times 100, so 25.10 becomes 2510, plus any trailing decimal
                // places the value carries.
                if (enterInput.CreditDebit.Equals("D"))
                    m_trn.SETTLE_DETAILS.AMOUNT = (enterInput.CheckAmount * 100).ToString();
                else
                    m_trn.SETTLE_DETAILS.AMOUNT = ((-1 * enterInput.CheckAmount) * 100).ToString();
                m_trn.REF_ID                   = enterInput.MerchantTransactionID;
                m_trn.MERCH_REC                = m_ms.MERCH_INFO.MERCH_RECNO;
                m_trn.ADDRESS                  = enterInput.Street1 + " " + enterInput.Street2;
                m_trn.ACCT_FIRST_NAME          = ach.FirstName;
                m_trn.CUST_FIRST_NAME          = m_trn.ACCT_FIRST_NAME;
                m_trn.ACCT_LAST_NAME           = ach.LastName;
                m_trn.CUST_LAST_NAME           = m_trn.ACCT_LAST_NAME; 
                m_trn.ACCT_NO                  = m_ut.Mask(enterInput.AccountNumber); 
                m_trn.PHONE                    = enterInput.Phone;

                // "0000" is the approval code. Both branches write a settlement row, so declined
                // checks are recorded locally too, under batch "ACHERROR".
                if (enterResponse.ResponseCD.Equals("0000"))
                {
                    // Approved
                    m_trn.TXN_CODE                 = enterResponse.TransactionID;
                    m_trn.SETTLE_DETAILS.BATCH_NO  = "ACH";
                    m_trn.STATUS                   = "ACHSETTLED";
                    m_trn.SETTLE_DETAILS.AUTH_RESP = enterResponse.ResponseCD + " - " + enterResponse.ResponseDesc;
                    m_db.addSettlementDetail(ref m_trn);
                    m_rtn = "Success";
                }
                else
                {
                    // Not approved
                    m_trn.TXN_CODE                 = enterResponse.ResponseCD;
                    m_trn.SETTLE_DETAILS.BATCH_NO  = "ACHERROR";
                    m_trn.STATUS                   = "ACHFAILED";
                    m_trn.SETTLE_DETAILS.AUTH_RESP = enterResponse.ResponseCD + " - " + enterResponse.ResponseDesc;
                    m_db.addSettlementDetail(ref m_trn);
                    m_rtn = "ACH Failed.\n\nReason: " + enterResponse.ResponseCD.Trim() + " " + enterResponse.ResponseDesc.Trim();
                }
            }
            else
            {
                // With no response from the service, no settlement row is written.
                m_rtn = "ACH Failed.\n\nReason: Service not functioning.";
            }

            // Reached on every path except a validation failure. Afterwards the service, database
            // and settings are null until one of the init overloads runs again.
            dispose();
            return m_rtn;
		}

		/// <summary>
		/// Maps the ACH request onto the service's input fields. Credentials and ValidationType are
		/// filled in by send.
		/// </summary>
		private EnterTransaction2Input SetInputs(ACH ach)
		{
			EnterTransaction2Input inputParms = new EnterTransaction2Input();
             
			inputParms.AccountNumber = ach.AccountNumber;
            // An account type matching none of these leaves AcctTypeCD unset.
            if (ach.AccountType == ACH.ACCOUNT_TYPE.Consumer_Savings)
				inputParms.AcctTypeCD = "S";
            else if (ach.AccountType == ACH.ACCOUNT_TYPE.Business_Checking)
				inputParms.AcctTypeCD = "B";
            else if (ach.AccountType == ACH.ACCOUNT_TYPE.Consumer_Checking)
				inputParms.AcctTypeCD = "C";
            else if (ach.AccountType == ACH.ACCOUNT_TYPE.Business_Savings)
				inputParms.AcctTypeCD = "R";

			inputParms.CheckAmount = Convert.ToDecimal(ach.CheckAmount);
			inputParms.City = ach.City;
			// A positive amount is a debit. Zero or a negative amount is sent as a credit.
			if (inputParms.CheckAmount > 0)
				inputParms.CreditDebit = "D";
			else
				inputParms.CreditDebit = "C";
            // "20" marks business accounts. "10" marks consumer checking or an AccountType of 0.
            if (ach.AccountType == ACH.ACCOUNT_TYPE.Business_Savings || ach.AccountType == ACH.ACCOUNT_TYPE.Business_Checking)
				inputParms.CustomerCD = "20";
            else if (ach.AccountType == 0 || ach.AccountType == ACH.ACCOUNT_TYPE.Consumer_Checking)
				inputParms.CustomerCD = "10";
			inputParms.DriverLicenseNumber = ach.DriversLicense;
			inputParms.DriverLicenseStateCD = ach.DriversLicenseState;
			inputParms.MerchantTransactionID = ach.Reference;
			inputParms.Name = ach.AccountName;
			inputParms.Phone = ach.HomePhone;
			inputParms.RoutingNumber = ach.ABA;
			inputParms.StateCD = ach.State;
			inputParms.Street1 = ach.Address1;
			inputParms.Street2 = ach.Address2;
			inputParms.Zip = ach.Zip;
			return inputParms;
		}
        /// <summary>
        /// COM-visible entry point that forwards to delete.
        /// </summary>
        public string deleteCheck(int recno)
        {
            return delete(recno);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public string delete(int recno)
        {
            string rr = "";
            CancelTransactionInput cti          = new CancelTransactionInput();
            CancelTransactionResponse ctr       = new CancelTransactionResponse();
            m_trn                               = m_db.getTransaction(recno);
            m_ms                                = m_db.getMerchantSettings(m_trn.MERCH_REC);
            cti.Credentials.username            = m_ms.ACH_USERNAME;
            cti.Credentials.password            = m_ms.ACH_PASSWORD;
            // The TXN_CODE column holds the processor's TransactionID saved by send.
            cti.TransactionID                   = m_trn.TXN_CODE;

            ctr = m_svc.cancelTransaction(cti);
            if (ctr.Code.Trim().Equals("0"))
            {
                if (m_db.deleteACHTransaction(recno) == false)
                    rr = "Transaction cancelled at processor, but unable to update local database.";
                else
                    rr = "Success";
            }
            else
            {
                rr = "Unable to delete ACH transaction at processor. Details: \n\n" + ctr.Description;
            }
            return rr;
        }
        /// <summary>
        /// Looks up a stored check at the processor by the TransactionID saved in TXN_CODE, using
        /// its merchant's credentials.
        /// </summary>
        public GetTransactionResponse getTransaction(int recno)
        {
            GetTransactionResponse gtr      = new GetTransactionResponse();
            GetTransactionInput    gti      = new GetTransactionInput();
            m_trn                           = m_db.getTransaction(recno);
            m_ms                            = m_db.getMerchantSettings(m_trn.MERCH_REC);
            gti.Credentials.username        = m_ms.ACH_USERNAME;
            gti.Credentials.password        = m_ms.ACH_PASSWORD;
            gti.TransactionID               = m_trn.TXN_CODE;
            gtr                             = m_svc.getTransaction(gti);
            return gtr;
        }
        public GetTransactionResponse getTransaction(int merchrec, string TransactionID)
        {
            GetTransactionResponse gtr      = new GetTransactionResponse();
            GetTransactionInput    gti      = new GetTransactionInput();
            m_ms                            = m_db.getMerchantSettings(merchrec);
            gti.Credentials.username        = m_ms.ACH_USERNAME;
            gti.Credentials.password        = m_ms.ACH_PASSWORD;
            gti.TransactionID               = TransactionID;
            gtr                             = m_svc.getTransaction(gti);
            return gtr;
        }
        /// <summary>
        /// Uses whichever merchant settings were loaded last, by init or by an earlier lookup.
        /// </summary>
        public string[] getTransactions(string merchtranid)
        {
            string[] s = new string[1];
            ListTransactionIDsInput listin  = new ListTransactionIDsInput();
            listin.Credentials.username     = m_ms.ACH_USERNAME;
            listin.Credentials.password     = m_ms.ACH_PASSWORD;
            listin.MerchantTransID          = merchtranid;
            s           = m_svc.listTransactionIDs(listin);
            return s;
        }
        public string[] getTransactions(int recno)
        {
            string[] s = new string[1];
            ListTransactionIDsInput listin  = new ListTransactionIDsInput();
            m_trn = m_db.getTransaction(recno);
            m_ms = m_db.getMerchantSettings(m_trn.MERCH_REC);
            listin.Credentials.username     = m_ms.ACH_USERNAME;
            listin.Credentials.password     = m_ms.ACH_PASSWORD;
            // REF_ID is the merchant reference sent as MerchantTransactionID.
            listin.MerchantTransID          = m_trn.REF_ID;
            s           = m_svc.listTransactionIDs(listin);
            return s;
        }
        public int getTransactionRecNo()
        {
            return this.TRN.RECNO;
        }
        public string getTransactionID()
        {
            return this.TRN.TXN_AUTH;
        }
        private void dispose()
        {
            m_svc = null;
            m_db = null;
            m_ms = null;
            m_ut = null;
        }
	}
}
