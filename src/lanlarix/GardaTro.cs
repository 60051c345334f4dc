/*
 * Records payment consents for one merchant record and charges their scheduled payments. The save
 * path finds or creates the account and person rows behind a card or bank account, then writes a
 * consent whose limits come from the OneTime, Annual or Recurring block chosen by Type. For
 * recurring consents it also computes payment amounts and builds a dated schedule. Every
 * constructor picks how the shared dbAccess is made and then runs GardaTro_Init, which creates the
 * working records those methods write through. The batch methods read due schedule items into a
 * fresh GardaTro each, send them through a card authorizer or an ACH sender, mark approved items
 * "P", and collect approved transaction record numbers for AuthorizedList.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ValviVex.dbscheme;
using System.Security.Principal;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// AutoDual makes COM generate a dual interface from the public members, so renaming,
    /// reordering or changing the signature of any public property or method changes what COM
    /// clients bind to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class GardaTro
    {
        /// <summary>
        /// Assigned only by the parameterless, merchant-only, connection-string and
        /// merchant-plus-count init overloads; the Schema-taking overloads pass their parameter
        /// straight to dbAccess and leave this field as it was.
        /// </summary>
        private Schema s = null;
        /// <summary>
        /// Backing store for the db property, which builds one on first read if no accessor has
        /// been assigned.
        /// </summary>
        private dbAccess m_db = null;
        /// <summary>
        /// The consent, people and account records are created once in GardaTro_Init and reused by
        /// save, so values written by one save call stay on them for the next call on the same
        /// instance.
        /// </summary>
        private EP_Consent cnst = null;
        private EP_People ppl = null;
        private EP_Schedule sch = null;
        private EP_Accounts acct = null;
        /// <summary>
        /// Starts at 0, which matches neither enum member, until GardaTro_Init finds a recognised
        /// ACH_PROVIDER setting.
        /// </summary>
        private ACHPROVIDER ACHP;
        private int m_Merchrec;
        /// <summary>
        /// Filled by processScheduledItems with the RECNO of each approved transaction; stays null
        /// until that method has run once.
        /// </summary>
        private List<int> m_AuthorizedList;
        /// <summary>
        /// Rebuilt on every AuthorizedList read; nothing else reads it.
        /// </summary>
        private int[] a_AuthorizedList;
        private string m_Type;
        private string m_User;
        private int m_ConsentID;
        private string m_ConsentStatus;
        private int m_AccountID;
        private string m_PaymentType;
        private int m_PersonID;
        private int m_CustomerID;
        private OneTime m_ONETIME;
        private Annual m_ANNUAL;
        private Recurring m_RECURRING;
        private CardInfo m_CARDINFO;
        /// <summary>
        /// Sized only by the init overloads that take a payment count; the other overloads leave it
        /// null.
        /// </summary>
        private Schedule[] m_SCHEDULE;
        /// <summary>
        /// Position plus one is the Period code that nextDay switches on, so 1 is WEEKLY and 8 is
        /// ANNUALLY; getPeriodIndx and getPeriod convert in both directions, and changing this
        /// order changes what stored Period numbers mean.
        /// </summary>
        private string[] periods = new string[] { "WEEKLY", "BI-WEEKLY", "TWICE MONTHLY", "MONTHLY", "BI-MONTHLY", "QUARTERLY", "SEMI-ANNUALLY", "ANNUALLY" };

        /// <summary>
        /// Holds the ACH sender chosen from the ACH_PROVIDER setting; authorizeScheduleItem
        /// branches on it for payment type "A".
        /// </summary>
        private enum ACHPROVIDER : int
        {
            TELEDRAFT = 1,
            ACHNOW = 2,
        }

        #region properties
        /// <summary>
        /// Copies the list into a new array on each read, so a caller holds a snapshot that later
        /// runs do not change; unlike AuthorizedCount, this getter needs processScheduledItems to
        /// have created the list first.
        /// </summary>
        public int[] AuthorizedList
        {
            get
            {
                a_AuthorizedList = new int[m_AuthorizedList.Count];
                for (int i = 0; i < m_AuthorizedList.Count; i++)
                    a_AuthorizedList[i] = m_AuthorizedList[i];
                return a_AuthorizedList;
            }
        }

        /// <summary>
        /// Returns 0 before any processScheduledItems run, which lets getAuthorizedList and
        /// getAuthorizedListItem be called safely at any time.
        /// </summary>
        public int AuthorizedCount
        {
            get
            {
                if (m_AuthorizedList == null)
                    return 0;
                else
                    return m_AuthorizedList.Count;
            }
        }
        public dbAccess db
        {
            get
            {
                // Lazy creation uses the parameterless dbAccess constructor, so an instance whose
                // accessor was never assigned gets default connection settings.
                if (m_db == null)
                    m_db = new dbAccess();
                return m_db;
            }
            set
            {
                if (value == null)
                    db = new dbAccess();
                m_db = value;
            }
        }
        public int Merchrec
        {
            get
            {
                return m_Merchrec;
            }

            set
            {
                m_Merchrec = value;
            }
        }
        /// <summary>
        /// Only "O", "A", "F", "V" and "X" are kept; null or any other value becomes "O", so "R" is
        /// stored as "O". The field starts null and no init overload sets it, so Type must be
        /// assigned before save or getSchedule call Equals on it.
        /// </summary>
        public string Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                if (value == null)
                    m_Type = "O";
                else
                {
                    if (value.Equals("O") || value.Equals("A") || value.Equals("F") ||
                        value.Equals("V") || value.Equals("X"))
                        m_Type = value;
                    else
                        m_Type = "O";
                }
            }
        }
        /// <summary>
        /// A null or empty value stores the current Windows account name, and GardaTro_Init assigns
        /// "", so the default LastChangedBy stamp written on every record is the process identity.
        /// </summary>
        public string User
        {
            get
            {
                return m_User;
            }
            set
            {
                if (value == null || value == "")
                    m_User = WindowsIdentity.GetCurrent().Name;
                else
                {
                    m_User = value;
                }
            }
        }
        public int ConsentID
        {
            get
            {
                return m_ConsentID;
            }
            set
            {
                m_ConsentID = value;
            }
        }
        public string ConsentStatus
        {
            get
            {
                return m_ConsentStatus;
            }
            set
            {
                m_ConsentStatus = value;
            }
        }
        public int AccountID
        {
            get
            {
                return m_AccountID;
            }

            set
            {
                m_AccountID = value;
            }
        }
        /// <summary>
        /// Keeps only the first character of the trimmed value, so " ACH " becomes "A" and "Check"
        /// becomes "C"; null or blank input also gives "C". authorizeScheduleItem treats "C" as a
        /// card and "A" as an ACH account.
        /// </summary>
        public string PaymentType
        {
            get
            {
                return m_PaymentType;
            }

            set
            {
                if (value == null)
                    m_PaymentType = "C";
                else if (value.Trim().Equals(""))
                    m_PaymentType = "C";
                else
                    m_PaymentType = value.Trim().Substring(0, 1);
            }
        }
        public int PersonID
        {
            get
            {
                return m_PersonID;
            }

            set
            {
                m_PersonID = value;
            }
        }
        public int CustomerID
        {
            get
            {
                return m_CustomerID;
            }

            set
            {
                m_CustomerID = value;
            }
        }

        /// <summary>
        /// Each block setter below turns null into a new empty object, so the getters never return
        /// null after GardaTro_Init; the getters return the live object, and changes a caller makes
        /// through it are seen by save.
        /// </summary>
        public OneTime OneTime
        {
            get
            {
                return m_ONETIME;
            }

            set
            {
                if (value == null)
                    m_ONETIME = new OneTime();
                else
                {
                    m_ONETIME = value;
                }
            }
        }

        public Annual Annual
        {
            get
            {
                return m_ANNUAL;
            }

            set
            {
                if (value == null)
                    m_ANNUAL = new Annual();
                else
                {
                    m_ANNUAL = value;
                }
            }
        }

        public Recurring Recurring
        {
            get
            {
                return m_RECURRING;
            }

            set
            {
                if (value == null)
                    m_RECURRING = new Recurring();
                else
                {
                    m_RECURRING = value;
                }
            }
        }

        public CardInfo CardInfo
        {
            get
            {
                return m_CARDINFO;
            }

            set
            {
                if (value == null)
                    m_CARDINFO = new CardInfo();
                else
                {
                    m_CARDINFO = value;
                }
            }
        }

        public Schedule[] Schedule
        {
            get
            {
                return m_SCHEDULE;
            }

            set
            {
                m_SCHEDULE = value;
            }
        }
        #endregion
        #region methods

        /// <summary>
        /// Looks the account up by number and merchant record; a hit copies the stored AccountID
        /// into the transaction and returns "OK" without writing, and a miss inserts the account
        /// from the transaction's fields.
        /// </summary>
        public string addAccount(Transaction tr)
        {
            string ret = "OK";

            EP_Accounts ina = new EP_Accounts();
            ina.AcctNo = tr.ACCT_NO;
            ina.MerchRec = tr.MERCH_REC;

            if (!db.getAccount(ina))
            {
                ina.ExpDate = tr.EXP_DATE;
                ina.Account = ina.AcctNo;
                ina.Address = tr.ADDRESS;
                ina.ZIP = tr.ZIP;
                ina.Email = tr.EMAIL;
                ina.Phone = tr.PHONE;
                ina.IV = "";
                // AccountID is cleared before updateAccount, and the id left in ina afterwards is
                // what gets copied into tr; on any non-"OK" result tr.ACCOUNTID is set to 0 so
                // callers can test for it.
                ina.AccountID = 0;
                ina.Payment_Type = tr.PAYMENT_TYPE;
                ret = db.updateAccount(ina);
                if (ret.Equals("OK"))
                    tr.ACCOUNTID = ina.AccountID;
                else
                    tr.ACCOUNTID = 0;
            }
            else
            {
                tr.ACCOUNTID = ina.AccountID;
            }
            return ret;
        }

        /// <summary>
        /// Load account data given account ID and put into Transaction object
        /// </summary>
        public bool getAccount(Transaction tr)
        {
            bool ret = false;
            // AccountID, AcctNo and MerchRec are all set before the lookup; on a hit the stored
            // row fills both the transaction and this object's CardInfo.
            EP_Accounts ina = new EP_Accounts();
            ina.AccountID = tr.ACCOUNTID;
            ina.AcctNo = tr.ACCT_NO;
            ina.MerchRec = tr.MERCH_REC;
            if (db.getAccount(ina))
            {
                tr.EXP_DATE = ina.ExpDate;
                tr.ACCT_NO = ina.AcctNo;
                this.CardInfo.Account = ina.Account;
                this.CardInfo.AcctNo = ina.AcctNo;
                this.CardInfo.Address = ina.Address;
                this.CardInfo.ZIP = ina.ZIP;
                this.CardInfo.ExpDate = ina.ExpDate;
                // Goes through the PaymentType setter, so the stored type is trimmed to one
                // character and a blank value becomes "C".
                this.PaymentType = ina.Payment_Type;
                ret = true;

            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Looks up the cardholder by name under this merchant with CardHolder 0. A missing holder
        /// gets a new person and account written together; an existing holder has the account and
        /// person rows updated. Either path then writes the customer names with CardHolder pointing
        /// at the cardholder's PersonID. The first non-"OK" result stops the chain and is returned.
        /// </summary>
        public string updateCardinfo()
        {
            string ret = "OK";
            EP_Accounts ina = new EP_Accounts();
            EP_People ip = new EP_People();

            ip.MerchRec = Merchrec;
            // CardHolder 0 marks the cardholder's own person row; rows carrying the customer names
            // set CardHolder to that cardholder's PersonID, which is how the two are linked.
            ip.CardHolder = 0;
            ip.FirstName = this.CardInfo.FirstName;
            ip.LastName = this.CardInfo.LastName;

            ina.AcctNo = this.CardInfo.AcctNo;
            ina.MerchRec = Merchrec;
            ina.ExpDate = this.CardInfo.ExpDate;
            ina.Address = this.CardInfo.Address;
            ina.ZIP = this.CardInfo.ZIP;
            ina.PersonID = db.getAccountHolder(ip);

            /* check for existing account */
            if (ina.PersonID == 0)
            {
                ret = db.addPersonAccount(ip, ina);
                if (ret.Equals("OK"))
                {
                    /* update cardholder's name for idential names */
                    ip.CardHolder = ip.PersonID;
                    // ip still carries the PersonID written by addPersonAccount, and that id
                    // becomes the CardHolder link for the customer names.
                    ip.FirstName = this.CardInfo.CustFirstName;
                    ip.LastName = this.CardInfo.CustLastName;
                    ret = db.updatePerson(ip); 
                }
                
            }
            else
            {
                if (db.getAccount(ina))
                {
                    ret = db.updateAccount(ina);
                    if (ret.Equals("OK"))
                    {
                        // The AccountID found by getAccount ties the person row to this account
                        // before the update.
                        ip.AccountID = ina.AccountID;
                        ret = db.updatePerson(ip);
                        if (ret.Equals("OK"))
                        {
                            /* update cardholder's name for idential names */
                            ip.CardHolder = ip.PersonID;
                            ip.FirstName = this.CardInfo.CustFirstName;
                            ip.LastName = this.CardInfo.CustLastName;
                            ret = db.updatePerson(ip);
                        }
                    }
                }
            }
            ina = null;
            ip = null;
            return ret;
        }

        /// <summary>
        /// Insert or update a credit/check card holder
        /// </summary>
        public string save()
        {
            string ret = "";
            string st;
            // Stamped on all three records before any write, so every row written below carries
            // the same User.
            acct.LastChangedBy = User;
            ppl.LastChangedBy = User;
            cnst.LastChangedBy = User;

            // Type "X" skips the account and person stages entirely; ret stays "", so it falls
            // through to the final type message.
            if (Type.Equals("O") || Type.Equals("A") || Type.Equals("V") || Type.Equals("F"))
            {
                ppl.MerchRec = Merchrec;
                ppl.FirstName = this.CardInfo.FirstName;
                ppl.LastName = this.CardInfo.LastName;
                ppl.CardHolder = 0;
                acct.AcctNo = this.CardInfo.AcctNo;
                acct.MerchRec = Merchrec;
                // The holder's PersonID is looked up by name before the account lookup, so acct
                // already carries it whether the account is found or inserted.
                acct.PersonID = db.getAccountHolder(ppl);
                /* check for existing account */
                if (db.getAccount(acct))
                {
                    /* ensure expiration date */
                    this.CardInfo.ExpDate = acct.ExpDate;
                    // The found account's MerchRec and AccountID are used for the person lookup,
                    // and AccountID is published on this object for callers.
                    ppl.MerchRec = acct.MerchRec;
                    ppl.FirstName = this.CardInfo.FirstName;
                    ppl.LastName = this.CardInfo.LastName;
                    ppl.CardHolder = 0;
                    ppl.AccountID = acct.AccountID;
                    ppl.LastChangedBy = User;
                    AccountID = acct.AccountID;
                    if (db.getPerson(ppl))
                    {
                        // The consent first points at the cardholder; the block below moves it to
                        // the customer's person row when customer names are present.
                        cnst.PersonID = ppl.PersonID;

                        
                        /* pre-populate card holder name */

                        if ((CardInfo.CustFirstName + CardInfo.CustLastName).Trim().Length > 1)
                        {
                            ppl.FirstName = this.CardInfo.CustFirstName;
                            ppl.LastName = this.CardInfo.CustLastName;
                            // Setting CardHolder to the cardholder's PersonID makes getPerson
                            // search for a customer row linked to that holder rather than for
                            // another cardholder.
                            ppl.CardHolder = ppl.PersonID;
                            if (db.getPerson(ppl))
                            {
                                cnst.PersonID = ppl.PersonID;
                                ret = "OK";
                            }
                            else
                            {
                                ppl.CardHolder = ppl.PersonID;
                                st = db.updatePerson(ppl);
                                cnst.PersonID = ppl.PersonID;
                                ret = st;
                            }
                        }
                        else
                        {
                            ret = "OK";
                        }
                    }
                    else
                    {
                        // No person row exists for the found account, so the cardholder is written
                        // first and the customer names follow only if that write returned "OK".
                        ppl.FirstName = this.CardInfo.FirstName;
                        ppl.LastName = this.CardInfo.LastName;
                        ppl.CardHolder = 0;
                        st = db.updatePerson(ppl);
                        cnst.PersonID = ppl.PersonID;
                        ret = st;
                        if (st.Equals("OK"))
                        {
                            CustomerID = acct.AccountID;
                            /* pre-populate card holder name */

                            if ((CardInfo.CustFirstName + CardInfo.CustLastName).Trim().Length > 1)
                            {
                                ppl.FirstName = this.CardInfo.CustFirstName;
                                ppl.LastName = this.CardInfo.CustLastName;
                                ppl.CardHolder = ppl.PersonID;
                                if (db.getPerson(ppl))
                                {
                                }
                                else
                                {

                                    st = db.updatePerson(ppl);
                                    cnst.PersonID = ppl.PersonID;
                                    ret = st;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // New account branch: card details come from CardInfo, and a CardType of "CK"
                    // is stored as payment type "A", any other as "C", matching the two branches
                    // in authorizeScheduleItem.
                    acct.ExpDate = this.CardInfo.ExpDate;
                    acct.Address = this.CardInfo.Address;
                    acct.Account = this.CardInfo.Account;
                    acct.ZIP = this.CardInfo.ZIP;
                    if (this.CardInfo.CardType.Equals("CK"))
                        acct.Payment_Type = "A";
                    else
                        acct.Payment_Type = "C";

                    // Phone and email come from the block that matches Type; F and V share the
                    // Recurring block. Type "X" never reaches this switch.
                    switch (Type)
                    {
                        case "O":
                            acct.Phone = OneTime.Phone;
                            acct.Email = OneTime.Email;
                            break;
                        case "A":
                            acct.Phone = Annual.Phone;
                            acct.Email = Annual.Email;
                            break;
                        case "F":
                        case "V":
                            acct.Phone = Recurring.Phone;
                            acct.Email = Recurring.Email;
                            break;
                    }
                                   
                    // AccountID is cleared before updateAccount, and the id left in acct
                    // afterwards is copied to the person row and to this object's AccountID.
                    acct.AccountID = 0;
                    st = db.updateAccount(acct);
                    if (st.Equals("OK"))
                    {
                        ret = st;
                        ppl.MerchRec = acct.MerchRec;
                        ppl.FirstName = this.CardInfo.FirstName;
                        ppl.LastName = this.CardInfo.LastName;
                        ppl.CardHolder = 0;
                        ppl.AccountID = acct.AccountID;
                        AccountID = acct.AccountID;
                        st = db.updatePerson(ppl);
                        cnst.PersonID = ppl.PersonID;
                        ret = st;
                        /* pre-populate card holder name */

                        if ((CardInfo.CustFirstName + CardInfo.CustLastName).Trim().Length > 1)
                        {
                            ppl.FirstName = this.CardInfo.CustFirstName;
                            ppl.LastName = this.CardInfo.CustLastName;
                            ppl.CardHolder = ppl.PersonID;
                            // The customer names are written with CardHolder set to the PersonID
                            // just produced for the cardholder, which links the two rows.
                            st = db.updatePerson(ppl);
                            cnst.PersonID = ppl.PersonID;
                            ret = st;
                        }
                    }
                }
            }
            // The consent is written only when the account and person stages ended with "OK"; its
            // AccountID, MerchRec and PersonID come from those stages.
            if (ret.Equals("OK") && Type.Equals("O"))
            {
                cnst.AccountID = acct.AccountID;
                cnst.ConsentType = "O";
                cnst.MerchRec = Merchrec;
                bool isnew = db.getConsent(cnst);
                // The one-time limits and dates are copied after the getConsent call, so they
                // replace whatever that lookup put on cnst.
                cnst.MinAmount = OneTime.MinAmount;
                cnst.MaxAmount = OneTime.MaxAmount;
                cnst.Days = OneTime.Days;
                cnst.Status = "A";
                cnst.StartDate = OneTime.StartDate;
                cnst.EndDate = OneTime.EndDate;
                cnst.ServiceDesc = OneTime.ServiceDesc;
                cnst.ReferenceID = CardInfo.ReferenceID;
                ret = db.updateConsent(cnst);
                // ConsentID is read back after updateConsent so callers can find the consent that
                // was written.
                ConsentID = cnst.ConsentID;

            }
            else if (ret.Equals("OK") && Type.Equals("A"))
            {
                cnst.AccountID = acct.AccountID;
                cnst.MerchRec = Merchrec;
                cnst.MinAmount = Annual.MinAmount;
                cnst.MaxAmount = Annual.MaxAmount;
                cnst.Days = Annual.Days;
                cnst.Status = "A";
                cnst.ConsentType = "A";
                cnst.StartDate = Annual.StartDate;
                cnst.EndDate = Annual.EndDate;
                cnst.ServiceDesc = Annual.ServiceDesc;
                cnst.ReferenceID = CardInfo.ReferenceID;
                ret = db.updateConsent(cnst);
                ConsentID = cnst.ConsentID;
            }
            else if (ret.Equals("OK") && (Type.Equals("F") || Type.Equals("V")))
            {
                cnst.AccountID = acct.AccountID;
                cnst.MerchRec = Merchrec;
                cnst.TotalAmount = Recurring.TotalAmount;
                cnst.NoPayments = Recurring.NoPayments;
                cnst.Period = Recurring.Period;
                cnst.ConsentType = Type;
                cnst.Status = "A";
                cnst.PaymentAmount = Recurring.PaymentAmount;
                cnst.MaxAmount = Recurring.PaymentAmount;
                cnst.LastPayment = Recurring.LastPayment;
                cnst.StartDate = Recurring.StartDate;
                cnst.EndDate = Recurring.EndDate;
                cnst.ServiceDesc = Recurring.ServiceDesc;
                cnst.ReferenceID = CardInfo.ReferenceID;
                ret = db.updateConsent(cnst);
                ConsentID = cnst.ConsentID;
                // The schedule is built only after updateConsent succeeds, so cnst carries its
                // ConsentID. The array has NoPayments empty slots, and a negative NoPayments makes
                // the allocation throw OverflowException.
                if (ret.Equals("OK"))
                {
                    EP_Schedule[] sch = new EP_Schedule[cnst.NoPayments];
                    if (db.buildSchedule(cnst, sch, User))
                        ret = "OK";
                    else
                        ret = "Failed to build schedule";
                }
            }
            else
            {
                ret = "Type of GardaTro must be O, A, F or V.";
            }
            return ret;
        }

        /// <summary>
        /// Case-insensitive: "monthly" and "MONTHLY" both return 4. An unknown text returns 0, and
        /// a null argument throws on ToUpper.
        /// </summary>
        public int getPeriodIndx(string period)
        {
            int ret = 0;
            for(int i = 0; i < periods.Length; i++)
            {
                if (period.ToUpper().Equals(periods[i]))
                    ret = i + 1;
            }
            return ret;
        }
        /// <summary>
        /// Inverse of getPeriodIndx: 3 gives "TWICE MONTHLY", and any value outside 1 to 8, such as
        /// 0 or 9, gives "?".
        /// </summary>
        public string getPeriod(int period)
        {
            string ret = "?";
            if (period > 0 && period <= periods.Length)
                ret = periods[period - 1];
            return ret;
        }
       
        /// <summary>
        /// Fills in whichever Recurring figures are missing. calcmode 2 derives the payment count
        /// from a given payment amount; calcmode 1 derives the amount from a given count and, with
        /// AdjustLastPayment, from a given last payment. Any other calcmode, or a typ other than
        /// "Recurring" or "Variable" in mode 1, returns "" and changes nothing.
        /// </summary>
        public string calcPayments(int calcmode, string typ)       
        {
            string ret = "";
            // A zero or negative total returns "OK" without touching any Recurring field.
            if (Recurring.TotalAmount <= 0.0f)
            {
                return "OK";
            }

            if (calcmode == 2)
            {
                if (Recurring.PaymentAmount <= 0.0f)
                {
                    ret = "Please provide a recurring payment amount. Last payment will be computed.";
                    return ret;
                }
                // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                // number. For a total of 100 and a payment of 30, 3.33 gives 3 payments and a last
                // payment of 100 - 2 * 30 = 40. For a payment of 40, 2.5 gives 2 payments and a
                // last payment of 60.
                Recurring.NoPayments = Convert.ToInt32(Recurring.TotalAmount / Recurring.PaymentAmount);
                Recurring.LastPayment = Recurring.TotalAmount - (Recurring.NoPayments - 1) * Recurring.PaymentAmount;
                ret = "OK";
            }
            if (calcmode == 1)
            {
                if (Recurring.AdjustLastPayment)
                {
                    // Before dividing, the last payment must be below the total and the payment
                    // count must be positive; each failed check returns its own message and leaves
                    // the fields unchanged.
                    if (Recurring.LastPayment >= Recurring.TotalAmount || Recurring.TotalAmount <= 0.0f)
                    {
                        ret = "Please adjust last payment to less than Total Payment.";
                        return ret;
                    }
                    else if(Recurring.NoPayments <= 0)
                    {
                        ret = "Please set number of payments.";
                        return ret;
                    }
                    if (typ.Equals("Recurring"))
                    {
                        // The remainder after the last payment is spread over the other payments
                        // and rounded to cents. For a total of 100, a last payment of 10 and 4
                        // payments, 90 / 3 = 30, and the last payment is recomputed as 100 - 3 *
                        // 30 = 10.
                        Recurring.PaymentAmount = Convert.ToSingle(Math.Round(Convert.ToSingle((Recurring.TotalAmount - Recurring.LastPayment) / (Recurring.NoPayments - 1)), 2, MidpointRounding.AwayFromZero));
                        Recurring.LastPayment = Recurring.TotalAmount - (Recurring.NoPayments - 1) * Recurring.PaymentAmount;
                        ret = "OK";
                    }
                    else if(typ.Equals("Variable"))
                    {
                        // For "Variable", the payment and last payment are both set to the whole
                        // total rounded to cents, and NoPayments is left unchanged.
                        Recurring.PaymentAmount = Convert.ToSingle(Math.Round(Convert.ToSingle(Recurring.TotalAmount), 2, MidpointRounding.AwayFromZero));
                        Recurring.LastPayment = Recurring.PaymentAmount;
                        ret = "OK";
                    }
                }
                else
                {
                    // Without a payment count there is nothing to divide, so this returns "OK"
                    // with the fields unchanged.
                    if (Recurring.NoPayments <= 0)
                    {
                        return "OK";
                    }
                  
                    if (typ.Equals("Recurring"))
                    {
                        // Equal payments rounded to cents, with the rounding gap absorbed by the
                        // last payment. For a total of 100 over 3 payments, each payment is 33.33
                        // and the last payment is 100 - 2 * 33.33 = 33.34.
                        Recurring.PaymentAmount = Convert.ToSingle(Math.Round(Convert.ToSingle(Recurring.TotalAmount / Recurring.NoPayments), 2, MidpointRounding.AwayFromZero));
                        Recurring.LastPayment = Recurring.TotalAmount - (Recurring.NoPayments - 1) * Recurring.PaymentAmount;
                        ret = "OK";
                    }
                    else if (typ.Equals("Variable"))
                    {
                        Recurring.PaymentAmount = Convert.ToSingle(Math.Round(Convert.ToSingle(Recurring.TotalAmount), 2, MidpointRounding.AwayFromZero));
                        Recurring.LastPayment = Recurring.PaymentAmount;
                        ret = "OK";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns false when no consent exists for the id; otherwise it returns whatever
        /// statusConsent reports for the new status, stamped with User.
        /// </summary>
        public bool setStatus(int cnstid, string stat)
        {
            bool ret = false;
            EP_Consent cn = null;
            cn = db.getConsent(cnstid);
            if(cn!=null)
                ret= db.statusConsent(cn, stat, User);

            return ret;
        }

       
        
        #endregion

        /// <summary>
        /// Loads the consent's data into this instance through the accessor, overwriting the blocks
        /// callers may have filled.
        /// </summary>
        public bool setGardaTro(int cnstid)
        {
            return db.setGardaTro(cnstid, this);
        }
        public bool setGardaTrobySchedule(int schedrecno)
        {
            // Maps the schedule record to its consent first, then loads that consent into this
            // instance.
            return db.setGardaTro(getConsentIDBySchedule(schedrecno), this);
        }

        /// <summary>
        /// Return number of 'active' consent records for given reference ID.
        /// </summary>
        public int getConsentCountbyRefID(string refid)
        {
            // The count is limited to this instance's Merchrec.
            return db.getConsentCountByRefID(refid,Merchrec);
        }



        /// <summary>
        /// Get consent id from schedule rec id
        /// </summary>
        public int getConsentIDBySchedule(int schedrecno)
        {
            return db.getConsentIDbySchedule(schedrecno);
        }

        /// <summary>
        /// Populate gardatro class, using consent ID from EP_Schedule.ScheduleRec
        /// </summary>
        public float getMaxAllowed(int schedrecno)
        {
            // The max amount is read from the OneTime block after loading, so a failed load and a
            // consent with a 0 limit both return 0.
            if (db.setGardaTro(getConsentIDBySchedule(schedrecno), this))
               return OneTime.MaxAmount;
            else
                return 0.0f;
        }

        public string updateMaxAllowed(int schedrecno, float amt)
        {
            // Takes a schedule record number and resolves its consent id before writing the new
            // limit.
            return db.updateMaxAllowed(amt, getConsentIDBySchedule(schedrecno));
        }

        /// <summary>
        /// Set a recurring transaction and future payments
        /// </summary>
        public string updateRecurringAmount(int schedrecno, float amt, DateTime dt)
        {
            // The schedule record number goes straight to the accessor; no consent lookup happens
            // here.
            return db.updateRecurringAmount(amt, schedrecno);
        }

        /// <summary>
        /// Exactly one filter is filled from val, picked by comparing opt with the configured
        /// PURCHASER_TEXT and REFERENCE_TEXT labels and the fixed "Cardholder Name" and "Card
        /// Number" labels, in that order. isPP and isCH tell the accessor which names to match. An
        /// unmatched opt searches with every filter empty. The count is returned and tr is filled
        /// by reference.
        /// </summary>
        public int searchTransactions(string opt, string val, string stat, DateTime fdate, DateTime tdate, ref Transaction[] tr)
        {
            string fname = "";
            string lname = "";
            bool isPP=false;
            bool isCH=false;
            string cardno="";
            bool isCard = false;
            string refid="";
            bool isref = false;
            string atype="";



            // The purchaser label is read from settings on each call, and it is tested first, so
            // it takes priority if it ever equals one of the fixed labels.
            if (opt.Equals(db.getSettingValue("PURCHASER_TEXT")))
                isPP = getNames(val, out fname, out lname);
            else if (opt.Equals("Cardholder Name"))
                isCH = getNames(val, out fname, out lname);
            else if (opt.Equals("Card Number"))
                isCard = getCardNo(val, out cardno);
            else if (opt.Equals(db.getSettingValue("REFERENCE_TEXT")))
                isref = getRefID(val, out refid);
            
             int rc=db.getTransactions(fdate, tdate, fname, lname, cardno, refid, stat, atype, isPP, isCH,ref tr);
             return rc;
        }

        /// <summary>
        /// Uses the same filter selection as the array overload, but passes m_Merchrec, so its
        /// results are limited to this merchant.
        /// </summary>
        public DataSet searchTransactions(string opt, string val, string stat, DateTime fdate, DateTime tdate)
        {
            string fname = "";
            string lname = "";
            bool isPP = false;
            bool isCH = false;
            string cardno = "";
            bool isCard = false;
            string refid = "";
            bool isref = false;
            string atype = "";



            if (opt.Equals(db.getSettingValue("PURCHASER_TEXT")))
                isPP = getNames(val, out fname, out lname);
            else if (opt.Equals("Cardholder Name"))
                isCH = getNames(val, out fname, out lname);
            else if (opt.Equals("Card Number"))
                isCard = getCardNo(val, out cardno);
            else if (opt.Equals(db.getSettingValue("REFERENCE_TEXT")))
                isref = getRefID(val, out refid);

            DataSet rc = db.getTransactions(fdate, tdate, fname, lname, cardno, refid, stat, atype, isPP, isCH, m_Merchrec);
            return rc;
        }


        /// <summary>
        /// The ten-slot array is replaced by the accessor's result; type and stat are passed
        /// through unchanged, alongside the filter chosen from opt.
        /// </summary>
        public EP_GardaTro[] searchGardaTro(string opt, string val, string type, string stat, DateTime fdate, DateTime tdate)
        {
            EP_GardaTro[] rc=new EP_GardaTro[10] ;
            string fname = "";
            string lname = "";
            bool isPP = false;
            bool isCH = false;
            string cardno = "";
            bool isCard = false;
            string refid = "";
            bool isref = false;



            if (opt.Equals(db.getSettingValue("PURCHASER_TEXT")))
                isPP = getNames(val, out fname, out lname);
            else if (opt.Equals("Cardholder Name"))
                isCH = getNames(val, out fname, out lname);
            else if (opt.Equals("Card Number"))
                isCard = getCardNo(val, out cardno);
            else if (opt.Equals(db.getSettingValue("REFERENCE_TEXT")))
                isref = getRefID(val, out refid);
            rc = db.getGardaTro(fdate, tdate, fname, lname, cardno, refid, type, stat, isPP, isCH);
            return rc;
        }
  
        #region private methods

        /// <summary>
        /// Split name into first and last names
        /// </summary>
        private bool getNames(string val, out string fname, out string lname)
        {
            bool ret = false;
            int x = val.Trim().IndexOf(" ");
            fname = "";
            lname = "";
            if (x > 1)
            {
                fname = val.Substring(0, x);
                lname = val.Substring(x + 1, val.Length - x - 1);
                ret = true;
            }
            else if (val.Length > 1)
            {
                fname = val;
                lname = val;
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Get last 4 digits of card number
        /// </summary>
        private bool getCardNo(string val, out string cardno)
        {
            bool ret = false;
            cardno = "";
            string obj = val.Trim();
            int x = obj.Length;
            if (x > 1)
            {
                ret = true;
                if (x > 4)
                    cardno = obj.Substring(x - 4);
                else
                    cardno = obj;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Format reference id.  Must be at least one character
        /// </summary>
        private bool getRefID(string val, out string refid)
        {
            bool ret = false;
            refid = "";
            if (val.Trim().Length > 0)
            {
                ret = true;
                refid =val.Trim();
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Change a single schedule item to PENDING. Send to gateway.  If successful, status scheduled item PROCESSED
        /// </summary>
        /// <param name="schrecid"></param>
        public string authorizeScheduleItem(int schrecid,List<int> authlist)
        {
            MerchSettings mset = new MerchSettings();
            db.getMerchantSettings(Merchrec, ref mset);
            int bn = db.getNextBatchNumber();
            GardaTro ep = new GardaTro(db, Merchrec);
            Authorize au = new Authorize();
            Transaction trn = new Transaction();
            string ret = "";
            au.init(db, Merchrec);
            au.Mode = "S";
            db.getRecurringGardaTroDue(schrecid,ep);
            if (ep.PaymentType.Equals("C"))
            {
                Verify vr = new Verify(db);
                GenReqAuthCode grac = new GenReqAuthCode();
                grac.MerchantNumber = mset.MERCH_INFO.MERCH_NO;
                grac.AccountNumber = ep.CardInfo.Account;
                // The amount is sent in cents as text, so a payment of 25.5 becomes "2550".
                float dmt = ep.Recurring.PaymentAmount * 100.0f;
                grac.Amount = dmt.ToString();
                grac.FirstName = ep.CardInfo.FirstName;
                grac.LastName = ep.CardInfo.LastName;
                grac.PTAVSAddress = ep.CardInfo.Address;
                grac.PTAVSZip = ep.CardInfo.ZIP;
                grac.CardType = vr.CardNumber(ep.CardInfo.Account);
                grac.ExpirationDate = ep.CardInfo.ExpDate;
                // The next sequence number in this batch is formatted to three digits, so 7 is
                // sent as "007".
                grac.TransactionSeqNumber = (db.getNextSeqNumber(bn)).ToString("000");
                trn.STATUS = "OPEN";
                trn.REF_ID = ep.CardInfo.ReferenceID;
                trn.ACCOUNTID = ep.AccountID;
                trn.CUST_FIRST_NAME = ep.CardInfo.CustFirstName;
                trn.CUST_LAST_NAME = ep.CardInfo.CustLastName;
                trn.MERCH_REC = Merchrec;
                string bufer = au.set(grac);
                ret = au.send(bn, trn);
                if (ret.Contains("APPROV"))
                {
                    // The record number is added before the status write, so an item whose status
                    // write fails is still in authlist even though this call returns the error
                    // text.
                    authlist.Add(trn.RECNO);
                    EP_Schedule sch1 = new EP_Schedule(db, schrecid);
                    if (!db.statusSchedulePayment(sch1, "P", User))
                        return "Unable to status Scheduled payment.";
                }
            }
            else if (ep.PaymentType.Equals("A"))
            {
                ValviVex.lanlarix.Forms.FormUtilities fu = new Forms.FormUtilities();
                MerchantSettings ms = new MerchantSettings();
                ms = db.getMerchantSettings(m_Merchrec);
                ACH ac = new ACH();
                ac.FirstName = ep.CardInfo.FirstName;
                ac.LastName = ep.CardInfo.LastName;
                ac.Reference = ep.CardInfo.ReferenceID;
                ac.Address1 = ep.CardInfo.Address;
                ac.Zip = ep.CardInfo.ZIP;
                ac.City = "C";
                ac.State = "AL";
                ac.MerchantTransactionID = ms.MID;
                ac.HomePhone = "0000000000";
                // The stored account text is split into routing number, account number and account
                // type letter by FormUtilities.
                ac.ABA = fu.getABA(ep.CardInfo.Account);
                ac.AccountNumber = fu.getCheckAccount(ep.CardInfo.Account);
                string actype = fu.getACHAccountType(ep.CardInfo.Account);
                // "C", "S", "B" and "R" pick consumer checking, consumer savings, business
                // checking and business savings; any other letter falls back to consumer checking.
                switch (actype)
                {
                    case "C":
                        ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Checking;
                        break;
                    case "S":
                        ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Savings;
                        break;
                    case "B":
                        ac.AccountType = ACH.ACCOUNT_TYPE.Business_Checking;
                        break;
                    case "R":
                        ac.AccountType = ACH.ACCOUNT_TYPE.Business_Savings;
                        break;
                    default:
                        ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Checking;
                        break;
                }
                ac.CheckAmount = ep.Recurring.PaymentAmount;
                // Selects the ACH sender from the ACH_PROVIDER setting read in GardaTro_Init. If
                // the setting matched neither provider, ACHP stays at its default of 0, no send
                // happens, and ret stays empty.
                if (ACHP == ACHPROVIDER.ACHNOW)
                {
                    VanGuard vg = new VanGuard();
                    vg.init(db, Merchrec);
                    ret = vg.send(ac);
                    // The transaction built earlier is replaced by the sender's own, so the RECNO
                    // added below comes from the ACH sender.
                    trn = vg.TRN;
                    vg = null;
                }
                else if (ACHP == ACHPROVIDER.TELEDRAFT)
                {
                    Teledraft td = new Teledraft();
                    td.init(db, Merchrec);
                    ret = td.send(ac);
                    trn = td.TRN;
                    td = null;                
                }
                // ACH approval needs the exact reply "SUCCESS" in any letter case, unlike the card
                // path, which accepts any reply containing "APPROV".
                if (ret.ToUpper().Equals("SUCCESS"))
                {
                    authlist.Add(trn.RECNO);
                    EP_Schedule sch1 = new EP_Schedule(db, schrecid);
                    if (!db.statusSchedulePayment(sch1, "P", User))
                        return "Unable to status Scheduled payment.";
                }
            }
            return ret;
        }
        /// <summary>
        /// Change a single schedule item to PENDING. Send to gateway.  If successful, status scheduled item PROCESSED
        /// </summary>
        /// <param name="schrecid"></param>
        public string authorizeScheduleItem(int schrecid)
        {
            MerchSettings mset = new MerchSettings();
            db.getMerchantSettings(Merchrec, ref mset);
            int bn = db.getNextBatchNumber();
            GardaTro ep = new GardaTro(db, Merchrec);
            Authorize au = new Authorize();
            Transaction trn = new Transaction();
            au.init(db, Merchrec);
            au.Mode = "S";
            Verify vr = new Verify(db);
            GenReqAuthCode grac = new GenReqAuthCode();
            db.getRecurringGardaTroDue(schrecid, ep);
            grac.MerchantNumber = mset.MERCH_INFO.MERCH_NO;
            grac.AccountNumber = ep.CardInfo.Account;
            float dmt = ep.Recurring.PaymentAmount * 100.0f;
            grac.Amount =dmt.ToString();
            grac.FirstName = ep.CardInfo.FirstName;
            grac.LastName = ep.CardInfo.LastName;
            grac.PTAVSAddress = ep.CardInfo.Address;
            grac.PTAVSZip = ep.CardInfo.ZIP;
            grac.CardType = vr.CardNumber(ep.CardInfo.Account);
            grac.ExpirationDate = ep.CardInfo.ExpDate;
            grac.TransactionSeqNumber = (db.getNextSeqNumber(bn)).ToString("000");
            trn.STATUS = "OPEN";
            trn.REF_ID = ep.CardInfo.ReferenceID;
            trn.ACCOUNTID = ep.AccountID;
            trn.CUST_FIRST_NAME = ep.CardInfo.CustFirstName;
            trn.CUST_LAST_NAME = ep.CardInfo.CustLastName;
            trn.MERCH_REC = Merchrec;
            string bufer = au.set(grac);
            string ret = au.send(bn, trn);
            // As in the other overload, only a reply containing "APPROV" sets the item to "P".
            EP_Schedule sch1 = new EP_Schedule(db, schrecid);
            if (ret.Contains("APPROV") && !db.statusSchedulePayment(sch1, "P", User))
                return "Unable to status Scheduled payment.";
            else
                return ret;
        }

        /// <summary>
        /// Returns a summary line. Failed counts every due item whose RECNO was not added to the
        /// list, so 10 due items with 7 approvals report 3 failed. The list is rebuilt on each run,
        /// so AuthorizedList reflects only the latest run.
        /// </summary>
        public string processScheduledItems(DateTime dt)
        {
            // read in all transactions that are due.
             int[] slist = new int[500];
             int aprvd = 0;
             int declined = 0;
             int acnt=0;

             // At most the 500 slots of slist can be filled; each entry is a schedule record
             // number passed on to authorizeScheduleItem.
             acnt = getScheduleDue(dt, "S", slist);
             m_AuthorizedList = new List<int>();
             m_AuthorizedList.Clear();
             // Loop through scheduled items.
            for (int x = 0; x < acnt; x++)
            {
                // Each item's reply is discarded; the approved count comes only from the records
                // added to m_AuthorizedList.
                string ret=authorizeScheduleItem(slist[x],m_AuthorizedList);
            }
            aprvd = m_AuthorizedList.Count;
            declined = acnt - aprvd;
            return acnt + " scheduled transactions processed. " + aprvd + " approved. " + declined + " failed. \n Check transaction lookup to view results.";

        }

        /**
         * Processes scheduled transaction authorization, returns a summary of approved and failed transactions
         * */
        public string processScheduledTransactions(DateTime dt)
        {
            // read in all transactions that are due.
             int[] slist = new int[500];

             
             // The same 500-slot list and "S" status filter as processScheduledItems, but every
             // item below shares a single batch number.
             int acnt=getScheduleDue(dt, "S", slist);

            int aprvd = 0;
            int declined = 0;

            // Loop through scheduled items.
            MerchSettings mset = new MerchSettings();
            db.getMerchantSettings(Merchrec, ref mset);
            int bn = db.getNextBatchNumber();
            
            for (int x = 0; x < acnt; x++)
            {
                GardaTro ep = new GardaTro(db, Merchrec);
                Authorize au = new Authorize();
                Transaction trn = new Transaction();
                au.init(db, Merchrec);
                au.Mode = "S";
                Verify vr = new Verify(db);
                GenReqAuthCode grac = new GenReqAuthCode();
                db.getRecurringGardaTroDue(slist[x], ep);
                grac.MerchantNumber = mset.MERCH_INFO.MERCH_NO;
                grac.AccountNumber = ep.CardInfo.Account;
                float dmt = ep.Recurring.PaymentAmount * 100.0f;
                grac.Amount = dmt.ToString();
                grac.FirstName = ep.CardInfo.FirstName;
                grac.LastName = ep.CardInfo.LastName;
                grac.PTAVSAddress = ep.CardInfo.Address;
                grac.PTAVSZip = ep.CardInfo.ZIP;
                grac.CardType = vr.CardNumber(ep.CardInfo.Account);
                grac.ExpirationDate = ep.CardInfo.ExpDate;
                grac.TransactionSeqNumber = (db.getNextSeqNumber(bn)).ToString("000");
                trn.STATUS = "OPEN";
                trn.REF_ID = ep.CardInfo.ReferenceID;
                trn.CUST_LAST_NAME = ep.CardInfo.CustLastName;
                trn.CUST_FIRST_NAME = ep.CardInfo.CustFirstName;
                trn.MERCH_REC = Merchrec;
                string bufer = au.set(grac);
                string ret = au.send(bn, trn);
                // Only replies with "APPROVED" after the first character count as approved; every
                // other reply increases the declined count.
                if (ret.IndexOf("APPROVED") > 0)
                {
                    aprvd=aprvd+1;
                    EP_Schedule sch = new EP_Schedule(db, slist[x]);
                    // A failed status write returns at once, so later due items in the list are
                    // not sent in this run.
                    if (!db.statusSchedulePayment(sch, "P", User))
                        return "Unable to status Scheduled payment.";
                    sch = null;
                }
                else
                    declined = declined + 1;
                ep = null;
                // The authorizer is disposed on every pass, whatever the reply, before the next
                // item builds its own.
                au.dispose();
                au = null;
                trn = null;
                vr = null;
                grac = null;
            }

            int proc = aprvd + declined;
            mset = null;
            return proc + " scheduled transactions processed. " + aprvd + " approved. " + declined + " failed. \n Check transaction lookup to view results.";

        }

        /// <summary>
        /// With no approvals, or before any run, AuthorizedCount is 0 and the caller's array
        /// becomes empty.
        /// </summary>
        public void getAuthorizedList(ref int[] txns)
        {
            // The caller's array is resized to the approved count and filled.
            System.Array.Resize<int>(ref txns, AuthorizedCount);
            for (int x = 0; x < AuthorizedCount; x++)
                txns[x] = AuthorizedList[x];
        }

        public int getAuthorizedListItem(int indx)
        {
            int ret;
            // An out-of-range index returns 0, so an index of 5 with 3 approvals gives 0 rather
            // than throwing.
            if (indx < 0 || indx >= AuthorizedCount)
                ret = 0;
            else
                ret = AuthorizedList[indx];
            return ret;
        }


        /// <summary>
        /// Change status for one item in EP_Schedule
        /// </summary>
        public bool statusSchedule(int schrecno, string stat)
        {
            bool ret = false;
            // Loads the schedule row by record number, then writes the new status stamped with
            // User.
            EP_Schedule es = new EP_Schedule(db,schrecno);
            if (!db.statusSchedulePayment(es, stat, User))
                ret = false;
            else 
                ret = true;
            es = null;
            return ret;
        }

        /// <summary>
        /// Change payment date for one item in EP_Schedule
        /// </summary>
        public bool reschedulePayment(int schrecno, DateTime dt)
        {
            bool ret = false;
            // Loads the schedule row by record number, then writes the new payment date stamped
            // with User.
            EP_Schedule es = new EP_Schedule(db, schrecno);
            if (!db.reschedulePayment(es, dt, User))
                ret = false;
            else
                ret = true;
            es = null;
            return ret;
        }


        /// <summary>
        /// Fills caller-supplied arrays that must hold at least NoPayments entries: dates always,
        /// and amounts only when AllowVariablePayments is false. The last slot gets LastPayment.
        /// With 4 monthly payments, the dates are the start date and 1, 2 and 3 months after it,
        /// and the amounts are three regular payments followed by the last payment.
        /// </summary>
        public string getSchedule(DateTime[] dt, float[] amt)
        {
            string ret="";
            if (Recurring.NoPayments <= 0)
            {
                ret = "Please provide the number of planned payments.";
                return ret;
            }
            /* Only recurring payments have a schedule */
            else if(!(Type.Equals("F") || Type.Equals("V")))
            {
                ret = "Schedule can only be calculated for Recurring Payment.";
                return ret;
            }

            dt[0]=Recurring.StartDate;
            // With variable payments allowed, amt is left exactly as the caller passed it, so the
            // caller supplies those amounts.
            if(!Recurring.AllowVariablePayments)
                amt[0] = Recurring.PaymentAmount;

            // Each date is x periods after the start date, as in the charge window's schedule grid.
            for(int x=1; x < (Recurring.NoPayments-1); x++)
            {
               dt[x]= nextDay(dt[0],x);
               if(!Recurring.AllowVariablePayments)
                    amt[x]=Recurring.PaymentAmount;
            }
            
            // Written after the loop, so with NoPayments 1 this overwrites slot 0 with nextDay of
            // zero periods, which is the start date for any known period.
            dt[Recurring.NoPayments-1]=nextDay(dt[0],Recurring.NoPayments-1);
            if(!Recurring.AllowVariablePayments)
                amt[Recurring.NoPayments - 1] = Recurring.LastPayment;
            
            ret = "OK";

            return ret;
        }
        public int getScheduleDueCount(DateTime dt, string stat)
        {
            // The 500-slot array only receives record numbers; only the count is returned.
            int[] listofrecs = new int[500];
            int acnt = db.getScheduleDue(Merchrec, dt, stat, listofrecs);
            return acnt;
        }

        public int getScheduleDue(DateTime dt, string typ, string stat, ScheduledDue[] recs)
        {
            int acnt = db.getScheduleDue(Merchrec, dt, typ, stat, recs);
            return acnt;
        }
        public int getScheduleDue(DateTime dt, string stat, int[] recs)
        {
            int acnt = db.getScheduleDue(Merchrec, dt, stat, recs);
            return acnt;
        }

        /// <summary>
        /// Period codes follow the periods array. An unknown code returns a default DateTime, so
        /// every later schedule date gets that value. AddMonths keeps the same day number but
        /// clamps to month end, so a start on the 31st falls on the last day of shorter months.
        /// </summary>
        public DateTime nextDay(DateTime dt,int incr)
        {
            DateTime ret = new DateTime();
            switch (Recurring.Period)
            {
                case 1: // weekly
                    ret = dt.AddDays(7*incr);
                    break;
                case 2: // bi-weekly
                    ret = dt.AddDays(14 * incr);
                    break;
                case 3: // twice monthly
                    // The 14- or 15-day step depends on the month of dt, which getSchedule always
                    // passes as the start date. A February start gives 14-day steps throughout, so
                    // 3 steps add 42 days.
                    if (dt.Month == 2)
                        ret = dt.AddDays(14 * incr);
                    else
                        ret = dt.AddDays(15 * incr);
                    break;
                case 4: // monthly
                    ret = dt.AddMonths(incr);
                    break;
                case 5: // bi-monthly
                    ret = dt.AddMonths(2 * incr);
                    break;
                case 6: // quarterly
                    ret = dt.AddMonths(3 * incr);
                    break;
                case 7: // semi-annually
                    ret = dt.AddMonths(6 * incr);
                    break;
                case 8: // annually
                    ret = dt.AddYears(incr);
                    break;
            }            
            return ret;
        }

        #region constructors
        /// <summary>
        /// Each constructor forwards its arguments to the init overload with the same parameters,
        /// and every init ends in GardaTro_Init.
        /// </summary>
        public GardaTro()
        {
            init();
        }
        public GardaTro(int merch)
        {
            init(merch);
        }
        public GardaTro(string cnn, int merch)
        {
            init(cnn, merch);
        }
        public GardaTro(int merch, int npmts)
        {
            init(merch, npmts);
        }
        public GardaTro(Schema s, int merch)
        {
            init(s, merch);
        }
        public GardaTro(Schema s, int merch, int npmts)
        {
            init(s, merch, npmts);
        }
        public GardaTro(dbAccess dbx)
        {
            init(dbx);
        }
        public GardaTro(dbAccess dbx, int merch)
        {
            init(dbx, merch);
        }
        public GardaTro(dbAccess dbx, int merch, int nmpmts)
        {
            init(dbx, merch, nmpmts);
        }
        #endregion

        #region init
        public void init()
        {
            // Any exception during setup is caught and discarded, so a failed parameterless
            // construction leaves an instance whose accessor, merchant or working records may not
            // be set.
            try
            {
                s = new Schema();
                db = new dbAccess(s);
                // The merchant comes from the accessor's current-merchant lookup rather than from
                // an argument.
                Merchrec = db.getCurrentMerchant();
                GardaTro_Init();
            }
            catch (Exception)
            {
            }
        }
        public void init(int merch)
        {
            s = new Schema();
            db = new dbAccess(s);
            Merchrec = merch;
            GardaTro_Init();
        }
        public void init(string cnn, int merch)
        {
            s = new Schema();
            Settings st = new Settings();
            // The connection string and a fresh Settings object are both passed to the accessor's
            // constructor.
            db = new dbAccess(s, st, cnn);
            Merchrec = merch;
            GardaTro_Init();
        }
        public void init(int merch, int npmts)
        {
            s = new Schema();
            db = new dbAccess(s);
            Merchrec = merch;
            GardaTro_Init();
            // Allocates an empty Schedule array of npmts slots after GardaTro_Init, so the other
            // blocks are already in place.
            this.Schedule = new Schedule[npmts];
        }
        public void init(Schema s, int merch)
        {
            db = new dbAccess(s);
            Merchrec = merch;
            GardaTro_Init();
        }
        public void init(Schema s, int merch, int npmts)
        {
            db = new dbAccess(s);
            Merchrec = merch;
            GardaTro_Init();
            this.Schedule = new Schedule[npmts];
        }
        public void init(dbAccess dbx)
        {
            Settings st = new Settings();
            db = dbx;
            // Settings are loaded through the supplied accessor before the merchant is looked up;
            // the npmts overload below skips this step.
            db.getSettings(st);
            Merchrec = db.getCurrentMerchant();
            GardaTro_Init();
        }
        public void init(dbAccess dbx, int merch)
        {
            Settings st = new Settings();
            db = dbx;
            db.getSettings(st);
            Merchrec = merch;
            GardaTro_Init();
        }
        public void init(dbAccess dbx, int merch, int npmts)
        {
            db = dbx;
            Merchrec = merch;
            GardaTro_Init();
            this.Schedule = new Schedule[npmts];
        }
        /// <summary>
        /// db must already be set when this runs, because the ACH provider is read from settings.
        /// Each call replaces all working records and blocks with empty ones and resets User to the
        /// Windows identity.
        /// </summary>
        public void GardaTro_Init()
        {
            acct = new EP_Accounts();
            ppl = new EP_People();
            cnst = new EP_Consent();
            sch = new EP_Schedule();
            this.CardInfo = new CardInfo();
            this.OneTime = new OneTime();
            this.Annual = new Annual();
            this.Recurring = new Recurring();
            User = "";
            // The setting is trimmed and compared without case, so " teledraft " selects
            // TELEDRAFT. A value matching neither name leaves ACHP as it was, which on a new
            // instance is 0, and then no ACH debit is sent.
            if (db.getSettingValue("ACH_PROVIDER").Trim().ToUpper().Equals("TELEDRAFT"))
                ACHP = ACHPROVIDER.TELEDRAFT;
            else if (db.getSettingValue("ACH_PROVIDER").Trim().ToUpper().Equals("ACHNOW"))
                ACHP = ACHPROVIDER.ACHNOW;
        }
        #endregion
    }
}
