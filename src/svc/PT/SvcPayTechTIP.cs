/*
 * Bridges client requests in a generic message format to a card processing host over HTTPS. The
 * caller runs svcRun first, which binds the log and loads the host, port and URL, then passes each
 * client message to procOneReq. Authorization and debit requests are converted, sent and answered
 * at once. Settlement records are buffered in vGenReqSettle from a batch header until the trailer
 * arrives, and then procSettleRequest replays the batch to the host in order. Every host exchange
 * goes through netSendRcvReq, which opens a new connection per message and carries cookies from
 * the first settlement header reply into the later settlement messages.
 */
namespace ValviVex.svc.PT {
	using System;
	using System.IO;
	using System.Net.Sockets;
	using System.Runtime.InteropServices;
	using TLog = ValviVex.tlog.TLog;
	using GENHeader = ValviVex.evnerix.gen.GENHeader;
	using GENRequest = ValviVex.evnerix.gen.GENRequest;	
	using GENException = ValviVex.evnerix.gen.GENException;	
	using GENMessage = ValviVex.evnerix.gen.GENMessage;	
	using ModemManager = ValviVex.Voicemode.ModemManager;
	using Configuration = ValviVex.lanlarix.Configuration;
	
	///#--
	///# Title: SvcPayTechTIP
	///#   	Implementation of a Paymentech Terminal Interact Protocol service.
	///#
	///# Overview:
	///#      This program serves as a gateway for client programs to
	///#   communicate with Paymentech. It handles servicing requests
	///#   in the Paymentech TIP.
	///# 
	///# Two types of messages are handled:
	///#  1. Request to authorize a customers credit card
	///#  2. Request to settle a customer's transaction
	///#--
	///##/
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SvcPayTechTIP {
		private const string svcName = "PAYTECHTIP";
		public static string SvcName {
			get {
				return svcName;
			}
			
		}
		
		/// <summary>
		/// Replaced by the settings passed to either constructor; holds the remote host, port, URL,
		/// proxy and HTTP/dial-up switches read by svcRun and netSendRcvReq.
		/// </summary>
		private Settings st = new Settings();
		/// <summary>
		/// Filled by dbAccess.getMerchantSettings in the constructor. checkMerchData validates it
		/// before each auth, debit or settlement header, and netSendRcvReq copies its merchant,
		/// terminal and credential values into every HTTP request header.
		/// </summary>
		private MerchSettings ms = new MerchSettings();
		private const string modName = "SvcPayTechTIP";
		private HostManager hm = null;
		private ModemManager mm = null;
		private Host host = null;
		private bool bSendMsgTest = false;
		private AppEnv appEnv = null;
		private Configuration appCfg = null;
		private TLog smtlog;
		private dbAccess dbx;
		private dbscheme.Schema s;
	
		private const string END_MSG = "!E";
		private const string END_MSG_RESP = "PE";
		private const string STOP_SVC_MSG = "ST";
		private const string SVC_VER_MSG = "SV";
		
		//# Host connection info
		private string srHost = null;
		/// <summary>
		/// Set by svcRun from REMOTE_PORT and passed to each SSLWebConn that netSendRcvReq opens.
		/// </summary>
		private int rPort = 80;
		private string srURL = null;
		/// <summary>
		/// Cookie strings saved from the settlement header-1 reply, when netSendRcvReq runs with
		/// bSaveCookies, and replayed by setupCookies on the following header-2, detail and trailer
		/// messages.
		/// </summary>
		private System.Collections.ArrayList vCookies = null;
		/// <summary>
		/// Pending settlement batch; null means no batch is open. Each entry is the client's raw
		/// message prefixed by a three-character tag, "SH:", "SP:", "SD:" or "ST:", which
		/// procSettleRequest strips with Substring(3) to choose how to handle the record.
		/// </summary>
		private System.Collections.ArrayList vGenReqSettle = null;
		private TcpClient ctSkt = null;
		
		/// <summary>
		/// Loads merchant settings for the record number carried in st.MERCH_REC; ms is passed by
		/// ref, so getMerchantSettings may fill or replace it.
		/// </summary>
		public SvcPayTechTIP(Configuration appCfg, dbAccess db, Settings st) {
			this.appCfg = appCfg;
			dbx = db;
			this.st = st;
			dbx.getMerchantSettings(st.MERCH_REC, ref ms);
			
		} // Constructor
		
		/// <summary>
		/// Same as the other constructor, but loads merchant settings for an explicit merchrec
		/// instead of st.MERCH_REC.
		/// </summary>
		public SvcPayTechTIP(Configuration appCfg, dbAccess db, Settings st, int merchrec) {
			this.appCfg = appCfg;
			dbx = db;
			this.st = st;
			dbx.getMerchantSettings(merchrec, ref ms);
		} // Constructor
		
		/// <summary>
		/// Must run before procOneReq, since it binds smtlog, which every other method logs
		/// through, and loads the host, port and URL that netSendRcvReq uses. On a missing setting
		/// it logs and returns early, leaving the later fields unset.
		/// </summary>
		public virtual void  svcRun(TcpClient ctSkt, Stream inS, Stream outS, AppEnv appEnv) {
			this.appEnv = appEnv;
			smtlog = appEnv.tlog;
			smtlog.debug(">> Paymentech Txn Service v1.07");
			
			srHost = st.REMOTE_HOST_1;
			if (srHost == null) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: no host specified");
				return ;
			}
			String sKeyValue = st.REMOTE_PORT;
			if (sKeyValue == null) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: no port specified");
				return ;
			}
			// Convert.ToInt32 throws FormatException if REMOTE_PORT is not numeric, and that
			// exception leaves svcRun.
			rPort = Convert.ToInt32(sKeyValue);
			smtlog.debug(">> host: " + srHost + " port: " + rPort, 1);
			srURL = st.REMOTE_URL;
			if (srURL == null) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: no URL specified");
				return ;
			}
			
			smtlog.debug(">> logLevel: " + 2, 1);
			smtlog.DebugLevel = 4;
			
		} // svcRun
		
		///#--
		///# Function: procOneReq
		///#
		///#  This function processes the instructions received from the client
		///#  and returns appropriate response.
		///# 
		///# Arguments: request to be processed.
		///#	sGenReq - The generic request received from the client
		///#
		///# Return: a string representing the completing result for the method
		///# call.
		///#--
		///##/
		public System.String procOneReq(StreamReader inFC, StreamWriter outTC, System.String sGenReq) {
			// Returns the text to send back to the client: a converted host reply, "OK" for a
			// buffered settlement record, a header-only error, or null for an unrecognised
			// transaction code. The branches read and update vGenReqSettle, so the order of the
			// checks matters. Code "90" starts a fresh batch, and the null-batch test must come
			// before the "91", detail and "92" branches, which would otherwise add to a null list.
			String sResponse = null;
			
			String tc;
			GENHeader ghdr = null;
			bool bHdrOk = true;
			try {
				ghdr = new GENHeader(sGenReq, smtlog);
			}
			catch (System.Exception e) {
				smtlog.logEvent(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: Response header formatting problem.. making blank header..");
				smtlog.logEvent(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: " + e);
				smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: GEN req: " + sGenReq);
				// When the header cannot be parsed, a new empty header is marked with txnType '1'
				// and the transaction-error code, and only that header is returned; bHdrOk false
				// skips all routing.
				ghdr = new GENHeader();
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
				sResponse = ghdr.ToString();
				bHdrOk = false;
			}
			if (bHdrOk) {
				tc = ghdr.get_transactionCode();
				// Codes "10" and "12" are refused while a settlement batch holds records, so an
				// authorization cannot interleave with a buffered batch. Otherwise they go to
				// procAuthRequest and procDebitRequest respectively.
				if (tc.Equals("10")) {
					if ((vGenReqSettle != null) && (vGenReqSettle.Count != 0)) {
						smtlog.logEvent(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: An auth request during a settlement!");
						ghdr = new GENHeader();
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sResponse = ghdr.ToString();
					}
					else {					
						sResponse = procAuthRequest(inFC, outTC, sGenReq, ghdr);
					}
				}
				else if (tc.Equals("12")) {
					if ((vGenReqSettle != null) && (vGenReqSettle.Count != 0)) {
						smtlog.logEvent(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: An auth request during a settlement!");
						ghdr = new GENHeader();
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sResponse = ghdr.ToString();
					}
					else {
						sResponse = procDebitRequest(inFC, outTC, sGenReq, ghdr);
					}
				}
				else if (tc.Equals("90")) {
					// A new list is started each time, so a second "90" before a "92" drops the
					// records buffered so far.
					vGenReqSettle = new System.Collections.ArrayList();
					vGenReqSettle.Add("SH:" + sGenReq);
					sResponse = "OK";
				}
				else if ((vGenReqSettle == null) && (tc.Equals("91") || tc.Equals("25") || tc.Equals("26") || tc.Equals("30") || tc.Equals("21") || tc.Equals("24") || tc.Equals("22") || tc.Equals("92"))) {
					smtlog.logEvent(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: A settlement record without a settlement header!");
					ghdr = new GENHeader();
					ghdr.set_txnType('1');
					ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
					sResponse = ghdr.ToString();
				}
				else if (tc.Equals("91")) {
					vGenReqSettle.Add("SP:" + sGenReq);
					sResponse = "OK";
				}
				else if (tc.Equals("25") || tc.Equals("26") || tc.Equals("30") || tc.Equals("21") || tc.Equals("24") || tc.Equals("22")) {
					vGenReqSettle.Add("SD:" + sGenReq);
					sResponse = "OK";
				}
				else if (tc.Equals("92")) {
					vGenReqSettle.Add("ST:" + sGenReq);
					// The trailer is appended before procSettleRequest runs, because that method
					// requires the last entry to be tagged "ST:". For example, messages 90, 91,
					// 25, 26, 92 leave five entries: SH, SP, SD, SD, ST.
					sResponse = procSettleRequest(inFC, outTC, ghdr);
					// The batch is cleared whatever procSettleRequest returned, so a failed
					// settlement has to be sent again from its "90" header.
					vGenReqSettle = null;
				}
				else {
					// sResponse stays null here, so the caller receives null for this code.
					smtlog.logEvent(">> [" + PTTxnId.get() + "] SvcPayTechTIP: Error: Unhandled response message.");
				}
			}
			smtlog.debug(">> [" + PTTxnId.get() + "] TP->CM " + sResponse, 2);
			smtlog.debug(">> ------------------------------------- ", 2);
			return sResponse;
		} // procOneReq
		
		/// <summary>
		/// Process Authorization request including authcapture.
		/// </summary>
		private System.String procAuthRequest(StreamReader inFC, StreamWriter outTC, System.String sGenReq, GENHeader ghdr) {
			// Converts one client authorization into a host message, sends it statelessly and
			// converts the reply back. Each failure before sending returns the client's header
			// rewritten with txnType '1' and an error code. A null or empty host reply, or
			// message-test mode, returns null.
			String sPTAuthReq = "";
			String sResponse = null;
			GENRequest grq = null;
			String msgUtil = "(procAuthRequest)";
			try {
				smtlog.debug(">> [" + PTTxnId.get() + "] " + msgUtil + ": Creating GENRequest..",  4);
				grq = new GENRequest(sGenReq, smtlog);
			}
			catch (GENException genEx) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: " + msgUtil + " Error creating GENRequest: " + genEx);
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
				// The error reply is the rewritten header followed by the client's message as
				// returned by rmHeaderFromMsg.
				String sGenMsg = GENHeader.rmHeaderFromMsg(sGenReq);
				sResponse = ghdr.ToString() + sGenMsg;
				return sResponse;
			}
			// Get merchant number, username, password and terminal number
			smtlog.debug(">> [" + PTTxnId.get() + "] Getting merchant data..", 4);
			// checkMerchData returns true when a required merchant field is missing, so true here
			// means failure.
			if (checkMerchData(ms)) {
				smtlog.error(">> [" + PTTxnId.get() + "] Error getting merchant data..");
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_INV_MERCH_INFO);
				String sBadGenReq = GENHeader.rmHeaderFromMsg(sGenReq);
				// Unlike the other error paths, this one appends a fixed text after the header
				// instead of the client's message.
				sResponse = ghdr.ToString() + " Unable to retrieve merchant settings.";
				return sResponse;
			}
			// The converter receives both the raw request and the parsed GENRequest. The four
			// merchant fields are set before createAuthMsg, which returns null on failure.
			PTGen2Auth g2a = new PTGen2Auth(sGenReq, grq, smtlog);
			g2a.ap_MerchantNumber = ms.MERCH_INFO.MERCH_NO;
			g2a.ap_TerminalNumber = ms.TERMINAL_ID;
			g2a.ap_ClientNumber = ms.MERCH_INFO.CLIENT_NUM;
			g2a.ap_IndustryCode = ms.INDUSTRY_CODE;
			smtlog.debug(">> [" + PTTxnId.get() + "] Creating auth message..", 4);
			String sPTAuthMsg = g2a.createAuthMsg();
			if (sPTAuthMsg == null) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: " + msgUtil + " Error creating auth message.");
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
				String sGenMsg = GENHeader.rmHeaderFromMsg(sGenReq);
				sResponse = ghdr.ToString() + sGenMsg;
				return sResponse;
			}
			// The one-argument overload sends with the stateless flag on and no cookies. It
			// returns null if the connection cannot be opened and "" when HTTP is not selected,
			// and both cases end in the null return below.
			sPTAuthReq = netSendRcvReq(sPTAuthMsg);
			
			if (bSendMsgTest) { // If we are doing message testing, we don't want to do the following
				return sResponse;
			}
			smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP response (auth) " + sPTAuthReq, 3);
			if ((sPTAuthReq == null) || (sPTAuthReq.Length == 0)) {
				return sResponse;
			}
			// The reply string is turned into bytes and converted together with the original
			// header and parsed request, so the client's reply is built on its own header.
			PTAuth2Gen a2g = new PTAuth2Gen(SupportClass.ToByteArray(sPTAuthReq), ghdr, grq, smtlog);
			sResponse = a2g.ToString();
			return sResponse;
		} // procAuthRequest
		
		/// <summary>
		/// Process Debit authorization
		/// </summary>
		private System.String procDebitRequest(StreamReader inFC, StreamWriter outTC, System.String sGenReq, GENHeader ghdr) {
			// Follows the same steps as procAuthRequest, but builds the host message with
			// PTGen2DebitAuth and converts the reply with PTDebitAuth2Gen.
			String sPTAuthReq = "";
			String sResponse = null;
			GENRequest grq = null;
			String msgUtil = "(procDebitRequest)";
			try {
				smtlog.debug(">> [" + PTTxnId.get() + "] " + msgUtil + ": Creating GENDebitRequest..",  4);
				grq = new GENRequest(sGenReq, smtlog);
			}
			catch (GENException genEx) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: " + msgUtil + " Error creating GENDebitRequest: " + genEx);
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
				String sGenMsg = GENHeader.rmHeaderFromMsg(sGenReq);
				sResponse = ghdr.ToString() + sGenMsg;
				return sResponse;
			}
			// Get merchant number, username, password and terminal number
			smtlog.debug(">> [" + PTTxnId.get() + "] Getting merchant data..", 4);
			if (checkMerchData(ms)) {
				smtlog.error(">> [" + PTTxnId.get() + "] Error getting merchant data..");
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_INV_MERCH_INFO);
				String sBadGenReq = GENHeader.rmHeaderFromMsg(sGenReq);
				// Here the error reply carries the client's message after the header, rather than
				// fixed text.
				sResponse = ghdr.ToString() + sBadGenReq;
				return sResponse;
			}
			PTGen2DebitAuth g2da = new PTGen2DebitAuth(sGenReq, grq, smtlog);
			g2da.ap_MerchantNumber = ms.MERCH_INFO.MERCH_NO;
			g2da.ap_TerminalNumber = ms.TERMINAL_ID;
			g2da.ap_ClientNumber = ms.MERCH_INFO.CLIENT_NUM;
			g2da.ap_IndustryCode = ms.INDUSTRY_CODE;
			smtlog.debug(">> [" + PTTxnId.get() + "] Creating Debit message..", 4);
			String sPTAuthMsg = g2da.createAuthMsg();
			if (sPTAuthMsg == null) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: " + msgUtil + " Error creating auth message.");
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
				String sGenMsg = GENHeader.rmHeaderFromMsg(sGenReq);
				sResponse = ghdr.ToString() + sGenMsg;
				return sResponse;
			}
			smtlog.debug(">> [" + PTTxnId.get() + "] TP->AU (auth) ...", 3);
			sPTAuthReq = netSendRcvReq(sPTAuthMsg);
			if (bSendMsgTest) { // If we are doing message testing, we don't want to do the following
				return sResponse;
			}
			smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP response (auth) " + sPTAuthReq, 3);
			if ((sPTAuthReq == null) || (sPTAuthReq.Length == 0)) {
				return sResponse;
			}
			PTDebitAuth2Gen a2g = new PTDebitAuth2Gen(SupportClass.ToByteArray(sPTAuthReq), ghdr, grq, smtlog);
			sResponse = a2g.ToString();
			return sResponse;
		} // procDebitRequest
		
		/// <summary>
		/// Replays the buffered batch to the host in list order and returns one reply for the whole
		/// batch. It requires vGenReqSettle to be non-null and non-empty. The loop stops at the
		/// first failure with an error reply built from that record's header, or at the trailer
		/// with the converted host reply.
		/// </summary>
		private System.String procSettleRequest(StreamReader inFC, StreamWriter outTC, GENHeader ghdr) {
			int i = 0; // loop index
			String sElement = null; // Element of vGenReqSettle
			String sReqToPayTech = null; // Element of vGenReqSettle that will be sent to paytech
			String sRecType = null;
			String sPTSettleMsg = null;
			String sPTSettleRsp = "";
			int iSettleReqDetRecCount = 0;
			int iDetRecNum = 1;
			PTGen2Settle g2s = new PTGen2Settle(appCfg, smtlog);
			PTSettle2Gen s2g = null;
			PTGen2DebitSettle g2ds = new PTGen2DebitSettle(appCfg, smtlog);
			GENRequest grqElement = null;
			GENRequest grqTrailer = null;
			String sResponse = null;
			// The count assumes one header, one second header and one trailer around the details.
			// For example, entries SH, SP, SD, SD, SD, ST give 6 - 3 = 3 details; that number is
			// passed into the first header message and logged with each detail.
			iSettleReqDetRecCount = vGenReqSettle.Count - 3;
			
			// Before we begin, we will verify that the last element of the
			// collection is a settlement trailer record
			sElement = (String) vGenReqSettle[vGenReqSettle.Count - 1];
			// Substring(0, 3) takes the tag, such as "SH:", and Substring(3) leaves the client
			// message.
			sRecType = sElement.Substring(0, (3) - (0));
			sElement = sElement.Substring(3);
			if (!sRecType.Equals("ST:")) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: (procSettleRequest) Error: trailer not found!");
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
				sReqToPayTech = GENHeader.rmHeaderFromMsg(sReqToPayTech);
				sResponse = ghdr.ToString() + sReqToPayTech;
				return sResponse;
			}
			try {
				grqTrailer = new GENRequest(sElement, smtlog);
			}
			catch (GENException genEx) {
				smtlog.error(">> [" + PTTxnId.get() + "] SvcPayTechTIP: (procSettleRequest) Error: gen req (trailer) " + genEx);
				ghdr.set_txnType('1');
				ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
				sReqToPayTech = GENHeader.rmHeaderFromMsg(sReqToPayTech);
				sResponse = ghdr.ToString() + sReqToPayTech;
				return sResponse;
			}
			
			for (i = 0; i < vGenReqSettle.Count; i++) {
				sElement = (String) vGenReqSettle[i];
				sRecType = sElement.Substring(0, (3) - (0));
				sElement = sElement.Substring(3);
				smtlog.debug(">> sRecTag: " + sRecType, 4);
				try {
					// ghdr is replaced by each record's own header, so any error reply or final
					// conversion uses the header of the record being processed.
					ghdr = new GENHeader(sElement, smtlog);
				}
				catch (System.Exception) {
					smtlog.logEvent(">> SvcPayTechTIP: Error: Response header formatting problem.. making blank header..");
					ghdr = new GENHeader();
					ghdr.set_txnType('1');
					ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
					sResponse = ghdr.ToString();
					break;
				}
				try {
					grqElement = new GENRequest(sElement, smtlog);
				}
				catch (GENException genEx) {
					smtlog.error(">> SvcPayTechTIP: (procSettleRequest) Error: gen req " + genEx);
					ghdr.set_txnType('1');
					ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
					sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
					sResponse = ghdr.ToString() + sReqToPayTech;
					break;
				}
				if (sRecType.Equals("SH:")) {
					// The merchant settings are checked once per batch, at the header record.
					if (checkMerchData(ms)) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_INV_MERCH_INFO);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					// g2s is reused for header 2, non-debit details and the trailer, so these
					// merchant fields are set on the same instance that those later messages are
					// built from.
					g2s.ap_MerchantNumber = ms.MERCH_INFO.MERCH_NO;
					g2s.ap_TerminalNumber = ms.TERMINAL_ID;
					g2s.ap_ClientNumber = ms.MERCH_INFO.CLIENT_NUM;
					g2s.ap_IndustryCode = ms.INDUSTRY_CODE;
					sPTSettleMsg = g2s.createSettleHeader1Msg(ghdr, grqElement, grqTrailer, iSettleReqDetRecCount);
					if (sPTSettleMsg == null) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					smtlog.debug(">> [" + PTTxnId.get() + "] TP->AU (header1) " + sPTSettleMsg, 3);
					// Header 1 is sent with the stateless flag off, marked as a header record, and
					// with cookies saved; the later messages send those cookies back.
					sPTSettleRsp = netSendRcvReq(sPTSettleMsg, false, true, true, false);
					if (bSendMsgTest) { // If we are doing message testing, we don't want to do the following
						continue;
					}
					smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP response (header1) " + sPTSettleRsp, 3);
					// The host reply must be at least 31 characters long because characters 29 and
					// 30 hold the two-character result read below.
					if ((sPTSettleRsp == null) || (sPTSettleRsp.Length < 31)) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					String sReqResult = sPTSettleRsp.Substring(29, (31) - (29));
					if (!sReqResult.Equals("OK")) {
						smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP Error (header1) " + sReqResult, 3);
						// A "DU" result sets response code "QD" on the header before the reply is
						// converted. Any result other than "OK" ends the batch with that converted
						// reply.
						if (sReqResult.Equals("DU")) {
							ghdr.set_responseCode("QD");
						}
						s2g = new PTSettle2Gen(SupportClass.ToSByteArray(SupportClass.ToByteArray(sPTSettleRsp)), ghdr, grqElement, smtlog);
						sResponse = s2g.ToString();
						break;
					}
					smtlog.debug(">> ------------------------------------------------ ", 2);
				}
				if (sRecType.Equals("SP:")) {
					sPTSettleMsg = g2s.createSettleHeader2Msg();
					if (sPTSettleMsg == null) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					smtlog.debug(">> [" + PTTxnId.get() + "] TP->AU (header2) " + sPTSettleMsg, 3);
					// From header 2 onwards, each message is sent with cookies and without the
					// stateless or header flags.
					sPTSettleRsp = netSendRcvReq(sPTSettleMsg, false, false, false, true);
					if (bSendMsgTest) { // If we are doing message testing, we don't want to do the following
						continue;
					}
					smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP response (header2) " + sPTSettleRsp, 3);
					if ((sPTSettleRsp == null) || (sPTSettleRsp.Length == 0)) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					// Only the first byte of the reply is checked; anything other than 6, the
					// ASCII ACK control character, ends the batch.
					sbyte cSettleAckByte = SupportClass.ToSByteArray(SupportClass.ToByteArray(sPTSettleRsp))[0];
					if (cSettleAckByte != 06) { //ACK char
						smtlog.error(">> SvcPayTechTIP: (procSettleRequest) Error: (header2): did not receive an ACK from host.");
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					} 
					smtlog.debug(">> ---------------------------------------- ", 3);
					
				} // if SP
				if (sRecType.Equals("SD:")) {
					// determine if detail is type of check
					String sFunction = GENMessage.getFieldFromMsgByFC(sElement, "220"); // field for gen req function
					if (sFunction.Equals("21") || sFunction.Equals("24")  || sFunction.Equals("22")) // 21 Credit check, 22 Debit Check, 24 Void Credit Check
					    sPTSettleMsg = g2ds.createSettleDetailMsg(ghdr, grqElement);
					else
					    sPTSettleMsg = g2s.createSettleDetailMsg(ghdr, grqElement);
					
					if (sPTSettleMsg == null) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					smtlog.debug(">> [" + PTTxnId.get() + "] TP->AU (detail " + iDetRecNum + "/" + iSettleReqDetRecCount + ") ...", 3);
					// The loop goes on to the next record after logging the detail reply; within
					// this branch, only a null message from the builder stops it.
					sPTSettleRsp = netSendRcvReq(sPTSettleMsg, false, false, false, true);
					smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP response (detail " + iDetRecNum + "/" + iSettleReqDetRecCount + ") " + sPTSettleRsp, 3);
					iDetRecNum++;
					if (bSendMsgTest) { // If we are doing message testing, we don't want to do the following
						continue;
					}
					smtlog.debug(">> ---------------------------------------- ", 3);
				} // if SD
				if (sRecType.Equals("ST:")) {
					// The trailer message is built from grqTrailer, parsed before the loop, rather
					// than from grqElement, which holds the same record.
					sPTSettleMsg = g2s.createSettleTrailerMsg(grqTrailer);
					if (sPTSettleMsg == null) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					smtlog.debug(">> [" + PTTxnId.get() + "] TP->AU (trailer) " + sPTSettleMsg, 3);
					sPTSettleRsp = netSendRcvReq(sPTSettleMsg, false, false, false, true);
					if (bSendMsgTest) { // If we are doing message testing, we don't want to do the following
						break;
					}
					smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP response (trailer) " + sPTSettleRsp, 3);
					smtlog.debug(">> --------------------------------------- ", 3);
					if ((sPTSettleRsp == null) || (sPTSettleRsp.Length == 0)) {
						ghdr.set_txnType('1');
						ghdr.set_responseCode(GENHeader.RM_TXN_CODE_TXN_ERROR);
						sReqToPayTech = GENHeader.rmHeaderFromMsg(sElement);
						sResponse = ghdr.ToString() + sReqToPayTech;
						break;
					}
					// The trailer's host reply is converted with the trailer's own header and
					// request, and it becomes the batch's single response to the client.
					s2g = new PTSettle2Gen(SupportClass.ToSByteArray(SupportClass.ToByteArray(sPTSettleRsp)), ghdr, grqElement, smtlog);
					sResponse = s2g.ToString();
					break;
				} // if ST
			} // for
			return sResponse;
		} // procSettleRequest
		
		
		///#--
		///#  $Function Name: netSendRcvReq
		///#
		///# $Description: 
		///#  This function implements the comm protocol with the Paymentech server.
		///#
		///# $Arguments:
		///#   String - message to send to paytech processor
		///#--
		///##/
		private System.String netSendRcvReq(System.String sAuthReq) {
			// Calls the full overload with the stateless flag on and the header, save-cookie and
			// send-cookie flags off, which is how authorization and debit requests are sent.
			String respMsg = netSendRcvReq(sAuthReq, true, false, false, false);	// Network request normally has the stateless transaction flag on
			return respMsg;
		} // netSendRcvReq
		
		/// <summary>
		/// Only the HTTP path exists. It runs when HTTP is enabled and either dial-up is disabled
		/// or HTTP is primary; otherwise the empty sMsgReceived is returned. Each call opens a new
		/// SSLWebConn, sends one request, reads the reply and closes the connection.
		/// </summary>
		private System.String netSendRcvReq(System.String sNetReq, bool bStatelessTxn, bool bHeaderRecord, bool bSaveCookies, bool bSendCookies) {
			String sMsgReceived = "";
			if ((st.HTTP_ENABLED && !st.DIALUP_ENABLED) || 
					(st.HTTP_ENABLED && st.HTTP_PRIMARY) ) {
				//# For HTTP communications
				//#
				String httpReqHdr = "";
				int iStatus = 0;
				String proxyHost = st.PROXY_HOST;
				String sKeyValue = st.PROXY_PORT;
				int proxyPort = 0;
				if (sKeyValue != null) {
					// With no PROXY_PORT setting the port stays 0; a non-numeric value makes
					// Convert.ToInt32 throw.
					proxyPort = Convert.ToInt32(sKeyValue);
				}
				
				SSLWebConn sslWebConn = null;

				
				sslWebConn = new SSLWebConn(PTTxnId.get(), appCfg, smtlog, srHost, rPort, srURL, proxyHost, proxyPort);
				
				iStatus = sslWebConn.openConn();
				// A non-zero status from openConn means the connection failed, and null is
				// returned to the caller.
				if (iStatus != 0) {
					return null;
				} // if connection failed
				if (sslWebConn == null) {
					return null;
				}
				
				//# Set up the HTTP header fields
				String midNumber = ms.MERCH_INFO.MERCH_NO;
				String termNumber = ms.TERMINAL_ID;
				String userId = ms.USERNAME;
				String password = ms.PASSWORD;
				
				// The request line and header fields are built by hand, each ended with "\n", with
				// the merchant, terminal and credential values taken from ms.
				httpReqHdr += "POST " + srURL + " HTTP/1.0\n";
				httpReqHdr += "Host: " + srHost + "\n";
				httpReqHdr += "Auth-MID: " + midNumber + "\n";
				httpReqHdr += "Auth-TID: " + termNumber + "\n";
				httpReqHdr += "Auth-User: " + userId + "\n";
				httpReqHdr += "Auth-Password: " + password + "\n";
				
				httpReqHdr += "Stateless-Transaction: " + bStatelessTxn + "\n"; // Should be true for auth and header 1 records
				httpReqHdr += "Header-Record: " + bHeaderRecord + "\n"; // Should be true if it is the header 1 record
				httpReqHdr += "Content-type: UTF197/TCS\n";
				// setupCookies returns "" when no cookies were saved, so the Cookie line is then
				// sent with no value.
				if (bSendCookies) {
					httpReqHdr += "Cookie: " + setupCookies() + "\n";
				}
				// Content-length is the character count of sNetReq; the blank line after it
				// separates the header from the body.
				httpReqHdr += "Content-length: " + sNetReq.Length + "\n";
				httpReqHdr += "\n";
				
				// The logged copy replaces the password text with asterisks; the header actually
				// sent keeps the password.
				smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP HTTP Header: \n" + httpReqHdr.Replace("Auth-Password: " + password + "\n", "Auth-Password: ********\n"), 4);
				
				httpReqHdr = httpReqHdr + sNetReq + "\n";
				
				String respMsg = null;
				if (bSendMsgTest) { // If we are doing message testing, we don't want to do the following
					smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: WARNING: SendMsgTest is ON!");
					return "";
				}
				iStatus = sslWebConn.sendRcvMsg(httpReqHdr);
				if(iStatus == 0) {
					respMsg = sslWebConn.Msg;
				}
				else {
					// On a send failure, the reply is an error message built by
					// PTAuth2Gen.createErrMsg from the status, so callers receive text rather than
					// null.
					respMsg = PTAuth2Gen.createErrMsg(iStatus);
				}
					
				smtlog.debug(">> [" + PTTxnId.get() + "] SvcPayTechTIP: AU->TP " + respMsg, 4);				
				if (bSaveCookies) {
					// Replaces any cookies saved earlier with the ones from this reply.
					vCookies = sslWebConn.Cookies;
				}
				
				if(sslWebConn != null) {
					iStatus = sslWebConn.closeConn();
					sslWebConn = null;
				}
				return respMsg;
				
			} // HTTP comms
			else {
				return sMsgReceived;
			}
		} // netSendRcvReq
		
		/// <summary>
		/// Builds the Cookie header value from vCookies, keeping only the part before the first
		/// semicolon of each entry and ending each with "; ". For example, "id=7; path=/" becomes
		/// "id=7; ". Entries without a semicolon are skipped, and a null vCookies gives "".
		/// </summary>
		private System.String setupCookies() {
			String reqCookies = "";
			String val = "";
			int i1 = 0;
			
			if (vCookies == null) {
				return reqCookies;
			}
			
			for (int i = 0; i < vCookies.Count; i++) {
				val = (String) vCookies[i];
				i1 = val.IndexOf(';');
				// Search for the semicolon.. we only need the info before and not the options
				if (i1 == - 1) {
					continue;
				}
				reqCookies = reqCookies + val.Substring(0, (i1) - (0)) + "; ";
			} // for
			return reqCookies;
		} // setupCookies
		
		/// <summary>
		/// Checks the merchant number, username, password, terminal number, industry code and
		/// client number in that order. It logs and returns true at the first one that is null or
		/// empty; false means all six are present.
		/// </summary>
		private bool checkMerchData(MerchSettings ms) {
			String val = ms.MERCH_INFO.MERCH_NO;
			if ((val == null) || (val.Length == 0)) {
				smtlog.error(">> [" + PTTxnId.get() + "] " + modName + ": Error - missing merchant number in config file.");
				return true;
			}
			val = ms.USERNAME;
			if ((val == null) || (val.Length == 0)) {
				smtlog.error(">> [" + PTTxnId.get() + "] " + modName + ": Error - missing merchant username in config file.");
				return true;
			}
			val = ms.PASSWORD;
			if ((val == null) || (val.Length == 0)) {
				smtlog.error(">> [" + PTTxnId.get() + "] " + modName + ": Error - missing merchant password in config file.");
				return true;
			}
			val = ms.TERMINAL_ID;
			if ((val == null) || (val.Length == 0)) {
				smtlog.error(">> [" + PTTxnId.get() + "] " + modName + ": Error - missing terminal number in config file.");
				return true;
			}
			val = ms.INDUSTRY_CODE;
			if ((val == null) || (val.Length == 0)) {
				smtlog.error(">> [" + PTTxnId.get() + "] " + modName + ": Error - missing industry code in config file.");
				return true;
			}
			val = ms.MERCH_INFO.CLIENT_NUM;
			if ((val == null) || (val.Length == 0)) {
				smtlog.error(">> [" + PTTxnId.get() + "] " + modName + ": Error - missing client number in config file.");
				return true;
			}
			return false;
		}
	} // class SvcPayTechTIP
} // namespace
