/*
 * Builds one framed authorization request string from a parsed generic request, for one of four
 * industry codes (R, F, H, D) held in ap_IndustryCode. The constructor keeps the raw request text,
 * the field accessor and the logger, and InitBlock gives every VString field an empty instance.
 * createAuthMsg then reads each field from greq, strips control characters, fills in defaults and
 * fixed-width padding, and picks card data from track I, track II or manual entry. It appends a
 * fixed header and an industry-specific tail between STX and ETX. It logs masked copies of the
 * incoming and outgoing text and returns null when a required field is missing or malformed. The
 * public ap_* fields must be set before createAuthMsg is called.
 */
namespace ValviVex.svc.PT
{
	using System;
	using tlog = ValviVex.tlog;
	using GENReqAuth = ValviVex.evnerix.gen.GENReqAuth;
	using GENRequest = ValviVex.evnerix.gen.GENRequest;
	using MsgUtil = ValviVex.evnerix.util.MsgUtil;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PTGen2Auth
	{
		/// <summary>
		/// Start-of-text, end-of-text and field-separator control characters; every field group in
		/// the built message is delimited by FS, and the whole message is wrapped in STX and ETX.
		/// </summary>
		private const int STX = 0x02;
		private const int ETX = 0x03;
		private const int FS = 0x1C;

		private void  InitBlock()
		{
			// Runs from the constructor, so every VString field is non-null before createAuthMsg
			// assigns or tests it with NOE.
			vsCardHolderInfo = new VString();
			vsAccountNumber = new VString();
			vsExpDate = new VString();
			vsAmount = new VString();
			vsTipAmount = new VString();
			vsMktSpecData = new VString();
			vsIntComp = new VString();
			vsIndusSpec = new VString();
			vsAuthCode = new VString();
			vsRetRefNum = new VString();
			vsCardHolderStreetAddr = new VString();
			vsCardHolderZIPCode = new VString();
			vsCardVerifVal2 = new VString();
			vsCVDPresenceInd = new VString();
			vsCustomerReferenceNumber = new VString();
			vsSalesTaxAmount = new VString();
			vsLocalTaxFlag = new VString();
			vsShipZip = new VString();
			vsCustDefinedData = new VString();
			vsRecurPmt = new VString();
			vsPinEnable = new VString();
			vsRestRefCode = new VString();
			vsRestChargeDesc = new VString();
			vsServerClerkNo = new VString();
		}
		//Package specific declarations.
		private VString vsPinEnable;
		private VString vsCardHolderInfo;
		private VString vsAccountNumber;
		private VString vsExpDate;
		private VString vsAmount;
		private VString vsMktSpecData;
		private VString vsIntComp;
		private VString vsIndusSpec;
		private VString vsTipAmount;
		private VString vsRestRefCode;
		private VString vsRestChargeDesc;
		private VString vsServerClerkNo;
		private VString vsAuthCode;
		private VString vsRetRefNum;
		private VString vsCardHolderStreetAddr;
		private VString vsCardHolderZIPCode;
		private VString vsCustomerReferenceNumber;
		private VString vsSalesTaxAmount;
		private VString vsLocalTaxFlag;
		private VString vsShipZip;
		private VString vsCardVerifVal2;
		private VString vsCVDPresenceInd;
		private VString vsCustDefinedData;
		private VString vsRecurPmt;
		private System.String sGenReq = null;
		private GENRequest greq = null;
		private tlog.TLog tlog = null;
		public System.String ap_MerchantNumber = null;
		public System.String ap_TerminalNumber = null;
		public System.String ap_ClientNumber = null;
		public System.String ap_IndustryCode = null;
		/// <summary>
		/// Set during createAuthMsg and never cleared. cvvAvail turns on CVV2 masking in the logs,
		/// and txnCNP marks manual (card-not-present) entry. A second call on the same object keeps
		/// any true value left by the first.
		/// </summary>
		private bool cvvAvail = false;
		private bool txnCNP = false;

		/// <summary> Class constructor.
		/// 
		/// </summary>
        /// <param name="sGenReq">the message to parse
		/// </param>
		/// <param name="greq">genreq2 specific validation object
		/// </param>
		/// <param name="tlog">Tlog object for log handling
		/// </param>
		public PTGen2Auth(System.String sGenReq, GENRequest greq, tlog.TLog tlog)
		{
			// InitBlock must run before any field use; createAuthMsg reads these three references
			// on every path.
			InitBlock();
			this.sGenReq = sGenReq;
			this.greq = greq;
			this.tlog = tlog;
		}
		
		/// <summary>
		/// Removes every character for which Char.IsControl is true, including STX, ETX and FS. A
		/// field value therefore cannot add separators or frame markers to the message. Null stays
		/// null and an empty string stays empty.
		/// </summary>
		private static System.String stripControlChars(System.String s)
		{
			if (s == null)
				return null;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s)
			{
				if (!System.Char.IsControl(c))
					sb.Append(c);
			}
			return sb.ToString();
		}
		
		/// <summary> Concatenate fields for Auth.
		/// 
		/// </summary>
		/// <returns> auth message.
		/// </returns>
		public virtual System.String createAuthMsg()
		{
			VString userMemo = new VString();
			System.String track1 = null;
			System.String track2 = null;
			System.String reversalFlag = null;
			VString vsUserMemo = new VString();
			VString vsReversalFlag = new VString();
			System.String vsPT_CardRead = "01";
			System.String methodName = "(createAuthMsg)";
			System.String txt = "";
			System.String sRequestType = "";
			
			////////////////////////
			////Standard Fields/////
			////////////////////////
			vsUserMemo.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_SEQ_NUM)));
			if (vsUserMemo.NOE)
			{
				vsUserMemo.s_("001");
			}
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " Getting transaction code field.", 4);
			vsReversalFlag.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_TXN_CODE)));
			if (vsReversalFlag.NOE)
			{
				vsReversalFlag.s_("01");
			}
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " Getting Pin Enable field.", 4);
			vsPinEnable.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PIN_ENABLE)));
			if (vsPinEnable.NOE)
			{
				vsPinEnable.s_("2");
			}
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " Getting user memo field.", 4);
			userMemo.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_USER_MEMO)));
			if (userMemo.NOE)
			{
				// Empty memo defaults to "000000" for R, F and H and to "" for D; any other
				// industry code leaves it empty. ap_IndustryCode must be non-null here, since
				// Equals is called on it.
				if (ap_IndustryCode.Equals("R"))
					userMemo.s_("000000");
				else if (ap_IndustryCode.Equals("F"))
					userMemo.s_("000000");
				else if (ap_IndustryCode.Equals("H"))
					userMemo.s_("000000");
				else if (ap_IndustryCode.Equals("D"))
					userMemo.s_("");
			}
			// Only H and D reformat the memo: H pads it with "0" to width 6, D pads it with spaces
			// to width 9, and these padded values go into the industry-specific segments built
			// below.
			if (ap_IndustryCode.Equals("H"))
			{
				userMemo.s_(PTUtils.fmtRightJustify(userMemo._s(), "0", 6));
			}
			else if (ap_IndustryCode.Equals("D"))
			{
				userMemo.s_(PTUtils.fmtLeftJustify(userMemo._s(), " ", 9));
			}
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " Getting track I and II fields.", 4);
			
			vsCardVerifVal2.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_CVV2)));
			if (!vsCardVerifVal2.NOE)
			{
				cvvAvail = true;
			}
			
			vsCVDPresenceInd.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_CVD_PI)));
			// The CVD presence indicator defaults to "1" only when a CVV2 value was supplied. A
			// caller-given indicator is kept even without a CVV2.
			if (vsCVDPresenceInd.NOE && cvvAvail)
			{
				vsCVDPresenceInd.s_("1");
			}
			
			if (ap_IndustryCode.Equals("R"))
			{
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " industry type is retail.", 4);
			}
			if (ap_IndustryCode.Equals("F"))
			{
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " industry type is restaurant.", 4);
			}
			if (ap_IndustryCode.Equals("H"))
			{
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " industry type is Hotel.", 4);
			}
			if (ap_IndustryCode.Equals("D"))
			{
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " industry type is direct marketing.", 4);
			}
			
			//track data.
			track1 = stripControlChars(greq.getField(GENReqAuth.FCQ_A_TRACK_1));
			track2 = stripControlChars(greq.getField(GENReqAuth.FCQ_A_TRACK_2));
			if (track1 != null && track1.Length > 0)
			{
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " Using track I field.", 4);
				int caretPos = track1.IndexOf("^");
				if (caretPos < 1)
				{
					tlog.error("[" + PTTxnId.get() + "] " + methodName + " track I field is malformed.");
					return null;
				}
				vsPT_CardRead = "04";
				// The whole track, followed by FS, becomes the cardholder info field of the
				// header.
				vsCardHolderInfo.s_(track1 + (char)FS);
				vsAccountNumber.s_(track1.Substring(1, caretPos - 1));
			}
			else if (track2 != null && track2.Length > 0)
			{
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " Using track II field.", 4);
				// Track II needs an "=" anywhere; the account number is everything before it, so
				// "4111=2512" gives sepPos 4 and "4111".
				int sepPos = track2.IndexOf("=");
				if (sepPos < 0)
				{
					tlog.error("[" + PTTxnId.get() + "] " + methodName + " track II field is malformed.");
					return null;
				}
				vsPT_CardRead = "03";
				vsCardHolderInfo.s_(track2 + (char)FS);
				vsAccountNumber.s_(track2.Substring(0, sepPos));
			}
			else
			{
				//manual entry fields
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " Using manual txn fields.", 4);
				vsPT_CardRead = "02";
				
				// Manual entry requires both account number and expiration date. Either missing
				// makes createAuthMsg return null without building anything.
				if (!Utils.ckSetVar(greq, vsAccountNumber, tlog, GENReqAuth.FCQ_A_ACCOUNT_NUM, "Account number"))
				{
					tlog.error("[" + PTTxnId.get() + "] " + methodName + " account number field not found.");
					return null;
				}
				
				if (!Utils.ckSetVar(greq, vsExpDate, tlog, GENReqAuth.FCQ_A_EXPIRATION_DATE, "Expiration date"))
				{
					tlog.error("[" + PTTxnId.get() + "] " + methodName + " expiration date field not found.");
					return null;
				}
				
				vsAccountNumber.s_(stripControlChars(vsAccountNumber._s()));
				vsExpDate.s_(stripControlChars(vsExpDate._s()));
				// Manual cardholder info is account, FS, expiry, FS, matching the trailing FS the
				// track branches add.
				vsCardHolderInfo.s_(vsAccountNumber._s() + (char)FS + vsExpDate._s() + (char)FS);
				
				txnCNP = true;
			}
			
			//amount
			if (!Utils.ckSetVar(greq, vsAmount, tlog, GENReqAuth.FCQ_A_TRAN_AMT, "Amount"))
			{
				tlog.error("[" + PTTxnId.get() + "] " + methodName + " amount field not found.");
				return null;
			}
			vsAmount.s_(stripControlChars(vsAmount._s()));
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting market specific fields.", 4);
			
			System.String cardPresentFlag = null;
			VString sPTHotelStayDuration = new VString();
			VString hotelCheckinDate = new VString();
			VString hotelCheckoutDate = new VString();
			VString hotelReservationCode = new VString();
			VString hotelExtraCharges = new VString();
			VString hotelExtraChargesAmount = new VString();
			//for Direct Marketing:
			System.String vsPT_TransactionRepeat = "";
			
			
			vsMktSpecData.s_("");
			if (ap_IndustryCode.Equals("H"))
			{
				sPTHotelStayDuration.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_HOTEL_STAY_DUR)));
				if (sPTHotelStayDuration.NOE)
					sPTHotelStayDuration.s_("01");
				// A one-character stay duration gets a leading zero, for example "3" becomes "03";
				// longer values pass through unchanged.
				if (sPTHotelStayDuration.length() == 1)
					sPTHotelStayDuration.s_("0" + sPTHotelStayDuration._s());
				cardPresentFlag = "N";
				if (txnCNP)
					cardPresentFlag = "Y";
				// Hotel market data is "H", the card-present flag, and the two-digit duration,
				// followed by two FS. The flag is "Y" only for manual entry.
				vsMktSpecData.s_("H" + cardPresentFlag + sPTHotelStayDuration._s() + (char)FS + (char)FS);
			}
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting interchange compliance fields.", 4);
			vsIntComp.s_("");
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting industry specific fields.", 4);
			vsIndusSpec.s_("");
			// The hotel segment is built only when the transaction code is not "01", and then
			// arrival and departure dates are mandatory. It is "003" + memo + "01" + dates +
			// reservation code + 6-character extra-charges code + 8-character amount, whose
			// default "00000.00" already has that width.
			if (ap_IndustryCode.Equals("H") && !vsReversalFlag._s().Equals("01"))
			{
				hotelCheckinDate.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_HT_ARRIVAL_DATE)));
				if (hotelCheckinDate.NOE)
				{
					tlog.error("[" + PTTxnId.get() + "] " + methodName + " hotel arrival date field not found.");
					return null;
				}
				
				hotelCheckoutDate.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_HT_DEPART_DATE)));
				if (hotelCheckoutDate.NOE)
				{
					tlog.error("[" + PTTxnId.get() + "] " + methodName + " hotel depart date field not found.");
					return null;
				}
				
				hotelReservationCode.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_HT_SALE_CODE)));
				if (hotelReservationCode.NOE)
					hotelReservationCode.s_("1");
				
				hotelExtraCharges.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_HT_EXT_CHARGES)));
				if (hotelExtraCharges.NOE)
					hotelExtraCharges.s_("000000");
				else
					hotelExtraCharges.s_(PTUtils.fmtLeftJustify(hotelExtraCharges._s(), "0", 6));
				
				tlog.debug(">> Extra charges code: " + hotelExtraCharges._s(), 3);
				
				hotelExtraChargesAmount.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_HT_EXT_CHARGES_AMT)));
				if (hotelExtraChargesAmount.NOE)
					hotelExtraChargesAmount.s_("00000.00");
				else
					hotelExtraChargesAmount.s_(PTUtils.fmtTaxAmount(hotelExtraChargesAmount, 8));
				
				vsIndusSpec.s_("003" + userMemo._s() + "01" + hotelCheckinDate._s() + hotelCheckoutDate._s() + hotelReservationCode._s() + hotelExtraCharges._s() + hotelExtraChargesAmount._s());
			}
			else if (ap_IndustryCode.Equals("D"))
			{
				//Direct Marketing Industry
				vsPT_TransactionRepeat = stripControlChars(greq.getField(GENReqAuth.FCQ_A_TRAN_REPEAT));
				// The repeat value defaults to "1". The AVS step below compares it with "2", so it
				// must be set before that step.
				if (vsPT_TransactionRepeat == null || vsPT_TransactionRepeat.Length == 0)
					vsPT_TransactionRepeat = "1";
				vsIndusSpec.s_("007" + userMemo._s() + vsPT_TransactionRepeat);
			}
			else if (ap_IndustryCode.Equals("F"))
			{
				VString sBatchNo = new VString();
				VString sTranNo = new VString();
				sBatchNo.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_BATCH_NO)));
				if (sBatchNo.NOE)
				{
					sBatchNo.s_("001");
				}
				sTranNo.s_(vsUserMemo._s());
				// The restaurant reference is batch number then sequence number, for example both
				// defaults give "001001".
				vsRestRefCode.s_(sBatchNo._s() + sTranNo._s());
				if (vsRestRefCode.NOE)
					vsRestRefCode.s_("001001");
				vsRestChargeDesc.s_("02");
				vsTipAmount.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_TIP_AMOUNT)));
				// The tip goes through fmtTaxAmount even when absent, because there is no default
				// for it as there is for other fields.
				vsTipAmount.s_(PTUtils.fmtTaxAmount(vsTipAmount, 8));
				vsServerClerkNo.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_SERVER_CLERK_NO)));
				if (vsServerClerkNo.NOE)
					vsServerClerkNo.s_("00000001");
				else
					vsServerClerkNo.s_(PTUtils.fmtRightJustify(vsServerClerkNo._s(), "0", 8));
				vsIndusSpec.s_("002" + vsRestRefCode._s() + vsRestChargeDesc._s() + vsTipAmount._s() + vsServerClerkNo._s());
			}
			
			//miscellaneous info fields
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting miscellaneous information fields.", 4);
			
			// An auth code is read only for H or D with transaction code "08" or "09", defaulting
			// to "000000"; every other case gets an empty auth code.
			if (ap_IndustryCode.Equals("H") && (vsReversalFlag._s().Equals("09") || vsReversalFlag._s().Equals("08")))
			{
				vsAuthCode.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_AUTH_CODE)));
				if (vsAuthCode.NOE)
				{
					vsAuthCode.s_("000000");
				}
			}
			else if (ap_IndustryCode.Equals("D") && (vsReversalFlag._s().Equals("09") || vsReversalFlag._s().Equals("08")))
			{
				vsAuthCode.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_AUTH_CODE)));
				if (vsAuthCode.NOE)
				{
					vsAuthCode.s_("000000");
				}
			}
			else
				vsAuthCode.s_("");
			
			vsRetRefNum.s_("");
			
			//address verification info
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting address verification information (AVS) fields.", 4);
			vsCardHolderStreetAddr.s_("");
			vsCardHolderZIPCode.s_("");
			// AVS address and ZIP are read unless the industry is D with repeat value "2"; in that
			// case both stay empty.
			if (!ap_IndustryCode.Equals("D") || !(vsPT_TransactionRepeat == "2"))
			{
				vsCardHolderStreetAddr.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_AVS_ADDR)));
				if (vsCardHolderStreetAddr.NOE)
					vsCardHolderStreetAddr.s_("");
				vsCardHolderZIPCode.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_PT_AVS_ZIP)));
				if (vsCardHolderZIPCode.NOE)
					vsCardHolderZIPCode.s_("");
			}
			
			////////////////////////
			////Mandatory Fields////
			////////////////////////
			greq.setField("34", vsPT_CardRead);
			// No result is kept from this call, so any effect on the amount appended later comes
			// only through the VString passed in.
			PTUtils.fmtGENAmount(vsAmount);
			vsCustomerReferenceNumber.s_("");
			vsLocalTaxFlag.s_("");
			// The local-tax flag is held in reversalFlag; despite the name, it is only used as the
			// tax flag from here on.
			reversalFlag = stripControlChars(greq.getField(GENReqAuth.FCQ_A_LOCAL_TAX_FLAG));
			vsLocalTaxFlag.s_(reversalFlag);
			
			tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting Local Tax Flag Field.", 4);
			
			// Sales tax, customer reference and ship ZIP are filled only when the tax flag is
			// non-empty. Sales tax is read only for flag "1", otherwise it is the 9-character
			// "000000.00", the same width fmtTaxAmount is given.
			if (!vsLocalTaxFlag.NOE)
			{
				if (reversalFlag.Equals("1"))
				{
					vsSalesTaxAmount.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_SALES_TAX_AMOUNT)));
					vsSalesTaxAmount.s_(PTUtils.fmtTaxAmount(vsSalesTaxAmount, 9));
				}
				else
					vsSalesTaxAmount.s_("000000.00");
				
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting Sales Tax Amount Field.", 4);
				
				vsCustomerReferenceNumber.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_CUSTOMER_REFERENCE_NUMBER)));
				if (!vsCustomerReferenceNumber.NOE)
				{
					// The customer reference is padded with spaces to 17 or replaced by 17 zeros,
					// so both branches aim at a 17-character field.
					vsCustomerReferenceNumber.s_(PTUtils.fmtLeftJustify(vsCustomerReferenceNumber._s(), " ", 17));
				}
				else
				{
					vsCustomerReferenceNumber.s_("00000000000000000");
				}
				
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting Customer Reference Number Field.", 4);
				
				vsShipZip.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_SHIP_ZIP)));
				if (vsShipZip.NOE)
					vsShipZip.s_("                 ");
				else
				{
					// Ship ZIP is 17 spaces when absent, or 8 spaces plus the ZIP padded to 9,
					// again 17 characters in total.
					vsShipZip.s_("        " + PTUtils.fmtLeftJustify(vsShipZip._s(), " ", 9));
				}
				
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting Shipping ZipCode Field.", 4);
			}
			
			vsCustDefinedData.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_CUST_DEFINED_DATA)));
			if (!vsCustDefinedData.NOE)
			{
				vsCustDefinedData.s_("CD" + PTUtils.fmtLeftJustify(vsCustDefinedData._s(), "", 30));
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting Customer Defined Data.", 4);
			}
			
			vsRecurPmt.s_(stripControlChars(greq.getField(GENReqAuth.FCQ_A_RECUR_SUBMISSION)));
			if (!vsRecurPmt.NOE)
			{
				vsRecurPmt.s_("RER" + PTUtils.fmtLeftJustify(vsRecurPmt._s(), "", 4));
				tlog.debug("[" + PTTxnId.get() + "] " + methodName + " getting Recurring Payment Indicator.", 4);
			}
			
			VString sbFinalVersion = new VString();
			
			// Fixed header: STX, constants, client, merchant and terminal numbers, sequence memo,
			// transaction code, PIN flag and card-read value. Then cardholder info, which already
			// ends in FS, the amount, and a zero field between FS characters. Every industry tail
			// below continues from here.
			sbFinalVersion.add((char)STX);
			sbFinalVersion.add("K.");
			sbFinalVersion.add("A02000");
			sbFinalVersion.add(ap_ClientNumber);
			sbFinalVersion.add(ap_MerchantNumber);
			sbFinalVersion.add(ap_TerminalNumber);
			sbFinalVersion.add("1");
			sbFinalVersion.add("000");
			sbFinalVersion.add(vsUserMemo);
			sbFinalVersion.add("F");
			sbFinalVersion.add(vsReversalFlag);
			sbFinalVersion.add(vsPinEnable); //FCQ_A_PIN_ENABLE;
			sbFinalVersion.add(vsPT_CardRead);
			sbFinalVersion.add(vsCardHolderInfo);
			sbFinalVersion.add(vsAmount); //FCQ_A_TRAN_AMT;
			sbFinalVersion.add((char)FS);
			sbFinalVersion.add("00000000");
			sbFinalVersion.add((char)FS);
			
			
			// The retail tail has no industry segment of its own. It sends a fixed "004" block and
			// then AVS address and ZIP. The tax group is appended only when the tax flag is set,
			// and its order differs from the later hotel and direct-marketing tails.
			if (ap_IndustryCode.Equals("R"))
			{
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add("004");
				sbFinalVersion.add("000000");
				sbFinalVersion.add("00000000000000000000");
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add(vsCardHolderStreetAddr);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add(vsCardHolderZIPCode);
				sbFinalVersion.add((char)FS);
				if (!vsLocalTaxFlag.NOE)
				{
					sbFinalVersion.add(vsCustomerReferenceNumber);
					sbFinalVersion.add(vsLocalTaxFlag);
					sbFinalVersion.add(vsShipZip);
					sbFinalVersion.add(vsSalesTaxAmount);
				}
				sbFinalVersion.add((char)FS);
			}
			// The restaurant tail carries the "002" segment built above, then the AVS fields, with
			// no tax group.
			if (ap_IndustryCode.Equals("F"))
			{
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add(vsIndusSpec);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add(vsCardHolderStreetAddr);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add(vsCardHolderZIPCode);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
			}
			if (ap_IndustryCode.Equals("H"))
			{
				// Hotel transaction codes other than "01" keep the "003" segment only for "02",
				// "08" and "09", and any other code sends an empty segment. Codes "08" and "09"
				// close with the auth code between FS characters instead of five empty FS fields.
				if (!vsReversalFlag._s().Equals("01"))
				{
					
					if (vsReversalFlag._s().Equals("08") || vsReversalFlag._s().Equals("09") || vsReversalFlag._s().Equals("02"))
						sRequestType = vsIndusSpec._s();
					vsIndusSpec.s_(sRequestType);
					sbFinalVersion.add(vsMktSpecData);
					sbFinalVersion.add(vsIndusSpec);
					
					if (vsReversalFlag._s().Equals("08") || vsReversalFlag._s().Equals("09"))
					{
						sbFinalVersion.add((char)FS);
						sbFinalVersion.add(vsAuthCode);
						sbFinalVersion.add((char)FS);
					}
					else
					{
						sbFinalVersion.add((char)FS);
						
						//hotel industry specific fields
						sbFinalVersion.add((char)FS);
						sbFinalVersion.add((char)FS);
						sbFinalVersion.add((char)FS);
						sbFinalVersion.add((char)FS);
						sbFinalVersion.add((char)FS);
					}
				}
				else
				{
					// Hotel with code "01" uses the retail layout. Here the customer reference is
					// appended whenever it is non-empty, separately from the tax flag test.
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add("004");
					sbFinalVersion.add("000000");
					sbFinalVersion.add("00000000000000000000");
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add(vsCardHolderStreetAddr);
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add(vsCardHolderZIPCode);
					sbFinalVersion.add((char)FS);
					if (!vsCustomerReferenceNumber.NOE)
						sbFinalVersion.add(vsCustomerReferenceNumber);
					if (!vsLocalTaxFlag.NOE)
					{
						sbFinalVersion.add(vsLocalTaxFlag);
						sbFinalVersion.add(vsShipZip);
						sbFinalVersion.add(vsSalesTaxAmount);
					}
					sbFinalVersion.add((char)FS);
				}
			}
			// The direct-marketing tail always sends the "007" segment. Codes "08" and "09" add
			// only the auth code, and other codes add the AVS and tax groups. A closing FS follows
			// in both cases.
			if (ap_IndustryCode.Equals("D"))
			{
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add((char)FS);
				sbFinalVersion.add(vsIndusSpec);
				if (vsReversalFlag._s().Equals("09") || vsReversalFlag._s().Equals("08"))
				{
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add(vsAuthCode);
				}
				else
				{
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add(vsCardHolderStreetAddr);
					sbFinalVersion.add((char)FS);
					sbFinalVersion.add(vsCardHolderZIPCode);
					sbFinalVersion.add((char)FS);
					if (!vsCustomerReferenceNumber.NOE)
						sbFinalVersion.add(vsCustomerReferenceNumber);
					if (!vsLocalTaxFlag.NOE)
					{
						sbFinalVersion.add(vsLocalTaxFlag);
						sbFinalVersion.add(vsShipZip);
						sbFinalVersion.add(vsSalesTaxAmount);
					}
				}
				sbFinalVersion.add((char)FS);
			}
			
			// Optional CVD, customer-defined and recurring-payment groups are added only when the
			// transaction code is neither "08" nor "09". An industry code outside R, F, H and D
			// reaches this point with no tail at all.
			if (!vsReversalFlag._s().Equals("09") && !vsReversalFlag._s().Equals("08"))
			{
				//if the fields are entered and it is not a reversal then we
				//put the extra FS
				if ((!vsCustDefinedData.NOE || !vsCVDPresenceInd.NOE || !vsRecurPmt.NOE) && !txnCNP)
					sbFinalVersion.add((char)FS);
				if (!vsCVDPresenceInd.NOE)
				{
					sbFinalVersion.add("CV");
					sbFinalVersion.add("PI");
					sbFinalVersion.add(vsCVDPresenceInd);
					// The CVV2 value is sent only with presence indicator "1", prefixed by its
					// length, for example "123" yields CVPI1VF3123 and then FS. Any other
					// indicator sends CVPI and the indicator alone.
					if (vsCVDPresenceInd._s().Equals("1"))
					{
						sbFinalVersion.add("VF");
						sbFinalVersion.add(vsCardVerifVal2.length().ToString());
						sbFinalVersion.add(vsCardVerifVal2);
						sbFinalVersion.add((char)FS);
					}
					else
					{
						sbFinalVersion.add((char)FS);
					}
				}
				if (!vsCustDefinedData.NOE)
				{
					sbFinalVersion.add(vsCustDefinedData);
					sbFinalVersion.add((char)FS);
				}
				if (!vsRecurPmt.NOE)
				{
					sbFinalVersion.add(vsRecurPmt);
					sbFinalVersion.add((char)FS);
				}
			}
			sbFinalVersion.add((char)ETX);
			
			txt = "";
			// Both log lines mask the account number, and the CVV2 when one was given: first in
			// the raw incoming request, then in the built message.
			txt = MsgUtil.maskCardNumInStr(sGenReq, vsAccountNumber._s());
			
			if (cvvAvail)
				txt = MsgUtil.maskStrInStr(txt, vsCardVerifVal2._s());
			
			tlog.debug("[" + PTTxnId.get() + "] CM->TP " + txt, 2);
			
			txt = MsgUtil.maskCardNumInStr(sbFinalVersion._sd(), vsAccountNumber._s());
			
			if (cvvAvail)
				txt = MsgUtil.maskStrInStr(txt, vsCardVerifVal2._s());
			
			tlog.debug(">> " + "[" + PTTxnId.get() + "] TP->AU (auth) " + txt, 3);
			
			// Returns the unmasked message; every earlier failure path returns null instead, so
			// callers must check for it.
			return sbFinalVersion._s();

		}
	}
}
