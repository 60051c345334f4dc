/*
 * Builds a settlement request message with the same slot scheme as the debit class, with more
 * fields. Each setter stores "[tag]value", or an empty string for null or blank input, and copies
 * it into the ArrayList slot indexed by the tag. getSettleString joins the non-empty slots 0 to
 * 299 in tag order. The constructor creates the 300 slots and then runs clear, so every backing
 * field starts as an empty string, not null. setAuthResponse copies authorization results into a
 * subset of properties, getValue strips a tag prefix back off, and avsMsg, cvvMsg and ascMsg turn
 * short result codes into text.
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
    public class GenReqSettleCode
	{
		/// <summary>
		/// Backing fields hold the tagged form, such as "[1]ABC", or an empty string. After
		/// construction every one is "", because clear runs each setter with an empty value.
		/// </summary>
		private string m_ResponseCode = null;
		private string m_ApprovalCode = null;
		private string m_ResponseMessage = null;
		private string m_LocalTranDate = null;
		private string m_LocalTranTime = null;
		private string m_MerchantNumber = null;
		private string m_CardHolderIDCode = null;
		private string m_UserMemo = null;
		private string m_AccountNumber = null;
		private string m_ExpirationDate = null;
		private string m_AccountDataSrc = null;
		private string m_TransactionCode = null;
		private string m_TransactionSeqNumber = null;
		private string m_ReturnedACI = null;
		private string m_AuthorizationSrcCode = null;
		private string m_TransactionAmount = null;
		private string m_AuthorizedAmount = null;
		private string m_TotalAuthorizedAmount = null;
		private string m_BatchNo = null;
		private string m_AVSResultCode = null;
		private string m_CVVResultCode = null;
		private string m_NetworkID = null;
		private string m_RetrievalReferenceNumber = null;
		private string m_TransactionID = null;
		private string m_ValidationCode = null;
		private string m_RequestedACI = null;
		private string m_MultiClearingSeqNo = null;
		private string m_MultiClearingSeqCnt = null;
		private string m_PurchaseID = null;
		private string m_ReimbursementAttr = null;
		private string m_RecordCnt = null;
		private string m_HashTotal = null;
		private string m_NetTotal = null;
		private string m_CardType = null;
		private string m_PTTxnCode = null;
		/// <summary>
		/// One slot per tag number: slot n holds tag n's text, and an empty string means the tag is
		/// left out of the message.
		/// </summary>
		private ArrayList strMsg = new ArrayList();

		/// <summary>
		/// Constructor
		/// </summary>
		public GenReqSettleCode()
		{
			// The slots must be created before clear runs. clear calls every setter, and each
			// setter writes by index into strMsg. In the reverse order, the first setter would
			// throw ArgumentOutOfRangeException on the empty list.
			strMsg.Clear();
			for (int i = 0; i < 300; i++)
			{
				strMsg.Add("");
			}

			clear();
		}

		private void clear()
		{
			// Each setter given "" stores "" and empties its slot. After this, all getters return
			// "" and getSettleString returns an empty string. It is private and called only from
			// the constructor.
			ResponseCode = "";
			ApprovalCode = "";
			ResponseMessage = "";
			LocalTranDate = "";
			LocalTranTime = "";
			MerchantNumber = "";
			CardHolderIDCode = "";
			UserMemo = "";
			AccountNumber = "";
			ExpirationDate = "";
			AccountDataSrc = "";
			TransactionCode = "";
			TransactionSeqNumber = "";
			ReturnedACI = "";
			AuthorizationSrcCode = "";
			TransactionAmount = "";
			AuthorizedAmount = "";
			TotalAuthorizedAmount = "";
			BatchNo = "";
			AVSResultCode = "";
			NetworkID = "";
			RetrievalReferenceNumber = "";
			TransactionID = "";
			ValidationCode = "";
			RequestedACI = "";
			MultiClearingSeqNo = "";
			MultiClearingSeqCnt = "";
			PurchaseID = "";
			ReimbursementAttr = "";
			RecordCnt = "";
			HashTotal = "";
			NetTotal = "";
			CardType = "";
			PTTxnCode = "";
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
			// Only indexes 0 to 299 are read, in order, so the output is sorted by tag. For
			// example, with MerchantNumber "123" and TransactionAmount "5.00", the result is
			// "[6]123[40]5.00".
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
			// A null or empty response returns -1 and changes no property. Any other input returns
			// 0, whether or not the lookups find their tags.
			if (authresp == null || authresp.Equals(""))
				return -1;

			/*
			 * Setting the values.
			 */
			ApprovalCode = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_AUTH_CODE);
			LocalTranDate = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_LOCAL_TRAN_DATE);
			LocalTranTime = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_LOCAL_TRAN_TIME);
			AVSResultCode = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_AVS_RESULT_CODE);
			// The CVV result tag "201" and the response message tag "2" are literals, while the
			// other tags come from GENReqSettle constants. Each result passes through its setter,
			// so a null or blank lookup clears that slot.
			CVVResultCode = MsgUtil.getCode(
				authresp, "201");
			ResponseMessage = MsgUtil.getCode(
				authresp, "2");
			ResponseCode = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_RESP_CODE);
			AuthorizationSrcCode = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_AUTH_SRC_CODE);
			NetworkID = MsgUtil.getCode(
				authresp, GENReqSettle.FCQ_S_NETWORK_ID);

			// Only the nine properties above are refreshed. Fields such as AccountNumber,
			// TransactionAmount and BatchNo keep their earlier values.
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

		public string getValue(string param)
		{
			// Returns the text after the first ']', so "[36]005" gives "005" and "[18]a]b" gives
			// "a]b". With no ']', IndexOf returns -1, the start index becomes 0 and the whole
			// string comes back. A null argument throws NullReferenceException.
			return param.Substring(param.IndexOf("]") + 1);
		}

		/// <summary>
		/// Replaces each apostrophe with a backquote and each '#' with a space, so "a'b#c" becomes
		/// "a`b c". A null argument throws. Setters do not call this.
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
				// The blank test trims, but the stored value is not trimmed. Every setter below
				// follows this pattern, and each getter returns the tagged form such as "[0]00",
				// not the raw input.
				if (value == null || value.Trim().Equals(""))
					m_ResponseCode = "";
				else
				{
					m_ResponseCode = "[0]" + value;
				}

				// The slot is written on both branches, so assigning a blank value removes the tag
				// from the message.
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
					m_MerchantNumber = "[6]" + value;
				}
				strMsg[6] = m_MerchantNumber;
			}
		}

		public string CardHolderIDCode
		{
			get
			{
				return m_CardHolderIDCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_CardHolderIDCode = "";
				else
				{
					// Tags 17 and 18 fall between MerchantNumber (6) and AccountNumber (30), so in
					// the output they appear after the merchant number and before the account
					// number.
					m_CardHolderIDCode = "[17]" + value;
				}
				strMsg[17] = m_CardHolderIDCode;
			}
		}

		public string UserMemo
		{
			get
			{
				return m_UserMemo;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_UserMemo = "";
				else
				{
					m_UserMemo = "[18]" + value;
				}
				strMsg[18] = m_UserMemo;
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
					// Spaces anywhere in the account number are removed before the tag is added.
					m_AccountNumber = "[30]" + value.Replace(" ", "").Trim();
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
					// The value is stored as given, with no padding or cutting to three characters
					// as the debit class does, so "7" becomes "[36]7".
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

		public string TransactionAmount
		{
			get
			{
				return m_TransactionAmount;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_TransactionAmount = "";
				else
				{
					m_TransactionAmount = "[40]" + value;
				}
				strMsg[40] = m_TransactionAmount;
			}
		}

		public string AuthorizedAmount
		{
			get
			{
				return m_AuthorizedAmount;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_AuthorizedAmount = "";
				else
				{
					// AuthorizedAmount (43) and TotalAuthorizedAmount (44) follow
					// TransactionAmount (40) in the output, whatever order they were set in.
					m_AuthorizedAmount = "[43]" + value;
				}
				strMsg[43] = m_AuthorizedAmount;
			}
		}

		public string TotalAuthorizedAmount
		{
			get
			{
				return m_TotalAuthorizedAmount;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_TotalAuthorizedAmount = "";
				else
				{
					m_TotalAuthorizedAmount = "[44]" + value;
				}
				strMsg[44] = m_TotalAuthorizedAmount;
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

		public string CVVResultCode
		{
			get
			{
				return m_CVVResultCode;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_CVVResultCode = "";
				else
				{
					// Tag 201 matches the literal lookup in setAuthResponse, so a CVV result found
					// in the response lands in this slot.
					m_CVVResultCode = "[201]" + value;
				}
				strMsg[201] = m_CVVResultCode;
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

		public string TransactionID
		{
			get
			{
				return m_TransactionID;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_TransactionID = "";
				else
				{
					m_TransactionID = "[80]" + value;
				}
				strMsg[80] = m_TransactionID;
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

		public string RequestedACI
		{
			get
			{
				return m_RequestedACI;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_RequestedACI = "";
				else
				{
					m_RequestedACI = "[85]" + value;
					strMsg[85] = m_RequestedACI;
				}

				strMsg[85] = m_RequestedACI;
			}
		}

		public string MultiClearingSeqNo
		{
			get
			{
				return m_MultiClearingSeqNo;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_MultiClearingSeqNo = "";
				else
				{
					// Tags 90 and 91 are adjacent slots, so the sequence number is always emitted
					// directly before the count when both are set and slots 90 and 91 have nothing
					// between them.
					m_MultiClearingSeqNo = "[90]" + value;
				}
				strMsg[90] = m_MultiClearingSeqNo;
			}
		}

		public string MultiClearingSeqCnt
		{
			get
			{
				return m_MultiClearingSeqCnt;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_MultiClearingSeqCnt = "";
				else
				{
					m_MultiClearingSeqCnt = "[91]" + value;
				}
				strMsg[91] = m_MultiClearingSeqCnt;
			}
		}

		public string PurchaseID
		{
			get
			{
				return m_PurchaseID;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_PurchaseID = "";
				else
				{
					m_PurchaseID = "[111]" + value;
					strMsg.Add(m_PurchaseID);
				}

				strMsg[111] = m_PurchaseID;
			}
		}

		public string ReimbursementAttr
		{
			get
			{
				return m_ReimbursementAttr;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_ReimbursementAttr = "";
				else
				{
					m_ReimbursementAttr = "[130]" + value;
				}
				strMsg[130] = m_ReimbursementAttr;
			}
		}

		public string RecordCnt
		{
			get
			{
				return m_RecordCnt;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_RecordCnt = "";
				else
				{
					// RecordCnt (147), HashTotal (148) and NetTotal (150) come after every tag
					// below 147 in the output, regardless of when they are set.
					m_RecordCnt = "[147]" + value;
				}
				strMsg[147] = m_RecordCnt;
			}
		}

		public string HashTotal
		{
			get
			{
				return m_HashTotal;
			}
			set
			{
				if (value == null || value.Trim().Equals(""))
					m_HashTotal = "";
				else
				{
					m_HashTotal = "[148]" + value;
				}
				strMsg[148] = m_HashTotal;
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
					// Tag 220 is the highest slot this class writes directly, so PTTxnCode is the
					// last segment whenever it is set.
					m_PTTxnCode = "[220]" + value;
				}
				strMsg[220] = m_PTTxnCode;
			}
		}

		/// <summary>
		/// AVS Code description
		/// </summary>
		public string avsMsg(string avs)
		{
			// Starts from the fallback text, and only the listed codes replace it. Matching is
			// exact and case-sensitive, so "y", "Y " and null all return "Unknown AVS Code". "X"
			// has its own case but also keeps the fallback.
			string avsmsg = "Unknown AVS Code";
			switch (avs)
			{
				case "Y":
					avsmsg = "Address and zipcode match";
					break;

				case "N":
					avsmsg = "Neither address nor zipcode match.";
					break;

				case "A":
					avsmsg = "Address matches, zipcode does not.";
					break;

				case "R":
					avsmsg = "Authorization system unavailable.";
					break;

				case "U":
					avsmsg = "AVS info not provided.";
					break;

				case "Z":
					avsmsg = "Zipcode matches, address does not.";
					break;

				case "W":
					avsmsg = "9 digit zip match, address does not.";
					break;

				case "T":
					avsmsg = "9 digit zip match, address does not.";
					break;

				case "B":
					avsmsg = "Address matches, zipcode does not.";
					break;

				case "X":
					break;

				default:
					break;

			}
			return avsmsg;
		}

		/// <summary>
		/// CVV Code (value=052,Local Auth Request response) description
		/// </summary>
		public string cvvMsg(string cvv)
		{
			// The empty string is a real case here and returns "No CVV provided.". Null matches no
			// case and keeps "Unknown CVV Code". Both "M" and "Y" report a match.
			string cvvmsg = "Unknown CVV Code";
			switch (cvv)
			{
				case "":
					cvvmsg = "No CVV provided.";
					break;

				case "M":
					cvvmsg = "Matches.";
					break;

				case "Y":
					cvvmsg = "Matches.";
					break;

				case "N":
					cvvmsg = "Does not match.";
					break;

				case "P":
					cvvmsg = "Not processed.";
					break;

				case "S":
					cvvmsg = "Should have been present.";
					break;

				case "U":
					cvvmsg = "Issuer unable to process request.";
					break;

			}
			return cvvmsg;
		}

		public string ascMsg(string asc)
		{
			// Codes are matched exactly: digits "0" to "9" plus "D", "E" and "T". Any other input,
			// including null or lowercase letters, returns the initial text unchanged.
			string ascMsg = "Unknown CVV Code";
			switch (asc)
			{
				case "0":
					ascMsg = "Advise of Exception File chante intiated by Account Tracking Service.";
					break;
				case "1":
					ascMsg = "Response provided by STIP request timed out.";
					break;
				case "2":
					ascMsg = "Response provided by STIP transaction amount below LCS issuer limit.";
					break;
				case "3":
					ascMsg = "Response provided by STIP issuer center is in Suppress Inquires.";
					break;
				case "4":
					ascMsg = "Response provided by STIP issuer center is not available for processing.";
					break;
				case "5":
					ascMsg = "Response provided by issuer center.";
					break;
				case "6":
					ascMsg = "Offline approval. {PS device generated.";
					break;
				case "7":
					ascMsg = "Acquirer Approval Base 1 unavailable";
					break;
				case "8":
					ascMsg = "Acquirer Approval Referral.";
					break;
				case "9":
					ascMsg = "No Authorization source code non-authorized transactions.";
					break;
				case "D":
					ascMsg = "Referral: Authorization Code manually entered.";
					break;
				case "E":
					ascMsg = "Offline Approval: Authorization Code manually entered.";
					break;
				case "T":
					ascMsg = "Advice of a Telecode file change intiatated by the VisaPhone Issuer direct service.";
					break;
			}
			return ascMsg;
		}

	}

}
