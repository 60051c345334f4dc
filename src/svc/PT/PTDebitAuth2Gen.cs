/*
 * Turns a fixed-width PT Debit authorization reply into a GEN response string. The constructor
 * walks the reply bytes in order through MsgUtil, keeping each field in an instance member, and
 * logs each field, with a description for some codes. ToString then merges those members with
 * values echoed from the GEN request and the header passed in, so it must run after construction.
 * If parsing stops early, the error is logged and not thrown, and members not yet read keep their
 * initial values. createErrMsg is static and builds a separate error string without any parsed
 * data.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ValviVex.evnerix.gen;
using ValviVex.lanlarix;
using ValviVex.evnerix.util;
using ValviVex.tlog;
namespace ValviVex.svc.PT
{
	/// <summary> The PTDebitAuth2Gen class is used to map the authorization response
	/// returned from the autherization server for PT Debit to a CCM GEN
	/// response message. The format of the response message is defined
	/// as a GEN message in the EvneRix specification, section 13.15.
	/// </summary>
	/// <seealso cref="ASDebitAuth2Gen">
	/// </seealso>
	[ComVisible(false)]
	public class PTDebitAuth2Gen
	{
		/// <summary> Returns the GEN response message</summary>
		/// <returns> the GEN response message
		/// </returns>
		override public System.String ToString()
		{
			System.String date = null;
			System.String time = null;
			// Stays '0' unless request field 34 holds exactly two characters.
			sbyte cardType_A = (sbyte) ('0');
			sbyte rejectRsn = (sbyte) ('0');
			System.String pnCode = "000000000000";
			// Field 35 and the sequence number are copied from the request and echoed back
			// unchanged.
			System.String tripLegNum = greq.getField("35");
			System.String returnCode = "0";
			System.String tranSubtypeCode = "0";
			System.String origSeqNbr = greq.getField(GENResponse.FCR_A_SEQ_NUM);
			
			System.String cardName = greq.getField("34");
			// Only the second character of a two-character value goes to map_PT_EDS_V_ADS, and the
			// first character of its result becomes field 34; a null value or one of any other
			// length leaves '0'.
			if ((System.Object) cardName != null && cardName.Length == 2)
			{
				System.String s = ValviVex.svc.PT.PTUtils.map_PT_EDS_V_ADS(SupportClass.ToSByteArray(SupportClass.ToByteArray(cardName))[1]);
				cardType_A = SupportClass.ToSByteArray(SupportClass.ToByteArray(s))[0];
			}
			// The date is built by appending UDateTime.YYs to UDateTime.MMDD; the time comes from
			// UDateTime.HH24MMSS.
			date = UDateTime.MMDD + UDateTime.YYs;
			time = UDateTime.HH24MMSS;
			// GEN response header
			GENResponse response = new GENResponse(ghdr);
			// A host error whose auth/error code is in the net-connect list yields the header, with
			// transaction type '1' and the modem communication error code, and only fields 0 to 2.
			// Any other 'E' reply falls through and is formatted like a decline.
			if (m_bActionCode == 'E')
			{
				// The six-character code is trimmed before the lookup, so a padded "506   "
				// matches "506". The null check covers a reply that ended before the Auth/Error
				// Code was read.
				if (m_sApprovalCode != null && isNetConnError(m_sApprovalCode.Trim()))
				{
					// This changes the GENHeader object given to the constructor, so the caller's
					// header also carries transaction type '1' and the modem error code
					// afterwards.
					ghdr.set_txnType('1');
					ghdr.set_responseCode(GENHeader.RM_TXN_CODE_MODEM_COMM_ERROR);
					response.setField("0", m_sRespCode);
					response.setField("1", m_sApprovalCode.Trim());
					response.setField("2", m_sRespText);
					return response.ToString();
				}
			}
			// Field 0 holds "00" when the action code was 'A', and "PO" for any other action code.
			response.setField("0", m_sRespCode);
			response.setField("53", m_sBatchNo);
			response.setField("79", pnCode);
			response.setField(GENResponse.FCR_A_SEQ_NUM, origSeqNbr);
			response.setField("2", m_sRespText);
			response.setField("202", m_sCardType);
			response.setField("252", m_sTraceNo);
			response.setField("76", m_sAuthNetworkID);
			// If parsing stopped before the Authorization Source byte, this sends the initial 0x30
			// ('0').
			response.setField("39", m_bAuthSourceCode);
            // Unlike the net-connect branch, the approval code goes out untrimmed here.
            response.setField("1", m_sApprovalCode);
			response.setField("254", m_sSurcharge);
			response.setField("3", date);
			response.setField("4", time);
			response.setField("34", cardType_A);
			response.setField("35", tripLegNum);
			// The return code and transaction subtype are always the constant "0" on this path.
			response.setField("80", returnCode);
			response.setField("81", tranSubtypeCode);
			return response.ToString();
		}
		/// <summary> Constructs a PTDebitAuth2Gen object</summary>
		public PTDebitAuth2Gen(byte[] authMsg, GENHeader ghdr, GENRequest greq, ValviVex.tlog.TLog tlog)
		{
			// Import the raw bytes as a byte stream
			MemoryStream bais = new MemoryStream(authMsg);
			// The reader shares the log passed in; every field below is read from the same stream
			// in strict order, so a change to one width shifts every later field.
			MsgUtil msgUtil = new MsgUtil(tlog);
			this.ghdr = ghdr;
			this.greq = greq;
			this.tlog = tlog;
			// All parsing trace lines use debug level 3.
			int dbgl = 3;
			// Holds the name of the field being read, so the catch below can name the field where
			// parsing failed.
			System.String fld = "";
			try
			{
				tlog.debug(">> (PT) -- Response message --", dbgl);
				// STX
				fld = "STX";
				tlog.debug("- 1 " + fld + " Pic X (1) v 02h", dbgl);
				// The STX byte is consumed without a value check, unlike the FS and ETX bytes
				// below.
				msgUtil.readByte(bais);
				// Action Code
				fld = "Action Code";
				tlog.debug("- 2 " + fld + " Pic X (1) v ", dbgl);
				// Only 'A' counts as approved; 'E' and any other byte give response code "PO".
				m_bActionCode = msgUtil.readByte(bais);
				extDbgInfo(fld, m_bActionCode, dbgl);
				if (m_bActionCode == 'A')
					m_sRespCode = "00";
				else
					m_sRespCode = "PO";
				// Address Verification Response Code
				fld = "Address Verification Response Code";
				tlog.debug("- 3 " + fld + " Pic X (1) v", dbgl);
				m_bAVSRespCode = msgUtil.readByte(bais);
				extDbgInfo(fld, m_bAVSRespCode, dbgl);
				// Auth/Error Code
				fld = "Auth/Error Code";
				tlog.debug("- 4 " + fld + " Pic X (6) v Authorization Code.", dbgl);
				// Six characters; ToString trims this value only when it checks it against the
				// net-connect list.
				m_sApprovalCode = msgUtil.readString(bais, 6);
				extDbgInfo(fld, m_sApprovalCode, dbgl);
				// Batch Number
				fld = "Batch Number";
				tlog.debug("- 5 " + fld + " Pic 9 (6) v The Host sends back all zeros.", dbgl);
				// Passed through to GEN field 53 as received.
				m_sBatchNo = msgUtil.readString(bais, 6);
				// not used for debit
				// Retrieval Reference Number
				fld = "Retrieval Reference Number";
				tlog.debug("- 6 " + fld + " Pic 9 (8) v 00000000", dbgl);
				// Kept in a member but not used by ToString.
				m_sRetrievalRefNo = msgUtil.readString(bais, 8);
				// ignored
				// Sequence Number
				fld = "Sequence Number";
				tlog.debug("- 7 " + fld + " Pic 9 (6) v", dbgl);
				// Read only to move the stream forward; ToString echoes the request's sequence
				// number instead.
				msgUtil.readString(bais, 6);
				// Response Message
				fld = "Response Message";
				tlog.debug("- 8 " + fld + " Pic X (32) v Approval/Decline/Error", dbgl);
				m_sRespText = msgUtil.readString(bais, 32);
				extDbgInfo(fld, m_sRespText, dbgl);
				// Card Type
				fld = "Card Type";
				tlog.debug("- 9 " + fld + " Pic X (2) v Should be DB for Debit", dbgl);
				m_sCardType = msgUtil.readString(bais, 2);
				// FS
				fld = "FS";
				tlog.debug("- 10 " + fld + " Pic X (1) v 1Ch", dbgl);
				// With fixed widths, this first FS sits at byte offset 63: STX 1 + action 1 + AVS
				// 1 + auth 6 + batch 6 + retrieval 8 + sequence 6 + message 32 + card type 2.
				msgUtil.checkByte(bais, (sbyte) (0x1C));
				// Trace Number
				fld = "Trace Number";
				tlog.debug("- 11 " + fld + " Pic X (8) v Trace Number", dbgl);
				m_sTraceNo = msgUtil.readString(bais, 8);
				extDbgInfo(fld, m_sTraceNo, dbgl);
				// FS
				fld = "FS";
				tlog.debug("- 12 " + fld + " Pic X (1) v 1Ch", dbgl);
				// The second FS follows the 8-character trace number, at offset 72.
				msgUtil.checkByte(bais, (sbyte) (0x1C));
				// Authorizing Network ID
				fld = "Authorizing Network ID";
				tlog.debug("- 13 " + fld + " Pic 9 (2) v", dbgl);
				// The string overload of extDbgInfo adds a network name to the log only for the
				// listed two-digit codes.
				m_sAuthNetworkID = msgUtil.readString(bais, 2);
				extDbgInfo(fld, m_sAuthNetworkID, dbgl);
				// Authorization Source
				fld = "Authorization Source";
				tlog.debug("- 14 " + fld + " Pic X (1) v", dbgl);
				m_bAuthSourceCode = msgUtil.readByte(bais);
				extDbgInfo(fld, m_bAuthSourceCode, dbgl);
				// Surcharge Fee
				fld = "Surcharge Fee";
				tlog.debug("- 15 " + fld + " Pic X (8) v", dbgl);
				m_sSurcharge = msgUtil.readString(bais, 8);
				extDbgInfo(fld, m_sSurcharge, dbgl);
				// FS
				fld = "FS";
				tlog.debug("- 16 " + fld + " Pic X (1) v 1Ch", dbgl);
				// Network ID 2 + source 1 + surcharge 8 place this third FS at offset 84.
				msgUtil.checkByte(bais, (sbyte) (0x1C));
				// Additional Data - ignored
				fld = "Additional Data - ignored";
				tlog.debug("- 17 " + fld + " Pic X (16) v", dbgl);
				// Kept in a member but not placed in the GEN response.
				m_sAdditionalData = msgUtil.readString(bais, 16);
				extDbgInfo(fld, m_sAdditionalData, dbgl);
				// FS
				fld = "FS";
				tlog.debug("- 18 " + fld + " Pic X (1) v 1Ch", dbgl);
				msgUtil.checkByte(bais, (sbyte) (0x1C));
				// ETX
				fld = "ETX";
				tlog.debug("- 19 " + fld + " Pic X (1) v 03h", dbgl);
				// ETX follows the fourth FS at offset 101, so a complete reply is 103 bytes,
				// offsets 0 to 102.
				msgUtil.checkByte(bais, (sbyte) (0x03));
			}
			catch (System.IO.EndOfStreamException)
			{
				// A reply shorter than the layout ends here. Members not yet read keep their
				// initial values, and the object is still built, so ToString may send nulls or
				// defaults.
				tlog.debug(">> EOF", dbgl);
			}
			catch (System.Exception)
			{
				// Any other failure, such as a separator check that throws, is logged with the
				// field name and not rethrown; members read before the failure keep their values.
				tlog.error(">> Error extracting response data, field: '" + fld + "'.");
			}
		}
		
		/// <summary> Returns a GEN error message</summary>
		/// <param name="sc">the response code
		/// </param>
		/// <returns> a GEN error message
		/// </returns>
		public static System.String createErrMsg(int sc)
		{
			// The result is built as STX, "E ", the code, three spaces, a fixed 20-digit run, the
			// text, the code again, spaces and "ZZ", two FS, "005", two FS, and a trailing digit
			// 0. The code is added as plain decimal digits with no padding, so the length changes
			// with its digit count: sc = 7 adds one character in each of the two places, and sc =
			// 512 adds three.
			System.String rv;
			/* To get the message length:
			* 1 for STX + 2 for 'E ' + 3 'x99' for message length
			* + 103 GEN message (80 + 19 'x99') - STX/ETX
			* + 1 for ETX
			*/
			// ERR msg format
			/*  1 BINARY STX
			* E  ASCII
			* x99 message length
			* 3 blanks
			* x99 request code
			*
			* header {
			*  x99 message length (again)
			*  8 TRIPGUID
			*  10 cashier/operator ID
			*  6 department
			*  8 message ID (0000000-9999999)
			*  x99 return code
			*  19 blanks
			* } end header
			*  NETCONNECT ERROR
			*/
			rv = ((char) 0x02) + "E " + sc + "   " + "00000000000000000001" + "NETCONNECT ERROR" + sc + "             ZZ" + ((char) 0x1C) + ((char) 0x1C) + "005" + ((char) 0x1C) + ((char) 0x1C) + 0;
			return rv;
		}
		
		/// <summary>
		/// Matches exact strings only: 506, 507 and 509 to 519. For example, "512" gives true,
		/// while "508" and an untrimmed " 512" give false. A null argument would throw, which is
		/// why ToString checks for null first.
		/// </summary>
		public virtual bool isNetConnError(System.String sRespCode)
		{
			if (sRespCode.Equals("506") || sRespCode.Equals("507") || sRespCode.Equals("509") || sRespCode.Equals("510") || sRespCode.Equals("511") || sRespCode.Equals("512") || sRespCode.Equals("513") || sRespCode.Equals("514") || sRespCode.Equals("515") || sRespCode.Equals("516") || sRespCode.Equals("517") || sRespCode.Equals("518") || sRespCode.Equals("519"))
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Logs a one-byte field as a one-character string with a description, but only for the
		/// Action Code, Authorization Source and Address Verification fields and the values listed.
		/// Any other field or value gets no line at all, not even the raw value.
		/// </summary>
		private void  extDbgInfo(System.String fieldName, sbyte bData, int dbgl)
		{
			sbyte[] _bData = new sbyte[1];
			_bData[0] = bData;
			// The byte goes through the SupportClass conversions to give a one-character string
			// for the log text.
			System.String sData = new System.String(SupportClass.ToCharArray(SupportClass.ToByteArray(_bData)));
			if (fieldName.Equals("Action Code"))
			{
				// Only 'A' and 'E' are described; an action code of any other byte is still
				// treated as a decline by the constructor, but nothing is logged for it here.
				if (bData == 'A')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Approved", dbgl);
				}
				if (bData == 'E')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Error", dbgl);
				}
			}
			// One description per listed source code; 'D', 'E' and 'T' are the only letters
			// handled.
			if (fieldName.Equals("Authorization Source"))
			{
				if (bData == '0')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Advise of Exception File change initiated by Account Tracking Service", dbgl);
				}
				if (bData == '1')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Response provided by STIP (Stand - In Processor): request timed out by Switch (Assured Transaction Response).", dbgl);
				}
				if (bData == '2')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Response provided by STIP: transaction amount below LCS issuer limit (with or without AVS, AVS only, or telecode verification only.", dbgl);
				}
				if (bData == '3')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Response provided by STIP: issuer center is in Suppress Inquires (SI) Mode.", dbgl);
				}
				if (bData == '4')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Response provided by STIP: issuer center is not available for processing (for reasons other than SI mode).", dbgl);
				}
				if (bData == '5')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Response provided by issuer center: Auth only, auth and AVS or AVS only.", dbgl);
				}
				if (bData == '6')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Off line approval: POS device generated.", dbgl);
				}
				if (bData == '7')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Acquirer Approval: Base 1 unavailable.", dbgl);
				}
				if (bData == '8')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Acquirer Approval: Referral", dbgl);
				}
				if (bData == '9')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - No authorization source code; non-authorized transactions.", dbgl);
				}
				if (bData == 'D')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Referral: Authorization Code manually entered.", dbgl);
				}
				if (bData == 'E')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Offline Approval: Authorization Code manually entered.", dbgl);
				}
				if (bData == 'T')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Advice of a Telecode File change initiated by the VisaPhone Issuer Direct Service.", dbgl);
				}
			}
			// The text after each description holds pipe-separated +/- marks, logged exactly as
			// written.
			if (fieldName.Equals("Address Verification Response Code"))
			{
				if (bData == 'X')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Exact - Match on address and 9-digit ZIP code|-|+|-|-|", dbgl);
				}
				if (bData == 'Y')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Yes - Exact match on address and ZIP Code|+|+|+|+", dbgl);
				}
				if (bData == 'A')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Address matches, ZIP Code does not|+|+|+|+", dbgl);
				}
				if (bData == 'W')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Whole - 9 digit ZIP Code matches, address does not|-|+|-|+", dbgl);
				}
				if (bData == 'Z')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - ZIP Code matches, address does not|+|+|+|+", dbgl);
				}
				if (bData == 'N')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Neither address nor ZIP Code match|+|+|+|+", dbgl);
				}
				if (bData == 'U')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Address information unavailable or issuer does not support AVS|+|+|+|+", dbgl);
				}
				if (bData == 'R')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Retry - Issuer's system unavailable or timed out|+|+|+|-", dbgl);
				}
				if (bData == 'E')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Error - Transaction ineligible for AVS or edit error found|+|-|-|-", dbgl);
				}
				if (bData == 'S')
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - AVS not supported by issuer|+|+|+|-", dbgl);
				}
			}
		}
		
		/// <summary>
		/// Only the Authorizing Network ID has descriptions. Calls for the Auth/Error Code,
		/// Response Message, Trace Number, Surcharge and Additional Data fields reach this method
		/// but log nothing, and an unlisted network code logs nothing either.
		/// </summary>
		private void  extDbgInfo(System.String fieldName, System.String sData, int dbgl)
		{
			if (fieldName.Equals("Authorizing Network ID"))
			{
				if (sData.Equals("00"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Not electronically authorized", dbgl);
				}
				if (sData.Equals("01"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - VisaNet", dbgl);
				}
				if (sData.Equals("02"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - MasterCard BankNet", dbgl);
				}
				if (sData.Equals("03"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - MPS Debit Gateway", dbgl);
				}
				if (sData.Equals("04"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Club Card Private Label", dbgl);
				}
				if (sData.Equals("05"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - MAC Direct", dbgl);
				}
				if (sData.Equals("06"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - American Express Direct", dbgl);
				}
				if (sData.Equals("11"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - WEX (Wright Express)", dbgl);
				}
				if (sData.Equals("12"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Novus (Discover)", dbgl);
				}
				if (sData.Equals("19"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - TCH", dbgl);
				}
				if (sData.Equals("20"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Pulse Direct", dbgl);
				}
				if (sData.Equals("21"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Interlink Direct", dbgl);
				}
				if (sData.Equals("23"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Private Label - PL1", dbgl);
				}
				if (sData.Equals("25"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - NYCE Direct", dbgl);
				}
				if (sData.Equals("28"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - GasCard Authorizer", dbgl);
				}
				if (sData.Equals("29"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - MPS EBT Gateway", dbgl);
				}
				if (sData.Equals("30"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - STAR Direct", dbgl);
				}
				if (sData.Equals("31"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - Paymentech Stored Value", dbgl);
				}
				if (sData.Equals("73"))
				{
					tlog.debug("  >> " + fieldName + ": " + sData + " - ETC Scan Check Authorizer", dbgl);
				}
			}
		}
		/// <summary>
		/// Both are set by the constructor and read later by ToString; the net-connect branch of
		/// ToString also changes ghdr.
		/// </summary>
		private ValviVex.evnerix.gen.GENHeader ghdr = null;
		private ValviVex.evnerix.gen.GENRequest greq = null;
		// PT Debit Request
		private GenReqAuthCode greqa = null;
		// Action Code (pos 1)
		private sbyte m_bActionCode = 0;
		// Address Verfication Response Code (pos 2)
		private sbyte m_bAVSRespCode = 0;
		// Approval Code (pos 3 6)
		private System.String m_sApprovalCode = null;
		// Response Code
		private System.String m_sRespCode = null;
		// Response text (pos 7, 32)
		private System.String m_sRespText = null;
		// Trace Number (pos 8 13)
		private System.String m_sTraceNo = null;
		// Surcharge (pos 15 8)
		private System.String m_sSurcharge = null;
		// Batch Number (pos 4 6)
		private System.String m_sBatchNo = null;
		// Authorizing Network ID (pos 12 2)
		private System.String m_sAuthNetworkID = null;
		// Retrieval Reference Number (pos 5 8)
		private System.String m_sRetrievalRefNo = null;
		// Card Type (pos 60 2)
		private System.String m_sCardType = null;
		// Additional Data - ignored (pos 15 16)
		private System.String m_sAdditionalData = null;
		// Authorization Source Code (pos 14)
		private sbyte m_bAuthSourceCode = 0x30;
		/// <summary>
		/// Used by the constructor and both extDbgInfo overloads; it is set before the first log
		/// call, so they never see it null.
		/// </summary>
		private ValviVex.tlog.TLog tlog = null;
	}
}
