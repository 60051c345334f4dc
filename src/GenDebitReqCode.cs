/*
 * Builds a debit request string from tagged fields. Each property setter turns non-blank input
 * into "[tag]value" (or "" for null or whitespace), keeps it in its backing field and writes it
 * into strMsg at the index equal to the tag. getCodeString joins the non-empty slots in ascending
 * index order, so output follows tag numbers, not the order properties were set. Some setters
 * drive others: Track1 fills the name properties, Track2 fills AccountNumber and ExpirationDate,
 * and Amount and CashBack both choose PTTxnCode. The order of those assignments decides the final
 * transaction code.
 */
using System;
using System.Collections;

namespace ValviVex
{
    /// <summary>
    /// AutoDual generates a dual class interface for COM callers from the public members, so
    /// adding, removing or reordering them changes that interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)] 
	public class GenDebitReqCode
	{
        private String m_MerchantNumber;
        private String m_PinEnable;
        private String m_AccountNumber;
        private String m_ExpirationDate;
        private String m_FirstName;
        private String m_LastName;
        private String m_Track1;
        private String m_Track2;
        private String m_TransactionSeqNumber;
        private String m_Amount;
        private String m_CashBack;
        private String m_KSN;
        private String m_EncryptedPinBlock;
        private String m_PTTxnCode;
        /// <summary>
        /// Slot n holds the "[n]..." text for one field, or "" when unset; tags must stay below 300
        /// because assigning past Count throws ArgumentOutOfRangeException.
        /// </summary>
        private ArrayList strMsg = new ArrayList();
	
        public GenDebitReqCode()
        {
            strMsg = new ArrayList();
            
            strMsg.Clear();
            
            // The ArrayList indexer can only replace existing elements, so all 300 slots must
            // exist before clear() runs the setters, which assign into them.
            for (int i=0; i< 300;i++)
            {
                strMsg.Add("");
            }
            
            // Track1 is not reset here, so its getter returns null until it is assigned, while
            // slot 32 keeps the empty string added above.
            clear();    

        }
       
        private void clear()
        {
            MerchantNumber = "";
            PinEnable = "";
            AccountNumber = "";
            ExpirationDate = "";
            FirstName = "";
            LastName = "";
            Track2 = "";
            TransactionSeqNumber = "";
            Amount = "";
            CashBack = "";
            KSN = "";
            EncryptedPinBlock = "";
            PTTxnCode = "";
        }

        /// <summary>
        /// Example: setting MerchantNumber "123" and Amount "10.00" yields
        /// "[6]123[40]10.00[220]21", because Amount also sets PTTxnCode and slot 220 comes last.
        /// </summary>
        public string getCodeString()
        {
            // This method loops through the array and returns the string to be sent
            // If the string is empty for each element then its not included.
           
            string ret = "";
           
            for (int i=0; i< 300;i++)
            {
                if (!(strMsg[i].Equals("")))
                    ret += strMsg[i];
                        
            }

            return ret;
        }

        /// <summary>
        /// Turns each apostrophe into a backtick and each '#' into a space, so "it's #1" becomes
        /// "it`s  1"; the setters here only call it with non-null text.
        /// </summary>
        public string cleanse(string param)
        {
            string ret = param.Replace("'", "`");
            ret = ret.Replace("#", " ");
            return ret;
        }
        public string MerchantNumber
        {
            get
            {
               return m_MerchantNumber;
                
            }
            // Pattern for the tagged setters: null or whitespace-only input stores "" so the slot
            // drops out of getCodeString; other input is prefixed untrimmed, and the getter
            // returns the tagged form, e.g. "[6]123" rather than "123".
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_MerchantNumber = "";
                    else
                        m_MerchantNumber = "[6]" + value;
                }
                else
                    m_MerchantNumber = "";

                strMsg[6] = m_MerchantNumber;
            }
        }
        public string PinEnable
        {
            get
            {
               return m_PinEnable;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_PinEnable = "";
                    else
                        m_PinEnable = "[250]" + value;
                }
                else
                    m_PinEnable = "";

                strMsg[250] = m_PinEnable;
            }
        }
        public string AccountNumber
        {
            get
            {
               return m_AccountNumber;
                
            }
            // Spaces are stripped before tagging, so "1234 5678" is stored as "[30]12345678";
            // other separators such as dashes stay.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_AccountNumber = "";
                    else
                        m_AccountNumber = "[30]" + value.Replace(" ", "");
                }
                else
                    m_AccountNumber = "";

                strMsg[30] = m_AccountNumber;
            }
        }

        public string ExpirationDate
        {
            get
            {
               return m_ExpirationDate;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_ExpirationDate = "";
                    else
                        m_ExpirationDate = "[31]" + value;
                }
                else
                    m_ExpirationDate = "";

                strMsg[31] = m_ExpirationDate;
            }
        }                

        public string FirstName
        {
            get
            {
               return m_FirstName;
                
            }
            // Names are trimmed and cleansed but never written to strMsg, so they do not appear in
            // getCodeString and are only readable through the getters.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_FirstName = "";
                    else
                        m_FirstName = cleanse(value.Trim());
                }
                else
                    m_FirstName = "";
            }
        }
        
        public string LastName
        {
            get
            {
               return m_LastName;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_LastName = "";
                    else
                        m_LastName = cleanse(value.Trim());
                }
                else
                    m_LastName = "";
            }
        }

        public string Track1
        {
            get
            {
               return m_Track1;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_Track1 = "";
                    else
                    {
                        // This is a bit tricky, in order to get the first and last name
                        // I have to go with the A Format which is first name followed by o
                        // last name.

                        // That means from the standard track format:

                        // lastname ^ firstname - not that this is cleaner the :)

                        m_Track1 = "[32]" + value;
                            
                        // lets setup the numbers, this might be a little faster :)
                        int firstStart_i = value.IndexOf("^") + 1;
                        // Both indexes point one past the character; when it is absent IndexOf
                        // gives -1, so the index becomes 0 and the check below fails.
                        int firstStop_i = value.IndexOf("/") + 1;
                        // Searches from just after the '/'. If there is no closing '^', this
                        // returns -1 and the names are not extracted.
                        int lastStop_i = value.IndexOf("^", firstStop_i);

                        // Together these require a '^' after the first character, a '/' after it
                        // and another '^' after the '/'. For "B123^DOE/JOHN^99": firstStart_i 5,
                        // firstStop_i 9, lastStop_i 13, giving first name Substring(9, 4) = "JOHN"
                        // and last name Substring(5, 3) = "DOE". A '/' before the first '^' fails
                        // the check.
                        if ((firstStop_i > firstStart_i) && (firstStart_i > 1) && (lastStop_i >= firstStop_i))
                        {
                            // As safe as we can get it
                            m_Track1 = "[32]" + value;

                            // Names set earlier are only overwritten when parsing succeeds; going
                            // through the properties trims and cleanses them.
                            FirstName = value.Substring(firstStop_i, lastStop_i - firstStop_i).Trim();
                            LastName = value.Substring(firstStart_i, firstStop_i - firstStart_i - 1).Trim();
                                
                        }
               
                    }
                }
                else
                    m_Track1 = "";

                strMsg[32] = m_Track1;
            }
        }
        public string Track2
        {
            get
            {
               return m_Track2;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_Track2 = "";
                    else
                    {
                        // The value is split at the first '='. For "1234=2512101" the account
                        // becomes "1234" and the expiry "12" + "25" = "1225", swapping the two
                        // pairs after '='. With no '=', or fewer than four characters after it,
                        // Substring throws and strMsg[33] keeps its old text.
                        m_Track2 = "[33]" + value;

                        // this one is straight forward
                        AccountNumber = value.Substring(0, value.IndexOf("="));

                        // as easy as the account number
                        ExpirationDate = value.Substring(value.IndexOf("=") + 3, 2) + value.Substring(value.IndexOf("=") + 1, 2);
                            
                    }
                }
                else
                    m_Track2 = "";

                strMsg[33] = m_Track2;
            }
        }
        public string TransactionSeqNumber
        {
            get
            {
               return m_TransactionSeqNumber;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_TransactionSeqNumber = "";
                    else
                    {
                        // The result is always three characters: "7" becomes "007" and "12345"
                        // keeps its last three, "345". Length counts the untrimmed value, so
                        // spaces count too.
                        if (value.Length < 3)
                            value = value.PadLeft(3, '0');
                        if (value.Length > 3)
                            value = value.Substring(value.Length - 3);
                        m_TransactionSeqNumber = "[36]" + value;
                    }
                }
                else
                    m_TransactionSeqNumber = "";

                strMsg[36] = m_TransactionSeqNumber;
            }
        }

        public string Amount
        {
            get
            {
               return m_Amount;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_Amount = "";
                    else
                    {
                        // m_Amount is set before parsing. Text that float.Parse rejects (current
                        // culture) throws FormatException with the getter already showing the new
                        // value while slot 40 keeps the old one.
                        m_Amount = "[40]" + value;
                        // A negative amount always sets code 24. Otherwise 21 is set unless the
                        // getter already returns "[220]22", the form left by CashBack. So
                        // cash-back set before or after a positive amount ends at 22, but CashBack
                        // after a negative Amount replaces 24 with 22. Blanking Amount leaves the
                        // code as it was.
                        if (float.Parse(value) < 0)
                            PTTxnCode = "24";
                        else if ((PTTxnCode == null) || (!PTTxnCode.Equals("[220]22")))
                            PTTxnCode =  "21";
                    }
                }
                else
                    m_Amount = "";

                strMsg[40] = m_Amount;
            }
        }

        public string CashBack
        {
            get
            {
               return m_CashBack;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_CashBack = "";
                    else
                    {
                        m_CashBack = "[253]" + value;
                        // Only a positive value sets code 22; zero or negative leaves PTTxnCode
                        // unchanged, and non-numeric text throws FormatException after m_CashBack
                        // has changed.
                        if (float.Parse(value) > 0)
                            PTTxnCode =  "22";
                    }
                }
                else
                    m_CashBack = "";

                strMsg[253] = m_CashBack;
            }
        }

        public string KSN
        {
            get
            {
               return m_KSN;
                
            }
            // With tag 251 the KSN comes right after PinEnable (250) and before CashBack (253) in
            // getCodeString output.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_KSN = "";
                    else
                        m_KSN = "[251]" + value;
                }
                else
                    m_KSN = "";

                strMsg[251] = m_KSN;
            }
        }

        public string EncryptedPinBlock
        {
            get
            {
               return m_EncryptedPinBlock;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_EncryptedPinBlock = "";
                    else
                        m_EncryptedPinBlock = "[68]" + value;
                }
                else
                    m_EncryptedPinBlock = "";

                strMsg[68] = m_EncryptedPinBlock;
            }
        }

        public string PTTxnCode
        {
            get
            {
               return m_PTTxnCode;
                
            }
            // Amount and CashBack pass bare codes here; since the getter returns the tagged text,
            // comparisons must use "[220]..." forms. Assigning directly afterwards overrides their
            // choice.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_PTTxnCode = "";
                    else
                        m_PTTxnCode = "[220]" + value;
                }
                else
                    m_PTTxnCode = "";

                strMsg[220] = m_PTTxnCode;
            }
        }
	}
}
