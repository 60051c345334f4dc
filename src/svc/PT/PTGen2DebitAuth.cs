using System;
using ValviVex.evnerix.gen;
using ValviVex.tlog;
using ValviVex.evnerix.util;

namespace ValviVex.svc.PT
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PTGen2DebitAuth
    {
	
		private System.String sGenReq = null;
		private GENRequest greq = null;
		private TLog tlog = null;
		
		public System.String ap_MerchantNumber = null;
		public System.String ap_TerminalNumber = null;
		public System.String ap_ClientNumber = null;
		public System.String ap_IndustryCode = null;
    private VString vsPinEnable;
    
    private VString vsCardHolderInfo;

		VString vsAccountNumber;
    
    private VString vsExpDate;
    private VString vsSeqNo;
    
    private VString vsAmount;
    
    private VString vsMktSpecData;
    private VString vsKSN;
    
    private VString vsPinBlock;
    private VString vsCashBack;
    private VString vsIntComp;
    private VString vsIndusSpec;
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
    
    private bool cvvAvail = false;
    private bool txnCNP = false;
		
		/// <summary>
		/// InitBlock must run first so every VString field exists before createAuthMsg writes into
		/// it.
		/// </summary>
		public PTGen2DebitAuth(System.String sGenReq, GENRequest greq, TLog tlog)
		{
			InitBlock();
			this.sGenReq = sGenReq;
			this.greq = greq;
			this.tlog = tlog;
		}
		
		/// <summary> Create Gen2 Debit transaction Auth message.</summary>
		public virtual  System.String createAuthMsg()
		{
			
			// tenders.
			VString tCode = new VString();	// host "Card ID" - transaction code
			
			// define txn data fields
			System.String text = null;
			VString myAmount = new VString();
			VString xxKSN = new VString();
			
			// ticket#815848, added new var to determine value to send for verifcation method (cardholder information)
			System.String cardholderinfostatus = "01";	// default is key entered
			
			// added 20070816, xlib 1.34.3046, ticket93002.
			VString cashBack = new VString();
            bool pinEnableFound = false;
            bool cbackExist = false;

            String myFunc = "(createDebitAuthMsg)";

            // Get SeqNo.
            vsSeqNo.s_(greq.getField(GENReqAuth.FCQ_A_SEQ_NUM));
            
            // JIRA 306, if SeqNo not provided by POS, generate default based on SAF or not
            if (vsSeqNo.NOE)
                vsSeqNo.s_("000001");
            else
                PTUtils.fmtDebitTxnSeqNum(vsSeqNo);

            tlog.debug("[" + PTTxnId.get() + "] " + myFunc + " Getting Pin Enable field.", 4);

            // ticket#718                   
            vsPinEnable.s_(greq.getField(GENReqAuth.FCQ_A_PIN_ENABLE)); 
            // JIRA#306, if provided by POS, send PIN Entry flag as Offline = 1
            if (!vsPinEnable.NOE)
            {
                vsPinEnable.s_("1");
                pinEnableFound = true;
            }

            tlog.debug("[" + PTTxnId.get() + "] " + myFunc + " Getting transaction code field.", 4);

            // check cashback/tranCode first before tranAmount in order to compute Amount correctly
            cashBack.s_(greq.getField(GENReqAuth.FCQ_A_CASH_BACK));
            // Cashback must be known before the amount so the transaction code can pick 22 over
            // 21.
            if (!cashBack.NOE) {
                // Parsing uses the current culture and throws on non-numeric input; zero or
                // negative cashback is treated as absent.
                if (System.Single.Parse(cashBack._s()) > 0)
                    cbackExist = true;
                else
                    cbackExist = false;
            }            
                      
			// Get Amount.
            if (!Utils.ckSetVar(greq, myAmount, tlog, GENReqAuth.FCQ_A_TRAN_AMT, "Amount")) {
                tlog.error("[" + PTTxnId.get() + "] " + myFunc + " amount field not found.");
                return null;
            } 
            decimal amount = System.Convert.ToDecimal(myAmount._s());
            // Positive amount gives code 21, or 22 with cashback; zero or negative gives 24 and
            // the sign is flipped, so -5.00 is sent as 5 with code 24.
            if (amount > 0) {
                if (cbackExist)
                    tCode.s_("22");
                else
                    tCode.s_("21");
            } else {
                amount = (-1 * amount);
                tCode.s_("24");
            }
            // decimal ToString keeps every digit of the amount in cents, e.g. 12345678 stays
            // "12345678" where float gave "1.234568E+07", before fmtGENAmount formats it.
            myAmount.s_(amount.ToString());
			
            // Format Gen Amount.
            PTUtils.fmtGENAmount(myAmount);

            tlog.debug("[" + PTTxnId.get() + "] " + myFunc + " Getting user memo field.", 4);
		
			// Get Track 1 and 2.
			System.String Track1Data = greq.getField(GENReqAuth.FCQ_A_TRACK_1);
			System.String Track2Data = greq.getField(GENReqAuth.FCQ_A_TRACK_2);
            
            // Track 2 is required; Track 1 is read but not used in the message.
            if (Track2Data != null && Track2Data.Length > 0) {
 		
                // track2data exist...
				tlog.debug("[" + PTTxnId.get() + "] " + myFunc + " Using track II field.", 4);

				// Set CardHolderInfo.
				cardholderinfostatus = "03";
				vsCardHolderInfo.s_(Track2Data);

				// Set AccountNumber.
				vsAccountNumber.s_(Track2Data.Substring(0, (Track2Data.IndexOf("=")) - (0)) );
				
				// Set ExpDate.
				vsExpDate.s_(Track2Data.Substring(Track2Data.IndexOf("=") + 3, (2) - (0)) + Track2Data.Substring(Track2Data.IndexOf("=") + 1, (2) - (0)));
				
            } else {

                // no track2data...
                tlog.error("[" + PTTxnId.get() + "] " + myFunc + " track2 data is required.");
                return null;
            }
            
            // get KSN, PB
            xxKSN.s_(greq.getField(GENReqAuth.FCQ_A_KSN));
            // KSN and PIN block are both required; either missing aborts with null.
            if (xxKSN.NOE)
            {
            	tlog.error("[" + PTTxnId.get() + "] " + myFunc + " Key Seq Num not found.");
                return null;
            }
            
            vsPinBlock.s_(greq.getField(GENReqAuth.FCQ_A_PIN_BLOCK));
            if (vsPinBlock.NOE)
            {
                tlog.error("[" + PTTxnId.get() + "] " + myFunc + " Pin Block not found.");
                return null;               
            }
            
            // ********************************************************************************
            // build message
			// ********************************************************************************
			
			VString authmsg = new VString();

            // STX opens the frame and ETX closes it; FS (0x1C) separates the groups below, so
            // their order is fixed.
            authmsg.add('\x0002'); // start of method header

            // Header prefix depends on whether the POS sent PIN Enable: "L." when present, "K."
            // otherwise.
            if (pinEnableFound)
                authmsg.add("L.");
            else
                authmsg.add("K.");

            authmsg.add("A02");

            // "000" - reserved field.
			authmsg.add("000");

			authmsg.add(ap_ClientNumber);

			authmsg.add(ap_MerchantNumber);
				
			authmsg.add(ap_TerminalNumber);
				
			authmsg.add("1");  // Retail
				
			// get SeqNo...			
			authmsg.add(vsSeqNo);

			// Get Action Code.
            authmsg.add("F"); // transaction authorization and capture.

			// Get Transaction Code.
            authmsg.add(tCode);

			// Both branches send "1", so this field is always "1".
			if (pinEnableFound)
                authmsg.add(vsPinEnable);
			else
                authmsg.add("1");

			// Get Track Data Source.
            authmsg.add(cardholderinfostatus);

			// Get Track Data.
			authmsg.add(vsCardHolderInfo);

            authmsg.add('\x001C');
			
			authmsg.add(myAmount);

            authmsg.add('\x001C');

            // "00000000" - year (4-bytes) month (2-bytes) day (2-bytes) zero-filled
            authmsg.add("00000000");

            authmsg.add('\x001C');

            // KSN 
            authmsg.add(xxKSN);

            // PIN Block
            authmsg.add(vsPinBlock);
            

			// Get Cashback Amount for Purchase Cashback Txns.
            authmsg.add('\x001C'); // 29-Hex before Cashback.
			
			// The FS separators are sent even when cashback is absent, leaving an empty field.
			if (cbackExist)			
				authmsg.add(cashBack);

            authmsg.add('\x001C');

			// Add end...
            authmsg.add('\x0003');

			// build...
            text = "";
            // Track data, KSN, PIN block and card number are masked before both the incoming request
            // and the built message are logged.
            // All three were checked non-empty above. Track 2 goes before the card number inside it.
            text = MsgUtil.maskStrInStr(this.sGenReq, Track2Data);
            text = MsgUtil.maskStrInStr(text, xxKSN._s());
            text = MsgUtil.maskStrInStr(text, vsPinBlock._s());
            text = MsgUtil.maskCardNumInStr(text, vsAccountNumber._s());
			tlog.debug("[" + PTTxnId.get() + "] CM->TP " + text, 2);
			// end
            
            text = MsgUtil.maskStrInStr(authmsg._sd(), Track2Data);
            text = MsgUtil.maskStrInStr(text, xxKSN._s());
            text = MsgUtil.maskStrInStr(text, vsPinBlock._s());
            text = MsgUtil.maskCardNumInStr(text, vsAccountNumber._s());
			tlog.debug(">> [" + PTTxnId.get() + "] TP->AU (auth) " + text, 3);
			// end

			return authmsg._s();
		}		 
		
		private void  InitBlock()
		{
			vsCardHolderInfo = new VString();
            vsAccountNumber = new VString();
            vsExpDate = new VString();
            vsAmount = new VString();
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
            vsKSN = new VString();
            vsPinBlock = new VString();
            vsPinEnable = new VString();
            vsCashBack = new VString();
            vsSeqNo = new VString();

		}
	}
}
