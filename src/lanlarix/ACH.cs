using System;
using System.Globalization;
using System.Runtime.InteropServices;
using ValviVex.lanlarix.Forms;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// One electronic check (ACH) payment as the charge window, the consent and schedule paths and
    /// Process.ACH_Send fill it in. VanGuard (ACHNow) and Teledraft set Provider and call
    /// ValidateACHInputs before they send it. String properties turn null into an empty string.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ACH
    {
        public enum PROVIDER
        {
            TELEDRAFT,
            ACHNOW
        }

        /// <summary>
        /// Consumer_Checking is 0, the value an unset AccountType has (Teledraft.cs compares with
        /// 0); the first three are ordered like the ACHNow account type list of the charge window.
        /// </summary>
        public enum ACCOUNT_TYPE
        {
            Consumer_Checking,
            Consumer_Savings,
            Business_Checking,
            Business_Savings
        }

        private PROVIDER m_Provider;
        private ACCOUNT_TYPE m_AccountType;
        private FieldFlags m_flgs;
        private string m_ABA;
        private float m_CheckAmount;
        private DateTime m_CheckDate;
        private string m_CheckNumber;
        private string m_FirstName;
        private string m_LastName;
        private string m_AccountName;
        private string m_AccountNumber;
        private string m_Address1;
        private string m_Address2;
        private string m_City;
        private string m_State;
        private string m_Zip;
        private string m_HomePhone;
        private string m_WorkPhone;
        private string m_CellPhone;
        private string m_DriversLicense;
        private string m_DriversLicenseState;
        private string m_Reference;
        private string m_MerchantTransactionID;

        public ACH()
        {
            m_Provider = PROVIDER.TELEDRAFT;
            m_AccountType = ACCOUNT_TYPE.Consumer_Checking;
            m_flgs = null;
            m_ABA = "";
            m_CheckAmount = 0;
            m_CheckDate = System.DateTime.Now;
            m_CheckNumber = "0";
            m_FirstName = "";
            m_LastName = "";
            m_AccountName = "";
            m_AccountNumber = "";
            m_Address1 = "";
            m_Address2 = "";
            m_City = "";
            m_State = "";
            m_Zip = "";
            m_HomePhone = "";
            m_WorkPhone = "";
            m_CellPhone = "";
            m_DriversLicense = "";
            m_DriversLicenseState = "";
            m_Reference = "";
            m_MerchantTransactionID = "";
        }

        #region Properties
        /// <summary>
        /// The gateway the check goes to; the senders set it themselves before validating.
        /// </summary>
        public PROVIDER Provider
        {
            get
            {
                return m_Provider;
            }
            set
            {
                m_Provider = value;
            }
        }

        public ACCOUNT_TYPE AccountType
        {
            get
            {
                return m_AccountType;
            }
            set
            {
                m_AccountType = value;
            }
        }

        /// <summary>
        /// Field settings of the merchant: isACHAVS makes the address required and isACHPhone the
        /// phone. Null (the consent, schedule and plugin paths) requires neither.
        /// </summary>
        public FieldFlags flgs
        {
            get
            {
                return m_flgs;
            }
            set
            {
                m_flgs = value;
            }
        }

        /// <summary>
        /// Bank routing (ABA) number, nine digits.
        /// </summary>
        public string ABA
        {
            get
            {
                return m_ABA;
            }
            set
            {
                if (value == null) m_ABA = "";
                else
                    m_ABA = value;
            }
        }

        /// <summary>
        /// A positive amount is a debit, a negative one a credit.
        /// </summary>
        public float CheckAmount
        {
            get
            {
                return m_CheckAmount;
            }
            set
            {
                m_CheckAmount = value;
            }
        }

        public DateTime CheckDate
        {
            get
            {
                return m_CheckDate;
            }
            set
            {
                m_CheckDate = value;
            }
        }

        /// <summary>
        /// A null or blank check number is kept as "0", the "no check number" that ACHInputs
        /// starts with, because VanGuard converts this text with Convert.ToInt32.
        /// </summary>
        public string CheckNumber
        {
            get
            {
                return m_CheckNumber;
            }
            set
            {
                if (value == null || value.Trim().Equals("")) m_CheckNumber = "0";
                else
                    m_CheckNumber = value;
            }
        }

        public string FirstName
        {
            get
            {
                return m_FirstName;
            }
            set
            {
                if (value == null) m_FirstName = "";
                else
                    m_FirstName = value;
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
                if (value == null) m_LastName = "";
                else
                    m_LastName = value;
            }
        }

        /// <summary>
        /// Name on the bank account, sent to both gateways. No caller sets it, so while it is blank
        /// it reads as the first and last name, e.g. "Jane" and "Doe" give "Jane Doe".
        /// </summary>
        public string AccountName
        {
            get
            {
                if (m_AccountName.Trim().Equals(""))
                    return (m_FirstName.Trim() + " " + m_LastName.Trim()).Trim();
                return m_AccountName;
            }
            set
            {
                if (value == null) m_AccountName = "";
                else
                    m_AccountName = value;
            }
        }

        public string AccountNumber
        {
            get
            {
                return m_AccountNumber;
            }
            set
            {
                if (value == null) m_AccountNumber = "";
                else
                    m_AccountNumber = value;
            }
        }

        public string Address1
        {
            get
            {
                return m_Address1;
            }
            set
            {
                if (value == null) m_Address1 = "";
                else
                    m_Address1 = value;
            }
        }

        public string Address2
        {
            get
            {
                return m_Address2;
            }
            set
            {
                if (value == null) m_Address2 = "";
                else
                    m_Address2 = value;
            }
        }

        public string City
        {
            get
            {
                return m_City;
            }
            set
            {
                if (value == null) m_City = "";
                else
                    m_City = value;
            }
        }

        public string State
        {
            get
            {
                return m_State;
            }
            set
            {
                if (value == null) m_State = "";
                else
                    m_State = value;
            }
        }

        public string Zip
        {
            get
            {
                return m_Zip;
            }
            set
            {
                if (value == null) m_Zip = "";
                else
                    m_Zip = value;
            }
        }

        public string HomePhone
        {
            get
            {
                return m_HomePhone;
            }
            set
            {
                if (value == null) m_HomePhone = "";
                else
                    m_HomePhone = value;
            }
        }

        public string WorkPhone
        {
            get
            {
                return m_WorkPhone;
            }
            set
            {
                if (value == null) m_WorkPhone = "";
                else
                    m_WorkPhone = value;
            }
        }

        public string CellPhone
        {
            get
            {
                return m_CellPhone;
            }
            set
            {
                if (value == null) m_CellPhone = "";
                else
                    m_CellPhone = value;
            }
        }

        public string DriversLicense
        {
            get
            {
                return m_DriversLicense;
            }
            set
            {
                if (value == null) m_DriversLicense = "";
                else
                    m_DriversLicense = value;
            }
        }

        public string DriversLicenseState
        {
            get
            {
                return m_DriversLicenseState;
            }
            set
            {
                if (value == null) m_DriversLicenseState = "";
                else
                    m_DriversLicenseState = value;
            }
        }

        public string Reference
        {
            get
            {
                return m_Reference;
            }
            set
            {
                if (value == null) m_Reference = "";
                else
                    m_Reference = value;
            }
        }

        public string MerchantTransactionID
        {
            get
            {
                return m_MerchantTransactionID;
            }
            set
            {
                if (value == null) m_MerchantTransactionID = "";
                else
                    m_MerchantTransactionID = value;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Returns "OK", or the first reason the check cannot be sent. Always: an account name, a
        /// nine-digit routing number with a valid ABA check digit, an account number and a
        /// non-zero amount. ACHNow also needs a whole-number check number (VanGuard converts it to
        /// an int); Teledraft, which always sends the address and phone, needs street, city,
        /// state, ZIP and home phone. The flags add the address (isACHAVS) and the home phone
        /// (isACHPhone) for ACHNow.
        /// </summary>
        public string ValidateACHInputs()
        {
            bool needAddress = (m_Provider == PROVIDER.TELEDRAFT) || (m_flgs != null && m_flgs.isACHAVS);
            bool needPhone = (m_Provider == PROVIDER.TELEDRAFT) || (m_flgs != null && m_flgs.isACHPhone);

            if (AccountName.Trim().Equals(""))
                return "Please enter the name on the account.";
            if (m_ABA.Trim().Equals(""))
                return "Please enter the routing (ABA) number.";
            if (!isABA(m_ABA.Trim()))
                return "Invalid routing (ABA) number.";
            if (m_AccountNumber.Trim().Equals(""))
                return "Please enter the account number.";
            if (m_CheckAmount == 0)
                return "Please enter a check amount.";
            if (m_Provider == PROVIDER.ACHNOW)
            {
                int chk;
                if (!Int32.TryParse(m_CheckNumber.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out chk))
                    return "Invalid check number.";
            }
            if (needAddress)
            {
                if (m_Address1.Trim().Equals(""))
                    return "Please enter the street address.";
                if (m_City.Trim().Equals(""))
                    return "Please enter the city.";
                if (m_State.Trim().Equals(""))
                    return "Please enter the state.";
                if (m_Zip.Trim().Equals(""))
                    return "Please enter the ZIP code.";
            }
            if (needPhone)
            {
                if (m_HomePhone.Trim().Equals(""))
                    return "Please enter a phone number.";
            }
            return "OK";
        }

        /// <summary>
        /// Nine digits whose weighted sum 3-7-1 (3 x (d1+d4+d7) + 7 x (d2+d5+d8) + (d3+d6+d9)) is
        /// a multiple of 10, e.g. "011000015".
        /// </summary>
        private bool isABA(string aba)
        {
            if (aba.Length != 9)
                return false;
            int[] weight = new int[] { 3, 7, 1 };
            int sum = 0;
            for (int i = 0; i < 9; i++)
            {
                char c = aba[i];
                if (c < '0' || c > '9')
                    return false;
                sum += (c - '0') * weight[i % 3];
            }
            return (sum % 10) == 0;
        }
        #endregion
    }
}
