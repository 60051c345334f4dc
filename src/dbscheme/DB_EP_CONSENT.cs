/*
 * Keeps a set of replaceable name strings: one for a table and one for each field of a consent
 * record. Each starts out as its own property name, and TABLE starts as "EP_CONSENT". Callers read
 * the names through the properties and may replace any of them. A setter given null, empty or
 * whitespace-only text restores that property's default instead. No property can therefore hold
 * null or blank text after construction. There is no other state, and no call order is needed
 * beyond construction.
 */
using System;
using System.Runtime.InteropServices;

namespace ValviVex.dbscheme
{
    /// <summary>
    /// AutoDual has COM generate a class interface for the public members, so COM clients can reach
    /// the properties through both late-bound IDispatch and early-bound vtable calls.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DB_EP_CONSENT
    {
        #region member variables

        /// <summary>
        /// m_TABLE and each field after it back one property of the same name. Only the constructor
        /// and that property's setter change it.
        /// </summary>
        string m_TABLE;
        string m_CONSENTID;
        string m_ACCOUNTID;
        string m_PERSONID;
        string m_MERCHREC;
        string m_REFERENCE_ID;
        string m_CONSENT_TYPE;
        string m_MIN_AMOUNT;
        string m_MAX_AMOUNT;
        string m_DAYS;
        string m_START_DATE;
        string m_END_DATE;
        string m_SERVICE_DESC;
        string m_STATUS;
        string m_TOTAL_AMOUNT;
        string m_NO_PAYMENTS;
        string m_PERIOD;
        string m_PAYMENT_AMOUNT;
        string m_LAST_PAYMENT;
        string m_CREATE_DATE;
        string m_DATE_LAST_CHANGED;
        string m_LAST_CHANGED_BY;
        #endregion

        #region constructor
        /// <summary>
        /// Sets every field to its default before any setter can run, so a getter on a fresh
        /// instance returns the default name rather than null.
        /// </summary>
        public DB_EP_CONSENT()
        {
            this.m_TABLE = "EP_CONSENT";
            m_CONSENTID = "CONSENTID";
            m_ACCOUNTID = "ACCOUNTID";
            m_PERSONID = "PERSONID";
            m_MERCHREC = "MERCHREC";
            m_REFERENCE_ID = "REFERENCE_ID";
            m_CONSENT_TYPE = "CONSENT_TYPE";
            m_MIN_AMOUNT = "MIN_AMOUNT";
            m_MAX_AMOUNT = "MAX_AMOUNT";
            m_DAYS = "DAYS";
            m_START_DATE = "START_DATE";
            m_END_DATE = "END_DATE";
            m_SERVICE_DESC = "SERVICE_DESC";
            m_STATUS = "STATUS";
            m_TOTAL_AMOUNT = "TOTAL_AMOUNT";
            m_NO_PAYMENTS = "NO_PAYMENTS";
            m_PERIOD = "PERIOD";
            m_PAYMENT_AMOUNT = "PAYMENT_AMOUNT";
            m_LAST_PAYMENT = "LAST_PAYMENT";
            m_CREATE_DATE = "CREATE_DATE";
            m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
            m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
        }
        #endregion

        #region public member data accessors

        public string TABLE
        {
            get { return this.m_TABLE; }
            // Input is only trimmed for the blank check; a non-blank value is stored as given. For
            // example, "   " trims to "" and stores "EP_CONSENT", while " X " is stored as " X "
            // with its spaces kept.
            set { this.m_TABLE = (value == null || value.Trim().Equals("")) ? "EP_CONSENT" : value; }
        }

        public string CONSENTID
        {
            get { return this.m_CONSENTID; }
            // The literal this setter falls back to must equal the one the constructor assigns.
            // Otherwise, resetting with a blank would give a different name than a new instance
            // has. The same holds for every property below.
            set { this.m_CONSENTID = (value == null || value.Trim().Equals("")) ? "CONSENTID" : value; }
        }

        public string ACCOUNTID{
            get { return this.m_ACCOUNTID; }
            set { this.m_ACCOUNTID = (value == null || value.Trim().Equals("")) ? "ACCOUNTID" : value; }
        }

        public string PERSONID{
            get { return this.m_PERSONID; }
            set { this.m_PERSONID = (value == null || value.Trim().Equals("")) ? "PERSONID" : value; }
        }

        public string MERCHREC{
            get { return this.m_MERCHREC; }
            set { this.m_MERCHREC = (value == null || value.Trim().Equals("")) ? "MERCHREC" : value; }
        }

        public string REFERENCE_ID{
            get { return this.m_REFERENCE_ID; }
            set { this.m_REFERENCE_ID = (value == null || value.Trim().Equals("")) ? "REFERENCE_ID" : value; }
        }

        public string CONSENT_TYPE{
            // Assigning null here does not clear the name; it restores "CONSENT_TYPE". A caller
            // cannot tell a reset property from one that was never set.
            get { return this.m_CONSENT_TYPE; }
            set { this.m_CONSENT_TYPE = (value == null || value.Trim().Equals("")) ? "CONSENT_TYPE" : value; }
        }

        public string MIN_AMOUNT{
            get { return this.m_MIN_AMOUNT; }
            set { this.m_MIN_AMOUNT = (value == null || value.Trim().Equals("")) ? "MIN_AMOUNT" : value; }
        }

        public string MAX_AMOUNT{
            get { return this.m_MAX_AMOUNT; }
            set { this.m_MAX_AMOUNT = (value == null || value.Trim().Equals("")) ? "MAX_AMOUNT" : value; }
        }

        public string DAYS{
            get { return this.m_DAYS; }
            set { this.m_DAYS = (value == null || value.Trim().Equals("")) ? "DAYS" : value; }
        }

        public string START_DATE{
            get { return this.m_START_DATE; }
            set { this.m_START_DATE = (value == null || value.Trim().Equals("")) ? "START_DATE" : value; }
        }

        public string END_DATE{
            get { return this.m_END_DATE; }
            set { this.m_END_DATE = (value == null || value.Trim().Equals("")) ? "END_DATE" : value; }
        }

        public string SERVICE_DESC{
            get { return this.m_SERVICE_DESC; }
            set { this.m_SERVICE_DESC = (value == null || value.Trim().Equals("")) ? "SERVICE_DESC" : value; }
        }

        public string STATUS{
            get { return this.m_STATUS; }
            // STATUS follows the same rule: an empty string from a caller leaves "STATUS" in place
            // rather than storing an empty name.
            set { this.m_STATUS = (value == null || value.Trim().Equals("")) ? "STATUS" : value; }
        }

        public string TOTAL_AMOUNT{
            get { return this.m_TOTAL_AMOUNT; }
            set { this.m_TOTAL_AMOUNT = (value == null || value.Trim().Equals("")) ? "TOTAL_AMOUNT" : value; }
        }

        public string NO_PAYMENTS{
            get { return this.m_NO_PAYMENTS; }
            set { this.m_NO_PAYMENTS = (value == null || value.Trim().Equals("")) ? "NO_PAYMENTS" : value; }
        }

        public string PERIOD{
            get { return this.m_PERIOD; }
            set { this.m_PERIOD = (value == null || value.Trim().Equals("")) ? "PERIOD" : value; }
        }

        public string PAYMENT_AMOUNT{
            get { return this.m_PAYMENT_AMOUNT; }
            set { this.m_PAYMENT_AMOUNT = (value == null || value.Trim().Equals("")) ? "PAYMENT_AMOUNT" : value; }
        }

        public string LAST_PAYMENT{
            get { return this.m_LAST_PAYMENT; }
            // As with each property, the getter returns exactly what the setter stored, so a
            // caller who passes "Last_Payment" gets that casing back unchanged.
            set { this.m_LAST_PAYMENT = (value == null || value.Trim().Equals("")) ? "LAST_PAYMENT" : value; }
        }

        public string CREATE_DATE{
            get { return this.m_CREATE_DATE; }
            set { this.m_CREATE_DATE = (value == null || value.Trim().Equals("")) ? "CREATE_DATE" : value; }
        }

        public string DATE_LAST_CHANGED{
            get { return this.m_DATE_LAST_CHANGED; }
            set { this.m_DATE_LAST_CHANGED = (value == null || value.Trim().Equals("")) ? "DATE_LAST_CHANGED" : value; }
        }

        public string LAST_CHANGED_BY{
            get { return this.m_LAST_CHANGED_BY; }
            // The last setter keeps the same fallback, so every one of the 22 properties, TABLE
            // included, restores its constructor default when given blank input.
            set { this.m_LAST_CHANGED_BY = (value == null || value.Trim().Equals("")) ? "LAST_CHANGED_BY" : value; }
        }

        #endregion
    }
}
