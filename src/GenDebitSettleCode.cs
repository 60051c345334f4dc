/*
 * Builds a settlement message by putting tagged values into a fixed list of 300 slots and then
 * joining the slots that are not empty. Each property setter turns its value into "[tag]value", or
 * into an empty string when the value is null or blank. It stores that in its backing field and
 * writes it to the slot whose index equals the tag. setAuthResponse fills several of these
 * properties from an authorization response through MsgUtil.getCode. getSettleString then joins
 * slots 0 to 299 in index order, so the output order follows tag numbers, not the order in which
 * properties were set.
 */
using System;
using System.Collections;

using ValviVex.evnerix.gen;
using ValviVex.evnerix.util;
namespace ValviVex
{
	/// <summary>
	/// This is an example using the ZALVATIA GEN library's GENReqSettle module to
	/// attach the Settlements Request message segments.
	/// </summary>
	/// 
	[System.Runtime.InteropServices.ClassInterface(
		 System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class GenDebitSettleCode
	{
		/// <summary>
		/// Backing fields hold the tagged form, such as "[0]00", or an empty string after a blank
		/// value. The constructor does not assign them, so each stays null until its property is
		/// first set, and its getter returns null until then.
		/// </summary>
		private string m_ResponseCode = null;
		private string m_ApprovalCode = null;
		private string m_ResponseMessage = null;
		private string m_LocalTranDate = null;
		private string m_LocalTranTime = null;
		private string m_MerchantNumber = null;
		private string m_AccountNumber = null;
		private string m_ExpirationDate = null;
		private string m_AccountDataSrc = null;
		private string m_TransactionCode = null;
		private string m_TransactionSeqNumber = null;
		private string m_ReturnedACI = null;
		private string m_AuthorizationSrcCode = null;
		private string m_Amount = null;
		private string m_BatchNo = null;
		private string m_AVSResultCode = null;
		private string m_NetworkID = null;
		private string m_RetrievalReferenceNumber = null;
		private string m_TraceNo = null;
		private string m_ValidationCode = null;
		private string m_NetTotal = null;
		private string m_CardType = null;
		private string m_PTTxnCode = null;
		private string m_CashBack = null;
		private string m_Surcharge = null;

		/// <summary>
		/// One slot per tag number: a setter writes slot n for tag n, and getSettleString reads
		/// indexes 0 through 299. Empty strings mark unused slots.
		/// </summary>
		private ArrayList strMsg = new ArrayList();

		/// <summary>
		/// Constructor
		/// </summary>
		public GenDebitSettleCode()
		{
			// Clear has nothing to remove from the new list. The loop then creates the 300 slots
			// that every setter indexes into. ArrayList indexing at or past Count throws
			// ArgumentOutOfRangeException, so these slots must exist before any property is set.
			strMsg.Clear();
			for (int i = 0; i < 300; i++)
			{
				strMsg.Add("");
			}
		}

		/// <summary>
		/// Returns the Gen message string for Sale Settle
		/// </summary>
		/// <returns>Message string</returns>
		public string getSettleString()
		{
			/*
			 * Using the strMsg list to construct the Gen message string.
			 */
			string SettleString = "";
			// Slots are read in index order and empty ones are skipped, so tags come out sorted by
			// number. For example, with ResponseCode "00" and BatchNo "12" set, the result is
			// "[0]00[53]12". With nothing set, the result is an empty string.
			for (int i = 0; i < 300; i++)
			{
				if (!strMsg[i].Equals(""))
					SettleString += strMsg[i];
			}
			return SettleString;
		}

		/// <summary>
		/// Setting the Gen variables with information from auth string response.
		/// </summary>
		/// <param name="authresp"></param>
		/// <returns></returns>
		public int setAuthResponse(string authresp)
		{
			int iret = 0;
			// A null or empty response returns -1 and leaves every property unchanged. Any other
			// input returns 0, whatever the individual lookups find.
			if (authresp == null || authresp.Equals(""))
				return -1;

			/*
			 * Setting the values.
			 */
			ApprovalCode = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_AUTH_CODE);
			// Tag "2" is passed as a literal, not as a GENReqSettle constant. Each lookup result
			// goes through its property setter, so a null or blank result clears that slot instead
			// of keeping an earlier value.
			ResponseMessage = MsgUtil.getCode(
				authresp, "2");
			BatchNo = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_BATCH_NUM);
			ResponseCode = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_RESP_CODE);
			CardType = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_CARD_TYPE);
			AuthorizationSrcCode = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_AUTH_SRC_CODE);
			NetworkID = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_NETWORK_ID);
			TraceNo = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_TRACE_NO);
			Surcharge = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_SURCHARGE);
			RetrievalReferenceNumber = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_RETRIEVED_REF_NUM);

			// Properties not assigned above, such as Amount or MerchantNumber, keep whatever was
			// set before this call.
			return iret;
		}

		/// <summary>
		/// Returns the tag number in a result of getCodeValue method
		/// </summary>
		/// <param name="String msg">The result of getCodeValue method</param>
		/// <returns>The tag number</returns>
		public string getCode(string msg)
		{
			// Passes the string straight to MsgUtil.getCodeValue. Nothing in this class calls it.
			return MsgUtil.getCodeValue(msg);
		}

		/// <summary>
		/// Replaces each apostrophe with a backquote and each '#' with a space, so "a'b#c" becomes
		/// "a`b c". A null argument throws NullReferenceException. No setter calls this, so callers
		/// must apply it themselves before setting a value.
		/// </summary>
		public string cleanse(string param)
		{
			string newStr = param.Replace("'", "`");
			newStr = newStr.Replace("#", " ");
			return newStr;
		}

		public string ResponseCode
		{
			get
			{
				return m_ResponseCode;
			}
			set
			{
				// The blank test trims, but the stored value is not trimmed: " 00" becomes "[0]
				// 00". Every setter below follows this pattern, and every getter returns the
				// tagged form, not the raw value.
				if (value == null || value.Trim().Equals(""))
					m_ResponseCode = "";
				else
				{
					m_ResponseCode = "[0]" + value;
				}

				// The slot is written on both branches, so setting a blank value also removes this
				// tag from the settle string.
				strMsg[0] = m_ResponseCode;
			}
		}

		public string ApprovalCode
		{
			get
			{
				return m_ApprovalCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_ApprovalCode = "";
				else
				{
					m_ApprovalCode = "[1]" + value;
				}
				strMsg[1] = m_ApprovalCode;
			}
		}

		public string ResponseMessage
		{
			get
			{
				return m_ResponseMessage;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_ResponseMessage = "";
				else
				{
					m_ResponseMessage = "[2]" + value;
				}
				strMsg[2] = m_ResponseMessage;
			}
		}

		public string LocalTranDate
		{
			get
			{
				return m_LocalTranDate;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_LocalTranDate = "";
				else
				{
					m_LocalTranDate = "[3]" + value;
				}
				strMsg[3] = m_LocalTranDate;
			}
		}

		public string LocalTranTime
		{
			get
			{
				return m_LocalTranTime;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_LocalTranTime = "";
				else
				{
					m_LocalTranTime = "[4]" + value;
				}
				strMsg[4] = m_LocalTranTime;
			}
		}

		public string MerchantNumber
		{
			get
			{
				return m_MerchantNumber;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_MerchantNumber = "";
				else
				{
					// Tag 6 goes into slot 6. No setter writes slot 5, so it stays empty and never
					// appears in the output.
					m_MerchantNumber = "[6]" + value;
				}
				strMsg[6] = m_MerchantNumber;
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
				if (value == null || value.Trim().Equals(""))
					m_AccountNumber = "";
				else
				{
					// Spaces are not removed here, unlike the sale class.
					m_AccountNumber = "[30]" + value;
				}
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
				if (value == null || value.Trim().Equals(""))
					m_ExpirationDate = "";
				else
				{
					m_ExpirationDate = "[31]" + value;
				}
				strMsg[31] = m_ExpirationDate;
			}
		}

		public string AccountDataSrc
		{
			get
			{
				return m_AccountDataSrc;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_AccountDataSrc = "";
				else
				{
					m_AccountDataSrc = "[34]" + value;
				}
				strMsg[34] = m_AccountDataSrc;
			}
		}

		public string TransactionCode
		{
			get
			{
				return m_TransactionCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_TransactionCode = "";
				else
				{
					m_TransactionCode = "[35]" + value;
				}
				strMsg[35] = m_TransactionCode;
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
				if (value == null || value.Trim().Equals(""))
					m_TransactionSeqNumber = "";
				else
				{
					/* Total length has to be 3.
					 * Pad with zero if length less than 3, else
					 * get the right most 3 if len is greater than 3.
					 */
					if (value.Length < 3)
						value = value.PadLeft(3, '0');
					// For example, "7" is padded to "007", "12345" keeps its rightmost three
					// characters "345", and a three-character value passes unchanged. Length
					// counts raw characters, so any spaces inside the value are kept and counted.
					if (value.Length > 3)
						value = value.Substring(value.Length - 3);

					m_TransactionSeqNumber = "[36]" + value;
				}
				strMsg[36] = m_TransactionSeqNumber;
			}
		}

		public string ReturnedACI
		{
			get
			{
				return m_ReturnedACI;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_ReturnedACI = "";
				else
				{
					m_ReturnedACI = "[38]" + value;
				}
				strMsg[38] = m_ReturnedACI;
			}
		}

		public string AuthorizationSrcCode
		{
			get
			{
				return m_AuthorizationSrcCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_AuthorizationSrcCode = "";
				else
				{
					m_AuthorizationSrcCode = "[39]" + value;
				}
				strMsg[39] = m_AuthorizationSrcCode;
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
				if (value == null || value.Trim().Equals(""))
					m_Amount = "";
				else
				{
					m_Amount = "[40]" + value;
				}
				strMsg[40] = m_Amount;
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
				if (value == null || value.Trim().Equals(""))
					m_BatchNo = "";
				else
				{
					m_BatchNo = "[53]" + value;
				}
				// BatchNo is one of the fields that setAuthResponse refreshes, so a later call
				// with a response that lacks this tag can clear it.
				strMsg[53] = m_BatchNo;
			}
		}

		public string AVSResultCode
		{
			get
			{
				return m_AVSResultCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_AVSResultCode = "";
				else
				{
					m_AVSResultCode = "[75]" + value;
				}
				strMsg[75] = m_AVSResultCode;
			}
		}

		public string NetworkID
		{
			get
			{
				return m_NetworkID;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_NetworkID = "";
				else
				{
					m_NetworkID = "[76]" + value;
				}
				strMsg[76] = m_NetworkID;
			}
		}

		public string RetrievalReferenceNumber
		{
			get
			{
				return m_RetrievalReferenceNumber;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_RetrievalReferenceNumber = "";
				else
				{
					m_RetrievalReferenceNumber = "[79]" + value;
				}
				strMsg[79] = m_RetrievalReferenceNumber;
			}
		}

		public string TraceNo
		{
			get
			{
				return m_TraceNo;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_TraceNo = "";
				else
				{
					// TraceNo uses tag 252, CashBack 253 and Surcharge 254. These are the highest
					// slots written, still inside the 300 the list holds, so they come last in the
					// settle string.
					m_TraceNo = "[252]" + value;
				}
				strMsg[252] = m_TraceNo;
			}
		}

		public string ValidationCode
		{
			get
			{
				return m_ValidationCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_ValidationCode = "";
				else
				{
					m_ValidationCode = "[81]" + value;
				}
				strMsg[81] = m_ValidationCode;
			}
		}

		public string NetTotal
		{
			get
			{
				return m_NetTotal;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_NetTotal = "";
				else
				{
					m_NetTotal = "[150]" + value;
				}
				strMsg[150] = m_NetTotal;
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
				if (value == null || value.Trim().Equals(""))
					m_CardType = "";
				else
				{
					m_CardType = "[202]" + value;
				}
				strMsg[202] = m_CardType;
			}
		}

		public string PTTxnCode
		{
			get
			{
				return m_PTTxnCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_PTTxnCode = "";
				else
				{
					m_PTTxnCode = "[220]" + value;
				}
				strMsg[220] = m_PTTxnCode;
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
				if (value == null || value.Trim().Equals(""))
					m_CashBack = "";
				else
				{
					m_CashBack = "[253]" + value;
				}
				strMsg[253] = m_CashBack;
			}
		}

		public string Surcharge
		{
			get
			{
				return m_Surcharge;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_Surcharge = "";
				else
				{
					m_Surcharge = "[254]" + value;
				}
				strMsg[254] = m_Surcharge;
			}
		}


	}

}
