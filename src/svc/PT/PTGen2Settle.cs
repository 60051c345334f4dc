/*
 * Builds settlement messages for the payment host from generic settlement requests, each one
 * framed by STX and ETX with FS separating its sections. createSettleHeader1Msg computes the
 * padded batch number, the transaction count, the signed amount and the sequence number into
 * fields. createSettleHeader2Msg sends those fields again, so header 1 must run before header 2.
 * createSettleDetailMsg overwrites the amount and sequence fields with each transaction's own
 * values. The caller must set the public ap_ fields before any message is built.
 */
using System;
namespace ValviVex.svc.PT
{
	using tlog = ValviVex.tlog.TLog;
	using Configuration = ValviVex.lanlarix.Configuration;
	using GENHeader = ValviVex.evnerix.gen.GENHeader;
	using GENRequest = ValviVex.evnerix.gen.GENRequest;
	using GENReqAuth = ValviVex.evnerix.gen.GENReqAuth;
	using GENReqSettle = ValviVex.evnerix.gen.GENReqSettle;
	using MsgUtil = ValviVex.evnerix.util.MsgUtil;
	using UDateTime = ValviVex.lanlarix.UDateTime;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PTGen2Settle
	{
        private Configuration appCfg = null;
        /// <summary>
        /// Set by the caller before building messages; the client, merchant and terminal numbers
        /// are appended as-is after the router indicator in both headers.
        /// </summary>
        public String ap_MerchantNumber = null;
        public String ap_TerminalNumber = null;
        public String ap_ClientNumber = null;
        /// <summary>
        /// Selects the detail layout: R, H, D and F each build different industry data, and any
        /// other value leaves that data empty. It must not be null when a detail is built, because
        /// the code calls Equals on it.
        /// </summary>
        public String ap_IndustryCode = null;
        private tlog tlog = null;

        /// <summary>
        /// Shared across calls: header 1 sets it from the trailer's net deposit and header 2 sends
        /// that same value. Each detail call then replaces it with that transaction's amount.
        /// </summary>
        internal VString vsAmount;
        /// <summary>
        /// Shared the same way: header 2 sends whatever sequence number the previous header 1 or
        /// detail call left here.
        /// </summary>
        private VString vsTxnSeqNum = new VString();

        public String sTransactionSequenceFlag = null;
        public String c_sTransactionCode = null;
        public String m_sBatchNumberF = null;
        public String m_sNumTxnsF = null;
        public String c_sBatchOffset = null;
        public String c_sFiller2 = null;
        public String sSystemInformation = null;
        /// <summary>
        /// Sent as the retrieval reference in every detail record.
        /// </summary>
        public String c_sRetrievalReferenceNumber = "00000000";
			
		/// <summary>
		/// Fixes the settlement defaults: header code 51, batch offset 0, an eight-zero second
		/// filler, and a system information string that ends in AppEnv.verId.
		/// </summary>
		public PTGen2Settle(Configuration appCfg, tlog tlog)
		{
            this.appCfg = appCfg;
            this.tlog = tlog;

            c_sTransactionCode = "51";
            c_sBatchOffset = "0";
            c_sFiller2 = "00000000";
            sSystemInformation = "EPSTIPS051506"+AppEnv.verId;
		}


		/// <summary>
		/// Builds header 1 and stores the values that header 2 repeats. iNumTxns is the transaction
		/// count the header reports.
		/// </summary>
		public virtual System.String createSettleHeader1Msg(GENHeader ghdr, GENRequest greq, GENRequest greqTrailer, int iNumTxns)
		{
			c_sTransactionCode = "51";

			System.String st = greq.getField(GENReqSettle.FCQ_S_BATCH_NUM);
			// The batch number is padded by fmtRightJustify with "0" to width 6, and so is the
			// count below.
			m_sBatchNumberF = PTUtils.fmtRightJustify(st, "0", 6);
 
			System.String st2 = System.Convert.ToString(iNumTxns);
			m_sNumTxnsF = PTUtils.fmtRightJustify(st2, "0", 6);

			vsAmount = new VString();
			// The header amount is the trailer's batch net deposit, not a sum computed here. It is
			// logged before it is formatted.
			vsAmount.s_(greqTrailer.getField(GENReqSettle.FCQ_S_TRLR_BATCH_NET_DEPOSIT));
            this.tlog.debug(">> header trailer " + greqTrailer + " amount: " + vsAmount._s(), 4);
			PTUtils.fmtGENAmount(vsAmount);

            System.String authTranCode = greqTrailer.getField(GENReqSettle.FCQ_S_AUTH_TRAN_CODE);
            // Only when the trailer's auth tran code is exactly "CR" is a minus sign prefixed, and
            // this happens after formatting, so fmtGENAmount never sees the sign.
            if (authTranCode != null && authTranCode.Equals("CR"))
            {
                vsAmount.s_("-" + vsAmount._s());
            }

            vsTxnSeqNum.s_(greq.getField(GENReqSettle.FCQ_S_SEQ_NUM));
			int seq = 0;
			// An empty sequence number becomes "001". Text that is not numeric makes
			// Convert.ToInt32 throw a FormatException.
			if (vsTxnSeqNum.NOE)
			{
				vsTxnSeqNum.s_("001");
			}
			seq = System.Convert.ToInt32(vsTxnSeqNum._s());
			// Numbers above 998 wrap by subtracting 998 once and are re-formatted to three digits:
			// 999 becomes 001 and 1003 becomes 005. Values of 998 and below keep their original
			// text, leading zeros included.
			if (seq > 998)
			{
				seq = seq - 998;
				vsTxnSeqNum.s_(seq.ToString("000"));
			}


			VString message = new VString();
			// Order: STX, the system and router indicators, the client, merchant and terminal
			// numbers, the sequence flag, a filler and the sequence number. Next come class, code
			// 51, batch number, batch sequence, offset, count and amount. System information and a
			// filler follow, each after an FS, and the message ends with ETX.
			message.add('\u0002');
			message.add(PTDefs.c_sSystemIndicator);
			message.add(PTDefs.c_sRouterIndicator);
			message.add(ap_ClientNumber);
			message.add(ap_MerchantNumber);
			message.add(ap_TerminalNumber);
			message.add(PTDefs.c_sTxnSeqFlag);
			message.add(PTDefs.c_sFiller);
			
			message.add(vsTxnSeqNum); 

			message.add(PTDefs.c_sTxnClass);
			message.add(c_sTransactionCode);
			message.add(m_sBatchNumberF);
			message.add(PTDefs.c_sBatchSequenceNumber);
			message.add(c_sBatchOffset);
			message.add(m_sNumTxnsF);
			message.add(vsAmount);

			message.add('\u001C');
			message.add(sSystemInformation);
			message.add('\u001C');
			message.add(c_sFiller2);
			message.add('\u0003');

            this.tlog.debug(">> [S] CM->TP (header 1) " + greq, 3);
            // The header carries no card number, so the request and message are logged without
            // masking.
            this.tlog.debug(">> [S] TP->AU (header 1) " + message._sd(), 3);

			return message._s();
		}

		/// <summary>
		/// Builds header 2 with code 54 and otherwise the same layout as header 1. It reads the
		/// sequence, batch number, count and amount left by earlier calls, so it must follow header
		/// 1 and come before any detail, which would overwrite the amount and sequence.
		/// </summary>
		public virtual System.String createSettleHeader2Msg()
		{
			// Leaves c_sTransactionCode at 54 afterwards, but header 1 sets it back to 51 itself.
			c_sTransactionCode = "54";

			VString message = new VString();
			message.add('\u0002');
			message.add(PTDefs.c_sSystemIndicator);
			message.add(PTDefs.c_sRouterIndicator);
			message.add(ap_ClientNumber);
			message.add(ap_MerchantNumber);
			message.add(ap_TerminalNumber);
			message.add(PTDefs.c_sTxnSeqFlag);
			message.add(PTDefs.c_sFiller);
			
			message.add(vsTxnSeqNum); 

			message.add(PTDefs.c_sTxnClass);
			message.add(c_sTransactionCode);
			message.add(m_sBatchNumberF);
			message.add(PTDefs.c_sBatchSequenceNumber);
			message.add(c_sBatchOffset);
			message.add(m_sNumTxnsF);
			message.add(vsAmount);

			message.add('\u001C');
			message.add(sSystemInformation);
			message.add('\u001C');
			message.add(c_sFiller2);
			message.add('\u0003');
			this.tlog.debug(">> [S] TP->AU (header 2) " + message._sd(), 3);
			
			return message._s();
		}


		/// <summary>
		/// Builds one detail record. A bad transaction code or a missing required field is logged
		/// and returns null, so callers must check for null before sending.
		/// </summary>
		public virtual System.String createSettleDetailMsg(GENHeader ghdr, GENRequest greq)
		{
			System.String myName = "createSettleDetailMsg";

			System.String sbh_TransactionCode = ghdr.get_transactionCode();
			// Only header codes 25, 26 and 30 are accepted, mapped to 01, 06 and 03. Any other
			// code returns null before the request is read.
			if (sbh_TransactionCode.Equals("25"))
				sbh_TransactionCode = "01";
			else if (sbh_TransactionCode.Equals("26"))
				sbh_TransactionCode = "06";
			else if (sbh_TransactionCode.Equals("30"))
				sbh_TransactionCode = "03";
			else
			{
                this.tlog.error(">> Error: invalid transaction code '" + sbh_TransactionCode + "'.");
				return null;
			}

			// A non-empty PT transaction code in the request replaces the mapped code, but only
			// after the header code has passed the check above. Every later 06 rule tests this
			// final code.
			System.String st3 = greq.getField(GENReqSettle.FCQ_S_PT_TXN_CODE);
			if ( st3 != null && st3.Length > 0)
				sbh_TransactionCode = st3;

			System.String allowanceCode = "A";


			VString accountDataSrc = new VString();
			VString pt_EntryDataSrc = new VString();

			accountDataSrc.s_(greq.getField(GENReqSettle.FCQ_S_ACCOUNT_DATA_SRC));

			// A missing account data source is sent as manual entry, 02. Otherwise only its first
			// byte is mapped to a PT entry data source and prefixed with 0; for example, a mapped
			// 3 is sent as 03.
			if (accountDataSrc.NOE)
			{
				accountDataSrc.s_(PTDefs.ENTRY_DATA_SRC_MANUAL);
			}
			else
			{
				pt_EntryDataSrc.s_(PTUtils.map_V_ADS_PT_EDS((SupportClass.ToSByteArray(SupportClass.ToByteArray(accountDataSrc._s())))[0]));
				accountDataSrc.s_("0" + pt_EntryDataSrc._s());
			}

			// Account Number 
            this.tlog.debug("[S] " + myName + ": Getting Card Holder Account Number.", 4);
			VString accountNum = new VString();
			// A false result from ckSetVar ends the record with null; the same pattern covers the
			// expiration date and the amount.
			if (!Utils.ckSetVar(greq, accountNum, this.tlog, GENReqSettle.FCQ_S_ACCOUNT_NUM, "Account Number"))
			{
				this.tlog.error("[" + PTTxnId.get() + "] Error: Account Number is required");
				return null;
			}

			// Expiration Date
            this.tlog.debug("[S] " + myName + ": Getting card expiration date.", 4);
			VString expirationDate = new VString();
			if (!Utils.ckSetVar(greq, expirationDate, this.tlog, GENReqSettle.FCQ_S_EXPIRATION_DATE, "Expiration date"))
			{
				this.tlog.error("[" + PTTxnId.get() + "] Error: Expiration date is required");
				return null;
			}

			// Txn Amount 
            this.tlog.debug("[S] " + myName + ": Getting transaction amount.", 4);
			vsAmount = new VString();
			if (!Utils.ckSetVar(greq, vsAmount, this.tlog, GENReqSettle.FCQ_S_SETTLE_AMT, "Amount"))
			{
				this.tlog.error("[" + PTTxnId.get() + "] Error: Amount is required");
				return null;
			}
			VString preAuthAmt = new VString(greq.getField(GENReqSettle.FCQ_S_AUTH_AMT));
			// The allowance code stays A unless a pre-auth amount is present and differs. The
			// comparison uses the raw trimmed strings before fmtGENAmount runs, so 10.00 against
			// 10 counts as different and sets C.
			if (!preAuthAmt.NOE)
			{
				if (!preAuthAmt._s().Trim().Equals(vsAmount._s().Trim()))
				{
					allowanceCode = "C";
				}
			}
			PTUtils.fmtGENAmount(vsAmount);

			// Local Tran Date 
            this.tlog.debug("[S] " + myName + ": Getting local txn date.", 4);
			// Date and time are required and are sent as given, with no reformatting.
			VString localTranDate = new VString(greq.getField(GENReqSettle.FCQ_S_LOCAL_TRAN_DATE));
			if (localTranDate.NOE)
			{
				this.tlog.error("[" + PTTxnId.get() + "] Error: local txn date is required");
				return null;
			}

			// Local Tran Time
            this.tlog.debug("[S] " + myName + ": Getting local txn time.", 4);
			VString localTranTime = new VString(greq.getField(GENReqSettle.FCQ_S_LOCAL_TRAN_TIME));
			if (localTranTime.NOE)
			{
				this.tlog.error("[" + PTTxnId.get() + "] Error: local txn time is required");
				return null;
			}

			// Auth Code
            this.tlog.debug("[S] " + myName + ": Getting auth code.", 4);
			VString authCode = new VString(greq.getField(GENReqSettle.FCQ_S_AUTH_CODE));
			// A missing auth code becomes six spaces only for code 06; for every other code it
			// stays empty.
			if (authCode.NOE)
			{
                if (sbh_TransactionCode.Equals("06"))
				authCode.s_("      ");
			}

			// Card Type
            this.tlog.debug("[S] " + myName + ": Getting card type.", 4);
			VString cardType = new VString(greq.getField(GENReqSettle.FCQ_S_CARD_TYPE));
			if (cardType.NOE)
			{
				this.tlog.error("[" + PTTxnId.get() + "] Error: Card type is required");
				return null;
			}

			// Network ID 
            this.tlog.debug("[S] " + myName + ": Getting network id.", 4);
			VString netID = new VString(greq.getField(GENReqSettle.FCQ_S_NETWORK_ID));
			if (netID.NOE)
			{
                // A missing network ID defaults to 00 for code 06 and to 01 for every other code.
                if (sbh_TransactionCode.Equals("06"))
					netID.s_("00");
				else
					netID.s_("01");
			}

			// Auth Src 
            this.tlog.debug("[S] " + myName + ": Getting auth source.", 4);
            System.String sAuthSrc = greq.getField(GENReqSettle.FCQ_S_AUTH_SRC_CODE);
            // For code 06 the auth source is always 0, overriding the request.
            if (sbh_TransactionCode.Equals("06"))
            {
                sAuthSrc = "0";
            }
			
			// Writes into the shared sequence field, replacing what header 1 left there. An empty
			// value becomes 001, and any other text is sent unchanged.
			vsTxnSeqNum.s_(greq.getField(GENReqSettle.FCQ_S_SEQ_NUM));
			if (vsTxnSeqNum.NOE)
			{
				vsTxnSeqNum.s_("001");
			}

            VString invoiceNum = new VString();

            // The invoice comes from the user memo. When it is absent, R and H use six zeros and D
            // uses an empty string. When present, R and H are padded with "0" to width 6 and D is
            // left-justified with "0" to width 9. Other industry codes keep the memo as given.
            invoiceNum.s_(greq.getField(GENReqAuth.FCQ_A_USER_MEMO));
            if (invoiceNum.NOE)
            {
                if (ap_IndustryCode.Equals("R"))
                    invoiceNum.s_(PTDefs.c_R_InvoiceNum);
                else if (ap_IndustryCode.Equals("H"))
                    invoiceNum.s_("000000");
                else if (ap_IndustryCode.Equals("D"))
                    invoiceNum.s_("");
            }
            else
            {
                System.String sinv = invoiceNum._s();
                if (ap_IndustryCode.Equals("R"))
                    invoiceNum.s_(PTUtils.fmtRightJustify(sinv, "0", 6));
                else if (ap_IndustryCode.Equals("D"))
                    invoiceNum.s_(PTUtils.fmtLeftJustify(sinv, "0", 9));
                else if (ap_IndustryCode.Equals("H"))
                    invoiceNum.s_(PTUtils.fmtRightJustify(sinv, "0", 6));
            }


			VString arrivalDate = new VString();
			VString checkOutDate = new VString();
			VString saleCode = new VString();
			VString extCharges = new VString();
			VString extChargeAmt = new VString();
			VString batchNo = new VString();
			VString seqNo = new VString();
			VString batchSeqNo = new VString();
			VString mode = new VString();
			VString tipAmount = new VString();
			VString employeeNo = new VString();
			VString tranCodes = new VString();

            // The MMDDYY value with its slashes removed; it serves only as the default hotel
            // arrival and departure date.
            System.String cDate = UDateTime.MMDDYY;
            cDate = cDate.Replace("/","");

			// R sends the retail industry code 004, then the invoice, then a twenty-zero item code
			// list.
			if (ap_IndustryCode.Equals("R"))
			{
				tranCodes.s_(PTDefs.c_R_IndustryCode_TCRetail + invoiceNum._s() + PTDefs.c_R_ItemCodeList);
			}
			else if (ap_IndustryCode.Equals("H"))
			{
				arrivalDate.s_(greq.getField(GENReqAuth.FCQ_A_PT_HT_ARRIVAL_DATE));
				if (arrivalDate.NOE)
				{
                    this.tlog.error("[" + PTTxnId.get() + "] " + myName + " hotel arrival date field not found - setting default "+cDate);
                    arrivalDate.s_(cDate);
				}
				checkOutDate.s_(greq.getField(GENReqAuth.FCQ_A_PT_HT_DEPART_DATE));
				if (checkOutDate.NOE)
                {
                    this.tlog.error("[" + PTTxnId.get() + "] " + myName + " hotel depart date field not found - setting default " + cDate);
					checkOutDate.s_(cDate);
				}
				saleCode.s_(greq.getField(GENReqAuth.FCQ_A_PT_HT_SALE_CODE));
				if (saleCode.NOE)
					saleCode.s_("1");
				extCharges.s_(greq.getField(GENReqAuth.FCQ_A_PT_HT_EXT_CHARGES));
				if (extCharges.NOE)
					extCharges.s_("000000");
				else
					extCharges.s_(PTUtils.fmtLeftJustify(extCharges._s(), "0", 6));
                this.tlog.debug(">> Extra charges code: " + extCharges._s(), 4);
				extChargeAmt.s_(greq.getField(GENReqAuth.FCQ_A_PT_HT_EXT_CHARGES_AMT));
				if (extChargeAmt.NOE)
					extChargeAmt.s_("00000.00");
				// Lodging data: code 003, the invoice, a literal 01, the arrival and departure
				// dates, the sale code, the extra charges and their amount.
				tranCodes.s_(PTDefs.c_R_IndustryCode_TCLodging + invoiceNum._s() + "01" + arrivalDate._s() + checkOutDate._s() + saleCode._s() + extCharges._s() + extChargeAmt._s());
			}
			else if (ap_IndustryCode.Equals("D"))
			{
				// D sends code 007, then the invoice, then the repeat count, which defaults to 1.
				System.String tranRepeat = greq.getField(GENReqAuth.FCQ_A_TRAN_REPEAT);
				if (tranRepeat == null || tranRepeat.Length == 0)
				{
					tranRepeat = "1";
				}
				tranCodes.s_(PTDefs.c_R_IndustryCode_TCDM + invoiceNum._s() + tranRepeat);
			}
			else if (ap_IndustryCode.Equals("F"))
			{
				// F builds restaurant data with code 002: a batch number and a sequence number
				// that each default to 001, mode 02, the tip formatted to width 8, and the clerk
				// number, which defaults to 00000001 or is otherwise padded with zeros to 8.
				batchNo.s_(greq.getField(GENReqAuth.FCQ_A_BATCH_NO));
				if (batchNo.NOE)
				{
					batchNo.s_("001");
				}
				seqNo.s_(greq.getField(GENReqAuth.FCQ_A_SEQ_NUM));
				if (seqNo.NOE)
				{
					seqNo.s_("001");
				}
				batchSeqNo.s_(batchNo._s() + seqNo._s());
				if (batchSeqNo.NOE)
					batchSeqNo.s_("001001");

                mode.s_("02");


				tipAmount.s_(greq.getField(GENReqAuth.FCQ_A_TIP_AMOUNT));
				tipAmount.s_(PTUtils.fmtTaxAmount(tipAmount, 8));

				employeeNo.s_(greq.getField(GENReqAuth.FCQ_A_SERVER_CLERK_NO));
				if (employeeNo.NOE)
					employeeNo.s_("00000001");
				else
					employeeNo.s_(PTUtils.fmtRightJustify(employeeNo._s(), "0", 8));

                    tranCodes.s_(PTDefs.c_R_IndustryCode_TCRestaurant + batchSeqNo._s() + mode._s() + tipAmount._s() + employeeNo._s());
			}

			// When present, the customer reference is padded with spaces to 17. It also decides
			// whether the tax and ZIP fields are appended later.
			VString cusRef = new VString(greq.getField(GENReqAuth.FCQ_A_CUSTOMER_REFERENCE_NUMBER));

            if (!cusRef.NOE)
            {
                cusRef.s_(PTUtils.fmtLeftJustify(cusRef._s(), " ", 17));
                this.tlog.debug("[" + PTTxnId.get() + "] " + myName + " getting Customer Reference Number Field.", 4);
            }

            VString locTaxFlag = new VString();
            this.tlog.debug("[" + PTTxnId.get() + "] " + myName + " getting Local Tax Flag Field.", 4);

            VString salesTaxAmt = new VString();
            VString shipZip = new VString();

            System.String flagSalesTax = greq.getField(GENReqAuth.FCQ_A_LOCAL_TAX_FLAG);
            locTaxFlag.s_(flagSalesTax);

            // Tax fields are filled only when a local tax flag is sent. Flag 1 takes the sales tax
            // amount formatted to width 9, and any other flag sends 000000.00. A missing ZIP
            // becomes 17 spaces, and a given ZIP is sent as eight spaces followed by the ZIP
            // left-justified to width 9.
            if (!locTaxFlag.NOE)
            {
                if (flagSalesTax.Equals("1"))
                {
                    salesTaxAmt.s_(greq.getField(GENReqAuth.FCQ_A_SALES_TAX_AMOUNT));
                    salesTaxAmt.s_(PTUtils.fmtTaxAmount(salesTaxAmt, 9));
                }
                else
	                salesTaxAmt.s_("000000.00");

                this.tlog.debug("[" + PTTxnId.get() + "] " + myName + " getting Sales Tax Amount Field.", 4);

                shipZip.s_(greq.getField(GENReqAuth.FCQ_A_SHIP_ZIP));
                if (shipZip.NOE)
                    shipZip.s_("                 ");
                else
                    shipZip.s_("        " + PTUtils.fmtLeftJustify(shipZip._s(), " ", 9));

                this.tlog.debug("[" + PTTxnId.get() + "] " + myName + " getting Shipping ZipCode Field.", 4);
            }
			// Layout: STX, batch sequence, sequence number, class, retrieval reference,
			// transaction and allowance codes, data source and account number. Then come FS,
			// expiration and amount, followed by four FS. Date, time, auth code, card type,
			// network ID and auth source follow, then two FS and the industry data.
			VString message = new VString();
			message.add('\u0002');
			message.add(PTDefs.c_sBatchSequenceNumber);
			
			message.add(vsTxnSeqNum); 

			message.add(PTDefs.c_sTxnClass);
			message.add(c_sRetrievalReferenceNumber);
			message.add(sbh_TransactionCode);
			message.add(allowanceCode);
			message.add(accountDataSrc);
			message.add(accountNum);

			message.add('\u001C');

			message.add(expirationDate);
			message.add(vsAmount);

			message.add('\u001C');
			message.add('\u001C');
			message.add('\u001C');
			message.add('\u001C');

			message.add(localTranDate);
			message.add(localTranTime);
			message.add(authCode);
			message.add(cardType);
			message.add(netID);
			message.add(sAuthSrc);

			message.add('\u001C');
			message.add('\u001C');

            message.add(tranCodes);

            // Only R adds an FS after the industry data.
            if (ap_IndustryCode.Equals("R"))
			    message.add('\u001C');
			
			// Level data is added only for R or D and only when a customer reference exists. If no
			// tax flag was sent, the flag, ZIP and tax amount are empty.
			if (ap_IndustryCode.Equals("R") || ap_IndustryCode.Equals("D"))
			{
				if (!cusRef.NOE)
				{
                    message.add(cusRef);
                    message.add(locTaxFlag);
                    if(!shipZip.NOE)
                        message.add(shipZip);
					message.add(salesTaxAmt);
				}
			}

			// The record ends with RS followed by ETX.
			message.add('\u001E');
			message.add('\u0003');

			System.String maskedCardNum = null;

            
			// The card number is masked in both logged strings, while the returned message keeps
			// it in full.
			maskedCardNum = MsgUtil.maskCardNumInStr(greq.ToString(),accountNum._s());
			this.tlog.debug(">> [S] CM->TP (detail) "+maskedCardNum, 2);
			maskedCardNum = MsgUtil.maskCardNumInStr(message._sd(),accountNum._s());
			this.tlog.debug(">> [S] TP->AU (detail) "+maskedCardNum, 3);

			return message._s();
		}

		/// <summary>
		/// Builds the fixed trailer with code 55: STX, two 000 batch-sequence fillers, class F, the
		/// eight-zero reference filler, the code and ETX. greqTrailer is used only for logging.
		/// </summary>
		public virtual System.String createSettleTrailerMsg(GENRequest greqTrailer)
		{
			c_sTransactionCode = "55";

			VString message = new VString();
			message.add('\u0002');
			message.add(PTDefs.c_sBatchSequenceNumber);
			message.add(PTDefs.c_sBatchSequenceNumber);
			message.add(PTDefs.c_sTxnClass);
			message.add(PTDefs.c_sFiller_LRR_Num);
			message.add(c_sTransactionCode);
			message.add('\u0003');
			
			this.tlog.debug(">> [S] CM->TP (trailer) "+greqTrailer, 2);
			this.tlog.debug(">> [S] TP->AU (trailer) " + message._sd(), 3);

			return message._s();
		}
	}
}
