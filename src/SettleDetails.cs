/*
 * Carries a settlement's batch number, sequence number, authorization message and response, and
 * amount, all as strings for COM clients. The constructor calls clear(), which sends empty strings
 * through the setters, so no property reads null.
 */
namespace ValviVex
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SettleDetails
	{
		public SettleDetails()
		{
			clear();
		}

		/// <summary>
		/// Assigns through the properties rather than the fields; it is private and runs only from
		/// the constructor.
		/// </summary>
		private void clear()
		{
			BATCH_NO = "";
			SEQ_NO = "";
			AUTH_MSG = "";
			AUTH_RESP = "";
			AMOUNT = "";
		}

		private string m_BATCH_NO;
		public string BATCH_NO
		{
			get { return m_BATCH_NO; }
			set {if(value == null) m_BATCH_NO = ""; else { m_BATCH_NO= value; }}
		}

		private string m_SEQ_NO;
		public string SEQ_NO
		{
			get { return m_SEQ_NO; }
			set {if(value == null) m_SEQ_NO= ""; else { m_SEQ_NO= value; }}
		}

		private string m_AUTH_MSG;
		public string AUTH_MSG
		{
			get { return m_AUTH_MSG; }
			set {if(value == null) m_AUTH_MSG = ""; else { m_AUTH_MSG= value; }}
		}

		private string m_AUTH_RESP;
		public string AUTH_RESP
		{
			get { return m_AUTH_RESP; }
			set {if(value == null) m_AUTH_RESP = ""; else { m_AUTH_RESP= value; }}
		}

		private string m_AMOUNT;
		public string AMOUNT
		{
			get { return m_AMOUNT; }
			set {if(value == null) m_AMOUNT = ""; else { m_AMOUNT= value; }}
		}
	}
}
