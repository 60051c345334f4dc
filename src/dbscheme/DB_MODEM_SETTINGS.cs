using System;
using System.Runtime.InteropServices;

namespace ValviVex.dbscheme
{
    /// <summary>
    /// Column-name map for the modem table (one row of command strings per named modem), exposed
    /// to COM like the other maps.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DB_MODEM_SETTINGS : IDB_MODEM_SETTINGS
    {
        /// <summary>
        /// COM clients can create this class only through a public parameterless constructor, so
        /// keep it even though it does nothing.
        /// </summary>
        public DB_MODEM_SETTINGS() { }
        /// <summary>
        /// Each default name appears twice: here and in the reset branch of the matching setter. If
        /// the two differ, a reset gives a different name than a new instance starts with.
        /// </summary>
        private string m_TABLE = "MODEM_SETTINGS";
        private string m_NAME = "NAME";
        private string m_PORT = "PORT";
        private string m_BAUDRATE = "BAUDRATE";
        private string m_NEWLINE = "NEWLINE";
        private string m_INITIALIZE = "INITIALIZE";
        private string m_DIAL = "DIAL";
        private string m_HANGUP = "HANGUP";
        private string m_RESET = "RESET";

        /// <summary>
        /// AutoDual lays out the COM interface from these members in declaration order. Reordering
        /// or inserting properties shifts the layout for already compiled early-bound clients.
        /// </summary>
        public string TABLE
        {
            get { return m_TABLE; }
            // Null or whitespace-only input resets the name to its default. Other input is kept
            // untrimmed, and the other properties follow the same rule.
            set { if (value == null || value.Trim().Equals("")) m_TABLE = "MODEM_SETTINGS"; else m_TABLE = value; }
        }
        public string NAME
        {
            get { return m_NAME; }
            set { if (value == null || value.Trim().Equals("")) m_NAME = "NAME"; else m_NAME = value; }
        }
        public string PORT
        {
            get { return m_PORT; }
            set { if (value == null || value.Trim().Equals("")) m_PORT = "PORT"; else m_PORT = value; }
        }
        public string BAUDRATE
        {
            get { return m_BAUDRATE; }
            set { if (value == null || value.Trim().Equals("")) m_BAUDRATE = "BAUDRATE"; else m_BAUDRATE = value; }
        }
        public string NEWLINE
        {
            get { return m_NEWLINE; }
            set { if (value == null || value.Trim().Equals("")) m_NEWLINE = "NEWLINE"; else m_NEWLINE = value; }
        }
        public string INITIALIZE
        {
            get { return m_INITIALIZE; }
            set { if (value == null || value.Trim().Equals("")) m_INITIALIZE = "INITIALIZE"; else m_INITIALIZE = value; }
        }
        public string DIAL
        {
            get { return m_DIAL; }
            set { if (value == null || value.Trim().Equals("")) m_DIAL = "DIAL"; else m_DIAL = value; }
        }
        public string HANGUP
        {
            get { return m_HANGUP; }
            set { if (value == null || value.Trim().Equals("")) m_HANGUP = "HANGUP"; else m_HANGUP = value; }
        }
        public string RESET
        {
            get { return m_RESET; }
            set { if (value == null || value.Trim().Equals("")) m_RESET = "RESET"; else m_RESET = value; }
        }

    }
}
