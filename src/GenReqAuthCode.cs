/*
 * Builds an authorization request string from tagged fields. Each setter turns non-blank input
 * into "[tag]value", keeps it in a backing field and writes it into strMsg at the tag's index.
 * getCodeString joins the non-empty slots in ascending tag order. Setters do not feed one another
 * here, except that PriorAuthCode and VoiceAuthorization share slot 1. A few setters reshape
 * input: they strip spaces, remove date separators, pad to three digits or cleanse; getValue
 * strips a tag back off. The constructor must create all 300 slots before clear() runs the
 * setters.
 */
using System;
using System.Collections;


namespace ValviVex
{
   /// <summary>
   /// AutoDual generates a dual class interface for COM callers from the public members, so adding,
   /// removing or reordering them changes that interface.
   /// </summary>
   [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)] 
 
    public class GenReqAuthCode
	{
        private String m_MerchantNumber;
        private String m_PriorAuthCode;
        private String m_UserMemo;
        private String m_FirstName;
        private String m_LastName;
        private String m_VoiceAuthorization;
        private String m_AuthorizationCode;
        private String m_AccountNumber;
        private String m_ExpirationDate;
        private String m_PinEnable;
        private String m_Track1;
        private String m_Track2;
        private String m_TransactionSeqNumber;
        private String m_BatchNo;
        private String m_Amount;
        private String m_TipAmount;
        private String m_SalesTaxAmount;
        private String m_LocalTaxFlagID;
        private String m_ShipZipCode;
        private String m_CustReferenceNo;
        private String m_StayDurRental;
        private String m_CVV2;
        private String m_CardType;
        private String m_RepeatTransaction;
        private String m_PTTxnCode;
        private String m_ArrivalDate;
        private String m_DepartureDate;
        private String m_SaleCode;
        private String m_ExtraChargesReasonCode;
        private String m_ExtraChargesAmount;
        private String m_PTAVSAddress;
        private String m_PTAVSZip;
        private String m_PTSCVDPI;
        private String m_ServerClerkNo;
        /// <summary>
        /// One slot per tag number, 0 to 299; the highest tag used here is 258, and any new tag
        /// must stay below 300 or the indexer assignment throws.
        /// </summary>
        private ArrayList strMsg = new ArrayList();
 
		public GenReqAuthCode()
		{
            // Lets clear our ArrayList and clear our variables
            // We are using an array list to store our order
            // based on the subscript numbers instead of adding
            // to a string and then doing string compares
            // It is slower and needs a lot of overhead
            //

            strMsg = new ArrayList();
            
            strMsg.Clear();
            
            // The indexer only replaces existing elements, so the slots are created here before
            // clear() assigns into them.
            for (int i=0; i< 300;i++)
            {
                strMsg.Add("");
            }
            
            // Sets every property to "", leaving all slots empty and every getter returning ""
            // rather than null.
            clear();    
		}

        private void clear()
        {
            MerchantNumber = "";
            // PriorAuthCode is cleared before VoiceAuthorization, whose blank branch then copies
            // the already empty m_PriorAuthCode into slot 1.
            PriorAuthCode = "";
            UserMemo = "";
            FirstName = "";
            LastName = "";
            VoiceAuthorization = "";
            AccountNumber = "";
            ExpirationDate = "";
            PinEnable = "";
            Track1 = "";
            Track2 = "";
            TransactionSeqNumber = "";
            Amount = "";
            TipAmount = "";
            SalesTaxAmount = "";
            LocalTaxFlagID = "";
            ShipZipCode = "";
            CustReferenceNo = "";
            StayDurRental = "";
            CVV2 = "";
            CardType = "";
            RepeatTransaction = "";
            PTTxnCode = "";
            ArrivalDate = "";
            DepartureDate = "";
            SaleCode = "";
            ExtraChargesReasonCode = "";
            ExtraChargesAmount = "";
            PTAVSAddress = "";
            PTAVSZip = "";
            PTSCVDPI = "";
            ServerClerkNo = "";
            BatchNo = "";
        }
		
        /// <summary>
        /// Example: MerchantNumber "123", Amount "10.00" and CVV2 "999" give
        /// "[6]123[40]10.00[200]999" in whatever order they were set; blank slots add nothing.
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
      	/// Returns everything after the first ']', turning a getter's tagged value back into raw
      	/// input: "[40]10.00" gives "10.00". With no ']' IndexOf returns -1, so the whole string
      	/// comes back, and "" returns "".
      	/// </summary>
      	public string getValue(string param)
		{
			return param.Substring(param.IndexOf(']') + 1);
		}

        /// <summary>
        /// Turns each apostrophe into a backtick and each '#' into a space, so "it's #1" becomes
        /// "it`s  1"; the name setters, CustReferenceNo, PTAVSAddress and ServerClerkNo call it,
        /// always with non-null text.
        /// </summary>
        public string cleanse(string param)
        {
            string ret = param.Replace("'", "`");
            ret = ret.Replace("#", " ");
            return ret;
        }


        #region Field Properties


        public string MerchantNumber
        {
            get
            {
               return m_MerchantNumber;
                
            }
            // Pattern for the plain setters below: null or whitespace-only input stores "" so the
            // field drops out of getCodeString. Other input keeps its spaces and gets the tag
            // prefix, so the getter returns e.g. "[6]123" rather than "123".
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
        public string PriorAuthCode
        {
            get
            {
               return m_PriorAuthCode;
                
            }
            // Setting PriorAuthCode after a voice authorization replaces it in slot 1 but leaves
            // m_AuthorizationCode and the VoiceAuthorization getter unchanged.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_PriorAuthCode = "";
                    else
                        m_PriorAuthCode = "[1]" + value;
                }
                else
                    m_PriorAuthCode = "";

                // Shares slot 1 with VoiceAuthorization. Whichever of the two is set last wins,
                // and clearing PriorAuthCode empties the slot.
                strMsg[1] = m_PriorAuthCode;
            }
        }

        public string UserMemo
        {
            get
            {
               return m_UserMemo;
                
            }
            // UserMemo is not passed through cleanse, so apostrophes and '#' reach the output
            // unchanged.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_UserMemo = "";
                    else
                        m_UserMemo = "[18]" + value;
                }
                else
                    m_UserMemo = "";

                strMsg[18] = m_UserMemo;
            }
        }
        public string FirstName
        {
            get
            {
               return m_FirstName;
                
            }
            // Names are trimmed and cleansed but never written to strMsg, so they live only in the
            // backing fields and do not reach getCodeString.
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

        public string VoiceAuthorization
        {
            get
            {
               return m_VoiceAuthorization;
                
            }
            // The getter returns the raw value while the tagged "[1]..." form goes to
            // m_AuthorizationCode. Every branch assigns both, so m_AuthorizationCode is non-null
            // when the slot-1 choice below reads it.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                    {
                        m_VoiceAuthorization = "";
                        m_AuthorizationCode = "";
                    }
   
                    else
                    {
                        m_VoiceAuthorization = value;
                        m_AuthorizationCode = "[1]" + value;
                    }                }
                else
                {
                    m_VoiceAuthorization = "";
                    m_AuthorizationCode = "";
                }
                // When empty, slot 1 falls back to any PriorAuthCode set earlier.
                strMsg[1] = m_AuthorizationCode.Equals("") ? m_PriorAuthCode : m_AuthorizationCode;
            }
        }
        
        public string AccountNumber
        {
            get
            {
               return m_AccountNumber;
                
            }
            // Spaces are stripped before tagging, so "1234 5678" is stored as "[30]12345678"; the
            // blank check still runs on the trimmed original.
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
                    {
                        // Every pair of consecutive apostrophes and every '/' is removed, so
                        // "12/25" is stored as "[31]1225"; a lone apostrophe stays.
                        value = value.Replace("''","");
                        value = value.Replace("/","");
                        m_ExpirationDate = "[31]" + value;
                    }
                }
                else
                    m_ExpirationDate = "";

                strMsg[31] = m_ExpirationDate;
            }
        }

        public string PinEnable
        {
            get
            {
               return m_PinEnable;
                
            }
            // Tag 250 places the PIN flag after the AVS and CVV fields and before ServerClerkNo in
            // the output.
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
        public string Track1
        {
            get
            {
               return m_Track1;
                
            }
            // Track data is only tagged and slotted here; account number, expiry and names are not
            // derived from Track1 or Track2 and must be set separately.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_Track1 = "";
                    else
                        m_Track1 = "[32]" + value;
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
                        m_Track2 = "[33]" + value;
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
                        // Normalizes to exactly three characters: "7" becomes "007" and "1234"
                        // keeps its last three, "234". Length counts the untrimmed value, so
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
        
        public string BatchNo
        {
            get
            {
               return m_BatchNo;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_BatchNo = "";
                    else
                    {
                        // Same three-character rule as TransactionSeqNumber, for tag 53, which
                        // lands after the tax and ZIP fields (45 to 47) in the output.
                        if (value.Length < 3)
                            value = value.PadLeft(3, '0');
                        if (value.Length > 3)
                            value = value.Substring(value.Length - 3);
                        m_BatchNo = "[53]" + value;
                    }
                }
                else
                    m_BatchNo = "";

                strMsg[53] = m_BatchNo;
            }
        }
        public string Amount
        {
            get
            {
               return m_Amount;
                
            }
            // The amount is stored as text without parsing, and no transaction code is derived
            // from it here, so PTTxnCode must be set by the caller.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_Amount = "";
                    else
                        m_Amount = "[40]" + value;
                }
                else
                    m_Amount = "";

                strMsg[40] = m_Amount;
            }
        }

        public string TipAmount
        {
            get
            {
               return m_TipAmount;
                
            }
            // TipAmount, SalesTaxAmount and ExtraChargesAmount are also stored as text with no
            // numeric check, so any format passed in is sent unchanged.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_TipAmount = "";
                    else
                        m_TipAmount = "[41]" + value;
                }
                else
                    m_TipAmount = "";

                strMsg[41] = m_TipAmount;
            }
        }
        public string SalesTaxAmount
        {
            get
            {
               return m_SalesTaxAmount;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_SalesTaxAmount = "";
                    else
                        m_SalesTaxAmount = "[45]" + value;
                }
                else
                    m_SalesTaxAmount = "";

                strMsg[45] = m_SalesTaxAmount;
            }
        }

        public string LocalTaxFlagID
        {
            get
            {
                return m_LocalTaxFlagID;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_LocalTaxFlagID = "";
                    else
                        m_LocalTaxFlagID = "[46]" + value;
                }
                else
                    m_LocalTaxFlagID = "";

                strMsg[46] = m_LocalTaxFlagID;
            }
        }
        public string ShipZipCode
        {
            get
            {
               return m_ShipZipCode;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_ShipZipCode = "";
                    else
                        m_ShipZipCode = "[47]" + value;
                }
                else
                    m_ShipZipCode = "";

                strMsg[47] = m_ShipZipCode;
            }
        }

        public string CustReferenceNo
        {
            get
            {
               return m_CustReferenceNo;
                
            }
            set
            {
                // cleanse runs on the untrimmed value, so leading and trailing spaces are kept;
                // PTAVSAddress and ServerClerkNo behave the same way.
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_CustReferenceNo = "";
                    else
                        m_CustReferenceNo = "[88]" + cleanse(value);
                }
                else
                    m_CustReferenceNo = "";

                strMsg[88] = m_CustReferenceNo;
            }
        }

        public string StayDurRental
        {
            get
            {
               return m_StayDurRental;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_StayDurRental = "";
                    else
                        m_StayDurRental = "[104]" + value;
                }
                else
                    m_StayDurRental = "";

                strMsg[104] = m_StayDurRental;
            }
        }

        public string CVV2
        {
            get
            {
               return m_CVV2;
                
            }
            set
            {
                // The code is stored verbatim, with no length or digit check, and comes out after
                // every field with a tag below 200.
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_CVV2 = "";
                    else
                        m_CVV2 = "[200]" + value;
                }
                else
                    m_CVV2 = "";

                strMsg[200] = m_CVV2;
            }
        }

        public string CardType
        {
            get
            {
               return m_CardType;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_CardType = "";
                    else
                        m_CardType = "[202]" + value;
                }
                else
                    m_CardType = "";

                strMsg[202] = m_CardType;
            }
        }

        public string RepeatTransaction
        {
            get
            {
               return m_RepeatTransaction;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_RepeatTransaction = "";
                    else
                        m_RepeatTransaction = "[210]" + value;
                }
                else
                    m_RepeatTransaction = "";

                strMsg[210] = m_RepeatTransaction;
            }
        }

        public string PTTxnCode
        {
            get
            {
               return m_PTTxnCode;
                
            }
            // Nothing else in this class assigns this code, so slot 220 stays empty until the
            // caller sets it.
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

        public string ArrivalDate
        {
            get
            {
               return m_ArrivalDate;
                
            }
            // Arrival and departure dates are kept as given; unlike ExpirationDate, separators
            // such as '/' are not removed.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_ArrivalDate = "";
                    else
                        m_ArrivalDate = "[230]" + value;
                }
                else
                    m_ArrivalDate = "";

                strMsg[230] = m_ArrivalDate;
            }
        }

        public string DepartureDate
        {
            get
            {
               return m_DepartureDate;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_DepartureDate = "";
                    else
                        m_DepartureDate = "[231]" + value;
                }
                else
                    m_DepartureDate = "";

                strMsg[231] = m_DepartureDate;
            }
        }

        public string SaleCode
        {
            get
            {
               return m_SaleCode;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_SaleCode = "";
                    else
                        m_SaleCode = "[232]" + value;
                }
                else
                    m_SaleCode = "";

                strMsg[232] = m_SaleCode;
            }
        }

        public string ExtraChargesReasonCode
        {
            get
            {
               return m_ExtraChargesReasonCode;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_ExtraChargesReasonCode = "";
                    else
                        m_ExtraChargesReasonCode = "[233]" + value;
                }
                else
                    m_ExtraChargesReasonCode = "";

                strMsg[233] = m_ExtraChargesReasonCode;
            }
        }

        public string ExtraChargesAmount
        {
            get
            {
               return m_ExtraChargesAmount;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_ExtraChargesAmount = "";
                    else
                        m_ExtraChargesAmount = "[234]" + value;
                }
                else
                    m_ExtraChargesAmount = "";

                strMsg[234] = m_ExtraChargesAmount;
            }
        }

        public string PTAVSAddress
        {
            get
            {
               return m_PTAVSAddress;
                
            }
            set
            {
                // A '#' in the address becomes a space, so "Apt #4" is sent as "[240]Apt  4".
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_PTAVSAddress = "";
                    else
                        m_PTAVSAddress = "[240]" + cleanse(value);
                }
                else
                    m_PTAVSAddress = "";

                strMsg[240] = m_PTAVSAddress;
            }
        }

        public string PTAVSZip
        {
            get
            {
               return m_PTAVSZip;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_PTAVSZip = "";
                    else
                        m_PTAVSZip = "[241]" + value;
                }
                else
                    m_PTAVSZip = "";

                strMsg[241] = m_PTAVSZip;
            }
        }

        public string PTSCVDPI
        {
            get
            {
               return m_PTSCVDPI;
                
            }
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_PTSCVDPI = "";
                    else
                        m_PTSCVDPI = "[242]" + value;
                }
                else
                    m_PTSCVDPI = "";

                strMsg[242] = m_PTSCVDPI;
            }
        }

        public string ServerClerkNo
        {
            get
            {
               return m_ServerClerkNo;
                
            }
            // Tag 258 is the highest in use, so when set this field always comes last in
            // getCodeString output.
            set
            {
                if (value != null)
                {
                    if (value.Trim().Equals(""))    
                        m_ServerClerkNo = "";
                    else
                        m_ServerClerkNo = "[258]" + cleanse(value);
                }
                else
                    m_ServerClerkNo = "";

                strMsg[258] = m_ServerClerkNo;
            }
        }

        #endregion
    }
}
