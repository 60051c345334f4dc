using System;
using ValviVex.lanlarix;
using System.Runtime.InteropServices;

namespace ValviVex.Plugins
{
    /// <summary>
    /// This class manages stored consents. Stored consents allow a client to
    /// authorize a merchant to process an amount which is less than or equal to an amount for which they have authorized ( called Consent ).
    /// This is handy for ACH processing, for example,
    /// when a merchant bills the client for a service once a month (or each payment period is a specified length),
    /// without the client having to communicate with the merchant each billing cycle.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Consent
    {
        /// <summary>
        /// This is an enumeration that is used to define the
        /// period of charging for a recurring consent.
        /// </summary>
        public enum EP_PERIOD
        {
            WEEKLY = 1,
            BI_WEEKLY,
            TWICE_MONTHLY,
            MONTHLY,
            BI_MONTHLY,
            QUARTERLY,
            SEMI_ANNUALLY,
            ANNUALLY
        }

        /// <summary>
        /// These are search options for searching for consents.
        /// </summary>
        public enum SEARCH_OPTIONS
        {
            PURCHNAME = 1,
            CARDHOLDER,
            ACCTNO,
            REFID
        }

        /// <summary>
        /// One label per EP_PERIOD member in declaration order; since the enum starts at 1, the
        /// label for a period p is periods[(int)p - 1].
        /// </summary>
        private string[] periods = { "WEEKLY", "BI-WEEKLY", "TWICE MONTHLY", "MONTHLY",
                                     "BI-MONTHLY", "QUARTERLY", "SEMI-ANNUALLY", "ANNUALLY" };


        /// <summary>
        /// Slots 0 and 3 are replaced by the PURCHASER_TEXT and REFERENCE_TEXT settings each time
        /// getConsents runs, so only slots 1 and 2 keep these values.
        /// </summary>
        private string[] searchopts = { "1", "Cardholder Name", "Card Number", "2" };
        
        /// <summary>
        /// Success marker compared against the strings returned by GardaTro.save and calcPayments,
        /// and returned by setCardinfo when the card passes.
        /// </summary>
        private const string OK = "OK";

        private dbAccess m_db;
        private GardaTro m_ep;
        private int m_Transaction_RECNO;
        private Transaction m_Transaction;
        private string m_Approval_Code;
        private string m_CVV_Response;
        private string m_AVS_Response;
        private string m_Error_Code;
        private string m_Error_Message;
        private string m_Error_Detail;

        private string m_cnn;
        private int m_merchrec;
        private string m_error;

        public Consent()
        {
            // Default connection name; the cnn setter falls back to the same value on null or
            // blank input.
            m_cnn = "tipnet.dsn";
            m_Approval_Code = "";
            m_CVV_Response = "";
            m_AVS_Response = "";
            m_Error_Code = "";
            m_Error_Message = "";
            m_Error_Detail = "";
        }

        /// <summary>
        /// This constructor leaves m_cnn unset, so a later call to init() with no arguments passes
        /// a null connection name unless cnn is assigned first.
        /// </summary>
        public Consent(dbAccess db)
        {
            m_db = db;
            m_Approval_Code = "";
            m_CVV_Response = "";
            m_AVS_Response = "";
            m_Error_Code = "";
            m_Error_Message = "";
            m_Error_Detail = "";

        }
        /// <summary>
        /// Opens a connection with whatever m_cnn holds, so set cnn before calling this.
        /// </summary>
        public void init()
        {
            m_db = new dbAccess(m_cnn);
        }

        public void init(dbAccess db)
        {
            m_db = db;
        }

        public void init( GardaTroCredentials cred, String passkey)
        {

        }

        /// <summary>
        /// Replaces any existing connection with a new one built from both values.
        /// </summary>
        public void init_SYS(String cnn, String dsn)
        {
            m_db = new dbAccess();
            m_db.init( cnn , dsn );

        }

        /// <summary>
        /// The database connection string for connecting to the 
        /// tipdata database.
        /// </summary>
        public String cnn
        {
            get
            {
                return m_cnn;
            }
            set
            {
                // Null, empty or whitespace-only input resets to the default; any other value is
                // stored trimmed.
                if (value == null || value.Trim().Equals(""))
                    m_cnn = "tipnet.dsn";
                else
                    m_cnn = value.Trim();
            }
        }

        /// <summary>
        /// The merchant record number to use.
        /// </summary>
        public int MerchRec
        {
            get
            {
                return m_merchrec;
            }
            set
            {
                // Zero and negative record numbers are raised to 1, so the property never holds a
                // value below 1.
                if (value < 1)
                    m_merchrec = 1;
                else
                    m_merchrec = value;
            }
        }

      

        /// <summary>
        /// If any errors occur, the error is saved in this text string.
        /// </summary>
        public String error
        {
            get
            {
                return m_error;
            }
        }

        public String AVS_Response
        {
            get
            {
                return m_AVS_Response;
            }
        }

        public String CVV_Response
        {
            get
            {
                return m_CVV_Response;
            }
        }

        public int TransactionRECNO
        {
            get
            {
                return m_Transaction_RECNO;
            }
        }

        public Transaction TransactionDETAIL
        {
            get
            {
                return m_Transaction;
            }

        }

        public string Approval_Code
        {
            get
            {
                return m_Approval_Code;
            }
        }

        public string Error_Code
        {
            get
            {
                return m_Error_Code;
            }
        }

        public string Error_Msg
        {
            get
            {
                return m_Error_Message;
            }
        }

        public string Error_Detail
        {
            get
            {
                return m_Error_Detail;
            }
        }

        /// <summary>
        /// This method creates a one-time payment consent. This is a
        /// consent that lasts for a period of days, i.e. it can be
        /// used during the time frame, but after the
        /// number of days has passed it will expire.
        /// </summary>
        /// <param name="startdate">
        /// The date which the consent becomes valid.
        /// </param>
        /// <param name="enddate">
        /// The date which the consent expires.
        /// </param>
        /// <param name="no_days">
        /// The number of days that the consent is available.
        /// </param>
        /// <param name="max_amount">
        /// The amount allowed to be charged against the consent.
        /// </param>
        /// <param name="email">
        /// The email of the party for whom the consent is
        /// for.
        /// </param>
        /// <param name="service">
        /// This is the service description that this consent is
        /// used for.
        /// </param>
        /// <returns>
        /// If it is sucessful, then the consent record id is returned, else
        /// negative one is returned and "error" has the text of the error.
        /// </returns>
        public int createOneTimeConsent(DateTime startdate,
                            DateTime enddate,
                            float max_amount,
                            int no_days,
                            String email,
                            String service)
        {
            // Clears a previous error before validating. Each check below returns on the first
            // failure, so later fields keep whatever the previous call left.
            m_error = Consent.OK;
            // m_ep is created only by setCardinfo, so setCardinfo must run first or this line
            // throws a NullReferenceException.
            m_ep.Type = "O";

            if (no_days < 1)
            {
                m_error = "The number of days of the consent must be one day or greater.";
                return -1;
            }
            else
                m_ep.OneTime.Days = no_days;

            // Equal dates are rejected as well, so a consent must span more than one instant.
            if (startdate.CompareTo(enddate) >= 0)
            {
                m_error = "End date must be greater than the start date.";
                return -1;
            }
            else
            {
                m_ep.OneTime.StartDate = startdate;
                m_ep.OneTime.EndDate = enddate;
            }

            // Amounts are float; 0.99 fails this check and 1.00 passes.
            if (max_amount < 1.0f)
            {
                m_error = "Consent limit must be $1.00 or greater.";
                return -1;
            }
            else
                m_ep.OneTime.MaxAmount = max_amount;

            // One-time consents have no lower bound; only MaxAmount limits a charge.
            m_ep.OneTime.MinAmount = 0;
            // email and service must not be null, because Trim is called on them directly.
            m_ep.OneTime.Email = email.Trim();
            m_ep.OneTime.ServiceDesc = service.Trim();

            // save returns "OK" on success, and after that ConsentID holds the new record id; any
            // other string is treated as the error text.
            String error = m_ep.save();

            if (error.Equals(Consent.OK))
                return m_ep.ConsentID;
            else
            {
                m_error = error;
                return -1;
            }
        }



        /// <summary>
        /// This method creates a annual payment consent. This is a
        /// consent that lasts for a period of days, i.e. it can be
        /// used during the time frame, but after the
        /// number of days has passed it will expire.
        /// </summary>
        /// <param name="startdate">
        /// The date which the consent becomes valid.
        /// </param>
        /// <param name="enddate">
        /// The date which the consent expires.
        /// </param>
        /// <param name="no_days">
        /// The number of days that the consent is available for that period.
        /// </param>
        /// <param name="max_amount">
        /// The amount allowed to be charged against the consent in a given period.
        /// </param>
        /// <param name="email">
        /// The email of the party for whom the consent is
        /// for.
        /// </param>
        /// <param name="service">
        /// This is the service description that this consent is
        /// used for.
        /// </param>
        /// <returns>
        /// If it is sucessful, then the consent record id is returned, else
        /// negative one is returned and "error" has the text of the error.
        /// </returns>
        public int createAnnualConsent(DateTime startdate,
                            DateTime enddate,
                            float max_amount,
                            int no_days,
                            String email,
                            String service)
        {
            m_error = Consent.OK;
            // Same rules as createOneTimeConsent, but the values go into the Annual section under
            // type "A".
            m_ep.Type = "A";

            if (no_days < 1)
            {
                m_error = "The number of days of the consent must be one day or greater.";
                return -1;
            }
            else
                m_ep.Annual.Days = no_days;

            if (startdate.CompareTo(enddate) >= 0)
            {
                m_error = "End date must be greater than the start date.";
                return -1;
            }
            else
            {
                m_ep.Annual.StartDate = startdate;
                m_ep.Annual.EndDate = enddate;
            }

            if (max_amount < 1.0f)
            {
                m_error = "Consent limit must be $1.00 or greater.";
                return -1;
            }
            else
                m_ep.Annual.MaxAmount = max_amount;

            m_ep.Annual.MinAmount = 0;
            m_ep.Annual.Email = email.Trim();
            m_ep.Annual.ServiceDesc = service.Trim();

            String error = m_ep.save();

            if (error.Equals(Consent.OK))
                return m_ep.ConsentID;
            else
            {
                m_error = error;
                return -1;
            }
        }




        /// <summary>
        /// This method creates a recurring payment consent.
        /// </summary>
        /// <param name="startdate">
        /// The date which the consent becomes valid.
        /// </param>
        /// <param name="enddate">
        /// The date which the consent expires.
        /// </param>
        /// <param name="ttl_amount">
        /// The total amount to charge.
        /// </param>
        /// <param name="no_payments">
        /// The number of payments to charge.
        /// </param>
        /// <param name="period">
        /// The increment apart when the charges are made.
        /// </param>
        /// <param name="email">
        /// The email of the party for whom the consent is
        /// for.
        /// </param>
        /// <param name="service">
        /// This is the service description that this consent is
        /// used for.
        /// </param>
        /// <returns>
        /// If it is sucessful, then the consent record id is returned, else
        /// negative one is returned and "error" has the text of the error.
        /// </returns>
        public int createRecurringConsent(DateTime startdate,
                    DateTime enddate,
                    float ttl_amount,
                    int no_payments,
                    EP_PERIOD period,
                    String email,
                    String service)
        {

            m_error = Consent.OK;

            // Recurring (type "F") and variable (type "V") consents share the Recurring section.
            m_ep.Type = "F";

            if (ttl_amount < 1.0f)
            {
                m_error = "The total amount must be greater than $1.00.";
                return -1;
            }
            else
                m_ep.Recurring.TotalAmount = ttl_amount;

            if (startdate.CompareTo(enddate) >= 0)
            {
                m_error = "End date must be greater than the start date.";
                return -1;
            }
            else
            {
                m_ep.Recurring.StartDate = startdate;
                m_ep.Recurring.EndDate = enddate;
            }

            if (no_payments < 1)
            {
                m_error = "Number of payments must be 1 or greater.";
                return -1;
            }
            else
                m_ep.Recurring.NoPayments = no_payments;
            m_ep.Recurring.Period = (int)period;
            // No last payment is given here, so the payments are equal and the last one takes
            // the rounding remainder.
            m_ep.Recurring.AdjustLastPayment = false;

            // Mode 1 is used with a payment count. The overload that takes a payment amount uses
            // mode 2.
            String error = m_ep.calcPayments(1, "Recurring");

            if (!error.Equals(Consent.OK))
            {
                // The error returned by calcPayments is replaced by this fixed message, so its
                // detail is lost.
                m_error = "Unable to calculate payments. Parameters not set properly.";
                return -1;
            }

            m_ep.Recurring.Email = email.Trim();
            m_ep.Recurring.ServiceDesc = service.Trim();

            error = m_ep.save();

            if (error.Equals(Consent.OK))
                return m_ep.ConsentID;
            else
            {
                m_error = error;
                return -1;
            }
        }


        /// <summary>
        /// Overload that takes a fixed payment amount in place of a payment count. Both the total
        /// and the per-payment amount must be at least 1.00.
        /// </summary>
        public int createRecurringConsent(DateTime startdate,
                    DateTime enddate,
                    float ttl_amount,
                    float pymt_amount,
                    EP_PERIOD period,
                    String email,
                    String service)
        {

            m_error = Consent.OK;
            m_ep.Type = "F";

            if (ttl_amount < 1.0f)
            {
                m_error = "The total amount must be greater than $1.00.";
                return -1;
            }
            else
                m_ep.Recurring.TotalAmount = ttl_amount;

            if (pymt_amount < 1.0f)
            {
                m_error = "The payment amount must be greater than $1.00.";
                return -1;
            }
            else
                m_ep.Recurring.PaymentAmount = pymt_amount;

            if (startdate.CompareTo(enddate) >= 0)
            {
                m_error = "End date must be greater than the start date.";
                return -1;
            }
            else
            {
                m_ep.Recurring.StartDate = startdate;
                m_ep.Recurring.EndDate = enddate;
            }

            m_ep.Recurring.Period = (int)period;

            // Mode 2 works from TotalAmount and PaymentAmount set above.
            String error = m_ep.calcPayments(2, "Recurring");

            if (!error.Equals(Consent.OK))
            {
                m_error = "Unable to calculate payments. Parameters not set properly.";
                return -1;
            }

            m_ep.Recurring.Email = email.Trim();
            m_ep.Recurring.ServiceDesc = service.Trim();

            error = m_ep.save();

            if (error.Equals(Consent.OK))
                return m_ep.ConsentID;
            else
            {
                m_error = error;
                return -1;
            }
        }


        /// <summary>
        /// Stored under type "V"; each payment may be up to the total amount.
        /// </summary>
        public int createVariableConsent(DateTime startdate,
                   DateTime enddate,
                   float ttl_amount,
                   int no_payments,
                   EP_PERIOD period,
                   String email,
                   String service)
        {
            m_error = Consent.OK;
            m_ep.Type = "V";

            if (ttl_amount < 1.0f)
            {
                m_error = "The total amount must be greater than $1.00.";
                return -1;
            }
            else
                m_ep.Recurring.TotalAmount = ttl_amount;

            if (startdate.CompareTo(enddate) >= 0)
            {
                m_error = "End date must be greater than the start date.";
                return -1;
            }
            else
            {
                m_ep.Recurring.StartDate = startdate;
                m_ep.Recurring.EndDate = enddate;
            }

            if (no_payments < 1)
            {
                m_error = "Number of payments must be 1 or greater.";
                return -1;
            }
            else
                m_ep.Recurring.NoPayments = no_payments;
            m_ep.Recurring.Period = (int)period;

            String error = m_ep.calcPayments(1, "Variable");

            if (!error.Equals(Consent.OK))
            {
                m_error = "Unable calculate payments. Parameters not set properly.";
                return -1;
            }

            m_ep.Recurring.Email = email.Trim();
            m_ep.Recurring.ServiceDesc = service.Trim();

            error = m_ep.save();

            if (error.Equals(Consent.OK))
                return m_ep.ConsentID;
            else
            {
                m_error = error;
                return -1;
            }
        }


        /// <summary>
        /// Sets the card information used for future processing.
        /// You must call setCardInfo before you call any of the
        /// create methods above.
        /// </summary>
        /// <param name="CardNo">
        /// The account information, it is the credit card number.
        /// </param>
        /// <param name="Address">
        /// The address of the card holder.
        /// </param>
        /// <param name="ExpDate">
        /// The expiration date of the card, in string format: mm/yy
        /// </param>
        /// <param name="RefID">
        /// The reference ID for the card holder.
        /// </param>
        /// <param name="user">
        /// The user info of the card holder.
        /// </param>
        /// <returns>
        /// If the process is sucessfull "OK" is returned, else 
        /// an error string is passed back.
        /// </returns>
        public String setCardinfo
                    ( String FirstName,
                      String LastName,
                      String CardNo,
                      String Address,
                      String Zip,  
                      String ExpDate,
                      String RefID,
                      String CustomerFirstName,
                      String CustomerLastName,
                      String user)
       {
            // Validation uses the current m_db, so init must have run before this call.
            Verify xv = new Verify( m_db );
        
            String cardtype = xv.CardNumber(CardNo.Trim());
        
            // Verify.CardNumber returns the card type; both "NO" and "XX" are treated as invalid.
            if (cardtype.Equals("NO") || cardtype.Equals("XX"))
                return "Invalid Card Number";

            // A negative result means the card is expired and a positive one means the date is
            // malformed; only 0 continues.
            int result = xv.ExpirationDate(ExpDate);
            if (result < 0)
                return "Card is expired";
            else if (result > 0)
                return "Card Expiration date is invalid";

            // A fresh GardaTro is built on every call, so card data never carries over. The create
            // methods rely on this instance.
            m_ep = new GardaTro(m_db, MerchRec);


            // Uses the Windows account name when no user is given. user itself must not be null.
            String curuser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            if (user.Trim().Equals(""))
                user = curuser;

            m_ep.User = user;

            // Spaces are removed so that numbers typed in groups, such as "4111 1111 ...", are
            // stored as one unbroken string.
            m_ep.CardInfo.AcctNo = CardNo.Trim().Replace(" ", "");;
            m_ep.CardInfo.Account = CardNo.Trim().Replace(" ", "");;
            m_ep.CardInfo.Address = Address.Trim();
            m_ep.CardInfo.CardType = cardtype;
            m_ep.CardInfo.FirstName = FirstName.Trim();
            m_ep.CardInfo.LastName = LastName.Trim();
            m_ep.CardInfo.ZIP = Zip.Trim();
            // Customer name fields are used only if at least one of them is non-blank after
            // trimming; otherwise the cardholder name is copied in.
            if (CustomerFirstName.Trim().Length + CustomerLastName.Trim().Length > 0)
            {
                m_ep.CardInfo.CustFirstName = CustomerFirstName.Trim();
                m_ep.CardInfo.CustLastName = CustomerLastName.Trim();
            }
            else
            {
                m_ep.CardInfo.CustFirstName = FirstName.Trim();
                m_ep.CardInfo.CustLastName = LastName.Trim();
            }
            m_ep.CardInfo.ReferenceID = RefID.Trim();
            m_ep.CardInfo.ExpDate = ExpDate.Trim();


            return Consent.OK;
        }


        /// <summary>
        /// Returns the error if an error is encountered.
        /// </summary>
        /// <returns>
        /// Returns the same error string as the member variable
        /// "error".
        /// </returns>
        /// <see cref="error"/>
        public String getError()
        {
            return m_error;
        }


        /// <summary>
        /// This method cancels a consent.
        /// </summary>
        /// <param name="cnstid">
        /// The consent id of the consent to process.
        /// </param>
        /// <param name="user">
        /// The user who is cancelling the consent.
        /// </param>
        /// <returns>
        /// If the process is sucessful, then "true" is returned, else "false".
        /// </returns>
        /// <seealso cref="consentPutOnHold">"consentPutOnHold"</seealso>
        /// <seealso cref="consentInactivate">"consentInactivate"</seealso>
        /// <seealso cref="consentResume">"consentResume"</seealso>
        /// <seealso cref="consentReactivate">"consentReactivate"</seealso>
        public bool consentCancel(int cnstid, String user)
        {
            // STATUS holds one letter: A active, I inactive, C cancelled, H on hold, X expired.
            return consentStatus(cnstid, "C", user);
        }

        /// <summary>
        /// This method puts on hold a consent.
        /// </summary>
        /// <param name="cnstid">
        /// The consent id of the consent to process.
        /// </param>
        /// <param name="user">
        /// The user who is changing the consent.
        /// </param>
        /// <returns>
        /// If the process is sucessful, then "true" is returned, else "false".
        /// </returns>
        /// <seealso cref="consentCancel">"consentCancel"</seealso>
        /// <seealso cref="consentInactivate">"consentInactivate"</seealso>
        /// <seealso cref="consentResume">"consentResume"</seealso>
        /// <seealso cref="consentReactivate">"consentReactivate"</seealso>
        public bool consentPutOnHold(int cnstid, String user)
        {
            return consentStatus(cnstid, "H", user);
        }


        /// <summary>
        /// This methods resumes a consent that has been placed on hold.
        /// </summary>
        /// <param name="cnstid">
        /// The consent id of the consent to process.
        /// </param>
        /// <param name="user">
        /// The user who is changing the consent.
        /// </param>
        /// <returns>
        /// If the process is sucessful, then "true" is returned, else "false".
        /// </returns>
        /// <seealso cref="consentCancel">"consentCancel"</seealso>
        /// <seealso cref="consentPutOnHold">"consentPutOnHold"</seealso>
        /// <seealso cref="consentInactivate">"consentInactivate"</seealso>
        /// <seealso cref="consentReactivate">"consentReactivate"</seealso>
        public bool consentResume(int cnstid, String user)
        {
            return consentStatus(cnstid, "A", user);
        }

        /// <summary>
        /// This methods inactivates a consent.
        /// </summary>
        /// <param name="cnstid">
        /// The consent id of the consent to process.
        /// </param>
        /// <param name="user">
        /// The user who is changing the consent.
        /// </param>
        /// <returns>
        /// If the process is sucessful, then "true" is returned, else "false".
        /// </returns>
        public bool consentInactivate(int cnstid, String user)
        {
            return consentStatus(cnstid, "I", user);
        }


        /// <summary>
        /// This method activates an "Inactive" consent.
        /// </summary>
        /// <param name="cnstid">
        /// The consent id of the consent to process.
        /// </param>
        /// <param name="user">
        /// The user who is changing the consent.
        /// </param>
        /// <returns>
        /// If the process is sucessful, then "true" is returned, else "false".
        /// </returns>
        /// <seealso cref="consentCancel">"consentCancel"</seealso>
        /// <seealso cref="consentPutOnHold">"consentPutOnHold"</seealso>
        /// <seealso cref="consentInactivate">"consentInactivate"</seealso>
        /// <seealso cref="consentResume">"consentResume"</seealso>
        public bool consentReactivate(int cnstid, String user)
        {
            // Reactivating and resuming both set "A", so the stored status does not record
            // which of the two was used.
            return consentStatus(cnstid, "A", user);
        }

        /// <summary>
        /// This method is an internal utility to change the status of
        /// a stored consent.
        /// </summary>
        /// <param name="cnstid">
        /// The consent identifiation number.
        /// </param>
        /// <param name="stat">
        /// The status of the stored consent.
        /// </param>
        /// <param name="user">
        /// The user name of the user who is performing the action.
        /// </param>
        /// <returns>
        /// true is returned if sucessful, else false is returned.
        /// </returns>
        private bool consentStatus(int cnstid, String stat, String user)
        {
            String curuser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            if (user.Trim().Equals(""))
                user = curuser;

            // Replaces m_ep, which throws away any card data set by setCardinfo. Call setCardinfo
            // again before creating another consent.
            m_ep = new GardaTro(m_db, MerchRec);
            m_ep.User = user;

            return m_ep.setStatus(cnstid, stat);
        }
        
        /// <summary>
        /// This method processes an annual consent.
        /// </summary>
        /// <param name="cnstid">
        /// The consent record id to process
        /// </param>
        /// <param name="amt">
        /// The amount to charge against it.
        /// </param>
        /// <param name="user">
        /// This is the user name of the user who caused this process to be executed.
        /// </param>
        /// <returns>
        /// The result of the sale, or an error string.
        /// </returns>
        public String processAnnualConsent(int cnstid, float amt, String user)
        {
            return processConsent(cnstid, amt, user, false);
        }

        /// <summary>
        /// This method processes a one-time consent.
        /// </summary>
        /// <param name="cnstid">
        /// The consent record id to process
        /// </param>
        /// <param name="amt">
        /// The amount to charge against it.
        /// </param>
        /// <param name="user">
        /// This is the user name of the user who caused this process to be executed.
        /// </param>
        /// <returns>
        /// The result of the sale, or an error string.
        /// </returns>
        public String processOneTimeConsent(int cnstid, float amt, String user)
        {
            return processConsent(cnstid, amt, user, false);
        }

        /// <summary>
        /// This method charges a consent.
        /// <para/>
        /// The types of consents that can be charged against from this method are:
        /// <para>ANNUAL</para>
        /// <para>ONE-TIME</para>
        /// 
        /// </summary>
        /// <param name="cnstid">
        /// The consent id of the consent to process.
        /// </param>
        /// <param name="amt">
        /// The amount to charge.
        /// </param>
        /// <param name="user">
        /// The user who is making this process be invoked.
        /// </param>
        /// <returns>
        /// The result of the sale, or an error string.
        /// </returns>
        public String processConsent(int cnstid, float amt, String user)
        {
            return processConsent(cnstid, amt, user, false);
        }


        public String processAnnualConsent(int cnstid, float amt,
            String user, bool ovrd)
        {
            return processConsent(cnstid, amt, user, ovrd);
        }

        public String processOneTimeConsent(int cnstid, float amt, 
            String user, bool ovrd)
        {
            return processConsent(cnstid, amt, user, ovrd);
        }

        /// <summary>
        /// This method charges a consent.
        /// <para/>
        /// The types of consents that can be charged against from this method are:
        /// <para>ANNUAL</para>
        /// <para>ONE-TIME</para>
        /// 
        /// </summary>
        /// <param name="cnstid">
        /// The consent id of the consent to process.
        /// </param>
        /// <param name="amt">
        /// The amount to charge.
        /// </param>
        /// <param name="ovrd">
        /// Is the amount passed in an override of the
        /// consent amount.
        /// </param>
        /// <param name="user">
        /// The user who is making this process be invoked.
        /// </param>
        /// <returns>
        /// The result of the sale, or an error string.
        /// </returns>
        public String processConsent(int cnstid, float amt,
            String user, bool ovrd)
        {

            
            
            DateTime startdt = System.DateTime.Today;
            DateTime enddt = System.DateTime.Today;
        
            // The check is amt < 1, so exactly 1.00 is allowed, whatever the message text says.
            if (amt < 1)
                return "Amount must be > $1.00";
            
            String curuser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            if (user.Trim().Equals(""))
                user = curuser;

            m_ep = new GardaTro(m_db, MerchRec);
            
            // Loads the stored consent. A ConsentID of zero or less afterwards means no record
            // matched.
            m_ep.setGardaTro(cnstid);
            
            if (m_ep.ConsentID <= 0)
                return "Consent does not exist for id = " + cnstid.ToString();

            // Recurring and variable consents (type "F") are charged through
            // processRecurringConsentsDue, not here.
            if (!( m_ep.Type.Equals("A") || m_ep.Type.Equals("O")))
                return "Consent not a OneTime or Annual Consent.";


            float val = 0;

            if ( m_ep.Type.Equals("O") )
            {
                startdt = m_ep.OneTime.StartDate;
                enddt = m_ep.OneTime.EndDate;
                // When ovrd is true the amount is not checked against MaxAmount, but the date
                // window below still applies.
                if ( ! ovrd )
                {
                    val = m_ep.OneTime.MaxAmount;
                    if ( amt  > val )
                        return "Amount " + amt.ToString("f2") + 
                            " exceeds consent limit of " + val.ToString("f2");
                }
            }
            else if ( m_ep.Type.Equals("A") )
            {
                startdt = m_ep.Annual.StartDate;
                enddt = m_ep.Annual.EndDate;
                if ( ! ovrd )
                {
                    val = m_ep.Annual.MaxAmount;
                    if ( amt > val )
                        return "Amount " + amt.ToString("f2") + 
                            " exceeds consent limit of " + val.ToString("f2");
                }
            }

            // Only the date part is compared: charges are allowed on the start date and on the end
            // date, and a start date in the future gives the same "expired" message.
            if ( System.DateTime.Today.CompareTo(startdt) < 0 ||
                 System.DateTime.Today.CompareTo(enddt) > 0 )
                    return "Consent expired " + enddt.ToString("d");

            Process pr = new Process();
            pr.MerchRec = m_ep.Merchrec;
            pr.init(m_db);
            
            // The stored card is charged through Process.Sale. The empty strings leave the Sale
            // fields between ExpDate and ZIP blank, so no CVV is sent, which is why CVV_Response
            // is fixed to "Does Not Apply" below.
            String ret = pr.Sale(m_ep.CardInfo.FirstName, 
                                 m_ep.CardInfo.LastName, 
                                 m_ep.CardInfo.Account, 
                                 m_ep.CardInfo.ExpDate,
                                 "", 
                                 m_ep.CardInfo.Address, 
                                 "", 
                                 "", 
                                 m_ep.CardInfo.ZIP,
                                 m_ep.CardInfo.ReferenceID , 
                                 amt, 
                                 MerchRec, 
                                 user);

            // Success is detected by a case-insensitive search for "APPROV" in the returned text.
            // Response fields are only written for the branch taken, so values from an earlier
            // call can remain in the other branch's fields.
            if (ret.ToUpper().Contains("APPROV"))
            {
                m_AVS_Response = pr.AVS_Response;
                m_CVV_Response = "Does Not Apply";
                m_Approval_Code = pr.Approval_Code;
            }
            else
            {
                m_Error_Code = pr.Error_Code;
                m_Error_Message = pr.Error_Msg;
                m_Error_Detail = pr.Error_Detail;
            }

            // Transaction details are copied whether the sale succeeded or failed.
            m_Transaction = pr.TransactionDETAIL;
            m_Transaction_RECNO = pr.TransactionRECNO;

            pr = null;
            return ret;


        }



        /// <summary>
        /// This method processes the scheduled transactions for recurring payments and
        /// variable payments that are due.
        /// </summary>
        /// <param name="user">
        /// The user who invoked the process.
        /// </param>
        /// <returns>
        /// "OK" is returned if execution of this method was sucessfull, if errors occur, then
        /// the error string is returned.
        /// </returns>
        public String processRecurringConsentsDue(String user)
        {
            m_ep = new GardaTro(m_db, MerchRec);

            String curuser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            if (user.Trim().Equals(""))
                user = curuser;

            m_ep.User = user;

            // DateTime.Now includes the time of day, unlike the Today checks used for one-time and
            // annual charges.
            return m_ep.processScheduledTransactions(System.DateTime.Now);
        }

        /// <summary>
        /// This process reschedules a recurring process due.
        /// </summary>
        /// <param name="schedrecno">
        /// This is the scheduled record that is being processed.
        /// </param>
        /// <param name="dt">
        /// This is the datetime that the schedule is being set for.
        /// </param>
        public bool rescheduleRecurringPayment( int schedrecno, System.DateTime dt, 
            String user )
        {
            m_ep = new GardaTro(m_db, MerchRec);

            String curuser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            if (user.Trim().Equals(""))
                user = curuser;

            m_ep.User = user;

            return m_ep.reschedulePayment( schedrecno, dt );
        }


        public EP_GardaTro[] getConsents(
            SEARCH_OPTIONS opt, 
            String val, 
            String type, 
            String stat, 
            System.DateTime fdate, 
            System.DateTime tdate)
        {

            // Search labels for purchaser and reference come from settings on every call, so a
            // missing setting changes the field name used in the search.
            searchopts[0] = m_db.getSettingValue("PURCHASER_TEXT");
            searchopts[3] = m_db.getSettingValue("REFERENCE_TEXT");

            String field = "";

            switch( opt )
            {
                case SEARCH_OPTIONS.PURCHNAME:
                      field = searchopts[0];
                      break;
                case SEARCH_OPTIONS.CARDHOLDER:
                      field = searchopts[1];
                      break;
                case SEARCH_OPTIONS.ACCTNO:
                      field = searchopts[2];
                      break;
                case SEARCH_OPTIONS.REFID:
                      field = searchopts[3];
                      break;
            }

            m_ep = new GardaTro(m_db, MerchRec);

            // This array is replaced by the search result on the next line, so its size has no
            // effect.
            EP_GardaTro[] list = new EP_GardaTro[5];

            list = m_ep.searchGardaTro(field, val, type, stat, fdate, tdate);

            return list;
        }



    }
}
