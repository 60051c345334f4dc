/*
 * Holds the error-code table's name and its column names as strings, each defaulting to its own
 * identifier; setting null or a whitespace-only value restores that default.
 */
using System;
using System.Runtime.InteropServices;

namespace ValviVex.dbscheme
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DB_ERRORS
    {
        public DB_ERRORS() { }
        private string m_TABLE = "ERROR_CODES";
        private string m_ERROR_CODE = "ERROR_CODE";
        private string m_MESSAGE = "MESSAGE";
        private string m_EXPLANATION = "EXPLANATION";

        public string TABLE
        {
            get { return m_TABLE; }
            // A non-blank value replaces ERROR_CODES untrimmed, and later reads return it as
            // stored.
            set { if (value == null || value.Trim().Equals("")) m_TABLE = "ERROR_CODES"; else m_TABLE = value; }
        }
        public string ERROR_CODE
        {
            get { return m_ERROR_CODE; }
            set { if (value == null || value.Trim().Equals("")) m_ERROR_CODE = "ERROR_CODE"; else m_ERROR_CODE = value; }
        }
        public string MESSAGE
        {
            get { return m_MESSAGE; }
            set { if (value == null || value.Trim().Equals("")) m_MESSAGE = "MESSAGE"; else m_MESSAGE = value; }
        }
        public string EXPLANATION
        {
            get { return m_EXPLANATION; }
            set { if (value == null || value.Trim().Equals("")) m_EXPLANATION = "EXPLANATION"; else m_EXPLANATION = value; }
        }

    }
}
