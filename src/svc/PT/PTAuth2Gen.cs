using System;
using ValviVex.lanlarix;
using ValviVex.evnerix.gen;
using ValviVex.evnerix.util;
using ValviVex.tlog;


namespace ValviVex.svc.PT
{
    /// <summary>
    /// Hidden from COM so that only .NET callers use this type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PTAuth2Gen
    {
        private GENHeader ghdr = null;
        private GENRequest greq = null;
        private GenReqAuthCode greqa = null;
        private sbyte m_bActionCode = (sbyte)0;
        private sbyte m_bAVSRespCode = (sbyte)0;
        private String m_sApprovalCode = null;
        private String m_sErrorCode = null;
        private String m_sRespCode = null;
        private String m_sRespText = null;
        private String m_sInChgData = null;
        private String m_sAuthNetworkID = null;
        /// <summary>
        /// Defaults to the character '0' rather than zero, so an unread source code still goes out
        /// as a character in field 39.
        /// </summary>
        private sbyte m_bAuthSourceCode = (sbyte)'0';
        private String m_sCVVR = null;
        private TLog tlog = null;

        /// <summary>
        /// Fields are read strictly in wire order because every read advances the one stream, so
        /// reordering or dropping a read shifts every later field. A short message ends the parse
        /// quietly at the EOF catch, and any other failure is logged with the field name last
        /// stored in fld.
        /// </summary>
        public PTAuth2Gen(byte[] authMsg, GENHeader ghdr, GENRequest greq, TLog tlog)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(authMsg);
            MsgUtil msgUtil = new MsgUtil(tlog);
            this.ghdr = ghdr;
            this.greq = greq;
            this.tlog = tlog;
            // Level 3 marks the decoded values and level 4 the field layout, so a log set to 3 can
            // show results without the layout detail.
            int dbg = 3;
            // Set before each read so the error log names the field that was being read when it
            // failed.
            String fld = "";
            try
            {
                tlog.debug(">> (PT) -- Response message --", dbg);

                fld = "STX";
                tlog.debug("- 1 " + fld + " Pic X (1) v 02h", dbg);
                // The start byte is read and dropped without checking.
                msgUtil.readByte(ms);

                fld = "Action Code";
                tlog.debug("- 2 " + fld + " Pic X (1) v ", dbg);
                m_bActionCode = msgUtil.readByte(ms);

                extDbgInfo(fld, m_bActionCode, dbg);

                // Only 'A' counts as approval, giving "00" and "000". Every other action code
                // gives "PO", and the error code is then taken from the auth/error field below.
                if (m_bActionCode == (sbyte)'A')
                {
                    m_sRespCode = "00";
                    m_sErrorCode = "000";
                }
                else
                {
                    m_sRespCode = "PO";
                }

                fld = "Address Verification Response Code";
                tlog.debug("- 3 " + fld + " Pic X (1) v", 4);
                m_bAVSRespCode = msgUtil.readByte(ms);

                extDbgInfo(fld, m_bAVSRespCode, dbg);

                fld = "Auth/Error Code";
                tlog.debug("- 4 " + fld + " Pic X (6) v Authorization Code.", 4);
                // This six-character field holds the approval code on approval and the error code
                // otherwise.
                m_sApprovalCode = msgUtil.readString(ms, 6);

                extDbgInfo(fld, m_sApprovalCode, dbg);

                // On a non-approval the first three characters are the error code, so "512XYZ"
                // gives "512". That value is later checked by isNetConnError.
                if (m_bActionCode != (sbyte)'A')
                    m_sErrorCode = m_sApprovalCode.Substring(0, 3);

                fld = "Batch Number";
                tlog.debug("- 5 " + fld + " Pic 9 (6) v The Host sends back all zeros.", 4);
                // Batch number, reference number, filler, sequence number and card type are read
                // only to move past them. Their values are discarded.
                msgUtil.readString(ms, 6);

                fld = "Retrieval Reference Number";
                tlog.debug("- 6 " + fld + " Pic 9 (8) v 00000000", 4);
                msgUtil.readString(ms, 8);

                fld = "Filler";
                tlog.debug("- 7 " + fld + " Pic 9 (3) v 000 always", 4);
                msgUtil.readString(ms, 3);

                fld = "Sequence Number";
                tlog.debug("- 8 " + fld + " Pic 9 (3) v", 4);
                msgUtil.readString(ms, 3);

                fld = "Response Message";
                tlog.debug("- 9 " + fld + " Pic X (32) v Approval/Decline/Error", 4);
                m_sRespText = msgUtil.readString(ms, 32);

                extDbgInfo(fld, m_sRespText, dbg);

                fld = "Card Type";
                tlog.debug("- 10 " + fld + " Pic X (2) v See Card Type (BIN)", 4);
                msgUtil.readString(ms, 2);

                fld = "FS";
                tlog.debug("- 11 " + fld + " Pic X (1) v 1Ch", 4);
                // Unlike the other separators, this one is checked as a specific byte, not
                // searched for.
                msgUtil.checkByte(ms, (sbyte)'\u001c');

                fld = "Interchange Compliance";
                tlog.debug("- 12 " + fld + " Pic X (40) Applies ONLY to Visa", 4);
                // Variable length: everything up to the next separator goes in, so the 40 in the
                // log is a maximum, not a fixed width.
                m_sInChgData = msgUtil.readUpToChar(ms, (sbyte)'\u001c');

                extDbgInfo(fld, m_sInChgData, dbg);

                fld = "Authorizing Network ID";
                tlog.debug("- 14 " + fld + " Pic 9 (2) v", 4);
                m_sAuthNetworkID = msgUtil.readString(ms, 2);

                extDbgInfo(fld, m_sAuthNetworkID, dbg);

                fld = "Authorization Source";
                tlog.debug("- 15 " + fld + " Pic X (1) v", 4);
                m_bAuthSourceCode = msgUtil.readByte(ms);

                extDbgInfo(fld, m_bAuthSourceCode, dbg);

                fld = "CVV Response Code";
                tlog.debug("- 16 " + fld + " Pic X (1) v", 4);

                m_sCVVR = "";
                // Separator-delimited segments are read one after another until checkForCVVR
                // returns a non-empty value. Any segments passed over this way are skipped.
                while (m_sCVVR.Equals(""))
                   m_sCVVR = msgUtil.checkForCVVR(msgUtil.readUpToChar(ms, (sbyte)'\u001c'));
                   

                extDbgInfo(fld, m_sCVVR, dbg); 

                fld = "FS";
                tlog.debug("- 17 " + fld + " Pic X (1) v 1Ch", 4);
                msgUtil.readUpToChar(ms, (sbyte)'\u001c');

                fld = "ETX";
                tlog.debug("- 30 " + fld + " Pic X (1) v 03h", 4);
                // Reads through to the end-of-text byte so the rest of the message is taken up.
                msgUtil.readUpToChar(ms, (sbyte)'\u0003');
            }
            catch (System.IO.EndOfStreamException)
            {
                tlog.debug(">> EOF", 4);
            }
            catch (System.Exception)
            {
                tlog.error(">> Error extracting response data, field: '" + fld + "'.");
            }
        }

        /// <summary>
        /// Builds the outgoing reply from the parsed fields plus fields copied from the original
        /// request. The date and time come from UDateTime at the moment of the call, not from the
        /// processor reply.
        /// </summary>
        public override System.String ToString()
        {
            String gmtDateMMDDYY = UDateTime.MMDD + UDateTime.YYs;
            String gmtTimeHHMMSS = UDateTime.HH24MMSS;
            sbyte accountType = (sbyte)'0';
            sbyte requestedACI = (sbyte)'0';
            sbyte timeval = (sbyte)'0';
            sbyte avsResponseCode = m_bAVSRespCode;
            String transactionID = "000000000000";
            sbyte cardholderIDCode = (sbyte)'0';
            String adsP0 = greq.getField("35") /* ADS P0 */;
            String benefitPaymentCode = "0";
            String billPaymentIndicator = "0";
            String userMemo = greq.getField(GENResponse.FCR_A_USER_MEMO);
            String poRefNo = greq.getField(GENResponse.FCR_A_CUSTOMER_REFERENCE_NUMBER);
            String salesTaxAmt = greq.getField(GENResponse.FCR_A_SALES_TAX_AMOUNT);
            String localTaxFlag = greq.getField(GENResponse.FCR_A_LOCAL_TAX_FLAG);
            String shipToZipCode = greq.getField(GENResponse.FCR_A_SHIP_ZIP);
            String seqNum = greq.getField(GENResponse.FCR_A_SEQ_NUM);
            String posConditionCode = greq.getField("34");

            ///
            /// map this host-provided value (char) to 
            /// an ADS POS Condition code 
            ///
            if (null != posConditionCode
                && posConditionCode.Length == 2)
            {

                ///
                /// re-map to ADS
                ///
                String s59 = PTUtils.map_PT_EDS_V_ADS(SupportClass.ToSByteArray(SupportClass.ToByteArray(posConditionCode))[1]); ;

                posConditionCode = s59;

                ///
                /// sets the byte value
                ///
                accountType = SupportClass.ToSByteArray(SupportClass.ToByteArray(posConditionCode))[0];

            }
            ///
            /// construct the message
            ///
            GENResponse genResp = new GENResponse(ghdr);


            // A network-connection error takes an early exit. It rewrites the shared header's
            // transaction type and response code, and it returns header plus response with only
            // fields 0 to 2. The normal path below returns the response alone, without
            // ghdr.ToString().
            if (m_bActionCode == (sbyte)'E')
            {
                if (m_sErrorCode != null && isNetConnError(m_sErrorCode))
                {
                    ghdr.set_txnType('1' /* request/response */);
                    ghdr.set_responseCode(GENHeader.RM_TXN_CODE_MODEM_COMM_ERROR);
                    genResp.setField("0", m_sRespCode);
                    genResp.setField("1", m_sErrorCode);
                    genResp.setField("2", m_sRespText);

                    ///
                    /// return it, as we are done here
                    ///
                    return ghdr.ToString() + genResp.ToString();

                }//end if
            }//end if

            ///
            /// normal case
            ///

            genResp.setField("0", m_sRespCode);

            ///
            /// decide between returning an appr or error code
            ///
            if (m_bActionCode == (sbyte)'A')
                genResp.setField("1", m_sApprovalCode);
            else
                genResp.setField("1", m_sErrorCode);

            genResp.setField("2", m_sRespText);
            genResp.setField("3", gmtDateMMDDYY);
            genResp.setField("4", gmtTimeHHMMSS);

            // Fields set to constants here ('0' or a string of zeros) are fixed placeholders for
            // values this reply format does not carry.
            genResp.setField("34", accountType);
            genResp.setField(GENResponse.FCR_A_REQUESTED_ACI, requestedACI);
            genResp.setField("38", timeval);
            genResp.setField("39", m_bAuthSourceCode);
            genResp.setField("75", avsResponseCode);
            genResp.setField("79", transactionID);
            genResp.setField(GENResponse.FCR_A_CARDHOLDER_ID_CODE, cardholderIDCode);
            genResp.setField("35", adsP0);
            genResp.setField(GENResponse.FCR_A_SEQ_NUM, seqNum);
            genResp.setField("80", benefitPaymentCode);
            genResp.setField("211", m_sInChgData);
            genResp.setField("81", billPaymentIndicator);
            genResp.setField("76", m_sAuthNetworkID);
            genResp.setField("201", m_sCVVR);

            genResp.setField(GENResponse.FCR_A_USER_MEMO, userMemo);

            return (genResp.ToString());

        }
         /// <summary>
         /// Builds a reply in the same shape as a processor message: start byte, action code 'E',
         /// then sc inserted where the parser reads the auth/error field. Because the action code
         /// is 'E', parsing this text takes the error path. If sc is one of the codes
         /// isNetConnError accepts, it also takes the communication-error path.
         /// </summary>
         public static System.String createErrMsg(int sc)
        {
            System.String errMsg;
            errMsg = (System.Char)0x02
                     + "E "
                     + sc
                     + "   00000000000000000001NETCONNECT ERROR"
                     + sc
                     + "             ZZ"
                     + (System.Char)0x1c
                     + (System.Char)0x1c
                     + "005"
                     + (System.Char)0x1c
                     + (System.Char)0x1c
                     + 0;
            return errMsg;
        }//end for Method


        /// <summary>
        /// Codes 506, 507 and 509 to 519 count as connection errors, and 508 does not. The
        /// comparison is exact and case-sensitive on the whole string, so padded or longer values
        /// return false.
        /// </summary>
        public virtual bool isNetConnError(System.String sRespCode)
        {
            if (sRespCode.Equals("506") || sRespCode.Equals("507") || sRespCode.Equals("509") || sRespCode.Equals("510") || sRespCode.Equals("511") || sRespCode.Equals("512") || sRespCode.Equals("513") || sRespCode.Equals("514") || sRespCode.Equals("515") || sRespCode.Equals("516") || sRespCode.Equals("517") || sRespCode.Equals("518") || sRespCode.Equals("519"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Logs a meaning only for the action code, the authorization source and the address-check
        /// code. Other field names, and values not listed, produce no line. Only the action code
        /// line uses dbgl, and the others always log at level 4.
        /// </summary>
        private void extDbgInfo (String fieldName, sbyte bData, int dbgl)
        {
             
             // Converts the single byte to text so the raw character appears next to its meaning.
             sbyte[] bd = new sbyte[1]; bd[0] = bData;
             String data = new String(SupportClass.ToCharArray(SupportClass.ToByteArray(bd)));
             

            if (fieldName.Equals("Action Code"))
            {
                if (bData == (sbyte)'A')
                {
                    tlog.debug("  >> "+fieldName+ ": "+data+" - Approved", dbgl);
                }
                if (bData == (sbyte)'E')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Error", dbgl);
                }

            }
            if (fieldName.Equals("Authorization Source"))
            {
                if (bData == (sbyte)'0')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Advise of Exception File change initiated by Account Tracking Service", 4);
                }
                if (bData == (sbyte)'1')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Response provided by STIP (Stand - In Processor): request timed out by Switch (Assured Transaction Response).", 4);
                }
                if (bData == (sbyte)'2')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Response provided by STIP: transaction amount below LCS issuer limit (with or without AVS, AVS only, or telecode verification only.", 4);
                }
                if (bData == (sbyte)'3')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Response provided by STIP: issuer center is in Suppress Inquires (SI) Mode.", 4);
                }
                if (bData == (sbyte)'4')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Response provided by STIP: issuer center is not available for processing (for reasons other than SI mode).", 4);
                }
                if (bData == (sbyte)'5')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Response provided by issuer center: Auth only, auth and AVS or AVS only.", 4);
                }
                if (bData == (sbyte)'6')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Off line approval: POS device generated.", 4);
                }
                if (bData == (sbyte)'7')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Acquirer Approval: Base 1 unavailable.", 4);
                }
                if (bData == (sbyte)'8')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Acquirer Approval: Referral", 4);
                }
                if (bData == (sbyte)'9')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - No authorization source code; non-authorized transactions.", 4);
                }
                if (bData == (sbyte)'D')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Referral: Authorization Code manually entered.", 4);
                }
                if (bData == (sbyte)'E')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Offline Approval: Authorization Code manually entered.", 4);
                }
                if (bData == (sbyte)'T')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Advice of a Telecode File change initiated by the VisaPhone Issuer Direct Service.", 4);
                }
            }
            // The |+|-| suffixes are logged exactly as written.
            if (fieldName.Equals("Address Verification Response Code"))
            {
                if (bData == (sbyte)'X')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Exact - Match on address and 9-digit ZIP code|-|+|-|-|", 4);
                }
                if (bData == (sbyte)'Y')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Yes - Exact match on address and ZIP Code|+|+|+|+", 4);
                }
                if (bData == (sbyte)'A')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Address matches, ZIP Code does not|+|+|+|+", 4);
                }
                if (bData == (sbyte)'W')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Whole - 9 digit ZIP Code matches, address does not|-|+|-|+", 4);
                }
                if (bData == (sbyte)'Z')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - ZIP Code matches, address does not|+|+|+|+", 4);
                }
                if (bData == (sbyte)'N')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Neither address nor ZIP Code match|+|+|+|+", 4);
                }
                if (bData == (sbyte)'U')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Address information unavailable or issuer does not support AVS|+|+|+|+", 4);
                }
                if (bData == (sbyte)'R')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Retry - Issuer's system unavailable or timed out|+|+|+|-", 4);
                }
                if (bData == (sbyte)'E')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - Error - Transaction ineligible for AVS or edit error found|+|-|-|-", 4);
                }
                if (bData == (sbyte)'S')
                {
                    tlog.debug("  >> " + fieldName + ": " + data + " - AVS not supported by issuer|+|+|+|-", 4);
                }
            }
        }

        /// <summary>
        /// Only the authorizing network ID gets a decoded meaning. Other text fields passed here,
        /// such as the response message and the CVV code, log nothing, and unlisted network IDs log
        /// nothing either.
        /// </summary>
        private void extDbgInfo(String fieldName, String sData, int dbgl)
        {
            

            if (fieldName.Equals("Authorizing Network ID"))
            {
                if (sData.Equals("00"))
                {
                    tlog.debug("  >> " + fieldName + ": "+ sData + " - Not electronically authorized", 4);
                }
                if (sData.Equals("01"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - VisaNet", 4);
                }

                if (sData.Equals("02"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - MasterCard BankNet", 4);
                }

                if (sData.Equals("03"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - MPS Debit Gateway", 4);
                }

                if (sData.Equals("04"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - Club Card Private Label", 4);
                }

                if (sData.Equals("05"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - MAC Direct", 4);
                }

                if (sData.Equals("06"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - American Express Direct", 4);
                }

                if (sData.Equals("11"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - WEX (Wright Express)", 4);
                }
                if (sData.Equals("12"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - Novus (Discover)", 4);
                }

                if (sData.Equals("19"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - TCH", 4);
                }
                if (sData.Equals("20"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - Pulse Direct", 4);
                }
                if (sData.Equals("21"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - Interlink Direct", 4);
                }
                if (sData.Equals("23"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - Private Label - PL1", 4);
                }
                if (sData.Equals("25"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - NYCE Direct", 4);
                }
                if (sData.Equals("28"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - GasCard Authorizer", 4);
                }
                if (sData.Equals("29"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - MPS EBT Gateway", 4);
                }
                if (sData.Equals("30"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - STAR Direct", 4);
                }
                if (sData.Equals("31"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - Paymentech Stored Value", 4);
                }
                if (sData.Equals("73"))
                {
                    tlog.debug("  >> " + fieldName + ": " + sData + " - ETC Scan Check Authorizer", 4);
                }
            }
        }



    }



}
