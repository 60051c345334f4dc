/*
 * Holds the merchant, cardholder and amount details of one payment or consent, cleans each value
 * up as it is assigned, and turns them into serial-printer slips, Windows-printer text, modal RDLC
 * report dialogs or an email body. A constructor may store a dbAccess and a receipt type, then an
 * init overload loads printer settings through getSettings, the merchant location and settings
 * and, in the transaction overloads, one Transaction whose fields are copied into the properties
 * before the total is worked out. The print and consent methods try the serial receipt printer
 * first; when it is disabled or will not open they look for an installed printer named by
 * PRINTER_NAME, and failing that may show a report dialog instead. Text for the Windows printer
 * travels through the shared printmsg field: ReceiptDoc or ConsentDoc output is stored there,
 * starPrint prints it, and pd_PrintPage draws it.
 */
using System;
using System.IO;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Mail;
using System.Drawing.Printing;
using System.IO.Ports;

using ValviVex.lanlarix.Forms;
using Microsoft.Reporting.WinForms;


namespace ValviVex.lanlarix
{
    public class Receipt
    {
        /// <summary>
        /// Closing message printed centred on every slip and consent and passed to the reports as
        /// "message"; getSettings fills it from the PTR_RECEIPT_MSG setting.
        /// </summary>
        string m_ptrMSG = "";
        /// <summary>
        /// Number of merchant/customer pairs that the parameterless print produces; getSettings
        /// reads it from PTR_COPIES.
        /// </summary>
        int m_ptrCopies = 0;
        /// <summary>
        /// When false, PrinterOpen returns false without touching the port, so print and consent go
        /// straight to the Windows printer or report path; read from RECEIPT_PTR.
        /// </summary>
        bool m_ReceiptPtr = false;
		/// <summary>
		/// Seconds that Thread.Sleep waits before a customer copy is printed; read from
		/// RECEIPT_PAUSE, and 0 prints the two copies back to back.
		/// </summary>
		int m_ReceiptPause = 0;
        bool m_EmailReceipt = false;
        /// <summary>
        /// Label printed in front of the customer name; every init overload replaces this default
        /// with the PURCHASER_TEXT setting after getSettings has run.
        /// </summary>
        String m_purchaser_label = "Purchaser";
        /// <summary>
        /// Set by the Windows-printer branches of print and consent; while it is false after the
        /// printer search, those methods fall through to the report dialogs.
        /// </summary>
        bool isprinted = false;

        /// <summary>
        /// Used only in init(locid, recno) to pull the ABA value out of an ACH transaction's auth
        /// message.
        /// </summary>
        FormUtilities ut = new FormUtilities();

        #region Database fields
        /// <summary>
        /// Setting keys handed to db.getSettingValue in getSettings; each names one stored setting
        /// copied into the fields above.
        /// </summary>
        private const string PRINTER_PORT = "PRINTER_PORT";
        private const string TYPE_RECEIPT = "TYPE_RECEIPT";
        private const string PTR_COPIES = "PTR_COPIES";
        private const string PTR_RECEIPT_MSG = "PTR_RECEIPT_MSG";
        private const string EMAIL_RECEIPT = "EMAIL_RECEIPT";
        private const string RECEIPT_PTR = "RECEIPT_PTR";
        private const string RECEIPT_PAUSE = "RECEIPT_PAUSE";
        #endregion

        #region Variables

        /// <summary>
        /// Created anew on each pd_PrintPage call.
        /// </summary>
        Font printFont;
        /// <summary>
        /// Document text shared between the builders and pd_PrintPage: callers store ReceiptDoc or
        /// ConsentDoc output here before calling starPrint, which resets it to null afterwards so a
        /// later starPrint without new text draws nothing.
        /// </summary>
        string printmsg;
        /// <summary>
        /// Windows printer used by starPrint, loaded from PRINTER_NAME by every init overload
        /// before any printing can happen.
        /// </summary>
        string printername;

        /// <summary>
        /// Set by the dbAccess constructors or created in init when still null; all setting,
        /// merchant and transaction lookups go through it, and it is also handed to every Report
        /// form and ErrorCode.
        /// </summary>
        dbAccess db; 

        /// <summary>
        /// Merchant location, merchant settings and transaction loaded in init; the empty instances
        /// created first are replaced inside the getSettings branch, which in the shown code always
        /// returns true.
        /// </summary>
        MerchLocation ml;
        MerchantSettings mi;
        Transaction tr;

        #region Fields and properties
        /// <summary>
        /// Stays null until RECEIPT_TYPE is assigned; getSettings tests for that null to decide
        /// whether the TYPE_RECEIPT setting should supply the type.
        /// </summary>
        String m_RECEIPT_TYPE;
        public String RECEIPT_TYPE
        {
            get { return m_RECEIPT_TYPE; }
            // Compares case-insensitively with the five supported types and stores the upper-case
            // form, so "debit" becomes "DEBIT"; null or any other text, such as "CASH", becomes
            // "CHARGE". Every later type test uses Equals on these exact upper-case strings, so
            // the setter is what keeps them matching.
            set {
                if (value == null)
                    m_RECEIPT_TYPE = "CHARGE";
                else if (value.ToUpper().Equals("CHARGE"))
                    m_RECEIPT_TYPE = "CHARGE";
                else if (value.ToUpper().Equals("DEBIT"))
                    m_RECEIPT_TYPE = "DEBIT";
                else if (value.ToUpper().Equals("RESTAURANT"))
                    m_RECEIPT_TYPE = "RESTAURANT";
                else if (value.ToUpper().Equals("COUNTER_TIP"))
                    m_RECEIPT_TYPE = "COUNTER_TIP";
                else if (value.ToUpper().Equals("ACH"))
                    m_RECEIPT_TYPE = "ACH";
                else
                    m_RECEIPT_TYPE = "CHARGE";

            }
        }

        String m_PORT;
        public String PORT
        {
            get { return m_PORT; }
            // Like the other plain text properties, a null is stored as an empty string, so the
            // builders can concatenate, Trim and measure these values without null checks once
            // they have been assigned.
            set { if (value == null) m_PORT = ""; else m_PORT = value; }
        }

        String m_MERCHANT_NAME;
        /// <summary>
        /// init stores this already passed through centerString, so it carries leading spaces;
        /// sentences, the email closing line and report parameters call Trim to drop them.
        /// </summary>
        public String MERCHANT_NAME
        {
            get { return m_MERCHANT_NAME; }
            set { if (value == null) m_MERCHANT_NAME = ""; else m_MERCHANT_NAME = value; }
        }

        String m_MERCHANT_ADDRESS;
        public String MERCHANT_ADDRESS
        {
            get { return m_MERCHANT_ADDRESS; }
            set { if (value == null) m_MERCHANT_ADDRESS = ""; else m_MERCHANT_ADDRESS = value; }
        }

        String m_MERCHANT_CITY_STATE_ZIP;
        public String MERCHANT_CITY_STATE_ZIP
        {
            get { return m_MERCHANT_CITY_STATE_ZIP; }
            set { if (value == null) m_MERCHANT_CITY_STATE_ZIP = ""; else m_MERCHANT_CITY_STATE_ZIP = value; }
        }

        String m_MERCHANT_PHONE;
        public String MERCHANT_PHONE
        {
            get { return m_MERCHANT_PHONE; }
            set { if (value == null) m_MERCHANT_PHONE = ""; else m_MERCHANT_PHONE = value; }
        }

        String m_MERCHANT_EMAIL;
        public String MERCHANT_EMAIL
        {
            get { return m_MERCHANT_EMAIL; }
            set { if (value == null) m_MERCHANT_EMAIL = ""; else m_MERCHANT_EMAIL = value; }
        }

        String m_CUSTOMER;
        public String CUSTOMER
        {
            get { return m_CUSTOMER; }
            set { if (value == null) m_CUSTOMER = ""; else m_CUSTOMER = value; }
        }

        String m_CARDHOLDER;
        public String CARDHOLDER
        {
            get { return m_CARDHOLDER; }
            set { if (value == null) m_CARDHOLDER = ""; else m_CARDHOLDER = value; }
        }

        String m_ACCT_LAST4;
        public String ACCT_LAST4
        {
            get { return m_ACCT_LAST4; }
            // Keeps only the last four characters of a longer value, so "4111111111111111" is
            // stored as "1111", while a short value such as "12" is kept whole; null becomes
            // empty.
            set {
                if (value == null) m_ACCT_LAST4 = ""; else
                {
                   if (value.Length > 4)
                       m_ACCT_LAST4 = value.Substring(value.Length - 4);
                   else
                       m_ACCT_LAST4 = value;
                }
            }
        }

        String m_CARD_EXP;
        public String CARD_EXP
        {
            get { return m_CARD_EXP; }
            set {
                if (value == null) m_CARD_EXP = "";
                else
                {
                    m_CARD_EXP = value;
                 }
            }
        }

        String m_APPROVAL;
        public String APPROVAL
        {
            get { return m_APPROVAL; }
            set { if (value == null) m_APPROVAL = ""; else m_APPROVAL = value; }
        }

        String m_EMAIL;
        public String EMAIL
        {
            get { return m_EMAIL; }
            set { if (value == null) m_EMAIL = ""; else m_EMAIL = value; }
        }

        String m_SERVICE;
        public String SERVICE
        {
            get { return m_SERVICE; }
            set { if (value == null) m_SERVICE = ""; else m_SERVICE = value; }
        }

        String m_REF_ID;
        public String REF_ID
        {
            get { return m_REF_ID; }
            set { if (value == null) m_REF_ID = ""; else m_REF_ID = value; }
        }

        FieldFlags m_flgs;
        /// <summary>
        /// The getter creates an empty FieldFlags on first use and the setter swaps null for a new
        /// instance, so flgs.isMedical can be read without a null check.
        /// </summary>
        public FieldFlags flgs
        {
            get { if (m_flgs == null) m_flgs = new FieldFlags(); return m_flgs; }
            set { if (value == null) m_flgs = new FieldFlags(); else m_flgs = value; }
        }

        String m_CARD_TYPE;
        public String CARD_TYPE
        {
            get { return m_CARD_TYPE; }
            // Maps two-letter upper-case codes to display names. The switch is case-sensitive, so
            // "vi" or any code not listed is stored as "DB"; only null gives an empty string.
            set
            {
                if (value == null)
                    m_CARD_TYPE = "";
                else
                {
                    switch (value)
                    {
                        case "VI":
                            m_CARD_TYPE = "VISA";
                            break;
                        case "CB":
                            m_CARD_TYPE = "Carte Blanche";
                            break;
                        case "MC":
                            m_CARD_TYPE = "Master Card";
                            break;
                        case "DS":
                            m_CARD_TYPE = "Discover";
                            break;
                        case "DC":
                            m_CARD_TYPE = "Diners Club";
                            break;
                        case "AE":
                            m_CARD_TYPE = "American Express";
                            break;
                        case "JC":
                            m_CARD_TYPE = "JCB";
                            break;
                        default:
                            m_CARD_TYPE = "DB";
                            break;
                    }


                }
            }
        }

        String m_AMOUNT;
        float m_sAmount;
        public String AMOUNT
        {
            get { return m_AMOUNT; }
            // Divides the incoming number by 100: "1234" becomes 12.34 in m_sAmount and "12.34" as
            // text. Null or blank counts as zero, while text that Convert.ToSingle cannot parse
            // throws FormatException. The float copy is what init adds into the total.
            set
            {
                if (value == null || value.Trim().Equals(""))
                    value = "0";

                m_sAmount = Convert.ToSingle(value) / 100;
                m_AMOUNT = m_sAmount.ToString("f2");
            }
        }

        String m_TIP_AMOUNT;
        float m_sTip_Amount;
        public String TIP_AMOUNT
        {
            get { return m_TIP_AMOUNT; }
            // Unlike AMOUNT the value is not divided: "3.5" is stored as 3.5 and shown as "3.50".
            // Blank or null gives "0.00".
            set
            {
                if (value == null || value.Trim().Equals(""))
                    value = "0";

                m_sTip_Amount = Convert.ToSingle(value);
                m_TIP_AMOUNT = m_sTip_Amount.ToString("f2");
            }
        }

        String m_MAX_AMOUNT;
        float m_sMax_Amount;
        public String MAX_AMOUNT
        {
            get { return m_MAX_AMOUNT; }
            // Same parsing without division; the two-decimal text is what the consent forms print
            // after a dollar sign, and blank gives "0.00".
            set
            {
                if ((value == null) || (value.Trim().Equals("")) )
                    value = "0";

                m_sMax_Amount = Convert.ToSingle(value);
                m_MAX_AMOUNT = m_sMax_Amount.ToString("f2");

            }
        }

        String m_NO_PAYMENTS;
        float m_sNo_Payments;
       public String NO_PAYMENTS
        {
            get { return m_NO_PAYMENTS; }
            // Formatted with no decimals, so "12" stays "12" and a fractional "3.6" is shown
            // rounded as "4"; blank gives "0".
            set {
                if (value == null || value.Trim().Equals(""))
                    value = "0" ;

                m_sNo_Payments = Convert.ToSingle(value);
                m_NO_PAYMENTS = m_sNo_Payments.ToString("f0");
            }
        }

        String m_LAST_PAYMENT;
        float m_sLast_Payment;
        public String LAST_PAYMENT
        {
            get { return m_LAST_PAYMENT; }
            // Two-decimal text of the final payment, used in fixed-payment consent wording; blank
            // gives "0.00".
            set {
                if (value == null || value.Trim().Equals(""))
                    value = "0" ;

                m_sLast_Payment = Convert.ToSingle(value);
                m_LAST_PAYMENT = m_sLast_Payment.ToString("f2");
            }
        }

        String m_TOTAL_AMOUNT;
        float m_sTotal_Amount;
        public String TOTAL_AMOUNT
        {
            get { return m_TOTAL_AMOUNT; }
            // Printed only in fixed-payment consent text; it plays no part in the receipt total
            // held in m_TOTAL.
            set
            {
                if (value == null || value.Trim().Equals(""))
                    value = "0"; ;

                m_sTotal_Amount = Convert.ToSingle(value);
                m_TOTAL_AMOUNT = m_sTotal_Amount.ToString("f2");

            }
        }

        String m_PAYMENT_AMOUNT;
        float m_sPayment_Amount;
        public String PAYMENT_AMOUNT
        {
            get { return m_PAYMENT_AMOUNT; }
            set {
                if (value == null || value.Trim().Equals(""))
                    value = "0" ;

                m_sPayment_Amount = Convert.ToSingle(value);
                m_PAYMENT_AMOUNT = m_sPayment_Amount.ToString("f2");
            }
        }

        String m_PAYMENT_PERIOD;
        public String PAYMENT_PERIOD
        {
            get { return m_PAYMENT_PERIOD; }
            set { if (value == null) m_PAYMENT_PERIOD = ""; else m_PAYMENT_PERIOD = value; }
        }

        String m_START_DATE;
        DateTime m_dStart_Date;
        /// <summary>
        /// A null or blank value is stored as an empty string. The stored text is
        /// month/day/year without leading zeros, so month 3, day 7 appears as "3/7/" followed by
        /// the year.
        /// </summary>
        public String START_DATE
        {
            get { return m_START_DATE; }
            // Convert.ToDateTime reads the text with the current culture and throws
            // FormatException for text it cannot parse; any time of day is dropped from the stored
            // text.
            set {
                if (value == null || value.Trim().Equals(""))
                { m_START_DATE = ""; return; }

                m_dStart_Date = Convert.ToDateTime(value);
        m_START_DATE = m_dStart_Date.Month + @"/" + m_dStart_Date.Day + @"/" + m_dStart_Date.Year;
            }
        }

        String m_END_DATE;
        DateTime m_dEnd_Date;
        public String END_DATE
        {
            get { return m_END_DATE; }
            // Parsed and laid out exactly like START_DATE, and likewise blank is stored as an
            // empty string.
            set {
                if (value == null || value.Trim().Equals(""))
                { m_END_DATE = ""; return; }

                m_dEnd_Date = Convert.ToDateTime(value);
                m_END_DATE = m_dEnd_Date.Month + @"/" + m_dEnd_Date.Day + @"/" + m_dEnd_Date.Year;
            }
        }

        String m_DAY_LIMIT;
        float m_sDay_Limit;
        public String DAY_LIMIT
        {
            get { return m_DAY_LIMIT; }
            // Whole-number text like NO_PAYMENTS; ConsentDoc prints it as the day window of
            // one-time and annual consents.
            set
            {
                if (value == null || value.Trim().Equals(""))
                    value = "0";

                m_sDay_Limit = Convert.ToSingle(value);
                m_DAY_LIMIT = m_sDay_Limit.ToString("f0");
            }
        }

        String m_SURCHARGE;
        float m_sSurcharge;
        public String SURCHARGE
        {
            get { return m_SURCHARGE; }
            // Two-decimal text; its float copy is added into the total only for DEBIT receipts.
            set
            {
                if (value == null || value.Trim().Equals(""))
                    value = "0";

                m_sSurcharge = Convert.ToSingle(value);
                m_SURCHARGE = m_sSurcharge.ToString("f2");
            }
        }

        String m_CASHBACK;
        float m_sCashback;
        /// <summary>
        /// Two-decimal text; the float copy joins the DEBIT total and the text is printed directly
        /// on DEBIT slips.
        /// </summary>
        public String CASHBACK
        {
            get { return m_CASHBACK; }
            set
            {
                if (value == null || value.Trim().Equals(""))
                    value = "0";


                m_sCashback = Convert.ToSingle(value);
                m_CASHBACK = m_sCashback.ToString("f2");
            }
        }

        /// <summary>
        /// Receipt total with no public setter; each init overload computes it once from the
        /// amounts loaded at that moment, so later changes to AMOUNT, TIP_AMOUNT, SURCHARGE or
        /// CASHBACK do not alter it.
        /// </summary>
        String m_TOTAL;
        float m_sTotal;

        String m_TXN_DATE;
        /// <summary>
        /// Filled by the transaction init overloads with date and time text cut from the stored
        /// transaction; used on slips, in the email body and in its subject.
        /// </summary>
        public String TXN_DATE
        {
            get { return m_TXN_DATE; }
            set { if (value == null) m_TXN_DATE = ""; else m_TXN_DATE = value; }
        }

        String m_ABA;
        /// <summary>
        /// Filled only for ACH transactions loaded by record number; shown on ACH slips and receipt
        /// reports, the ACH detail report and the consent reports.
        /// </summary>
        public String ABA
        {
            get { return m_ABA; }
            set { if (value == null) m_ABA = ""; else m_ABA = value; }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// In every constructor that takes typ, RECEIPT_TYPE is set before init, which then keeps
        /// it in place of the TYPE_RECEIPT setting, so the totals follow typ.
        /// </summary>
        public Receipt(string typ, int locid, int seqno, int batchno)
        {
            this.RECEIPT_TYPE = typ;
            init(locid, seqno, batchno);
        }

        public Receipt(string typ, int locid, int recno)
        {
            this.RECEIPT_TYPE = typ;
            init(locid, recno);
        }

        /// <summary>
        /// With no type argument the receipt type is left null, so getSettings takes it from the
        /// TYPE_RECEIPT setting.
        /// </summary>
        public Receipt(int locid, int seqno, int batchno)
        {
            init(locid, seqno, batchno);
        }

        /// <summary>
        /// Loads settings and merchant details only; no transaction is read, so card, customer and
        /// amount fields stay unset.
        /// </summary>
        public Receipt(int locid)
        {
            init(locid);
        }

        /// <summary>
        /// Storing dbx before init makes init use this connection instead of creating its own
        /// dbAccess.
        /// </summary>
        public Receipt(dbAccess dbx, string typ, int locid, int seqno, int batchno)
        {
            this.db = dbx;
            this.RECEIPT_TYPE = typ;
            init(locid, seqno, batchno);
        }

        public Receipt(dbAccess dbx, string typ, int locid, int recno)
        {
            this.db = dbx;
            this.RECEIPT_TYPE = typ;
            init(locid, recno);
        }

        public Receipt(dbAccess dbx, int locid, int seqno, int batchno)
        {
            this.db = dbx;
            init(locid, seqno, batchno);
        }

        public Receipt(dbAccess dbx, int locid)
        {
            this.db = dbx;
            init(locid);
        }
        #endregion


        #region Initialization
        /// <summary>
        /// Prepares a merchant-only receipt. Order matters: db must exist before PRINTER_NAME and
        /// getSettings are read, and getSettings must run before the DEBIT test below because it
        /// may be what sets RECEIPT_TYPE.
        /// </summary>
        private void init(int locid)
        {

            if (db == null)
                db = new dbAccess();

            ml = new MerchLocation();
            mi = new MerchantSettings();

            printername = db.getSettingValue("PRINTER_NAME");

            // Assigning blanks through the setters runs their normalisation, so the numeric fields
            // become "0" or "0.00" text and the others empty strings instead of null.
            NO_PAYMENTS = "";
            PAYMENT_AMOUNT = "";
            PAYMENT_PERIOD = "";
            DAY_LIMIT = "";
            MAX_AMOUNT = "";
            LAST_PAYMENT = "";
            SERVICE = "";
            REF_ID = "";
            EMAIL = "";
            ABA = "";

            // getSettings returns true or throws, so this branch runs whenever init completes.
            if (getSettings()) // PORT and PRINT TYPE
            {
                ml = db.getMerchantLocation(locid);
                // Merchant settings are found through the location's MERCH_RECNO.
                mi = db.getMerchantSettings(ml.MERCH_RECNO);

                m_purchaser_label = db.getSettingValue("PURCHASER_TEXT");

                // Each merchant line is left-padded by centerString so it sits centred on the
                // 42-column slip.
                MERCHANT_NAME = centerString(mi.MERCH_INFO.MERCH_DESCR);
                MERCHANT_ADDRESS = centerString(ml.ADDRESS);
                MERCHANT_CITY_STATE_ZIP = centerString(ml.CITY + ", " + ml.STATE + " " + ml.ZIP);
                MERCHANT_PHONE = centerString(ml.PHONE);
                MERCHANT_EMAIL = centerString(ml.EMAIL);

                // No transaction is loaded here and init runs before any property can be assigned,
                // so m_sAmount, m_sSurcharge and m_sCashback are still zero and the total text
                // comes out as "0.00".
                m_sTotal = m_sAmount;
                if (RECEIPT_TYPE.Equals("DEBIT"))
                    m_sTotal += m_sSurcharge + m_sCashback;


                m_TOTAL = m_sTotal.ToString("f2");

            }
        }

        /// <summary>
        /// Prepares a receipt for one transaction found by merchant, sequence number and batch
        /// number; its fields are copied through the property setters so they are normalised
        /// exactly as if assigned from outside.
        /// </summary>
        private void init(int locid, int seqno, int batchno)
        {
            if (db == null)
                db = new dbAccess();

            ml = new MerchLocation();
            mi = new MerchantSettings();
            tr = new Transaction();

            printername = db.getSettingValue("PRINTER_NAME");

            NO_PAYMENTS = "";
            PAYMENT_AMOUNT = "";
            DAY_LIMIT = "";
            PAYMENT_PERIOD = "";
            MAX_AMOUNT = "";
            SERVICE = "";
            LAST_PAYMENT = "";

            REF_ID = "";
            EMAIL = "";

            ABA = "";

            if (getSettings()) // PORT and PRINT TYPE
            {
                ml = db.getMerchantLocation(locid);
                mi = db.getMerchantSettings(ml.MERCH_RECNO);

                m_purchaser_label = db.getSettingValue("PURCHASER_TEXT");



                // The sequence number is zero-padded to three digits before the lookup (7 becomes
                // "007", while 1234 stays "1234"); the batch number is passed as plain digits.
                tr = db.getTransaction(ml.MERCH_RECNO, seqno.ToString("000"), batchno.ToString());

                    ACCT_LAST4 = tr.ACCT_NO;
                    // AMOUNT divides the stored settlement amount by 100, while the tip, surcharge
                    // and cash-back values below are taken as stored.
                    AMOUNT = tr.SETTLE_DETAILS.AMOUNT;
                    APPROVAL = tr.TXN_CODE;
                    CARD_TYPE = tr.CARD_TYPE;
                    CUSTOMER = tr.CUST_FIRST_NAME + " " + tr.CUST_LAST_NAME;
                    CARDHOLDER = tr.ACCT_FIRST_NAME + " " + tr.ACCT_LAST_NAME;

                    MERCHANT_NAME = centerString(mi.MERCH_INFO.MERCH_DESCR);
                    MERCHANT_ADDRESS = centerString(ml.ADDRESS);
                    MERCHANT_CITY_STATE_ZIP = centerString(ml.CITY + ", " + ml.STATE + " " + ml.ZIP);
                    MERCHANT_PHONE = centerString(ml.PHONE);
                    MERCHANT_EMAIL = centerString(ml.EMAIL);
                    REF_ID = tr.REF_ID;

                    TIP_AMOUNT = tr.TIP;
                    SURCHARGE = tr.SURCHARGE;
                    CASHBACK = tr.CASHBACK;
                    EMAIL = tr.EMAIL;

                    // Cuts the stored date and time text at fixed positions: date "031524" and
                    // time "143005" give "03/15/24 14:30:05". Either text shorter than four
                    // characters makes Substring throw.
                    TXN_DATE = tr.TXN_DATE.Substring(0, 2) + @"/" + tr.TXN_DATE.Substring(2, 2) + @"/" +
                   tr.TXN_DATE.Substring(4) + " " + tr.TXN_TIME.Substring(0, 2) + @":" +
                   tr.TXN_TIME.Substring(2, 2) + @":" + tr.TXN_TIME.Substring(4);

                    // Total is the amount, plus the tip for RESTAURANT and COUNTER_TIP, plus
                    // surcharge and cash back for DEBIT. A DEBIT with stored amount "2000",
                    // surcharge "1.50" and cash back "20" gives 20.00 + 1.50 + 20.00 = "41.50"; a
                    // RESTAURANT with "2500" and tip "4" gives "29.00".
                    m_sTotal = m_sAmount;
                    if (RECEIPT_TYPE.Equals("RESTAURANT") || RECEIPT_TYPE.Equals("COUNTER_TIP"))
                        m_sTotal += m_sTip_Amount;

                    if (RECEIPT_TYPE.Equals("DEBIT"))
                        m_sTotal += m_sSurcharge + m_sCashback;


                    m_TOTAL = m_sTotal.ToString("f2");

            }
        }

        /// <summary>
        /// Same steps as the sequence/batch overload, but the transaction is found by record number
        /// and the merchant settings come from the transaction's own MERCH_REC rather than from the
        /// location.
        /// </summary>
        private void init(int locid, int recno)
        {
            if (db == null)
                db = new dbAccess();

            ml = new MerchLocation();
            mi = new MerchantSettings();
            tr = new Transaction();

            printername = db.getSettingValue("PRINTER_NAME");

            NO_PAYMENTS = "";
            PAYMENT_AMOUNT = "";
            DAY_LIMIT = "";
            PAYMENT_PERIOD = "";
            MAX_AMOUNT = "";
            SERVICE = "";
            LAST_PAYMENT = "";


            REF_ID = "";
            EMAIL = "";

            ABA = "";

            if (getSettings()) // PORT and PRINT TYPE
            {
                ml = db.getMerchantLocation(locid);
                // The transaction must be loaded before the settings lookup on the next line,
                // which depends on its MERCH_REC.
                tr = db.getTransaction(recno);
                mi = db.getMerchantSettings(tr.MERCH_REC);


                m_purchaser_label = db.getSettingValue("PURCHASER_TEXT");

                    ACCT_LAST4 = tr.ACCT_NO;
                    AMOUNT = tr.SETTLE_DETAILS.AMOUNT;
                    APPROVAL = tr.TXN_CODE;
                    CARD_TYPE = tr.CARD_TYPE;
                    CUSTOMER = tr.CUST_FIRST_NAME + " " + tr.CUST_LAST_NAME;
                    CARDHOLDER = tr.ACCT_FIRST_NAME + " " + tr.ACCT_LAST_NAME;

                    MERCHANT_NAME = centerString(mi.MERCH_INFO.MERCH_DESCR);
                    MERCHANT_ADDRESS = centerString(ml.ADDRESS);
                    MERCHANT_CITY_STATE_ZIP = centerString(ml.CITY + ", " + ml.STATE + " " + ml.ZIP);
                    MERCHANT_PHONE = centerString(ml.PHONE);
                    MERCHANT_EMAIL = centerString(ml.EMAIL);
                    REF_ID = tr.REF_ID;

                    TIP_AMOUNT = tr.TIP;
                    SURCHARGE = tr.SURCHARGE;
                    CASHBACK = tr.CASHBACK;
                    EMAIL = tr.EMAIL;
                    // Only payments with PAYMENT_TYPE "A" get an ABA value; for every other type
                    // ABA keeps the empty string set above.
                    if (tr.PAYMENT_TYPE.Equals("A"))
                        ABA = ut.getABA(tr.SETTLE_DETAILS.AUTH_MSG);

                    TXN_DATE = tr.TXN_DATE.Substring(0, 2) + @"/" + tr.TXN_DATE.Substring(2, 2) + @"/" +
                   tr.TXN_DATE.Substring(4) + " " + tr.TXN_TIME.Substring(0, 2) + @":" +
                   tr.TXN_TIME.Substring(2, 2) + @":" + tr.TXN_TIME.Substring(4);

                    m_sTotal = m_sAmount;
                    if (RECEIPT_TYPE.Equals("RESTAURANT") || RECEIPT_TYPE.Equals("COUNTER_TIP"))
                        m_sTotal += m_sTip_Amount;

                    if (RECEIPT_TYPE.Equals("DEBIT"))
                        m_sTotal += m_sSurcharge + m_sCashback;


                    m_TOTAL = m_sTotal.ToString("f2");

            }
        }
        #endregion

        #region generating Report
        /// <summary>
        /// Shows settlement history in a modal report viewer and returns true once the dialog
        /// closes. The data source name has to match the dataset named inside the embedded report
        /// definition, and parameters are set only after the resource is chosen because
        /// SetParameters checks them against that report.
        /// </summary>
        public bool ListReport(List<SettleHistory> ds, string title)
        {
            int cnt = 4;
            ReportParameter[] parms = new ReportParameter[cnt];
            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);

            Forms.Report rpt = new Forms.Report(db);
            ReportDataSource rds = new ReportDataSource();
            // Clears any data sources the form already holds so only the one added below feeds the
            // report.
            rpt.rpv1.LocalReport.DataSources.Clear();


            rds.Name = "ValviVex_SettleHistory";
            rds.Value = rpt.settleHistoryBindingSource;
            rpt.rpv1.LocalReport.DataSources.Add(rds);
            rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.SettlementHistory.rdlc";

            // Binding the list to the form's binding source is what feeds the rows, since the data
            // source added above points at that binding source rather than at the list.
            rpt.settleHistoryBindingSource.DataSource = ds;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();

            return true;
        }



        /// <summary>
        /// Same flow as the settlement history overload, for reconciliation rows and the
        /// reconciliation report.
        /// </summary>
        public bool ListReport(List<Reconcilliation> ds, string title)
        {
            int cnt = 4;
            ReportParameter[] parms = new ReportParameter[cnt];
            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);

            Forms.Report rpt = new Forms.Report(db);
            ReportDataSource rds = new ReportDataSource();
            rpt.rpv1.LocalReport.DataSources.Clear();


            rds.Name = "ValviVex_lanlarix_Reconcilliation";
            rds.Value = rpt.ReconcilliationBindingSource;
            rpt.rpv1.LocalReport.DataSources.Add(rds);
            rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.Reconcilliation.rdlc";

            rpt.ReconcilliationBindingSource.DataSource = ds;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();

            return true;
        }

        /// <summary>
        /// Same flow for a list of EP_GardaTro rows and the GardaTro report.
        /// </summary>
        public bool ListReport(List<EP_GardaTro> ds, string title)
        {
            int cnt = 4;
            ReportParameter[] parms = new ReportParameter[cnt];
            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);

            Forms.Report rpt = new Forms.Report(db);
            ReportDataSource rds = new ReportDataSource();
            rpt.rpv1.LocalReport.DataSources.Clear();


            rds.Name = "ValviVex_EP_GardaTro";
            rds.Value = rpt.ePGardaTroBindingSource;
            rpt.rpv1.LocalReport.DataSources.Add(rds);
            rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.GardaTro.rdlc";

            rpt.ePGardaTroBindingSource.DataSource = ds;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();

            return true;
        }

        /// <summary>
        /// Same flow for forecast rows, with a fifth parameter carrying the caller's ttl text as
        /// the report's total.
        /// </summary>
        public bool ListReport(List<ForecastReport> ds, string title, string ttl)
        {
            int cnt = 5;
            ReportParameter[] parms = new ReportParameter[cnt];
            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);
            parms[4] = new ReportParameter("total", ttl);


            Forms.Report rpt = new Forms.Report(db);
            ReportDataSource rds = new ReportDataSource();
            rpt.rpv1.LocalReport.DataSources.Clear();


            rds.Name = "ValviVex_lanlarix_ForecastReport";
            rds.Value = rpt.forecastReportBindingSource;
            rpt.rpv1.LocalReport.DataSources.Add(rds);
            rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.Forecast.rdlc";

            rpt.forecastReportBindingSource.DataSource = ds;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();

            return true;
        }

        /// <summary>
        /// Binds a whole DataSet to the settlement-details dataset. dstype "T" picks the
        /// Transactions report and "A" the ACH transactions report; any other value sets no report
        /// resource here.
        /// </summary>
        public bool ListReport(DataSet ds, string title, string dstype)
        {
            int cnt = 5;
            ReportParameter[] parms = new ReportParameter[cnt];
            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);
            // The customer column title is read fresh from PURCHASER_TEXT rather than from
            // m_purchaser_label.
            parms[4] = new ReportParameter("CustomerTitle", db.getSettingValue("PURCHASER_TEXT"));

            Forms.Report rpt = new Forms.Report(db);
            rpt.rpv1.LocalReport.DataSources.Clear();
            ReportDataSource detailDS = new ReportDataSource();


            detailDS.Name = "DataSet1_SETTLEMENT_DETAILS";
            detailDS.Value = rpt.SETTLEMENT_DETAILSBindingSource;
            rpt.rpv1.LocalReport.DataSources.Add(detailDS);


            if (dstype.Equals("T"))
                rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.Transactions.rdlc";
            else if (dstype.Equals("A"))
                rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.ACHTransactions.rdlc";

            rpt.SETTLEMENT_DETAILSBindingSource.DataSource = ds;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();

            return true;
        }

        /// <summary>
        /// Shows the filled consent report twice, merchant copy then customer copy. The result is
        /// that of the second call, and since PrintConsent returns true whenever it finishes, this
        /// returns true unless an exception escapes.
        /// </summary>
        public bool ConsentReport(string rdlc)
        {
            bool ret = false;

            ret = PrintConsent(rdlc, "Merchant Copy");
            ret = PrintConsent(rdlc, "Customer Copy");

            return ret;
        }

        /// <summary>
        /// Blank-form counterpart of ConsentReport, with the same two copies and the same result
        /// rule.
        /// </summary>
        public bool BlankConsentReport(string rdlc)
        {
            bool ret = false;

            ret = PrintBlankConsent(rdlc, "Merchant Copy");
            ret = PrintBlankConsent(rdlc, "Customer Copy");

            return ret;
        }

        /// <summary>
        /// Receipt-report counterpart of ConsentReport: merchant copy, then customer copy, result
        /// of the second call.
        /// </summary>
        public bool ReceiptReport(string rdlc)
        {
            bool ret = false;

            ret = PrintReceiptReport(rdlc, "Merchant Copy");
            ret = PrintReceiptReport(rdlc, "Customer Copy");

            return ret;
        }



        /// <summary>
        /// Fills fourteen parameters from the properties and shows the given embedded receipt
        /// report modally; cpy labels which copy this is. Returns true once the dialog closes.
        /// </summary>
        public bool PrintReceiptReport(string rdlc, string cpy)
        {
            int cnt = 14;
            ReportParameter[] parms = new ReportParameter[cnt];

            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            // The reference line joins the REFERENCE_TEXT setting and REF_ID with ": ", so "Ref"
            // and "A17" give "Ref: A17".
            parms[3] = new ReportParameter("refid", db.getSettingValue("REFERENCE_TEXT") + ": " + REF_ID);
            parms[4] = new ReportParameter("amount", AMOUNT);
            parms[5] = new ReportParameter("cardholder", CARDHOLDER);
            parms[6] = new ReportParameter("cardnumber", ACCT_LAST4);
            parms[7] = new ReportParameter("cardtype", CARD_TYPE);
            parms[8] = new ReportParameter("message", m_ptrMSG);
            parms[9] = new ReportParameter("approvalcode", APPROVAL);
            parms[10] = new ReportParameter("copyfor", cpy);
            parms[11] = new ReportParameter("purchaser", CUSTOMER);
            parms[12] = new ReportParameter("txndate", TXN_DATE);
            parms[13] = new ReportParameter("aba", ABA);

            Forms.Report rpt = new Forms.Report(db);

            rpt.rpv1.LocalReport.ReportEmbeddedResource = rdlc;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();
            return true;

        }
        /// <summary>
        /// Shows a filled consent report for one copy. The message parameter is only the printer
        /// message when no email is on file; otherwise an email authorisation sentence naming the
        /// trimmed merchant and the address comes first, then two newlines, then the printer
        /// message.
        /// </summary>
        public bool PrintConsent(string rdlc, string cpy)
        {
            int cnt = 21;
            string businessType = "Retail";
            // Business type is "Health" when flgs.isMedical is set and "Retail" otherwise.
            if (flgs.isMedical)
                businessType = "Health";
            string email_consent = "";

            if (m_EMAIL.ToString().Trim().Equals(""))
                email_consent = m_ptrMSG;
            else
                email_consent = "I authorize " + MERCHANT_NAME.Trim() + " to email my transaction receipts to " + m_EMAIL.Trim() + "\n\n" + m_ptrMSG;

            ReportParameter[] parms = new ReportParameter[cnt];

            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("ndays", DAY_LIMIT);
            parms[4] = new ReportParameter("amount", MAX_AMOUNT);
            parms[5] = new ReportParameter("cardholder", CARDHOLDER);
            parms[6] = new ReportParameter("cardnumber", ACCT_LAST4);
            parms[7] = new ReportParameter("cardtype", CARD_TYPE);
            parms[8] = new ReportParameter("message", email_consent);
            parms[9] = new ReportParameter("svc", SERVICE);
            parms[10] = new ReportParameter("startdate", START_DATE);
            parms[11] = new ReportParameter("enddate", END_DATE);
            parms[12] = new ReportParameter("npmts", NO_PAYMENTS);
            parms[13] = new ReportParameter("pmt", PAYMENT_AMOUNT);
            parms[14] = new ReportParameter("freq", PAYMENT_PERIOD);
            parms[15] = new ReportParameter("copyfor", cpy);
            parms[16] = new ReportParameter("purchaser", CUSTOMER);
            parms[17] = new ReportParameter("BusinessType", businessType);
            parms[18] = new ReportParameter("optmessage", db.getSettingValue("REPORT_OPT_MSG"));
            parms[19] = new ReportParameter("refid", db.getSettingValue("REFERENCE_TEXT") + ": " + REF_ID);
            parms[20] = new ReportParameter("routeno", ABA);

            Forms.Report rpt = new Forms.Report(db);

            rpt.rpv1.LocalReport.ReportEmbeddedResource = rdlc;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();
            return true;

        }

        /// <summary>
        /// Shows a blank consent form: only merchant and wording parameters are filled, and the
        /// purchaser slot gets the PURCHASER_TEXT label instead of a name.
        /// </summary>
        public bool PrintBlankConsent(string rdlc, string cpy)
        {
            int cnt = 8;
            string businessType = "Retail";
            if (flgs.isMedical)
                businessType = "Health";
            string email_consent = "";

            // The email sentence still appears only when an email is on file, but ends in a blank
            // line to write on instead of the stored address.
            if (m_EMAIL.ToString().Trim().Equals(""))
                email_consent = m_ptrMSG;
            else
                email_consent = "I authorize " + MERCHANT_NAME.Trim() + " to email my transaction receipts to _____________________" + "\n\n" + m_ptrMSG;

            ReportParameter[] parms = new ReportParameter[cnt];

            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("message", email_consent);
            parms[4] = new ReportParameter("copyfor", cpy);
            parms[5] = new ReportParameter("purchaser", db.getSettingValue("PURCHASER_TEXT"));
            parms[6] = new ReportParameter("BusinessType", businessType);
            parms[7] = new ReportParameter("optmessage", db.getSettingValue("REPORT_OPT_MSG"));

            Forms.Report rpt = new Forms.Report(db);

            rpt.rpv1.LocalReport.ReportEmbeddedResource = rdlc;
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();
            return true;

        }

        /// <summary>
        /// Shows the detail report of one stored consent from the current properties plus the
        /// caller's title, type, status and id; the report resource is fixed.
        /// </summary>
        public bool GardaTroDetail(string title, string eptype, string epstat, int id)
        {
            int cnt = 23;
            ReportParameter[] parms = new ReportParameter[cnt];

            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);
            // The id is formatted with no decimals, so 42 becomes "42".
            parms[4] = new ReportParameter("consentid", id.ToString("f0"));
            parms[5] = new ReportParameter("amount", MAX_AMOUNT.ToString());
            parms[6] = new ReportParameter("customer", CUSTOMER);
            parms[7] = new ReportParameter("cardholder", CARDHOLDER);
            parms[8] = new ReportParameter("cardnumber", ACCT_LAST4);
            parms[9] = new ReportParameter("cardtype", CARD_TYPE);
            parms[10] = new ReportParameter("svc", SERVICE);
            parms[11] = new ReportParameter("ndays", DAY_LIMIT.ToString());
            parms[12] = new ReportParameter("startdate", START_DATE);
            parms[13] = new ReportParameter("enddate", END_DATE);
            parms[14] = new ReportParameter("npmts", NO_PAYMENTS);
            parms[15] = new ReportParameter("pmt", PAYMENT_AMOUNT);
            parms[16] = new ReportParameter("freq", PAYMENT_PERIOD);
            parms[17] = new ReportParameter("eptype", eptype);
            parms[18] = new ReportParameter("status", epstat);
            parms[19] = new ReportParameter("refid", REF_ID);
            parms[20] = new ReportParameter("lastpmt", LAST_PAYMENT);
            parms[21] = new ReportParameter("email",  EMAIL);
            parms[22] = new ReportParameter("cardexp",  CARD_EXP);

            Forms.Report rpt = new Forms.Report(db);

            rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.GardaTroDetail.rdlc";
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();
            return true;
        }


        /// <summary>
        /// Shows the transaction detail report for tr and ms. Customer, cardholder, card number,
        /// card type and expiry still come from this object's properties, so they must already
        /// describe the same transaction; inside this method the tr parameter hides the field of
        /// the same name.
        /// </summary>
        public bool TransDetail(string title, Transaction tr, MerchantSettings ms)
        {
            string avsrtn = "";
            string cvvrtn = "";
            string asrtn = "";
            string rspmsg = "";


            GenReqSettleCode grsc = new GenReqSettleCode();

            // AVS, CVV and authorisation-source text is filled only when setAuthResponse returns
            // 0; otherwise those three parameters are empty. Each is shown as the code, " - " and
            // its message.
            int ret = grsc.setAuthResponse(tr.SETTLE_DETAILS.AUTH_RESP);

            if (ret == 0)
            {
                avsrtn = grsc.getValue(grsc.AVSResultCode);
                avsrtn = avsrtn + " - " + grsc.avsMsg(avsrtn);

                cvvrtn = grsc.getValue(grsc.CVVResultCode);
                cvvrtn = cvvrtn + " - " + grsc.cvvMsg(cvvrtn);

                asrtn = grsc.getValue(grsc.AuthorizationSrcCode);
                asrtn = asrtn + " - " + grsc.ascMsg(asrtn);

            }

            // FAILED looks up the error stored in TXN_CODE and shows "code message - explanation";
            // OPEN is shown as APPROVED; any other status leaves the response message empty.
            if (tr.STATUS.Equals(@"FAILED"))
            {
              
                {
                    ErrorCode ecode = new ErrorCode(tr.TXN_CODE, db);
                    rspmsg = ecode.Error_Code + " " + ecode.Message + " - " + ecode.Explanation;
                    ecode = null;
                }
            }
            else if (tr.STATUS.Equals("OPEN"))
                rspmsg = "APPROVED";

            int cnt = 27;
            ReportParameter[] parms = new ReportParameter[cnt];

            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);
            parms[4] = new ReportParameter("status", tr.STATUS);
            parms[5] = new ReportParameter("amount", tr.SETTLE_DETAILS.AMOUNT);
            parms[6] = new ReportParameter("customer", CUSTOMER);
            parms[7] = new ReportParameter("cardholder", CARDHOLDER);
            parms[8] = new ReportParameter("cardnumber", ACCT_LAST4);
            parms[9] = new ReportParameter("cardtype", CARD_TYPE);
            parms[10] = new ReportParameter("midx", ms.MERCH_INFO.MERCH_NO);
            parms[11] = new ReportParameter("pns", ms.MID);
            parms[12] = new ReportParameter("termid", ms.TERMINAL_ID);
            parms[13] = new ReportParameter("clientno", ms.MERCH_INFO.CLIENT_NUM);
            parms[14] = new ReportParameter("incode", ms.INDUSTRY_CODE);
            parms[15] = new ReportParameter("txndate", tr.TXN_DATE);
            parms[16] = new ReportParameter("txntime", tr.TXN_TIME);
            parms[17] = new ReportParameter("apprcode", tr.TXN_CODE);
            parms[18] = new ReportParameter("batchno", tr.SETTLE_DETAILS.BATCH_NO);
            parms[19] = new ReportParameter("seqno", tr.SETTLE_DETAILS.SEQ_NO);
            parms[20] = new ReportParameter("asc", asrtn);
            parms[21] = new ReportParameter("avsrtn",avsrtn);
            parms[22] = new ReportParameter("cvvrtn",cvvrtn);
            parms[23] = new ReportParameter("rspmsg", rspmsg);
            parms[24] = new ReportParameter("recno",tr.RECNO.ToString());
            parms[25] = new ReportParameter("refid",tr.REF_ID);
            parms[26] = new ReportParameter("cardexp", CARD_EXP);




            Forms.Report rpt = new Forms.Report(db);

            rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.TransactionDetail.rdlc";
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();
            return true;
        }

        /// <summary>
        /// ACH counterpart of TransDetail: no auth-response parsing is done, and the parameter list
        /// drops card type and batch number and adds the ABA value.
        /// </summary>
        public bool ACHDetail(string title, Transaction tr, MerchantSettings ms)
        {
            string avsrtn = "";
            string cvvrtn = "";
            string asrtn = "";
            string rspmsg = "";

            // Status ACHOPEN reads "ACH SUBMITTED"; every other status, including empty, reads
            // "ACH FAILED".
            if (tr.STATUS.Equals("ACHOPEN"))
                rspmsg = "ACH SUBMITTED";
            else
                rspmsg = "ACH FAILED";

            int cnt = 22;
            ReportParameter[] parms = new ReportParameter[cnt];

            parms[0] = new ReportParameter("merchname", MERCHANT_NAME.Trim());
            parms[1] = new ReportParameter("merchaddr", MERCHANT_ADDRESS.Trim());
            parms[2] = new ReportParameter("merchcsz", MERCHANT_CITY_STATE_ZIP.Trim());
            parms[3] = new ReportParameter("title", title);
            parms[4] = new ReportParameter("status", tr.STATUS);
            parms[5] = new ReportParameter("amount", tr.SETTLE_DETAILS.AMOUNT);
            parms[6] = new ReportParameter("customer", CUSTOMER);
            parms[7] = new ReportParameter("cardholder", CARDHOLDER);
            parms[8] = new ReportParameter("cardnumber", ACCT_LAST4);
            parms[9] = new ReportParameter("midx", ms.MERCH_INFO.MERCH_NO);
            parms[10] = new ReportParameter("pns", ms.MID);
            parms[11] = new ReportParameter("termid", ms.TERMINAL_ID);
            parms[12] = new ReportParameter("clientno", ms.MERCH_INFO.CLIENT_NUM);
            parms[13] = new ReportParameter("incode", ms.INDUSTRY_CODE);
            parms[14] = new ReportParameter("txndate", tr.TXN_DATE);
            parms[15] = new ReportParameter("txntime", tr.TXN_TIME);
            parms[16] = new ReportParameter("apprcode", tr.TXN_CODE);
            parms[17] = new ReportParameter("seqno", tr.SETTLE_DETAILS.SEQ_NO);
            parms[18] = new ReportParameter("rspmsg", rspmsg);
            parms[19] = new ReportParameter("recno", tr.RECNO.ToString());
            parms[20] = new ReportParameter("refid", tr.REF_ID);
            parms[21] = new ReportParameter("aba", ABA);
            
            Forms.Report rpt = new Forms.Report(db);

            rpt.rpv1.LocalReport.ReportEmbeddedResource = "ValviVex.lanlarix.Reports.ACHDetail.rdlc";
            rpt.rpv1.LocalReport.SetParameters(parms);
            rpt.ShowDialog();
            return true;
        }


        #endregion

        #region Send Email
        /// <summary>
        /// Builds a plain-text receipt body from the properties, sends it to the trimmed address
        /// and returns whatever string SMTPEmail.Send returns. A null toemail throws on Trim.
        /// </summary>
        public string sendEmail(string toemail)
        {
            SMTPEmail m = new SMTPEmail();

            // Merchant lines keep the spaces added by centerString on top of the five-space
            // indent.
            m.MailBody += "     " + MERCHANT_NAME + "\n";
            m.MailBody += "     " + MERCHANT_ADDRESS + "\n";
            m.MailBody += "     " + MERCHANT_CITY_STATE_ZIP + "\n";
            m.MailBody += "     " + MERCHANT_PHONE + "\n\n";

            m.MailBody += "     " + m_purchaser_label + ":    " + CUSTOMER + "\n";
            m.MailBody += "    Cardholder:    " + CARDHOLDER + "\n";
            m.MailBody += "       Acct No:    x" + ACCT_LAST4 + "  Card Type: " + CARD_TYPE + "\n";
            m.MailBody += "      Approval:    " + APPROVAL + "\n";
            m.MailBody += "          Date:    " + TXN_DATE + "\n";
            m.MailBody += "        Amount:    $ " + AMOUNT + "\n";
            m.MailBody += "        Ref ID:    " + REF_ID + "\n\n";

            // Merchant name and phone are trimmed here so the sentence reads without the centring
            // spaces.
            m.MailBody += "IF you have any questions, please call " + MERCHANT_NAME.Trim() + " at " + MERCHANT_PHONE.Trim() + "\n";

            m.MailSubject = "GardaTro receipt for transaction of  " + TXN_DATE;
            m.MailTo = toemail.Trim();

            string retval = m.Send();

            return retval;

        }
        #endregion

        #region Printers and Such

        /// <summary>
        /// Uses the PTR_COPIES count loaded by getSettings, so it prints the configured number of
        /// pairs.
        /// </summary>
        public bool print()
        {
            return print(m_ptrCopies);
       }

        /// <summary>
        /// Prints cpys merchant/customer pairs. On the serial printer the port runs at 115200 baud,
        /// 8 data bits, no parity and one stop bit with RTS on. Returns true only when the serial
        /// port opened, even when cpys is 0 and nothing is printed; the Windows printer and report
        /// branch returns false.
        /// </summary>
        public bool print(int cpys)
        {
            bool ret = false;
            System.IO.Ports.SerialPort commport = new System.IO.Ports.SerialPort();
            commport.PortName = PORT;
            commport.Parity = Parity.None;
            commport.DataBits = 8;
            commport.StopBits = StopBits.One;
            commport.BaudRate = 115200;
            commport.RtsEnable = true;

            string copyForStr = "";

            if (PrinterOpen(commport))
            {
                // Each pass prints the merchant copy (i = 0) and then the customer copy (i = 1),
                // so cpys = 2 prints four slips: merchant, customer, merchant, customer.
                for (int looper = 0; looper < cpys; looper++)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (i == 0)
                            copyForStr = "MERCHANT COPY";
                        else
                        {
                            copyForStr = "CUSTOMER COPY";
                            // Waits m_ReceiptPause seconds before each customer copy.
                            TimeSpan ts = new TimeSpan(0, 0, m_ReceiptPause);
                            Thread.Sleep(ts);
                        }
                        commport.WriteLine(MERCHANT_NAME);
                        commport.WriteLine(MERCHANT_ADDRESS);
                        commport.WriteLine(MERCHANT_CITY_STATE_ZIP);
                        commport.WriteLine(MERCHANT_PHONE + "\n");

                        commport.WriteLine("      " + m_purchaser_label + ": " + CUSTOMER);
                        commport.WriteLine("     Cardholder: " + CARDHOLDER);
                        // The reference label is read from REFERENCE_TEXT on every slip, not
                        // cached.
                        commport.WriteLine("      " + db.getSettingValue("REFERENCE_TEXT") + ": " + REF_ID);
                        // ACH slips show only the account ending; other types add the card type
                        // after the last four digits.
                        if (RECEIPT_TYPE.Equals("ACH"))
                            commport.WriteLine(" Acct Ending: x" + ACCT_LAST4);
                        else
                            commport.WriteLine("     Acct No: x" + ACCT_LAST4 + "     " + CARD_TYPE);

                        // The same APPROVAL value is labelled by type: Trace No for DEBIT,
                        // TransactionID for ACH, Approval for the rest.
                        if (RECEIPT_TYPE.Equals("DEBIT"))
                        {
                            commport.WriteLine("     Trace No: " + APPROVAL + "\n");
                            
                        }
                        else if (RECEIPT_TYPE.Equals("ACH"))
                        {
                            commport.WriteLine("TransactionID: " + APPROVAL + "\n");
                        }
                        else
                        {
                            commport.WriteLine("     Approval: " + APPROVAL + "\n");
                        }

                        commport.WriteLine("     Date: " + TXN_DATE + "\n");

                        // PadLeft right-aligns the amount in 15 columns, so "12.34" gets ten
                        // leading spaces.
                        commport.WriteLine("       Amount:   $" + AMOUNT.PadLeft(15, ' ') + "\n");
                        // Tip slips leave tip and total blank to be written in and carry a
                        // signature line on both copies.
                        if (RECEIPT_TYPE.Equals("RESTAURANT") || RECEIPT_TYPE.Equals("COUNTER_TIP"))
                        {
                            commport.WriteLine("\n         Tip:    $  _________________\n\n");
                            commport.WriteLine("       Total:    $  _________________\n");

                            commport.WriteLine("\n\n Signature:  ___________________________\n");

                        }


                        // DEBIT slips show the two-decimal cash-back and surcharge text without a
                        // dollar sign.
                        if (RECEIPT_TYPE.Equals("DEBIT"))
                        {
                            commport.WriteLine("       Cash Back:   " + m_CASHBACK.PadLeft(15, ' ') + "\n");
                            commport.WriteLine("       Surcharge:   " + SURCHARGE.PadLeft(15, ' ') + "\n");

                        }
                        // Only CHARGE and DEBIT print the computed total; ACH and tip slips have
                        // none.
                        if (RECEIPT_TYPE.Equals("CHARGE") || RECEIPT_TYPE.Equals("DEBIT"))
                        {
                            commport.WriteLine("       Total:    $" + m_TOTAL.PadLeft(15, ' ') + "\n");

                        }

                        commport.WriteLine(centerString(m_ptrMSG) + "\n");


                        // Merchant copy only: CHARGE adds a signature line, and every type adds
                        // the agreement to pay.
                        if (i == 0)
                        {
                            if (RECEIPT_TYPE.Equals("CHARGE"))
                                 {
                                     commport.WriteLine("\n\n   Signature:  ___________________________\n");

                                 }

                            commport.WriteLine("\n   I agree to pay " + MERCHANT_NAME.Trim() + " the amount above");
                            commport.WriteLine("   according to the card issuer agreement.");

                        }

                        commport.WriteLine("\n" + centerString(copyForStr));
                        // Trailing blank lines end each slip.
                        commport.WriteLine("\n\n\n\n\n\n\n\n\n");
                    }
                }
                ret = true;
            }
            else
            {
                // Serial printer unavailable: an installed printer whose name equals PRINTER_NAME
                // exactly gets the text receipts, and setting p to Count ends the search after the
                // first match.
                PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;
                string pname = db.getSettingValue("PRINTER_NAME");

                isprinted = false;
                for (int p = 0; p < printers.Count; p++)
                {
                    if (printers[p].Equals(pname))
                    {
                        Receipts(cpys);
                        isprinted = true;
                        p = printers.Count;
                    }
                }

                // With no matching printer, CHARGE and DEBIT show the retail receipt report and
                // ACH the ACH receipt report; RESTAURANT and COUNTER_TIP get no output here.
                if ((RECEIPT_TYPE.Equals("CHARGE") || RECEIPT_TYPE.Equals("DEBIT")) && !isprinted)
                {
                    ret = ReceiptReport("ValviVex.lanlarix.Reports.RetailReceipt.rdlc");
                }
                else if (RECEIPT_TYPE.Equals("ACH") && !isprinted)
                {
                    ret = ReceiptReport("ValviVex.lanlarix.Reports.ACHReceipt.rdlc");
                }

                // Overwrites any report result, so this branch always reports false.
                ret = false;
            }
            // The port is closed on every path, whether or not it was opened.
            commport.Close();
            return ret;
        }

        /// <summary>
        /// Prints cpys merchant/customer pairs of a signature-on-file consent; typ picks the
        /// wording and pmttype "A" switches card wording to checking-account wording. The serial
        /// printer has text for typ "O", "A", "F", "FA" and "V", while the report fallback knows
        /// "O", "A", "F", "X" and "V", and only there does prtblk choose a blank form.
        /// </summary>
        public bool consent(string typ, string pmttype, int cpys, bool prtblk)
        {
            bool ret = false;

            bool surePrint = true;
            System.IO.Ports.SerialPort commport = new System.IO.Ports.SerialPort();
            commport.PortName = PORT;
            commport.Parity = System.IO.Ports.Parity.None;
            commport.DataBits = 8;
            commport.StopBits = System.IO.Ports.StopBits.One;
            commport.BaudRate = 115200;
            commport.RtsEnable = true;

            string copyForStr = "";

            // When the serial port opens, the result is true regardless of typ; an unknown typ
            // still prints the header, account lines and signature block.
            if (PrinterOpen(commport))
            {
                for (int lpr = 0; lpr < cpys; lpr++)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (i == 0)
                            copyForStr = "MERCHANT COPY";
                        else
                        {
                            copyForStr = "CUSTOMER COPY";
                            TimeSpan ts = new TimeSpan(0, 0, m_ReceiptPause);
                            Thread.Sleep(ts);
                        }

                        commport.WriteLine(MERCHANT_NAME);
                        commport.WriteLine(MERCHANT_ADDRESS);
                        commport.WriteLine(MERCHANT_CITY_STATE_ZIP);
                        commport.WriteLine(MERCHANT_PHONE + "\n");

                        commport.WriteLine("      " + m_purchaser_label + ": " + CUSTOMER + "\n");
                        commport.WriteLine("      " + db.getSettingValue("REFERENCE_TEXT") + ": " + REF_ID + "\n");

                        // A service description of one character or less is treated as none.
                        if (SERVICE.Trim().Length > 1)
                        {
                            commport.WriteLine(centerString("Service Description:") + "\n");
                            commport.WriteLine(centerString(SERVICE) + "\n");
                        }

                        // "O" covers charges for a single transaction up to MAX_AMOUNT.
                        if (typ.Equals("O"))
                        {
                            commport.WriteLine("   I authorize " + MERCHANT_NAME.Trim() + " to keep my");
                            commport.WriteLine("   signature-on-file and to charge");

                            // pmttype "A" names a checking account; any other value names a
                            // credit/debit card.
                            if (pmttype.Equals("A"))
                            {commport.WriteLine("   my checking account for the");}
                            else
                            {commport.WriteLine("   my credit/debit card for the");}

                            commport.WriteLine("   balance of charges related to");
                            commport.WriteLine("   this transaction:\n");
                            commport.WriteLine("   - in an amount not to exceed\n");
                            // The limit is centred on its own line after a dollar sign.
                            commport.WriteLine(centerString("$" + MAX_AMOUNT) + "\n");
                        }

                        // "A" covers all charges between START_DATE and END_DATE, each up to
                        // MAX_AMOUNT.
                        if (typ.Equals("A"))
                        {
                            commport.WriteLine("   I authorize " + MERCHANT_NAME.Trim() + " to");
                            commport.WriteLine("   keep my signature-on-file beginning");
                            commport.WriteLine("   on " + START_DATE + " and ending");
                            commport.WriteLine("   on " + END_DATE + ", and to charge");
                            if (pmttype.Equals("A"))
                            { commport.WriteLine("   my checking account for the"); }
                            else
                            { commport.WriteLine("   my credit/debit card for the"); }
                            commport.WriteLine("   balance of charges related to");
                            commport.WriteLine("   all transactions during that");
                            commport.WriteLine("   time.\n");
                            commport.WriteLine("   - in an amount not to exceed\n");
                            commport.WriteLine(centerString("$" + MAX_AMOUNT) + "\n");
                            commport.WriteLine("     per purchase/receipt of services.\n");
                        }

                        // "F" lists NO_PAYMENTS payments of PAYMENT_AMOUNT, the final LAST_PAYMENT
                        // and TOTAL_AMOUNT as entered; the figures are not checked against each
                        // other.
                        if (typ.Equals("F"))
                        {
                            commport.WriteLine("   I authorize " + MERCHANT_NAME.Trim() + " to keep my");
                            commport.WriteLine("   signature-on-file and to charge");
                            if (pmttype.Equals("A"))
                            { commport.WriteLine("   my checking account for " + NO_PAYMENTS); }
                            else
                            { commport.WriteLine("   my credit/debit card for " + NO_PAYMENTS); }
                            commport.WriteLine("   recurring payments of $" + PAYMENT_AMOUNT);
                            commport.WriteLine("   each, and a final payment");
                            commport.WriteLine("   of $" + LAST_PAYMENT + ", beginning");
                            commport.WriteLine("   on " + START_DATE + " and continuing ");
                            commport.WriteLine("   " + PAYMENT_PERIOD + " until a total");
                            commport.WriteLine("   of $" + TOTAL_AMOUNT + " has been paid.\n");
                        }

                        // "FA" prints the F wording followed by the A wording, with an extra
                        // 90-day line before the per-purchase limit.
                        if (typ.Equals("FA"))
                        {
                            commport.WriteLine("   I authorize " + MERCHANT_NAME.Trim() + " to keep my");
                            commport.WriteLine("   signature-on-file and to charge");
                            if (pmttype.Equals("A"))
                            { commport.WriteLine("   my checking account for " + NO_PAYMENTS); }
                            else
                            { commport.WriteLine("   my credit/debit card for " + NO_PAYMENTS); }
                            commport.WriteLine("   recurring payments of $" + PAYMENT_AMOUNT);
                            commport.WriteLine("   each, and a final payment");
                            commport.WriteLine("   of $" + LAST_PAYMENT + ", beginning");
                            commport.WriteLine("   on " + START_DATE + " and continuing ");
                            commport.WriteLine("   " + PAYMENT_PERIOD + " until a total");
                            commport.WriteLine("   of $" + TOTAL_AMOUNT + " has been paid.\n\n");

                            commport.WriteLine("   I also authorize " + MERCHANT_NAME.Trim() + " to");
                            commport.WriteLine("   keep my signature-on-file beginning");
                            commport.WriteLine("   on " + START_DATE + " and ending");
                            commport.WriteLine("   on " + END_DATE + ", and to charge");
                            if (pmttype.Equals("A"))
                            { commport.WriteLine("   my checking account for the"); }
                            else
                            { commport.WriteLine("   my credit/debit card for the"); }
                            commport.WriteLine("   balance of charges related to");
                            commport.WriteLine("   all transactions during that");
                            commport.WriteLine("   time.\n");
                            commport.WriteLine("   - Within 90 days of my");
                            commport.WriteLine("     purchase/receipt of services");
                            commport.WriteLine("   - in an amount not to exceed\n");
                            commport.WriteLine(centerString("$" + MAX_AMOUNT) + "\n");
                            commport.WriteLine("     per purchase/receipt of services.\n");
                        }

                        // "V" caps each recurring payment at PAYMENT_AMOUNT instead of fixing it,
                        // with no final payment or total.
                        if (typ.Equals("V"))
                        {
                            commport.WriteLine("   I authorize " + MERCHANT_NAME.Trim() + " to keep my");
                            commport.WriteLine("   signature-on-file and to charge");
                            if (pmttype.Equals("A"))
                            { commport.WriteLine("   my checking account for " + NO_PAYMENTS); }
                            else
                            { commport.WriteLine("   my credit/debit card for " + NO_PAYMENTS); }
                            commport.WriteLine("   recurring payments of no ");
                            commport.WriteLine("   more than $" + PAYMENT_AMOUNT + " each,");
                            commport.WriteLine("   beginning on " + START_DATE);
                            commport.WriteLine("   and continuing " + PAYMENT_PERIOD + "\n");
                        }

                        // The insurance assignment is added only when flgs.isMedical is set.
                        if (flgs.isMedical)
                        {
                            commport.WriteLine("   I assign my insurance benefits");
                            commport.WriteLine("   to " + MERCHANT_NAME.Trim() + " for");
                            commport.WriteLine("   the indicated services.\n");
                        }

                        // Checking-account consents label the name as Account Name and omit the
                        // card type.
                        if (pmttype.Equals("A"))
                        {
                            commport.WriteLine("   Account Name: " + CARDHOLDER);
                            commport.WriteLine("     Acct No: x" + ACCT_LAST4);
                        }
                        else
                        {
                            commport.WriteLine("     Cardholder: " + CARDHOLDER);
                            commport.WriteLine("     Acct No: x" + ACCT_LAST4 + "     " + CARD_TYPE);
                        }

                        // Prints the current local date in the culture's short date pattern, not
                        // the transaction date.
                        commport.WriteLine("     Today's Date: " + DateTime.Now.ToString("d") + "\n");

                        commport.WriteLine(centerString(m_ptrMSG) + "\n");

                        // An email of one character or less is treated as none.
                        if (EMAIL.Trim().Length > 1)
                        {
                            commport.WriteLine("   I authorize " + MERCHANT_NAME.Trim());
                            commport.WriteLine("   to email my authorization receipt");
                            commport.WriteLine("   to " + EMAIL + ".\n");
                        }

                        // Merchant copy only: the signature line and its signature-on-file
                        // caption.
                        if (i == 0)
                        {
                            commport.WriteLine("\n\n   Signature:  ___________________________\n");
                            if (pmttype.Equals("A"))
                            { commport.WriteLine("   Preauthorized checking account "); }
                            else
                            { commport.WriteLine("   Preauthorized credit card "); }
                            commport.WriteLine("   signature-on-file for expenses. ");
                        }

                        commport.WriteLine("\n" + centerString(copyForStr));
                        commport.WriteLine("\n\n\n\n\n\n\n\n\n");
                    }
                }
                ret = true;

            }
            else
            {
                // Serial printer unavailable: looks for an installed printer named exactly
                // PRINTER_NAME and prints the text consent there.
                PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;
                string pname = db.getSettingValue("PRINTER_NAME");
                isprinted = false;
                for (int p = 0; p < printers.Count; p++)
                {
                    if (printers[p].Equals(pname))
                    {
                        // isprinted follows Consents' result, so a consent whose text could not be
                        // built still falls through to the report dialog.
                        ret = Consents(typ, cpys);
                        isprinted = ret;
                        p = printers.Count;
                    }
                }

                if (!isprinted)
                {
                    // An unrecognised typ, including "FA", shows no report, and the method returns
                    // false.
                    switch (typ)
                    {
                        case "O":
                            if (pmttype.Equals("A"))
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.ACHBlankOneTimeConsent.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.ACHOneTimeConsent.rdlc");
                            }
                            else
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.OneTimeBlank.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.OneTimeConsent.rdlc");
                            }
                            break;
                        case "A":
                            if (pmttype.Equals("A"))
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.ACHBlankAnnualConsent.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.ACHAnnualConsent.rdlc");
                            }
                            else
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.AnnualBlank.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.AnnualConsent.rdlc");
                            }
                            break;
                        case "F":
                            if (pmttype.Equals("A"))
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.ACHBlankRecurringConsent.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.ACHFixedConsent.rdlc");
                            }
                            else
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.FixedBlank.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.FixedConsent.rdlc");
                            }
                            break;
                        // "X" ignores prtblk and always shows a filled form; for ACH it reuses the
                        // fixed-payment ACH report.
                        case "X":
                            if (pmttype.Equals("A"))
                            {
                                ret = ConsentReport("ValviVex.lanlarix.Reports.ACHFixedConsent.rdlc");
                            }
                            else
                            {
                                ret = ConsentReport("ValviVex.lanlarix.Reports.ComboFixedAnnual.rdlc");
                            }
                            break;
                        case "V":
                            if (pmttype.Equals("A"))
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.ACHBlankRecurringConsent.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.ACHVariableConsent.rdlc");
                            }
                            else
                            {
                                if (prtblk)
                                    ret = BlankConsentReport("ValviVex.lanlarix.Reports.VariableBlank.rdlc");
                                else
                                    ret = ConsentReport("ValviVex.lanlarix.Reports.VariableConsent.rdlc");
                            }
                            break;
                    }
                }
            }
            commport.Close();
            return ret;
        }

        /// <summary>
        /// Opens the given port when the RECEIPT_PTR setting allows it and returns true only when
        /// the port ends up open. An IOException closes the port and returns false; other
        /// exceptions from Open are not caught here and reach the caller.
        /// </summary>
        private bool PrinterOpen(System.IO.Ports.SerialPort commport)
        {
            bool retval = false;
            if (!m_ReceiptPtr)
                return false;

            try
            {

                // A port that is already open is reused rather than opened again.
                if (!commport.IsOpen)
                    commport.Open();


                if (commport.IsOpen)
                    retval = true;

            }
            catch (System.IO.IOException ex)
            {
                if (commport.IsOpen)
                    commport.Close();
            }

            return retval;
        }

        /// <summary>
        /// Left-pads str so it sits centred on a 42-column line; a null str throws on Length.
        /// </summary>
        private string centerString(string str)
        {
            string retstr = str;
            int cnt = 42 - str.Length;

            // A gap above 2 is halved with integer division: "ACME" gets 19 spaces and a
            // 39-character string 1. A gap of 1 or 2 is added whole, so a 40-character string gets
            // 2 and fills the line, and 42 or more characters get no padding.
            if (cnt > 2)
                cnt /= 2;

            for (int i = 0; i < cnt; i++)
                retstr = " " + retstr;

            return retstr;
        }
        #endregion

        #region getSettings
        /// <summary>
        /// Loads printer port, copies, message, pause and printer-enabled flag, plus the receipt
        /// type only while none has been assigned. Convert.ToBoolean and Convert.ToInt32 turn a
        /// null into false or 0 and throw FormatException on other unreadable text; that exception
        /// is not caught, so init fails with it. Otherwise it returns true.
        /// </summary>
        public bool getSettings()
        {
                PORT = db.getSettingValue(PRINTER_PORT);
                // A type passed to the constructor is kept; calling getSettings again later never
                // changes an assigned type.
                if (m_RECEIPT_TYPE == null) RECEIPT_TYPE = db.getSettingValue(TYPE_RECEIPT);
                m_EmailReceipt = Convert.ToBoolean(db.getSettingValue(EMAIL_RECEIPT));
                m_ReceiptPtr = Convert.ToBoolean(db.getSettingValue(RECEIPT_PTR));
                m_ptrCopies = Convert.ToInt32(db.getSettingValue(PTR_COPIES));
                m_ptrMSG = db.getSettingValue(PTR_RECEIPT_MSG);
                m_ReceiptPause = Convert.ToInt32(db.getSettingValue(RECEIPT_PAUSE));

            return true;
        }

#endregion

        #region Generate and Print Receipts
        /// <summary>
        /// Builds the receipt text for the Windows printer with the same layout as the serial
        /// branch of print. cpy "Merchant" gives the merchant copy; any other value gives the
        /// customer copy, which first waits m_ReceiptPause seconds. Newlines are written explicitly
        /// because the serial version gets one from each WriteLine.
        /// </summary>
        public string ReceiptDoc(string cpy)
        {
            bool ret = false;
            string copyForStr = "";
            string pmes = "";

            if (cpy.Equals("Merchant"))
                copyForStr = "MERCHANT COPY";
            else
            {
                copyForStr = "CUSTOMER COPY";
                TimeSpan ts = new TimeSpan(0, 0, m_ReceiptPause);
                // Receipts also pauses before asking for the customer copy, so there the wait
                // before it totals twice m_ReceiptPause.
                Thread.Sleep(ts);
            }
            pmes = pmes + MERCHANT_NAME + "\n";
            pmes = pmes + MERCHANT_ADDRESS + "\n";
            pmes = pmes + MERCHANT_CITY_STATE_ZIP + "\n";
            pmes = pmes + MERCHANT_PHONE + "\n\n";

            pmes = pmes + "      " + m_purchaser_label + ": " + CUSTOMER + "\n";
            pmes = pmes + "     Cardholder: " + CARDHOLDER + "\n";
            // ACH text says "Acct No Ending" and drops the card type; the labels differ slightly
            // from the serial slip.
            if (RECEIPT_TYPE.Equals("ACH"))
            {
                pmes = pmes + "     Acct No Ending: x" + ACCT_LAST4 + "\n\n";
            }
            else
            {
                pmes = pmes + "     Acct No: x" + ACCT_LAST4 + "     " + CARD_TYPE + "\n";
            }

            if (RECEIPT_TYPE.Equals("DEBIT"))
            {
                pmes = pmes + "     Trace No: " + APPROVAL + "\n\n";
            }
            else if (RECEIPT_TYPE.Equals("ACH"))
            {
                pmes = pmes + "     Transaction ID: " + APPROVAL + "\n\n";
            }
            else
            {
                pmes = pmes + "     Approval: " + APPROVAL + "\n\n";
            }

            pmes = pmes + "     Date: " + TXN_DATE + "\n\n";

            // The amount is right-aligned in 15 columns just as on the serial slip.
            pmes = pmes + "       Amount:   $" + AMOUNT.PadLeft(15, ' ') + "\n\n";
            if (RECEIPT_TYPE.Equals("RESTAURANT") || RECEIPT_TYPE.Equals("COUNTER_TIP"))
            {
                pmes += "\n         Tip:    $  _________________\n\n\n";
                pmes += "       Total:    $  _________________\n\n";

                pmes += "\n\n Signature:  ___________________________\n\n";

            }

            if (RECEIPT_TYPE.Equals("DEBIT"))
            {
                pmes = pmes + "       Cash Back:   " + m_CASHBACK.PadLeft(15, ' ') + "\n\n";
                pmes = pmes + "       Surcharge:   " + SURCHARGE.PadLeft(15, ' ') + "\n\n";

            }

            if (RECEIPT_TYPE.Equals("CHARGE") || RECEIPT_TYPE.Equals("DEBIT"))
            {
                pmes = pmes + "       Total:       $" + m_TOTAL.PadLeft(15, ' ') + "\n\n";

            }

            pmes = pmes + centerString(m_ptrMSG) + "\n\n";

            // Merchant copy only: CHARGE adds a signature line, and every type adds the agreement
            // to pay, split over three lines here.
            if (cpy.Equals("Merchant"))
            {
                if (RECEIPT_TYPE.Equals("CHARGE"))
                {
                    pmes += "\n\n   Signature:  ___________________________\n\n";

                }
                pmes = pmes + "\n   I agree to pay " + MERCHANT_NAME.Trim() + "\n";
                pmes += "the amount above according to the \n";
                pmes += "card issuer agreement.\n";

            }

            pmes = pmes + "\n" + centerString(copyForStr) + "\n";

            // Trailing newlines end the printed text.
            pmes += "\n\n\n\n\n\n\n\n\n\n\n";

            return pmes;

        }

        /// <summary>
        /// Builds consent text for the Windows printer. Unlike the serial consent wording it takes
        /// no pmttype, so every form names a credit/debit card; "O" and "A" add a day-limit line
        /// from DAY_LIMIT; only "O", "A", "F" and "V" get an agreement paragraph; and no pause is
        /// taken here.
        /// </summary>
        public string ConsentDoc(string typ, string cpy)
        {
            bool ret = false;
            string copyForStr = "";
            string pmes = "";

            if (cpy.Equals("Merchant"))
                copyForStr = "MERCHANT COPY";
            else
            {
                copyForStr = "CUSTOMER COPY";
            }

            pmes = pmes + MERCHANT_NAME + "\n";
            pmes = pmes + MERCHANT_ADDRESS + "\n";
            pmes = pmes + MERCHANT_CITY_STATE_ZIP + "\n";
            pmes = pmes + MERCHANT_PHONE + "\n\n";

            pmes = pmes + "      " + m_purchaser_label + ": " + CUSTOMER + "\n\n";

            if (SERVICE.Trim().Length > 1)
            {
                pmes = pmes + centerString("Service Description:") + "\n\n";
                pmes = pmes + centerString(SERVICE) + "\n\n";
            }

            // Each typ block is tested on its own, so at most one matches and an unknown typ adds
            // no paragraph.
            if (typ.Equals("O"))
            {
                pmes = pmes + "   I authorize " + MERCHANT_NAME.Trim() + " to keep my\n";
                pmes += "   signature-on-file and to charge\n";
                pmes += "   my credit/debit card for the\n";
                pmes += "   balance of charges related to\n";
                pmes += "   this transaction:\n\n";
                pmes = pmes + "   - Within " + DAY_LIMIT + " days of my\n";
                pmes += "     purchase/receipt of services\n";
                pmes += "   - in an amount not to exceed\n";
                pmes = pmes + centerString("$" + MAX_AMOUNT) + "\n\n";
            }

            if (typ.Equals("A"))
            {
                pmes = pmes + "   I authorize " + MERCHANT_NAME.Trim() + " to\n";
                pmes += "   keep my signature-on-file beginning\n";
                pmes = pmes + "   on " + START_DATE + " and ending\n";
                pmes = pmes + "   on " + END_DATE + ", and to charge\n";
                pmes += "   my credit/debit card for the\n";
                pmes += "   balance of charges related to\n";
                pmes += "   all transactions during that\n";
                pmes += "   time.\n\n";
                pmes = pmes + "   - Within " + DAY_LIMIT + " days of my\n";
                pmes += "     purchase/receipt of services\n";
                pmes += "   - in an amount not to exceed\n\n";
                pmes = pmes + centerString("$" + MAX_AMOUNT) + "\n\n";
                pmes += "     per purchase/receipt of services.\n\n";

            }

            if (typ.Equals("F"))
            {
                pmes = pmes + "   I authorize " + MERCHANT_NAME.Trim() + " to keep my\n";
                pmes += "   signature-on-file and to charge\n";
                pmes = pmes + "   my credit/debit for " + NO_PAYMENTS + "\n";
                pmes = pmes + "   recurring payments of $" + PAYMENT_AMOUNT + "\n";
                pmes += "   each, and a final payment\n";
                pmes = pmes + "   of $" + LAST_PAYMENT + ", beginning\n";
                pmes = pmes + "   on " + START_DATE + " and continuing \n";
                pmes = pmes + "   " + PAYMENT_PERIOD + " until a total\n";
                pmes = pmes + "   of $" + TOTAL_AMOUNT + " has been paid.\n\n";

            }

            if (typ.Equals("V"))
            {
                pmes = pmes + "   I authorize " + MERCHANT_NAME.Trim() + " to keep my\n";
                pmes += "   signature-on-file and to charge\n";
                pmes = pmes + "   my credit/debit for " + NO_PAYMENTS + "\n";
                pmes += "   recurring payments of no \n";
                pmes = pmes + "   more than $" + PAYMENT_AMOUNT + " each,\n";
                pmes = pmes + "   beginning on " + START_DATE + "\n";
                pmes = pmes + "   and continuing " + PAYMENT_PERIOD + "\n\n";

            }

            // The insurance assignment is added to every form here, whether or not flgs.isMedical
            // is set.
            pmes += "   I assign my insurance benefits\n";
            pmes = pmes + "   to " + MERCHANT_NAME.Trim() + " for\n";
            pmes += "   the indicated services.\n\n";


            pmes = pmes + "     Cardholder: " + CARDHOLDER + "\n";
            pmes = pmes + "     Acct No: x" + ACCT_LAST4 + "     " + CARD_TYPE + "\n";
            pmes = pmes + "     Today's Date: " + DateTime.Now.ToString("d") + "\n\n";

            pmes = pmes + centerString(m_ptrMSG) + "\n\n";

            // As on the serial consent, an email of one character or less is treated as none.
            if (EMAIL.Trim().Length > 1)
            {
                pmes = pmes + "   I authorize " + MERCHANT_NAME.Trim() + "\n";
                pmes += "   to email my authorization receipt\n";
                pmes = pmes + "   to " + EMAIL + ".\n\n";
            }

            if (cpy.Equals("Merchant"))
            {
                pmes += "\n\n   Signature:  ___________________________\n\n";
                pmes += "   Preauthorized credit card \n";
                pmes += "   signature-on-file for expenses. \n";
            }

            pmes = pmes + "\n" + centerString(copyForStr) + "\n";

            pmes += "\n\n\n\n\n\n\n\n\n\n";

            return pmes;

        }

        /// <summary>
        /// Prints cpys merchant/customer pairs through starPrint, storing each copy in printmsg
        /// first; a printing error is shown in a message box by starPrint and the loop carries on.
        /// </summary>
        public void Receipts(int cpys)
        {
            for (int looper = 0; looper < cpys; looper++)
            {
                printmsg = ReceiptDoc("Merchant");
                starPrint();
                // Pause between the merchant print and the customer copy, which ReceiptDoc follows
                // with its own pause.
                TimeSpan ts = new TimeSpan(0, 0, m_ReceiptPause);
                Thread.Sleep(ts);

                printmsg = ReceiptDoc("Customer");
                starPrint();
            }
        }

        /// <summary>
        /// Prints cpys merchant/customer consent pairs through starPrint. Returns false only when a
        /// SystemException escapes, such as one raised while building the text; printing errors are
        /// caught inside starPrint, so they still end in true.
        /// </summary>
        public bool Consents(string typ, int cpys)
        {
            bool retval = false;

            try
            {
                for (int looper = 0; looper < cpys; looper++)
                {
                    printmsg = ConsentDoc(typ, "Merchant");
                    starPrint();

                    TimeSpan ts = new TimeSpan(0, 0, m_ReceiptPause);
                    Thread.Sleep(ts);

                    printmsg = ConsentDoc(typ, "Customer");
                    starPrint();
                }

                retval = true;

            }
            catch (System.SystemException ex)
            {
                retval = false;
            }

            return retval;

        }


        /// <summary>
        /// Prints printmsg on the printer named in printername; Print raises PrintPage, which
        /// pd_PrintPage handles. Any exception is shown in a message box rather than rethrown.
        /// </summary>
        public void starPrint()
        {
            try
            {
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // printername comes from PRINTER_NAME, the same name the callers matched against
                // the installed printers.
                pd.PrinterSettings.PrinterName = printername;
                pd.Print();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                // Clears the document whatever happens, so each call prints only text stored just
                // before it.
                printmsg = null;
            }
        }

        /// <summary>
        /// Draws all of printmsg in a single pass as the whole page; HasMorePages stays false, so
        /// text that runs past the bottom of the page is not continued on another page.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float linesPerPage = 0;
            float yPos = 0;

            // 10-point Arial, built on each page.
            printFont = new Font("Arial", 10);

            if ((printmsg != null))
            {
                // Both position arguments are zero, so the text starts at the graphics origin (0,
                // 0); a null printmsg leaves the page blank.
                ev.Graphics.DrawString(printmsg, printFont, Brushes.Black, yPos, linesPerPage, new StringFormat());
            }
        }

#endregion
    }
}
