/*
 * Holds the table name and column names of a people table as overridable strings, each starting at
 * its own identifier. Every setter treats null or whitespace-only input as a reset to that
 * default, so no property can return an empty name. Instances are independent, so an override on
 * one object does not affect another.
 */
using System;
using System.Runtime.InteropServices;


namespace ValviVex.dbscheme
{
    /// <summary>
    /// AutoDual generates a class interface that exposes these public properties to COM clients for
    /// both early and late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DB_EP_PEOPLE
    {
        /// <summary>
        /// A public parameterless constructor lets COM create instances; all names start at the
        /// field defaults.
        /// </summary>
        public DB_EP_PEOPLE() { }

        private string m_TABLE = "EP_PEOPLE";
        private string m_PERSONID = "PERSONID";
        private string m_ACCOUNTID = "ACCOUNTID";
        private string m_MERCHREC = "MERCHREC";
        private string m_FIRST_NAME = "FIRST_NAME";
        private string m_LAST_NAME = "LAST_NAME";
        private string m_CARD_HOLDER = "CARD_HOLDER";
        private string m_CREATE_DATE = "CREATE_DATE";
        private string m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED";
        private string m_LAST_CHANGED_BY = "LAST_CHANGED_BY";

        public string TABLE
        {
            get { return m_TABLE; }
            // Whitespace-only input such as two spaces restores EP_PEOPLE; any other value is
            // stored as given, surrounding spaces included, since only the test trims.
            set { if (value == null || value.Trim().Equals("")) m_TABLE = "EP_PEOPLE"; else m_TABLE = value; }
        }
        public string PERSONID
        {
            get { return m_PERSONID; }
            set { if (value == null || value.Trim().Equals("")) m_PERSONID = "PERSONID"; else m_PERSONID = value; }
        }
        public string ACCOUNTID
        {
            get { return m_ACCOUNTID; }
            set { if (value == null || value.Trim().Equals("")) m_ACCOUNTID = "ACCOUNTID"; else m_ACCOUNTID = value; }
        }
        public string MERCHREC
        {
            get { return m_MERCHREC; }
            set { if (value == null || value.Trim().Equals("")) m_MERCHREC = "MERCHREC"; else m_MERCHREC = value; }
        }
        public string FIRST_NAME
        {
            get { return m_FIRST_NAME; }
            set { if (value == null || value.Trim().Equals("")) m_FIRST_NAME = "FIRST_NAME"; else m_FIRST_NAME = value; }
        }
        public string LAST_NAME
        {
            get { return m_LAST_NAME; }
            set { if (value == null || value.Trim().Equals("")) m_LAST_NAME = "LAST_NAME"; else m_LAST_NAME = value; }
        }
        public string CARD_HOLDER
        {
            get { return m_CARD_HOLDER; }
            set { if (value == null || value.Trim().Equals("")) m_CARD_HOLDER = "CARD_HOLDER"; else m_CARD_HOLDER = value; }
        }
        public string CREATE_DATE
        {
            get { return m_CREATE_DATE; }
            set { if (value == null || value.Trim().Equals("")) m_CREATE_DATE = "CREATE_DATE"; else m_CREATE_DATE = value; }
        }
        public string DATE_LAST_CHANGED
        {
            get { return m_DATE_LAST_CHANGED; }
            set { if (value == null || value.Trim().Equals("")) m_DATE_LAST_CHANGED = "DATE_LAST_CHANGED"; else m_DATE_LAST_CHANGED = value; }
        }
        public string LAST_CHANGED_BY
        {
            get { return m_LAST_CHANGED_BY; }
            // Same rule as the other setters: null or blank restores LAST_CHANGED_BY.
            set { if (value == null || value.Trim().Equals("")) m_LAST_CHANGED_BY = "LAST_CHANGED_BY"; else m_LAST_CHANGED_BY = value; }
        }
    }
}
