/*
 * Groups a merchant's login names and passwords, terminal, merchant and bank identifiers, and
 * feature flags, plus a nested MerchInfo, as COM-visible properties. The constructor assigns
 * MERCH_INFO through its setter and gives most strings an empty value. Each string setter maps
 * null to empty, and the MERCH_INFO setter swaps null for a fresh MerchInfo, so after construction
 * MERCH_INFO never reads null.
 */
namespace ValviVex
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class MerchantSettings
	{
		public MerchantSettings()
		{
			// Assigns through the property setter rather than the field, so the null-replacement
			// rule applies from the start.
			MERCH_INFO = new MerchInfo();
			m_USERNAME = "";
			m_TERMINAL_ID = "";
			m_PASSWORD = "";
			m_MID = "";
			m_INDUSTRY_CODE = "";
			m_BANK_ID = "";
			// Both feature flags start false; their matching credential strings are still set to
			// empty, so those strings never read null.
			m_DOES_ACH = false;
			m_DOES_GIFT = false;
			m_ACH_USERNAME = "";
			m_ACH_PASSWORD = "";
			m_GIFT_USERNAME = "";
			m_GIFT_PASSWORD = "";
		}

		private MerchInfo m_MERCH_INFO;
		public MerchInfo MERCH_INFO
		{
			get { return m_MERCH_INFO; }
			// A null assignment replaces the whole object with a new default MerchInfo instead of
			// keeping the old one, so any values held in the previous instance are dropped.
			set {if(value == null) m_MERCH_INFO = new MerchInfo(); else { m_MERCH_INFO= value; }}
		}

		private string m_USERNAME;
		public string USERNAME
		{
			get { return m_USERNAME; }
			set {if(value == null) m_USERNAME = ""; else { m_USERNAME= value; }}
		}

		private string m_PASSWORD;
		public string PASSWORD
		{
			get { return m_PASSWORD; }
			set {if(value == null) m_PASSWORD = ""; else { m_PASSWORD= value; }}
		}

		private string m_INDUSTRY_CODE;
		public string INDUSTRY_CODE
		{
			get { return m_INDUSTRY_CODE; }
			set {if(value == null) m_INDUSTRY_CODE = ""; else { m_INDUSTRY_CODE= value; }}
		}

		private string m_TERMINAL_ID;
		public string TERMINAL_ID
		{
			get { return m_TERMINAL_ID; }
			set {if(value == null) m_TERMINAL_ID = ""; else { m_TERMINAL_ID= value; }}
		}

		private string m_MID;
		public string MID
		{
			get { return m_MID; }
			set {if(value == null) m_MID = ""; else { m_MID= value; }}
		}

		/// <summary>
		/// The constructor skips this field and the two after it, so each returns null until its
		/// setter has run once.
		/// </summary>
		private string m_VCEMIDVIMC;
		public string VCEMIDVIMC
		{
			get { return m_VCEMIDVIMC; }
			set {if(value == null) m_VCEMIDVIMC = ""; else { m_VCEMIDVIMC= value; }}
		}

		private string m_VCEMIDDS;
		public string VCEMIDDS
		{
			get { return m_VCEMIDDS; }
			set {if(value == null) m_VCEMIDDS = ""; else { m_VCEMIDDS= value; }}
		}

		private string m_VCEMIDAE;
		public string VCEMIDAE
		{
			get { return m_VCEMIDAE; }
			set {if(value == null) m_VCEMIDAE = ""; else { m_VCEMIDAE= value; }}
		}

		private string m_BANK_ID;
		public string BANK_ID
		{
			get { return m_BANK_ID; }
			set {if(value == null) m_BANK_ID = ""; else { m_BANK_ID= value; }}
		}

		private bool m_DOES_ACH;
		public bool DOES_ACH
		{
			get { return m_DOES_ACH; }
			set {  m_DOES_ACH= value; }
		}

		private string m_ACH_USERNAME;
		public string ACH_USERNAME
		{
			get { return m_ACH_USERNAME; }
			set { if(value == null) m_ACH_USERNAME = ""; else { m_ACH_USERNAME = value; }}
		}

		private string m_ACH_PASSWORD;
		public string ACH_PASSWORD
		{
			get { return m_ACH_PASSWORD; }
			set { if(value == null) m_ACH_PASSWORD = ""; else { m_ACH_PASSWORD = value; }}
		}

		private bool m_DOES_GIFT;
		public bool DOES_GIFT
		{
			get { return m_DOES_GIFT; }
			set {  m_DOES_GIFT= value; }
		}

		private string m_GIFT_USERNAME;
		public string GIFT_USERNAME
		{
			get { return m_GIFT_USERNAME; }
			set { if(value == null) m_GIFT_USERNAME = ""; else { m_GIFT_USERNAME = value; }}
		}

		private string m_GIFT_PASSWORD;
		public string GIFT_PASSWORD
		{
			get { return m_GIFT_PASSWORD; }
			set { if(value == null) m_GIFT_PASSWORD = ""; else { m_GIFT_PASSWORD = value; }}
		}
	}
}
