/*
 * Holds the table name and column names of the settlement history table, so callers can build
 * queries from properties rather than literals. The constructor fills every property with its
 * default name. Each setter keeps that default whenever it is given null, an empty string or only
 * whitespace, so no property can be left blank. Any other value, including one with leading or
 * trailing spaces, is stored exactly as given.
 */
using System;
namespace ValviVex.dbscheme
{
    /// <summary> Represents the fields for the corresponding database table</summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class DB_SETTLEMENT_HISTORY
    {
        /// <summary>
        /// Each field stores a name, not row data: the table name sits alongside the eight column
        /// names.
        /// </summary>
        private System.String m_TABLE;
        private System.String m_RECNO;
        private System.String m_BATCH_NO;
        private System.String m_SETTLEMENT_RESP;
        private System.String m_SETTLEMENT_DATE;
        private System.String m_SETTLEMENT_STATUS;
        private System.String m_SETTLEMENT_AMOUNT;
        private System.String m_LAST_CHANGED_DATE;
        private System.String m_LAST_CHANGED_BY;

        /// <summary>
        /// Each default is the property's own name, the same literal its setter falls back to, so a
        /// fresh instance reads the same as one that was given blank values.
        /// </summary>
        public DB_SETTLEMENT_HISTORY()
        {
            m_TABLE = "SETTLEMENT_HISTORY";
            m_RECNO = "RECNO";
            m_BATCH_NO = "BATCH_NO";
            m_SETTLEMENT_RESP = "SETTLEMENT_RESP";
            m_SETTLEMENT_DATE = "SETTLEMENT_DATE";
            m_SETTLEMENT_STATUS = "SETTLEMENT_STATUS";
            m_SETTLEMENT_AMOUNT = "SETTLEMENT_AMOUNT";
            m_LAST_CHANGED_DATE = "LAST_CHANGED_DATE";
            m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
        }

        public System.String TABLE
        {
            get
            {
                return m_TABLE;
            }
            set
            {
                // A value such as "  " trims to empty and restores SETTLEMENT_HISTORY, while a
                // value such as " SH " is kept untrimmed.
                if (value == null || value.Trim().Equals(""))
                    m_TABLE = "SETTLEMENT_HISTORY";
                else
                {
                    m_TABLE = value;
                }
            }
        }

        public System.String RECNO
        {
            get
            {
                return m_RECNO;
            }
            set
            {
                // Blank input restores the default rather than clearing the key column's name.
                if (value == null || value.Trim().Equals(""))
                    m_RECNO = "RECNO";
                else
                {
                    m_RECNO = value;
                }
            }
        }

        public System.String BATCH_NO
        {
            get
            {
                return m_BATCH_NO;
            }
            set
            {
                // Same fallback rule as TABLE, and the getter returns the stored text exactly as
                // it was set.
                if (value == null || value.Trim().Equals(""))
                    m_BATCH_NO = "BATCH_NO";
                else
                {
                    m_BATCH_NO = value;
                }
            }
        }

        public System.String SETTLEMENT_RESP
        {
            get
            {
                return m_SETTLEMENT_RESP;
            }
            set
            {
                // A null value is never stored here; it restores SETTLEMENT_RESP.
                if (value == null || value.Trim().Equals(""))
                    m_SETTLEMENT_RESP = "SETTLEMENT_RESP";
                else
                {
                    m_SETTLEMENT_RESP = value;
                }
            }
        }

        public System.String SETTLEMENT_DATE
        {
            get
            {
                return m_SETTLEMENT_DATE;
            }
            set
            {
                if (value == null || value.Trim().Equals(""))
                    m_SETTLEMENT_DATE = "SETTLEMENT_DATE";
                else
                {
                    m_SETTLEMENT_DATE = value;
                }
            }
        }

        public System.String SETTLEMENT_STATUS
        {
            get
            {
                return m_SETTLEMENT_STATUS;
            }
            set
            {
                // Only whitespace is treated as blank, so any visible character, even a single
                // dot, replaces the default.
                if (value == null || value.Trim().Equals(""))
                    m_SETTLEMENT_STATUS = "SETTLEMENT_STATUS";
                else
                {
                    m_SETTLEMENT_STATUS = value;
                }
            }
        }

        public System.String SETTLEMENT_AMOUNT
        {
            get
            {
                return m_SETTLEMENT_AMOUNT;
            }
            set
            {
                // The property holds only the column name, so the setter sees no amount and checks
                // no amount format.
                if (value == null || value.Trim().Equals(""))
                    m_SETTLEMENT_AMOUNT = "SETTLEMENT_AMOUNT";
                else
                {
                    m_SETTLEMENT_AMOUNT = value;
                }
            }
        }

        public System.String LAST_CHANGED_DATE
        {
            get
            {
                return m_LAST_CHANGED_DATE;
            }
            set
            {
                if (value == null || value.Trim().Equals(""))
                    m_LAST_CHANGED_DATE = "LAST_CHANGED_DATE";
                else
                {
                    m_LAST_CHANGED_DATE = value;
                }
            }
        }

        public System.String LAST_CHANGED_BY
        {
            get
            {
                return m_LAST_CHANGED_BY;
            }
            set
            {
                // As with every property in this class, the getter can never return null or blank
                // text.
                if (value == null || value.Trim().Equals(""))
                    m_LAST_CHANGED_BY = "LAST_CHANGED_BY";
                else
                {
                    m_LAST_CHANGED_BY = value;
                }
            }
        }
    }
}
