/*
 * Holds the table and column names used for connection settings, starting from fixed defaults set
 * in the constructor. Each property setter falls back to that same default when given null, an
 * empty string or only whitespace, so a getter never returns null or blank text.
 */
using System;

namespace ValviVex.dbscheme
{
    /// <summary>
    /// Database scheme for the connection settings
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class DB_CONNECTION_SETTINGS 
    {
        /// <summary>
        /// Backing fields; each always holds either a non-blank name supplied by a caller or its
        /// constructor default.
        /// </summary>
        private System.String m_TABLE;       
        private System.String m_PARAMETER;
        private System.String m_VALUE;
        private System.String m_OPTIONS;
        private System.String m_DESCRIPTION;        

        public DB_CONNECTION_SETTINGS()
        {            
            
            // DB_CONNECTION_SETTINGS
            m_TABLE                   = "CONNECTION_SETTINGS";
            m_PARAMETER               = "PARAMETER";
            m_VALUE                   = "VALUE";
            m_OPTIONS                 = "OPTIONS";
            m_DESCRIPTION             = "DESCRIPTION";            
            
        }
                

        public System.String TABLE
        {
            get
            {
                return m_TABLE;
            }
            set
            {
                // Trim makes whitespace-only input count as blank: assigning "   " stores
                // "CONNECTION_SETTINGS", while " X " is stored untrimmed as " X ".
                if (value == null || value.Trim().Equals(""))
                    m_TABLE = "CONNECTION_SETTINGS";
                else
                {
                    m_TABLE = value;
                                        
                }
            }
            
        }        

        public System.String PARAMETER
        {
            get
            {
                return m_PARAMETER;
            }
            set
            {
                // Follows the same blank rule as TABLE and reverts to "PARAMETER".
                if (value == null || value.Trim().Equals(""))
                    m_PARAMETER = "PARAMETER";
                else
                {
                    m_PARAMETER = value;
                                       
                }
            }
        }

        public System.String VALUE
        {
            get
            {
                return m_VALUE;
            }
            set
            {
                // Blank input reverts to "VALUE"; a non-blank name is stored exactly as given.
                if (value == null || value.Trim().Equals(""))
                    m_VALUE = "VALUE";
                else
                {
                    m_VALUE = value;                   
                    
                }
            }
        }

        public System.String OPTIONS
        {
            get
            {
                return m_OPTIONS;
            }
            set
            {
                // Blank input reverts to "OPTIONS", so clearing a custom name restores the
                // default.
                if (value == null || value.Trim().Equals(""))
                    m_OPTIONS = "OPTIONS";
                else
                {
                    m_OPTIONS = value;
                    
                }
            }
        }   
     
        public System.String DESCRIPTION
        {
            get
            {
                return m_DESCRIPTION;
            }
            set
            {
                // Blank input reverts to "DESCRIPTION", which matches the constructor's starting
                // value.
                if (value == null || value.Trim().Equals(""))
                    m_DESCRIPTION = "DESCRIPTION";
                else
                {
                    m_DESCRIPTION = value;
                    
                }
            }
        }
        
    }

}
