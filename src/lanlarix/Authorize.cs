/*
 * Builds authorization request messages, gets a response for them and records the outcome as a
 * settlement row. One of the init overloads must run first; each creates Settings and a
 * request-code object, creates or takes a dbAccess, and sets Mode to "S". A set overload or set_ac
 * then puts header fields from Settings in front of a request code string and keeps the result in
 * m_authmsg, which every send overload reads. Except in voice (V) and refund (R) modes, send opens
 * a GenC connection, passes m_authmsg to it, reads the response and disconnects; V and R build a
 * response string locally. The response is parsed with GenReqSettleCode and written through
 * dbAccess, and convertToVoiceAuth rewrites an already stored transaction as a voice
 * authorization.
 */
using System;
using ValviVex.cyviRix;
using ValviVex.dbscheme;
using ValviVex.tlog;

namespace ValviVex.lanlarix
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Authorize
	{

		/// <summary>
		/// Two-character filler placed between the response code and the request code string in
		/// every request built by set and set_ac.
		/// </summary>
		string		FILLER       = "00";
		string		TXN_HDR      = "";
		/// <summary>
		/// Last request built by set or set_ac. The send overloads transmit it and store it as
		/// AUTH_MSG, so set must run before send, or the previous (or empty) request is used.
		/// </summary>
		string		m_authmsg    = "";
		string		m_Mode;
		string		m_AVS_Response;
		string		m_CVV_Response;
		string		m_Approval_Code;
		string		m_Error_Code;
		string		m_Error_Message;
		string		m_Error_Detail;
		/// <summary>
		/// Record number of the last transaction stored by send(int, Transaction) outside
		/// enterprise mode or by convertToVoiceAuth; it stays 0 until then.
		/// </summary>
		int			m_Transaction_RECNO=0;
		bool		SAFLAG       = false;		// store and forward mode
		bool		REMOTEDB     = false;		// EvneRixWinAdapter using remote db
		string		m_Usr;
		/// <summary>
		/// True only after init_im, which makes send(int, Transaction) store the row without the
		/// account step.
		/// </summary>
		bool		ENTERPRISEFLG = false;
		int			merchrec=0;

		ValviVex.dbscheme.Schema m_schema;

		dbAccess			m_db;
		Settings			m_st;
		GenC				m_gencx;
		GenReqAuthCode		m_ac;
		GenReqSettleCode	m_strl;
		SettleInfo			m_sd;

		/// <summary>
		/// Parse results of send(int, Transaction). Apart from isApproved, they are not cleared at
		/// the start of a call, so they keep values from earlier calls unless that call overwrites
		/// them.
		/// </summary>
		string		approval_code="";
		string		error_code="";
		string		auth_code="";
		string		auth_msg="";
		bool		isApproved=false;

		ValviVex.dbscheme.Schema	s;

		string		cnn;
		string		dbtype;


		public Authorize()
		{
			ENTERPRISEFLG=false;			// message to the EvneRix directly through VPN
		}



		#region "Class initializers"
		public void init()
		{
			
			// This local hides the s field; only the assignment below copies it into the field.
			ValviVex.dbscheme.Schema s = new ValviVex.dbscheme.Schema();

			this.s = s;		// needs to be the same as schema but for Store and Forward needs to be
									// this.s = null otherwise Store and Forward will have issues
			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = new dbAccess(s,m_st);
			m_Mode="S";
			m_AVS_Response="";
			m_Approval_Code="";
			// merchrec comes from Settings here, while overloads that take a merchant record
			// number use that number instead.
			merchrec = m_st.MERCH_REC;
			SAFLAG      = false;
			s = null;
		}


		// dbAccess methods are implicitly SAFLAG = false
		public void init(ValviVex.dbscheme.Schema s)
		{
			this.s = s;
			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = new dbAccess(s,m_st);
			m_Mode="S";
			merchrec = m_st.MERCH_REC;
			m_AVS_Response="";
			m_Approval_Code="";
			SAFLAG      = false;
		}

		// Used for Store and Forward end code class
		public void init(string cnn, string dbtype, int merchrec)
		{
			// The schema property returns m_schema, which is null until its setter has been
			// called. So this.s and the dbAccess below get null unless schema was set first.
			this.s = schema;
			this.cnn       = cnn;
			this.dbtype    = dbtype;
			this.merchrec  = merchrec;
			// Only this overload, and init_sa through it, sets SAFLAG to true.
			SAFLAG         = true;
			m_ac           = new GenReqAuthCode();
			m_st           = new Settings();
			m_db           = new dbAccess(s,m_st,cnn,dbtype);
			m_Mode         = "S";

			m_AVS_Response = "";
			m_Approval_Code= "";
			// this.s is cleared only after the dbAccess has been built with it.
			this.s          = null;
		}


		public void init(string cnn)
		{
			this.s = schema;
			this.cnn = cnn;
			SAFLAG      = false;
			// REMOTEDB is set by the overloads that take a connection string and by init(int).
			REMOTEDB    = true;

			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = new dbAccess(s,m_st,cnn);
			merchrec = m_st.MERCH_REC;
			m_Mode="S";
			m_AVS_Response="";
			m_Approval_Code="";
		}


		/// <summary>
		/// Takes the schema directly, so unlike init(string) it does not depend on the schema
		/// property.
		/// </summary>
		public void init(string cnn, ValviVex.dbscheme.Schema schema)
		{
			s = schema;
			this.cnn = cnn;
			SAFLAG      = false;
			REMOTEDB    = true;

			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = new dbAccess(schema, m_st,cnn);
			merchrec = m_st.MERCH_REC;
			m_Mode="S";
			m_AVS_Response="";
			m_Approval_Code="";
		}


		public void init(dbAccess	db)
		{
			ValviVex.dbscheme.Schema s = new ValviVex.dbscheme.Schema();
			this.s = s;
			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = db;
			// merchrec is read only after getSettings has been handed m_st.
			db.getSettings(m_st); 
			merchrec = m_st.MERCH_REC;
			m_Mode="S"; 
			m_AVS_Response="";
			m_Approval_Code="";
			SAFLAG      = false;

			s = null;
		}


		public void init(dbAccess db, int merchrec)
		{
			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = db;
            // logmessage builds its logger over m_db, so it is called only after m_db is assigned.
            logmessage("Authorize.init....going to get settings");
            m_db.getSettings(m_st);
            logmessage("Authorize.init....settings loaded");
			this.merchrec = merchrec;
 
			m_Mode="S";
			m_AVS_Response="";
			m_Approval_Code="";
			SAFLAG      = false;
			s = null;
		}


        public void logmessage(string msg)
        {
            // A new TLog is created on each call over the current m_db, so messages go through
            // whichever store init assigned last.
            TLog tlog = new TLog(m_db);
            tlog.debug(msg);
        }

        public void init(string cnn, int mrec)
		{
			this.s = schema;
			this.cnn = cnn;
			SAFLAG      = false;
			REMOTEDB    = true;
			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = new dbAccess(s,m_st,cnn);
			merchrec = mrec;
			m_Mode="S"; 
			m_AVS_Response="";
			m_Approval_Code="";
		}



		public void init(int mrec) 
		{
			s = schema;
			SAFLAG      = false;
			REMOTEDB    = true;
			// Uses a fixed connection string in place of one supplied by the caller.
			cnn = "tipnet.dsn";        
			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = new dbAccess(s,m_st,cnn);  
			merchrec = mrec;
			m_Mode="S";
			m_AVS_Response="";
			m_Approval_Code="";
		}

		/// <summary>
		/// Wraps the given access layer in a dbAccess and sets ENTERPRISEFLG, which stops send(int,
		/// Transaction) from running the account step.
		/// </summary>
		public void init_im(GardaTroAccessLayer dbptr, int merchrecno)
		{
			ValviVex.dbscheme.Schema s = new ValviVex.dbscheme.Schema();
			this.s = s;
			m_ac = new GenReqAuthCode();
			m_st = new Settings();
			m_db = new dbAccess(dbptr);
			m_db.getSettings(m_st); 
			m_Mode="S"; 
			m_AVS_Response="";
			m_Approval_Code="";
			merchrec = merchrecno;
			ENTERPRISEFLG = true;					// m_db is a direct Sql Server data pipe
			SAFLAG      = false;
			s = null;
		}

		/// <summary>
		/// Calls the three-argument init, so it also turns on store-and-forward mode.
		/// </summary>
		public void init_sa(string cnn, string dbtype, int merchrec)
		{
			init(cnn,dbtype,merchrec);
		}

		#endregion


		#region "Properties"	// property inits for values sent back from EvneRix processing

		public string Mode
		{
			get			{ return m_Mode;				}
			set
			{
				// Only the single letters V, R, I, U and A, in either case, are kept, stored
				// upper-cased. Null, "S" and anything else, such as "x" or "vv", become "S".
				if (value==null)                m_Mode = "S";
				else if (value == "V" || value == "v")   m_Mode = "V";
				else if (value == "R" || value == "r")   m_Mode = "R";
				else if (value == "I" || value == "i")   m_Mode = "I";
				else if (value == "U" || value == "u")   m_Mode = "U";
				else if (value == "A" || value == "a")   m_Mode = "A";
				else                            m_Mode = "S";
			}
		}


		public string Usr
		{
			get			{ return m_Usr;				}
			set
			{
				// Null becomes empty; other values are trimmed, so " ab " is stored as "ab".
				if (value==null)                m_Usr = "";
				else							m_Usr = value.Trim();
			}
		}


		public string AVS_Response
		{
			get { return m_AVS_Response; }
		}
		public string CVV_Response
		{
			get { return m_CVV_Response; }
		}


		public int TransactionRECNO
		{
			get { return m_Transaction_RECNO; }
		}


		public string Approval_Code
		{
			get { return m_Approval_Code; }
		}


		public string Error_Code
		{
			get { return m_Error_Code; }
		}


		public string Error_Message
		{
			get { return m_Error_Message; }
		}


		public string Error_Detail
		{
			get { return m_Error_Detail; }
		}


		public ValviVex.dbscheme.Schema schema
		{
			get	{ return m_schema;		}
			set
			{
				// Null is replaced by a new Schema, but the getter still returns null until this
				// setter has run once.
				if (value==null) m_schema = new ValviVex.dbscheme.Schema();
				else			 m_schema = value;
			}
		}


		public GenReqAuthCode ac 
		{
			get	{ return m_ac;		}
			set
			{
				if (value==null) m_ac = new GenReqAuthCode();
				else			 m_ac = value;
			}
		}
		#endregion


		#region "Setup and Send Functions"


		/// <summary>
		/// Mode chooses the transaction code: A gives 02, V 03, R 06, I 08, U 09 and S 01. The
		/// request is header + TXN_CODE_AUTH + RESP_CODE + FILLER + the code string.
		/// </summary>
		public string set(GenReqAuthCode auth)
		{
			// For Void processing
			if      (m_Mode.Equals("A")) auth.PTTxnCode="02";
			else if (m_Mode.Equals("V")) auth.PTTxnCode="03";
			else if (m_Mode.Equals("R")) auth.PTTxnCode="06";
			else if (m_Mode.Equals("I")) auth.PTTxnCode="08";
			else if (m_Mode.Equals("U")) auth.PTTxnCode="09";
			else                         auth.PTTxnCode="01";

			TXN_HDR = m_st.TYPE_ID + m_st.DESTINATION + m_st.SOURCE + m_st.VERSION +  m_st.TXN_TYPE_REQUEST;
			string m_msg = auth.getCodeString();
			m_authmsg = TXN_HDR + m_st.TXN_CODE_AUTH + m_st.RESP_CODE + FILLER + m_msg;
			// Keeping auth in m_ac lets send read its sequence number, names, amount and card
			// fields.
			m_ac = auth;
			return m_authmsg;
		}


		/// <summary>
		/// Takes a finished request code string. Neither PTTxnCode nor m_ac is changed, so send
		/// still reads its fields from whatever m_ac holds.
		/// </summary>
		public string set(string auth)
		{
			// For Void processing

	
			TXN_HDR = m_st.TYPE_ID + m_st.DESTINATION + m_st.SOURCE + m_st.VERSION +  m_st.TXN_TYPE_REQUEST;
			m_authmsg = TXN_HDR + m_st.TXN_CODE_AUTH + m_st.RESP_CODE + FILLER + auth;
			return m_authmsg;
		}


		public string set_ac() 
		{
			// Works on the ac property, so the fields must already be filled through ac before
			// this call.
			if      (m_Mode.Equals("A")) ac.PTTxnCode ="02";
			else if (m_Mode.Equals("V")) ac.PTTxnCode ="03";
			else if (m_Mode.Equals("R")) ac.PTTxnCode ="06";
			else if (m_Mode.Equals("I")) ac.PTTxnCode ="08";
			else if (m_Mode.Equals("U")) ac.PTTxnCode ="09";
			else                         ac.PTTxnCode ="01";

			// Gets the next batch number first, then that batch's next sequence number, padded to
			// at least three digits: 7 becomes "007" and 1234 stays "1234".
			ac.TransactionSeqNumber = m_db.getNextSeqNumber(m_db.getNextBatchNumber()).ToString("000");
		
			TXN_HDR = m_st.TYPE_ID + m_st.DESTINATION + m_st.SOURCE + m_st.VERSION +  m_st.TXN_TYPE_REQUEST;
			string m_msg = ac.getCodeString();
			m_authmsg = TXN_HDR + m_st.TXN_CODE_AUTH + m_st.RESP_CODE + FILLER + m_msg;

			return m_authmsg;
		}


		/// <summary>
		/// Authorizes the request and stores a SettleInfo row. V and R build a response locally;
		/// every other mode goes to the EvneRix service.
		/// </summary>
		public string send(int batchno)
		{
			// A new GenC is created on each call with the current merchrec.
			string	m_rtn = "";			m_gencx	= new GenC(m_db,m_st,merchrec);
   	
			// EvneRix C++ program processes the request message and returns
			// a response message.  The C++ functions are wrapped in the C# class EvneRixWinAdapter

				m_sd                   = new SettleInfo();
				m_strl                 = new GenReqSettleCode();

				int    msglen          = 0;		// length of return message
				string ReturnMessage   = "";		// message returned from EvneRix processing
				int    m_err           = 0;


				// Datastore Settlement object

				if (m_Mode.Equals("A"))
					m_sd.SETTLE_DETAILS.BATCH_NO = "AUTHONLY";
				else
					m_sd.SETTLE_DETAILS.BATCH_NO = batchno.ToString();

				m_sd.SETTLE_DETAILS.SEQ_NO = m_strl.getCode(m_ac.TransactionSeqNumber);
				m_sd.SETTLE_DETAILS.AUTH_MSG = m_authmsg;

				System.DateTime d = System.DateTime.Now;
				// today is month, day and two-digit year, two digits each. t is 24-hour time, so
				// 14:07:09 gives "140709".
				string today = d.Month.ToString("00") + d.Day.ToString("00") + d.Year.ToString("0000").Substring(2);
				string t     = d.Hour.ToString("00")  + d.Minute.ToString("00")+ d.Second.ToString("00");

				if (m_Mode.Equals("V"))             	// voice authorization skips EvneRix
				{
					// Built in the same tagged form as a service response, so the parse below can
					// read the approval code, date and time from it.
					ReturnMessage="000000000000000000[1]"+ 
						m_ac.VoiceAuthorization+
						"[39]0[76]00[3]"+today+"[4]"+t;
				}
				else if (m_Mode.Equals("R"))        	// refund authorization skips EvneRix
				{
					Verify v = new Verify(m_db);
					// The "[31]" tag is removed from the expiration field before the check, and a
					// result of 0 is the only one treated as valid.
					if (v.ExpirationDate(m_ac.ExpirationDate.Replace("[31]","")) == 0)
						ReturnMessage="[39]0[76]00[3]"+today+"[4]"+t;
					else
					{
						ReturnMessage="[0]205[2]INVALID EXP DATE 205";
						m_sd.SETTLE_DETAILS.BATCH_NO="ERROR";
					}
					v = null;
				}
				else 
				{
					m_err=m_gencx.connectService();
					if (m_err!=0)
					{
						m_rtn="Error Connecting to the EvneRix Service.";
						// A connection failure returns before anything is stored.
						return           m_rtn;
					}

					m_err=m_gencx.procAuthTxn(m_authmsg);		// builds an appropriate authorization response string
					if (m_err!=0)
					{
						// On a processing error ReturnMessage stays empty, and the row is still
						// stored below with that empty response.
						m_rtn="Error Processing Authorization Request: ";
					}
					else
					{
						ReturnMessage = m_gencx.getResponseMsg();
						if (ReturnMessage.IndexOf("APPROVED") < 1)	// not found or at position 0
							m_sd.SETTLE_DETAILS.BATCH_NO="ERROR";
					}

					string StatusCode =m_gencx.getMsgStatusCode();

					m_err=m_gencx.disConnectService();
				}
	

				// The same parse runs for V and R, so their local strings supply the approval
				// code, date and time as a service response would.
				msglen      = m_strl.setAuthResponse(ReturnMessage);
				m_sd.SETTLE_DETAILS.AUTH_RESP = ReturnMessage;
				m_sd.ACCT_FIRST_NAME = m_ac.FirstName;
				m_sd.ACCT_LAST_NAME  = m_ac.LastName;

				m_sd.CARD_TYPE       = m_strl.getCode(m_ac.CardType);
				m_sd.ACCT_NO         = m_strl.getCode(m_ac.AccountNumber);
				m_sd.EXP_DATE        = m_strl.getCode(m_ac.ExpirationDate);

				if (m_Mode.Equals("R"))
					m_sd.SETTLE_DETAILS.AMOUNT = "-"+m_strl.getCode(m_ac.Amount);
				else 
					m_sd.SETTLE_DETAILS.AMOUNT = m_strl.getCode(m_ac.Amount);

				if (m_Mode.Equals("V"))
					m_sd.TXN_AUTH = m_ac.getValue(m_ac.VoiceAuthorization);
				else
					m_sd.TXN_AUTH        = m_strl.getCode(m_strl.ApprovalCode);

				m_Approval_Code		 = m_sd.TXN_AUTH;
				m_sd.TXN_DATE        = m_strl.getCode(m_strl.LocalTranDate);
				m_sd.TXN_TIME        = m_strl.getCode(m_strl.LocalTranTime);
			
				string RESPONSE_MESSAGE = m_strl.getCode(m_strl.ResponseMessage);
				string RESPONSE_CODE    = m_strl.getCode(m_strl.ResponseCode);
				m_sd.SALE_TAX        = m_ac.SalesTaxAmount;
			

				// Only V and R report "OK". Other modes return the connection or processing
				// prefix, if any, followed by the parsed code and message.
				if (m_Mode.Equals("R") || m_Mode.Equals("V"))
					m_rtn = "OK";
				else
					m_rtn = m_rtn + " Code: "+RESPONSE_CODE+" Message: "+RESPONSE_MESSAGE;

				// The row is stored on every path that reaches here, including declined and error
				// cases marked "ERROR".
				string t_rtn = m_db.addSettlementDetail(m_sd);
				if (t_rtn.Equals("OK")) 
					return m_rtn;
				else
					return "Error: Unable to add transaction to database. "+t_rtn;

		}


		/// <summary>
		/// Only gets a response: nothing is written to the database, and the raw response or an
		/// error text is returned.
		/// </summary>
		public string send()
		{
			string	m_rtn = "";			m_gencx	= new GenC(m_db,m_st,merchrec);
   	
			m_sd                   = new SettleInfo();
			m_strl                 = new GenReqSettleCode();

			int    msglen          = 0;		// length of return message
			string ReturnMessage   = "";		// message returned from EvneRix processing
			int    m_err           = 0;


			System.DateTime d = System.DateTime.Now;
			string today = d.Month.ToString("00") + d.Day.ToString("00") + d.Year.ToString("0000").Substring(2);
			string t     = d.Hour.ToString("00")  + d.Minute.ToString("00")+ d.Second.ToString("00");

			if (m_Mode.Equals("V"))             	// voice authorization skips EvneRix
			{
				ReturnMessage="000000000000000000[1]"+ 
					m_ac.VoiceAuthorization+
					"[39]E[3]"+today+"[4]"+t;
			}
			else if (m_Mode.Equals("R"))        	// refund authorization skips EvneRix
			{
				// A refund response carries only date and time tags.
				ReturnMessage="[3]"+today+"[4]"+t;
			}
			else 
			{
				m_err=m_gencx.connectService();
				if (m_err!=0)
				{
					m_rtn="Error Connecting to the EvneRix Service.";
					return           m_rtn;
				}

				m_err=m_gencx.procAuthTxn(m_authmsg);		// builds an appropriate authorization response string
				if (m_err!=0)
				{
					m_rtn="Error Processing Authorization Request: ";
					return           m_rtn;
				}

				ReturnMessage = m_gencx.getResponseMsg();
				string StatusCode =m_gencx.getMsgStatusCode();

				m_err=m_gencx.disConnectService();
			}
	

			return ReturnMessage;
		}


		// Encrtypts Account info on its way to the database
		public string send(int batchno, Transaction	m_tr)
		{
			string	m_rtn = "";			m_gencx	= new GenC(m_db,m_st,merchrec);
			isApproved = false;
   					
				m_strl                 = new GenReqSettleCode();

				int    msglen          = 0;		// length of return message
				string ReturnMessage   = "";		// message returned from EvneRix processing
				int    m_err           = 0;


				// Datastore Settlement object

				if (m_Mode.Equals("A")) {
					m_tr.SETTLE_DETAILS.BATCH_NO = "AUTHONLY";  m_tr.STATUS = "AUTHONLY";}
				else if (m_Mode.Equals("I")) {
					m_tr.SETTLE_DETAILS.BATCH_NO = "INCREMENTAL";  m_tr.STATUS = "INCREMENTAL";}
				else if (m_Mode.Equals("U")) {
					m_tr.SETTLE_DETAILS.BATCH_NO = "REVERSAL"; m_tr.STATUS = "REVERSAL";}
				else {
					m_tr.SETTLE_DETAILS.BATCH_NO = batchno.ToString();
					m_tr.STATUS = "OPEN";  			 // initial open status from terminal		
				}

				// SEQ_NO comes from m_ac, so set or set_ac must have filled TransactionSeqNumber.
				m_tr.SETTLE_DETAILS.SEQ_NO = m_strl.getCode(m_ac.TransactionSeqNumber);
				m_tr.SETTLE_DETAILS.AUTH_MSG = m_authmsg;

				System.DateTime d = System.DateTime.Now;
				string today = d.Month.ToString("00") + d.Day.ToString("00") + d.Year.ToString("0000").Substring(2);
				string t     = d.Hour.ToString("00")  + d.Minute.ToString("00")+ d.Second.ToString("00");

				if (m_Mode.Equals("V"))             	// voice authorization skips EvneRix
				{
					ReturnMessage="000000000000000000[1]"+ 
						m_ac.VoiceAuthorization+
						"[39]E[3]"+today+"[4]"+t;
				}
				else if (m_Mode.Equals("R"))        	// refund authorization skips EvneRix
				{
						ReturnMessage="[3]"+today+"[4]"+t;
				
				}
				else 
				{
					m_err=m_gencx.connectService();
					if (m_err!=0)
					{
						m_rtn="Error Connecting to the EvneRix Service.";
						return           m_rtn;
					}

					m_err=m_gencx.procAuthTxn(m_authmsg);		// builds an appropriate authorization response string
					if (m_err!=0)
					{
					    m_rtn="Error Processing Authorization Request: ";
					}
					else
					{
                        ReturnMessage = m_gencx.getResponseMsg();
                        try
                        {
                            if (ReturnMessage != null)
                            {
                                msglen = m_strl.setAuthResponse(ReturnMessage);
                                approval_code = m_strl.getCode(m_strl.ResponseCode);
                                // Only ResponseCode "00" counts as approved. Otherwise error_code
                                // takes the first three characters of the approval code; if there
                                // are fewer, Substring throws and the catch sets "999".
                                if (approval_code.Equals("00"))
                                {
                                    isApproved = true;
                                    auth_code = m_strl.getCode(m_strl.ApprovalCode);
                                }
                                else
                                {
                                    if (ReturnMessage == null)
                                        error_code = "998";
                                    else
                                        error_code = m_strl.getCode(m_strl.ApprovalCode).Substring(0, 3);
                                    isApproved = false;
                                }
                                auth_msg = m_strl.getCode(m_strl.ResponseMessage);
                            }

                            else
                            {
                                error_code = "998";
                                isApproved = false;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception while parsing, including a short approval code, ends
                            // as error code 999 and not approved.
                            error_code = "999";
                            isApproved = false;
                        }

						// error_code is an instance field and is not reset at the start of this
						// call.
						if (!isApproved)
						{
							m_tr.SETTLE_DETAILS.BATCH_NO="ERROR";
							m_tr.STATUS = "ERROR";	
						}
					}
					string StatusCode =m_gencx.getMsgStatusCode();

					m_err=m_gencx.disConnectService();
				}
	

				// Parses again, so the V and R local strings and the service response are read the
				// same way below.
				msglen      = m_strl.setAuthResponse(ReturnMessage);
				m_tr.SETTLE_DETAILS.AUTH_RESP = ReturnMessage;
				m_tr.ACCT_FIRST_NAME = m_ac.FirstName;
				m_tr.ACCT_LAST_NAME  = m_ac.LastName;
				// For refunds MERCH_REC is left as the caller set it.
				if (!m_Mode.Equals("R")) m_tr.MERCH_REC = merchrec;

				m_tr.CARD_TYPE       = m_strl.getCode(m_ac.CardType);
				m_tr.ACCT_NO         = m_strl.getCode(m_ac.AccountNumber);
				m_tr.EXP_DATE        = m_strl.getCode(m_ac.ExpirationDate);

				if (m_Mode.Equals("R"))
					m_tr.SETTLE_DETAILS.AMOUNT = "-"+m_strl.getCode(m_ac.Amount);
				else  
					m_tr.SETTLE_DETAILS.AMOUNT = m_strl.getCode(m_ac.Amount);


				if (m_Mode.Equals("R") || m_Mode.Equals("V")) 
				{
						// V and R take the local date and time and always open for settlement.
						m_tr.TXN_DATE        = today;
						m_tr.TXN_TIME        = t;
						m_tr.STATUS          = "OPEN";
					if (m_Mode.Equals("R")) 
					{
						m_tr.TXN_AUTH = "";
						m_rtn = "Refund posted for settlement";
					}
					else if (m_Mode.Equals("V"))
					{
						m_tr.TXN_AUTH = m_ac.VoiceAuthorization;
						m_tr.TXN_CODE = m_ac.VoiceAuthorization;
						m_rtn = "Voice authorization posted for settlement";
					}
				}
				else 
				{
					if (isApproved)
					{
						m_tr.TXN_AUTH        = m_strl.getCode(m_strl.ApprovalCode);
						if (m_Mode.Equals("A"))
							m_tr.STATUS = "AUTHONLY";
						else
							m_tr.STATUS = "OPEN";
					}
					else
					{
						// A declined or failed call ends as FAILED, replacing ERROR set above.
						// TXN_AUTH is the first three characters of the approval code, or "999"
						// when it is shorter; "12" gives "999".
						string n_v = m_strl.getCode(m_strl.ApprovalCode);
						if (n_v.Length >= 3)
							m_tr.TXN_AUTH    = m_strl.getCode(m_strl.ApprovalCode).Substring(0,3);
						else
							m_tr.TXN_AUTH    = "999";
						m_tr.STATUS = "FAILED";
					}
					m_Approval_Code		 = m_tr.TXN_AUTH;
					m_tr.TXN_DATE        = m_strl.getCode(m_strl.LocalTranDate);
					m_tr.TXN_TIME        = m_strl.getCode(m_strl.LocalTranTime);

					m_tr.SALE_TAX        = m_ac.SalesTaxAmount;
			
					if (isApproved) 
					{
						m_rtn = m_rtn + " Message: "+auth_msg;
						m_AVS_Response	= m_strl.getCode(m_strl.AVSResultCode);
						m_CVV_Response	= m_strl.getCode(m_strl.CVVResultCode);
					}
					else
					{
						// The error code is looked up through the database to get the message and
						// explanation.
						ErrorCode errcode = new ErrorCode(error_code,m_db);
						m_Error_Code	= error_code;
						// For 999 the message is auth_msg rather than lookup text, and
						// Error_Detail keeps its previous value.
						if (error_code.Equals("999"))
						{
							m_Error_Message	= auth_msg;
						}
						else
						{
							m_Error_Message	= errcode.Message.Trim();
							m_Error_Detail  = errcode.Explanation.Trim();
						}
						m_rtn = m_rtn + " Error Code: "+error_code+" Message: "+m_Error_Message;
					}
				}

				

				// The transaction is passed by ref, so RECNO read below is the value this call
				// leaves in it.
				string rtn = m_db.addSettlementDetail(ref m_tr,m_Usr);
				if (!ENTERPRISEFLG)
				{
				// This local hides the ac property inside this block.
				GardaTro ac = new GardaTro(m_db,m_tr.MERCH_REC);
					if (rtn.Equals("OK"))
					{
						// Each step runs only if the one before returned "OK": store the row, add
						// the account, then link the account to the transaction.
						m_Transaction_RECNO = m_tr.RECNO;
						rtn = ac.addAccount(m_tr);
						if (rtn.Equals("OK"))
							rtn = m_db.setTransactionAccountID(m_tr);
					}
				}
				if (rtn.Equals("OK")) 
					return m_rtn;
				else
					return "Error: Unable to add transaction to database. "+rtn;
		}


		/// <summary>
		/// Loads the transaction, changes the "[220]01" tag in the request to "[220]03", replaces
		/// the response with a voice-style one, moves the transaction to the next batch under that
		/// batch's next sequence number, and reopens it. TransactionRECNO then gives the converted record.
		/// </summary>
		public bool convertToVoiceAuth(int recno, string approvalcode)
		{
			Transaction	m_tr = new Transaction();
			string rtn = "";

			System.DateTime d = System.DateTime.Now;
			Cypher c = new Cypher();
			string today = d.Month.ToString("00") + d.Day.ToString("00") + d.Year.ToString("0000").Substring(2);
			string t     = d.Hour.ToString("00")  + d.Minute.ToString("00")+ d.Second.ToString("00");

			string ReturnMessage="000000000000000000[1]"+approvalcode+"[39]E[3]"+today+"[4]"+t;

			m_tr = m_db.getTransaction(recno);
			m_tr.SETTLE_DETAILS.AUTH_MSG = m_tr.SETTLE_DETAILS.AUTH_MSG.Replace("[220]01","[220]03");		// replace voucher indicator with voice type
            m_tr.SETTLE_DETAILS.AUTH_RESP = ReturnMessage;
            m_tr.SETTLE_DETAILS.BATCH_NO = m_db.getNextBatchNumber().ToString();
            // The batch number string is converted back to an int to get that batch's next
            // sequence number.
            m_tr.SETTLE_DETAILS.SEQ_NO = m_db.getNextSeqNumber(Convert.ToInt32(m_tr.SETTLE_DETAILS.BATCH_NO)).ToString("000");
			m_tr.STATUS = "OPEN";
			m_tr.TXN_AUTH = approvalcode;
			m_tr.TXN_CODE = approvalcode;
			m_tr.RECNO = recno;

			// The converted record is added under a new record number, then the old one is deleted.
			rtn = m_db.addSettlementDetail(ref m_tr,m_Usr);
			// If the add fails, the original record stays and false is returned. TransactionRECNO
			// is updated once the add succeeds, even if the delete then fails.
			if (rtn.Equals("OK"))
			{
				m_Transaction_RECNO = m_tr.RECNO;
				rtn = m_db.deleteTransaction(recno);
			}

			if (rtn.Equals("OK")) 
				return true;
			else
				return false;
		}


		/// <summary>
		/// Drops the references to the collaborators, so init must run again before set or send.
		/// </summary>
		public void dispose()
		{
			m_db=null;
			m_st=null;
			m_ac=null;
			m_strl=null;
			m_sd=null;
			m_gencx = null;
		}
		#endregion

	}


}
