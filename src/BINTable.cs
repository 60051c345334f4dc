using System;

namespace ValviVex
{
    /// <summary>
    /// One row of the card-range table (BINTEST): a card type accepted for card numbers whose
    /// leading digits fall between BINLO and BINHI, with the number length of that range.
    /// listBinTable fills these, updateBinTable and reloadBinTable store them.
    /// </summary>
    public class BINTable
    {
        private int m_RECNO;
        private int m_BINLO;
        private int m_BINHI;
        private string m_CARDTYPE;
        private string m_CATEGORY;
        private bool m_ENABLED;
        private int m_LENGTH;

        public BINTable()
        {
        }

        #region Properties
        public int RECNO
        {
            get { return m_RECNO; }
            set { m_RECNO = value; }
        }

        public int BINLO
        {
            get { return m_BINLO; }
            set { m_BINLO = value; }
        }

        public int BINHI
        {
            get { return m_BINHI; }
            set { m_BINHI = value; }
        }

        public string CARDTYPE
        {
            get { return m_CARDTYPE; }
            set { m_CARDTYPE = value; }
        }

        public string CATEGORY
        {
            get { return m_CATEGORY; }
            set { m_CATEGORY = value; }
        }

        public bool ENABLED
        {
            get { return m_ENABLED; }
            set { m_ENABLED = value; }
        }

        /// <summary>
        /// Card number length of the range (the LEN column).
        /// </summary>
        public int LENGTH
        {
            get { return m_LENGTH; }
            set { m_LENGTH = value; }
        }
        #endregion
    }
}
