/*
 * Holds a set of credentials in which the username and password are kept only in encrypted form,
 * each next to the IV produced when it was encrypted. Their setters trim the value and encrypt it
 * with a new Cypher. DBA and EMAIL are stored as given. A null value becomes an empty string. The
 * constructor runs clear(), which assigns through the setters, so a new instance already holds
 * encrypted empty strings with IVs. ValidateCredentials decrypts each pair with its own IV.
 */
using System;
using ValviVex.lanlarix;
using System.Runtime.InteropServices;

namespace ValviVex
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class GardaTroCredentials
    {
        // associated member variables
        private string m_USERNAME;
        /// <summary>
        /// Has no setter; it only changes when USERNAME is given a non-null value, in step with
        /// m_USERNAME.
        /// </summary>
        private string m_USERNAME_IV;
        

        private string m_PASSWORD;
        private string m_PASSWORD_IV;

        private string m_DBA;
        
        private string m_EMAIL;
       

        /**
         * 
         * default constructor
         * 
         * */
        public GardaTroCredentials()
        {
            // clear all data
            clear();
        }

        /**
         * 
         * resets all credential fields to empty string
         * 
         * */
        private void clear()
        {
            // These go through the property setters, so USERNAME and PASSWORD hold encrypted empty
            // strings with IVs, while DBA and EMAIL stay plain empty.
            USERNAME = "";
            
            PASSWORD = "";
            
            DBA = "";

            EMAIL = "";
           
        }

        /**
         * 
         * USERNAME Property, encrypted string
         * 
         * */
        public string USERNAME
        {
            get
            {
                return m_USERNAME;
            }
            set
            {
                // Null is stored as empty without encrypting, and m_USERNAME_IV keeps its previous
                // value.
                if (value == null)
                    m_USERNAME = "";
                else
                {
                    Cypher c = new Cypher();
                    // Trimming first means " bob " and "bob" are encrypted as the same text.
                    c.Encrypt(value.Trim());
                    // Ciphertext and IV come from the same call and must stay paired, since
                    // decryption needs both.
                    m_USERNAME = c.msg.scipher;
                    m_USERNAME_IV = c.msg.siv;

                    // cleanup
                    c = null;

                }
            }
        }

        /**
         * 
         * USERNAME_IV Property (readonly)
         * 
         * */
        public string USERNAME_IV
        {
            get
            {
                return m_USERNAME_IV;
            }
        }
        

        /**
         * 
         * PASSWORD Property, encrypted string
         * 
         * */
        public string PASSWORD
        {
            get
            {
                return m_PASSWORD;
            }
            set
            {
                if (value == null)
                    m_PASSWORD = "";
                else
                {
                    // Same trim, encrypt and IV path as USERNAME.
                    Cypher c = new Cypher();
                    c.Encrypt(value.Trim());
                    m_PASSWORD = c.msg.scipher;
                    m_PASSWORD_IV = c.msg.siv;

                    // cleanup
                    c = null;
                }
            }
        }

        /**
         * 
         * PASSWORD_IV Property (readonly)
         * 
         * */
        public string PASSWORD_IV
        {
            get
            {
                return m_PASSWORD_IV;
            }
        }

        /**
         * 
         * DBA Property
         * 
         * */
        public string DBA
        {
            get
            {
                return m_DBA;
            }
            set
            {
                // Stored unencrypted; null becomes empty, so the getter never returns null.
                if (value == null)
                    m_DBA = "";
                else
                    m_DBA = value;
            }
        }


        public string EMAIL
        {
            get
            {
                return m_EMAIL;
            }
            set
            {
                if (value == null)
                    m_EMAIL = "";
                else    
                    m_EMAIL = value;
            }
        }

        public bool ValidateCredentials()
        {
     
            string sUsername = "";
            string sPassword = "";

            // Returns true whenever both Decrypt calls return normally.
            Cypher c = new Cypher();
            // decrypt the string
            sUsername = c.Decrypt(USERNAME, USERNAME_IV);
            sPassword = c.Decrypt(PASSWORD, PASSWORD_IV);


            return true;

        }

        
    }
}
