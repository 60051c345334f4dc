using System;

namespace ValviVex
{
    /// <summary>
    /// A card type of the card-range table with its enabled flag, as getCardTypes lists them.
    /// </summary>
    public class CardType
    {
        private string m_CARDTYPE;
        private bool m_ENABLED;

        public CardType()
        {
        }

        #region Properties
        public string CARDTYPE
        {
            get { return m_CARDTYPE; }
            set { m_CARDTYPE = value; }
        }

        public bool ENABLED
        {
            get { return m_ENABLED; }
            set { m_ENABLED = value; }
        }
        #endregion
    }
}
