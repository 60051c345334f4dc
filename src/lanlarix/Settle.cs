/*
 * Sends a batch of stored card transactions to a settlement server and records the result. One of
 * the init overloads must run first; they pick the dbAccess, Settings and merchant record and
 * build the shared TXN_HDR prefix. send() reads the batch records and splits them into chunks of
 * at most 775. For each chunk it opens a GenC connection and sends a header record, a param
 * record, one detail record per transaction and a trailer carrying the count, hash and net totals,
 * then writes a history row. Afterwards police() marks or deletes the settled rows. init(Schema,
 * ...) with send(auth, resp, amnt) and closeout() does the same job one detail at a time on the
 * gencx field.
 */
namespace ValviVex.lanlarix
{
	using System;
	using System.Data.OleDb;
    using ValviVex.evnerix;
	using ValviVex.evnerix.gen;
	using ValviVex.dbscheme;
    
	/// <summary> Settle - Executes the settlement process for a batch in a database.
	/// GenCx is used for communication
	/// Send the Settlement through to the server using send()
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Settle
	{
		/// <summary>
		/// Static, so every Settle instance shares one value. Each successful merchant validation
		/// overwrites it, and it starts every header, param, detail and trailer string. If the
		/// merchant lookup fails, it keeps whatever value it held before.
		/// </summary>
		private static string TXN_HDR;
		/// <summary>
		/// The header, param and detail steps treat any response text other than exactly "OK" as a
		/// failure.
		/// </summary>
		private static string ok = "OK";
		/// <summary>
		/// Placed after RESP_CODE in the header, param and trailer strings, but not in detail
		/// strings.
		/// </summary>
		private static string FILLER = "00";
		/// <summary>
		/// These three strings are rebuilt by UpdateSettleHeader, UpdateSettleParam and
		/// UpdateSettleTrailer just before each is sent.
		/// </summary>
		private string strSettleHeader;
		private string strSettleParam;
		private string strSettleTrailer;
		
		/// <summary>
		/// Every init overload except init(Schema, ...) and the two init(string ...) overloads
		/// replaces this instance. Those three keep the instance created here.
		/// </summary>
		private  Settings st = new Settings();
		private  MerchSettings mst = new MerchSettings();
		
		// States of Settlement Process
		private string m_Mode;
		/// <summary>
		/// Read only in mode "R", where it selects the single settlement record to send and police.
		/// </summary>
		private int m_Item;
		/// <summary>
		/// The base batch number. Chunk j2 of send() goes out as m_Batch + j2, so batch 100 split
		/// into three chunks settles as 100, 101 and 102.
		/// </summary>
		private int m_Batch;
		private bool m_TIPS;
		/// <summary>
		/// "D" makes police() delete the settled rows; "S" makes it police them instead.
		/// </summary>
		private string m_History;
		/// <summary>
		/// In whole currency units: each chunk's netamt is divided by 100 and added here.
		/// </summary>
		private double m_Amount;
		private int m_Count;
		/// <summary>
		/// Assigned only in init(Schema, ...), as a copy of m_Batch at that moment. police() uses
		/// it in mode "D".
		/// </summary>
		private string s_Batch;
        private Schema s;
        private string cnn;
        private string dbtype;

		private dbAccess db = null;
		/// <summary>
		/// The running totals for the one-detail-at-a-time path. send(auth, resp, amnt) adds to
		/// them, closeout() puts them in the trailer, and only init(Schema, ...) resets them.
		/// send() resets netamt and hashamt for each chunk.
		/// </summary>
		private double netamt = 0;
		private double hashamt = 0;
		private int cnt = 0;
		private int merchrec;
		/// <summary>
		/// Used by init(Schema, ...), send(auth, resp, amnt) and closeout(). send() works on its
		/// own local GenC instead.
		/// </summary>
		private GenC gencx = null;
		/// <summary>
		/// shdr is reused for every header. strl is replaced by a new instance on each trailer
		/// build.
		/// </summary>
		private GenReqSettleCode shdr = new GenReqSettleCode();
		private GenReqSettleCode strl = new GenReqSettleCode();
		
		private int ttl_count = 0;
		private double ttl_amount = 0.0d;
		private string m_Usr = "";
		/// <summary>
		/// Set true only by init(Schema, ...); every other init path sets it false.
		/// </summary>
		private bool SAFLAG = false;
        /// <summary>
        /// Set true only by init(string, int).
        /// </summary>
        private bool REMOTEDB = false;
        private bool ENTERPRISEFLG = false;
        private Settings m_st;

        /// <summary>
        /// Becomes true after send() first connects. It guards the disconnect calls on send()'s
        /// error paths and at the end of send().
        /// </summary>
        private bool isopen = false;
        
        public Settle()
        {
            ENTERPRISEFLG = false;  
        }
                		
        /// <summary>
        /// Builds fresh Settings and a dbAccess from the s field, takes the merchant record number
        /// from the settings, resets the state and loads the merchant. The result of
        /// validateMerchant does not stop init: on failure TXN_HDR keeps its earlier value.
        /// </summary>
        public void init()
        {
            ValviVex.dbscheme.Schema schema = new ValviVex.dbscheme.Schema();

            st = new Settings();
            db = new dbAccess(s, st);
            merchrec = System.Convert.ToInt32(st.MERCH_REC);
            initialize();
            if (validateMerchant())
            {
            }
        }
	
        /// <summary>
        /// Uses the caller's dbAccess and reads settings through it, instead of building a new one.
        /// </summary>
        public void init(dbAccess db)
        {
            st = new Settings();
            this.db = db;
            db.getSettings(st);
            merchrec = System.Convert.ToInt32(st.MERCH_REC);
            initialize();
            if (validateMerchant())
            {
            }
        }

        /// <summary>
        /// Like init(dbAccess) but with an explicit merchant record in place of the one from
        /// settings.
        /// </summary>
        public void init(dbAccess db, int mrec)
        {
            st = new Settings();

            this.db = db;
            db.getSettings(st);
            merchrec = mrec;
            initialize();
            if (validateMerchant())
            {
            }
        }
        


        /// <summary>
        /// Like init() but with an explicit merchant record.
        /// </summary>
        public void init(int merchrec)
        {
            ValviVex.dbscheme.Schema schema = new ValviVex.dbscheme.Schema();

            st = new Settings();
            db = new dbAccess(s, st);
            this.merchrec = merchrec;
            initialize();
            if (validateMerchant())
            {
            }
        }
	
        /// <summary>
        /// Resets the mode to "B", the history to "S" and the counters and record strings to their
        /// defaults. It does not touch m_Batch, m_Usr, merchrec, netamt, hashamt or cnt.
        /// </summary>
        private void initialize()
        {
            m_Item = 0;
            m_Mode = "B";
            m_History = "S";
            m_TIPS = false;
            m_Amount = 0;
            m_Count = 0;
            strSettleHeader = "";
            strSettleParam = "";
            strSettleTrailer = "";
            SAFLAG = false;
        }		
	
        /// <summary> VALIDATE MERCHANT Subroutines</summary>
        private bool validateMerchant()
        {
            // Fills mst with this merchant's settings; UpdateSettleHeader later reads the merchant
            // number from it.
            if (!(db.getMerchantSettings(merchrec, ref mst)))
            {
                return false;
            }
            // The prefix is a plain concatenation of five settings values, with no separators
            // added.
            TXN_HDR = st.TYPE_ID + st.DESTINATION + st.SOURCE + st.VERSION + st.TXN_TYPE_REQUEST;
            return true;
        }


        /// <summary>
        /// Special method for SettleSAF console- dont use for any client project
        /// </summary>
        public string init(Schema s, string cnn, string dbtype, int mrec)
        {
            int err = 0;                        
            // Add Settle and GenCx Class Initialization

            this.s = s;
            m_Item = 0;
            netamt = 0;
            hashamt = 0;
            cnt = 0;
            strSettleHeader = "";
            strSettleParam = "";
            strSettleTrailer = "";
            SAFLAG = true;
                        
            this.cnn = cnn;
            this.dbtype = dbtype;
            merchrec = mrec;
            
            db = new dbAccess(s, st,cnn,dbtype);
            if (!(db.getMerchantSettings(merchrec, ref mst)))
            {
            }
            else
            {
                TXN_HDR = st.TYPE_ID + st.DESTINATION + st.SOURCE +
                    st.VERSION + st.TXN_TYPE_REQUEST;
            }

            // Copies m_Batch here, so Batch must be set before this call for police() mode "D" to
            // see it.
            s_Batch = m_Batch.ToString();
            gencx = new GenC(db, st, merchrec);
            if (err == 0)
            {
                err = gencx.connectService();
				if (err != 0)
					return "Error connecting to service.";
            }
            if (err == 0)
            {
                int btch = m_Batch;
                // Header Transaction
                UpdateSettleHeader(btch.ToString());
                // A step fails when the response text is not "OK". A nonzero return code with an
                // "OK" text instead skips the later steps and ends at the final err check.
                err = gencx.procSettleHeaderTxn(strSettleHeader);
                string tmpr1 = gencx.getResponseMsg();
                if (!tmpr1.Equals(ok))
                    return "Error on Header Record: " + tmpr1;
            }
            if (err == 0)
            {
                // Param Transaction
                UpdateSettleParam();
                err = gencx.procSettleParamTxn(strSettleParam);
                string tmpr1 = gencx.getResponseMsg();
                if (!tmpr1.Equals(ok))
                    return "Error on Param Record:" + tmpr1;
            }
            // Reached only when a step's response text was "OK" but its return code was nonzero.
            if (err != 0)
            {
                return "Error Failure on Param recored response";
            }
            return "OK";
        }

        /// <summary>
        /// Takes the merchant record number from the Settings instance this object already holds,
        /// and clears REMOTEDB.
        /// </summary>
        public void init(string cnn)
        {
            ValviVex.dbscheme.Schema s = new ValviVex.dbscheme.Schema();
            this.s = s;
            this.cnn = cnn;

            m_Item = 0;
            m_Mode = "B";
            m_History = "S";
            m_TIPS = false;
            strSettleHeader = "";
            strSettleParam = "";
            strSettleTrailer = "";
            SAFLAG = false;
            REMOTEDB = false;

            db = new dbAccess(s, st, cnn);
            merchrec = st.MERCH_REC;

            if (!(db.getMerchantSettings(merchrec, ref mst)))
            {
            }
            else
            {
                TXN_HDR = st.TYPE_ID + st.DESTINATION + st.SOURCE +
                    st.VERSION + st.TXN_TYPE_REQUEST;
            }
        }

        /// <summary>
        /// Same as init(string) but with an explicit merchant record, and it sets REMOTEDB.
        /// </summary>
        public void init(string cnn,int mrec)
        {
            ValviVex.dbscheme.Schema s = new ValviVex.dbscheme.Schema();
            this.s = s;
            this.cnn = cnn;

            m_Item = 0;
            m_Mode = "B";
            m_History = "S";
            m_TIPS = false;
            strSettleHeader = "";
            strSettleParam = "";
            strSettleTrailer = "";
            SAFLAG = false;

            merchrec = mrec;
            REMOTEDB = true;

            db = new dbAccess(s, st, cnn);
            if (!(db.getMerchantSettings(merchrec, ref mst)))
            {
            }
            else
            {
                TXN_HDR = st.TYPE_ID + st.DESTINATION + st.SOURCE +
                    st.VERSION + st.TXN_TYPE_REQUEST;
            }
        }

        //--------------------------------
        public string init_sa(ValviVex.dbscheme.Schema s, string cnn, string dbtype, int mrec)
        {
            return init(s, cnn, dbtype, mrec);
        }

        /// <summary>
        /// Sets merchrec before initialize(), which leaves it alone. It then builds a dbAccess over
        /// the given access layer, loads settings through it and validates the merchant.
        /// </summary>
        public void init_im(ValviVex.cyviRix.GardaTroAccessLayer dbptr, int mrec)
        {
            merchrec = mrec;
            initialize();

            db = new dbAccess(dbptr);
            st = new Settings();
            db.getSettings(st);
            
            if (validateMerchant())
            {
            }
        }
        //--------------------------------



        public string Mode
        {
            get { return m_Mode; }
            // "R" sends one record (Item), "D" sends settlements matching "D%", "O" sends old
            // settlements for Batch, and "B" sends the current batch. Case is ignored; null or
            // anything else, such as "x", becomes "B".
            set
            {
                if (value == null)
                    m_Mode = "B";           
                else if (value == "R" || value == "r")
                    m_Mode = "R";
                else if (value == "D" || value == "d")
                    m_Mode = "D";
                else if (value == "O" || value == "o")
                    m_Mode = "O";
                else
                    m_Mode = "B";
            }
        }

        public string Usr
        {
            get { return m_Usr; }
            set
            {
                // The name is trimmed. An empty name makes history rows be written without a user.
                if (value == null)
                    m_Usr = "";
                else
                    m_Usr = value.Trim();
            }
        }


        public int Item
        {
            get { return m_Item; }
            set { m_Item = value; }
        }

        public int Batch
        {
            get { return m_Batch; }
            set { m_Batch = value; }
        }

        public string History
        {
            get { return m_History; }
            set
            {
                // Only "D" or "d" selects deletion. Null and every other value fall back to "S".
                if (value == null)
                    m_History = "S";
                else if (value == "S" || value == "s")
                    m_History = "S";
                else if (value == "D" || value == "d")
                    m_History = "D";
                else
                    m_History = "S";
            }
        }


        public bool TIPS
        {
            get { return m_TIPS; }
            set { m_TIPS = value; }
        }


        /// <summary>
        /// Set by send(): the sum of all chunk net totals divided by 100.
        /// </summary>
        public double Amount
        {
            get { return m_Amount; }
        }

        public int Count
        {
            get	{ return m_Count; }
        }

        /// <summary>
        /// Returns the last chunk's trailer response when every chunk settles, or an error message
        /// otherwise. On failure it stops at the first non-OK header, param or detail response,
        /// disconnecting first.
        /// </summary>
        public string send()
        {

            // The record array is sized from this count. In mode "R" it is then cut to one
            // element.
            m_Count = db.getSettlementCount(m_Batch);

            if (m_Count < 1)
                return ("No transactions found for batch " + m_Batch.ToString());
            
            int[] cnts = new int[5];
            // The largest number of detail records sent under one batch number.
            int chunk = 775;
            int j;
            for (j = 0; j < 5; j++)
                cnts[j] = 0;
            SettleDetails[] recs = new SettleDetails[m_Count];
            GenC gencx = new GenC(db, st,merchrec);
            int err = 0;
            int Cnt = 0;
            string cbatch = "";
            bool policeflag = true;

            if (m_Mode.Equals("R"))
            {
                recs[0] = db.getSettlement(m_Item);
                Cnt = 1;
                System.Array.Resize<SettleDetails>(ref recs,Cnt);
            }
            else if (m_Mode.Equals("D"))
            {
                Cnt = db.getSettlements("D%", ref recs);
            }
            else if (m_Mode.Equals("O"))
            {
                Cnt = db.getOldSettlements(m_Batch.ToString(), ref recs);
	        }
            else
            {
                Cnt = db.getSettlements(m_Batch.ToString(), ref recs);
            }

            int mod;
            // Splits Cnt into chunk sizes. For 1600, mod = 1599 / 775 = 2: the first pass gives
            // [775, 825] and the second gives [775, 775, 50]. 776 gives [775, 1], and 775 or less
            // stays as one chunk.
            if (Cnt > chunk)
            {
                
                cnts[0] = Cnt;
                mod = (Cnt - 1) / chunk;
                for (int i = 0; i < mod; i++)
                {
                    System.Array.Resize<int>(ref cnts,i+2);
                    cnts[i + 1] = cnts[i] - chunk;
                    cnts[i] = chunk;
                }
            }
            else
            {
                cnts[0] = Cnt;
                System.Array.Resize<int>(ref cnts,1);
            }

            // Count now reflects the records actually read, which can differ from the stored
            // count, for example in mode "R".
            m_Count = Cnt;
            m_Amount = 0;

            if (Cnt > 0)
            {
                for (int j2 = 0; j2 < cnts.Length; j2++)
                {
                    // A connection is opened for each chunk because the end of each chunk
                    // disconnects.
                    if (err == 0)
                    {
                        // Open a socket to the Server
                        err = gencx.connectService();
                        if (err != 0)
                            return "Error connecting to service.";
                        isopen = true;
                    }
                    if (err == 0)
                    {
                        int btch = m_Batch +j2; //batch
                        // Header Transaction
                        UpdateSettleHeader(btch.ToString());
                        err = gencx.procSettleHeaderTxn(strSettleHeader);
                        string tmpr1 = gencx.getResponseMsg();
                        if (!tmpr1.Equals(ok))
                        {
                            if (isopen)
                                gencx.disConnectService();
                            return "Error on Header Record: " + tmpr1;
                        }
                    }
                    if (err == 0)
                    {
                        // Param Transaction
                        UpdateSettleParam();
                        err = gencx.procSettleParamTxn(strSettleParam);
                        string tmpr1 = gencx.getResponseMsg();
                        if (!tmpr1.Equals(ok))
                        {
                            if (isopen)
                                gencx.disConnectService();
                            return "Error on Param Record:" + tmpr1;
                        }
                    }
                    if (err == 0)
                    {
                        // Running totals are per chunk so each trailer carries only its own sums;
                        // m_Amount therefore adds up the chunk totals across all chunks.
                        netamt = 0;
                        hashamt= 0;
               
                        for (j = 0; j < cnts[j2]; j++)
                        {
                            // Maps a position inside a chunk to the whole array. For example,
                            // entry 0 of chunk 1 is record 775.
                            int n = j + chunk * j2;

                            string auth = "", resp = "", amnt = "";

                            
                            auth = recs[n].AUTH_MSG;
                            resp = recs[n].AUTH_RESP;
                            amnt = recs[n].AMOUNT;

                            // Amounts 500 and -200 give netamt 300 and hashamt 700.
                            netamt += System.Convert.ToDouble(amnt);
                            hashamt += System.Math.Abs(System.Convert.ToDouble(amnt));
            
                            string strDetail = "";
                            // A positive amount sends the purchase/credit code, then the auth text
                            // after its first 14 characters, then the response after its first 18
                            // characters. If the auth text has 14 characters or fewer, only the
                            // response tail is used; if the response is also 18 or fewer, the
                            // detail string stays empty. Zero and negative amounts use the refund
                            // code.
                            if (System.Convert.ToDouble(amnt) > 0)
                            {
                                if (auth.Length > 14)
                                {
                                    strDetail = TXN_HDR + st.TXN_PURCH_CREDIT + auth.Substring(14);
                                    if (resp.Length > 18) strDetail = strDetail + resp.Substring(18);
                                    else
                                    {
                                        strDetail = strDetail + resp;
                                    };
                                }
                                else
                                    if (resp.Length > 18) strDetail = TXN_HDR + st.TXN_PURCH_CREDIT + resp.Substring(18);
                            }
                            else
                            {
                                // An auth message shorter than 14 characters contributes nothing
                                // before the response.
                                strDetail = TXN_HDR + st.TXN_CODE_SETTLE_REFUND + (auth.Length >= 14 ? auth.Substring(14) : "") + resp;
                            }

                            // Only a non-OK response text ends the loop. The return code of the
                            // last detail decides whether the trailer is sent.
                            err = gencx.procSettleDetailTxn(strDetail);
                                string tmpr1 = gencx.getResponseMsg();
                                if (!tmpr1.Equals(ok))
                                {
                                    if (isopen)
                                        gencx.disConnectService();
                                    return "Error on Detail Record:" + tmpr1 + " " + strDetail;
                                }
                        }
                    }

                
                    if (err == 0)
                    {
                        // netamt 300 adds 3 to Amount.
                        if (netamt != 0)
                            m_Amount += netamt/100;
                        // Trailer Transaction
                        int bt =  m_Batch +j2;
                        // Each trailer carries only its own chunk's record count and totals.
                        UpdateSettleTrailer(cnts[j2], hashamt, netamt, bt.ToString());
                        err = gencx.procSettleTrailerTxn(strSettleTrailer);
                    }

                    if (err == 0)
                    {
                        SettleHistory record = new SettleHistory();
                        DateTime t2 = System.DateTime.Today;
                        string r2 = gencx.getResponseMsg();
                        string s2 = gencx.getMsgStatusCode();

                        // While every chunk has succeeded, cbatch holds the latest trailer
                        // response, so the last chunk's response is returned.
                        if (policeflag)
                            cbatch = r2;
                        
                        // Make sure that the response code and msg are correct
                        
                        record.BATCH_NO = (m_Batch +j2).ToString();
                        record.SETTLEMENT_RESP = merchrec.ToString() +"-"+ r2;
                        record.SETTLEMENT_DATE = t2;

                            if (netamt != 0)
                                record.SETTLEMENT_AMOUNT = (float)netamt / 100;
                            else
                                record.SETTLEMENT_AMOUNT = 0;

                        string a9 ="";
                        // Success needs status "00" and "OK" found after the first character of
                        // the response text.
                        if (s2.Equals("00") && r2.IndexOf("OK") > 0)
                        {
                            record.SETTLEMENT_STATUS = "Complete";
                            if (m_Usr.Equals(""))
                                a9 = db.addSettlementHistory(record);
                            else
                                a9 = db.addSettlementHistory(record, m_Usr);

                            if (!a9.Equals("OK"))
                            {
                                // The batch was settled but not recorded, so policing is switched
                                // off and the message is added to the server response.
                                cbatch += "Error: Batch Settled, But unable to record history and police settlement detail records from que for batch " + m_Batch.ToString();
                                policeflag = false;
                            }
                            
                            
                        }
                        else
                        {
                            // Failed history rows are written without the user name. Turning off
                            // policeflag keeps later successful chunks from replacing this error
                            // message in cbatch.
                            policeflag = false;
                            record.SETTLEMENT_STATUS = "Failed";
                            a9 = db.addSettlementHistory(record);
                            string rtntmp ="";
                            if (!a9.Equals("OK")) {
                                rtntmp = "Failed writing history record. ";
                            }
                            if (s2.Equals("FI")) rtntmp += "Error settling batch: Field Error in transaction.";
                            if (s2.Equals("FU")) rtntmp += "Error in transaction: Required field missing, Invalid field size, Invalid transaction code.";
                            if (s2.Equals("KE")) rtntmp += "Invalid license key.";
                            if (s2.Equals("ME")) rtntmp += "Invalid merchant number.";
                            if (s2.Equals("NE")) rtntmp += "Network Error or Modem timeout.";
                            if (s2.Equals("QD")) rtntmp += "Duplicate Batch Number.";
                            if (s2.Equals("MT")) rtntmp += "Modem timeout.";
                            if (s2.Equals("MX")) rtntmp += "Modem timeout on transaction.";
                            if (s2.Equals("PO")) rtntmp += "Modem/comm error.";


                            cbatch = "Settlement Error: Response code: " + s2 + ": " + rtntmp;
                        }
                        if (isopen)
                            err = gencx.disConnectService();
                    }
                }

                //start policing the table
                if (policeflag)
                {
                    if (!police())
                        cbatch = "Failed to police detail records.";
                }

                // police - out of the chunking loop
                if (isopen)
                    gencx.disConnectService();
                recs = null;
                return (cbatch);

            }
            else
            {
                return ("No transactions found for batch " + m_Batch.ToString());
            }

        }
 
        /// <summary>
        /// Records the batch as Complete with a zero amount and polices its rows, without
        /// contacting the server. If writing history fails, it returns before policing.
        /// </summary>
        public string CloseOutBatch()
        {
            SettleHistory record = new SettleHistory();
            DateTime t2 = System.DateTime.Today;
            string a9;
            string r2 = "Batch manually closed out.";
            string cbatch = r2;

            record.BATCH_NO = m_Batch.ToString();
            record.SETTLEMENT_RESP = merchrec.ToString() + "-" + r2;
            record.SETTLEMENT_DATE = t2;
            record.SETTLEMENT_AMOUNT = 0;
            record.SETTLEMENT_STATUS = "Complete";
            if (m_Usr.Equals(""))
                a9 = db.addSettlementHistory(record);
            else
                a9 = db.addSettlementHistory(record, m_Usr);
            
            if (!a9.Equals("OK"))
            {
                cbatch += "Error: Batch Settled, But unable to record history and police settlement detail records from que for batch " + m_Batch.ToString();
                return cbatch;
            }


            if (!police())
            {
                cbatch = "Failed to police detail records.";
                return cbatch;
            }

            return cbatch;
        }

        /// <summary>
        /// Mode "R" works on the one Item. Mode "D" works on "D" + s_Batch. Any other mode works on
        /// Batch: History "S" polices settlements in mode "O" and transactions otherwise, while
        /// History "D" deletes settlements. Returns true only when the database call returns "OK".
        /// </summary>
        private bool police()
        {
            string ret = "";
            if (m_Mode.Equals("R"))
            {
                if (m_History.Equals("D")) ret = db.deleteSettlements(m_Item);
                else ret = db.policeSettlements(m_Item, m_Batch);
            }
            else if (m_Mode.Equals("D"))
            {
                if (m_History.Equals("D")) ret = db.deleteSettlements("D" + s_Batch);
                else ret = db.policeSettlements("D" + s_Batch);
            }
            else
           {
                if (m_History.Equals("S"))
                    if (Mode.Equals("O"))
                        ret = db.policeSettlements(m_Batch.ToString());
                    else
                        ret = db.policeTransactions(System.Convert.ToInt32(m_Batch));
                else
                    ret = db.deleteSettlements(m_Batch.ToString());
            }

            return (ret.Equals("OK"));
        }

        //Allow external settlement detail building

        public string send(string auth, string resp, string amnt)
        {

            int err = 0;
            string tmp1 = "";
            string tmp2 = "";
            string tmp3 = "";
            string tmp4 = "";

            tmp2 = auth.Trim();
            tmp3 = resp.Trim();
            tmp4 = amnt.Trim();

            netamt = netamt + System.Convert.ToDouble(tmp4);
            hashamt = hashamt + System.Math.Abs(System.Convert.ToDouble(tmp4));
            cnt = cnt + 1;

            string strDetail = "";
            if (System.Convert.ToDouble(tmp4) > 0)
            {
                if (tmp2.Length > 14)
                {
                    strDetail = TXN_HDR + st.TXN_PURCH_CREDIT + tmp2.Substring(14);
                    if (tmp3.Length > 18) strDetail = strDetail + tmp3.Substring(18);
                    else
                    {
                        strDetail = strDetail + tmp3;
                    };
                }
                else
                    if (tmp3.Length > 18) strDetail = TXN_HDR + st.TXN_PURCH_CREDIT + tmp3.Substring(18);
            }
            else
            {
                strDetail = TXN_HDR + st.TXN_CODE_SETTLE_REFUND + (tmp2.Length >= 14 ? tmp2.Substring(14) : "") + tmp3;
            }

            err = gencx.procSettleDetailTxn(strDetail);
                string tmpr1 = gencx.getResponseMsg();
                if (!tmpr1.Equals(ok))
                    return "Error on Detail Record:" + tmpr1 + " " + strDetail;
            // Checked only after an "OK" response, so a nonzero return code with an "OK" text
            // still reports an error.
            if (err != 0)
                return "Error on Detail Record return.";

            return tmpr1;
        }

        /// <summary>
        /// Sends the batch and returns a summary of the settlement result.
        /// </summary>
        public string settle()
        {
            string cbatch = send();

            if (cbatch.IndexOf("OK") > 1   &&  cbatch.IndexOf("GB") > 1)
                return (Count +" Transactions successfully settled for a total of $" + Amount.ToString("f2"));

            return ("Failed Batch: " + cbatch);
        }

        /// <summary>
        /// given the precalculated hashamount and totals this method sends a trailer packet to the server
        /// </summary>
        /// <returns>"GB" to show good that the trailer was received by the server</returns>
        public string closeout()
        {
            string cbatch = "";
            int err = 0;
            
            int btch = m_Batch;
            // Trailer Transaction
            UpdateSettleTrailer(cnt, hashamt, netamt, btch.ToString());
            err = gencx.procSettleTrailerTxn(strSettleTrailer);

            
            if (err == 0)
            {
                System.DateTime t2 = System.DateTime.Today;
                string r2 = gencx.getResponseMsg();
                string s2 = gencx.getMsgStatusCode();

                cbatch = r2;

                // Make sure that the response code and msg are correct
                if (s2.Equals("00") && r2.IndexOf("OK") > 0)
                {
                    cbatch = "GB";
                }
                else
                {
                    // A status code not listed below leaves the raw response text as the error
                    // detail.
                    string tmp = cbatch;
                    if (s2.Equals("FI")) tmp = "Error settling batch: Field Error in transaction.";
                    if (s2.Equals("FU")) tmp = "Error in transaction: Required field missing, Invalid field size, Invalid transaction code.";
                    if (s2.Equals("KE")) tmp = "Invalid license key.";
                    if (s2.Equals("ME")) tmp = "Invalid merchant number.";
                    if (s2.Equals("NE")) tmp = "Network Error or Modem timeout.";
                    if (s2.Equals("MT")) tmp = "Modem timeout.";
                    if (s2.Equals("MX")) tmp = "Modem timeout on transaction.";
                    if (s2.Equals("PO")) tmp = "Modem/comm error.";

                    cbatch = "Settlement Error: Response code: " + s2 + ": " + tmp;
                }
                
            }
            else
            {
                cbatch = "Error failed Trailer response";
            }


            err = gencx.disConnectService();

            return (cbatch);
        }


        /// <summary>
        /// The merchant number comes from mst, so a merchant validation must have succeeded first.
        /// </summary>
        private void UpdateSettleHeader(string batchno)
        {
            shdr.BatchNo = batchno;
            shdr.MerchantNumber = mst.MERCH_INFO.MERCH_NO;
            strSettleHeader = TXN_HDR + st.TXN_CODE_SETTLE_HEADER + st.RESP_CODE
                + FILLER + shdr.getSettleString();
        }


        private void UpdateSettleParam()
        {
            // The param record has no body: it is the prefix, code, response code and filler only.
            strSettleParam = TXN_HDR + st.TXN_CODE_SETTLE_PARAM + st.RESP_CODE
                + FILLER;
        }

        private void UpdateSettleTrailer(int cnt, double hashamt, double netamt, string batchno)
        {
            // A fresh instance for each trailer means no field from an earlier trailer can carry
            // over.
            strl = new GenReqSettleCode();
            strl.BatchNo = batchno;
            strl.RecordCnt = System.Convert.ToString(cnt);
            // "f0" writes whole numbers, so 1234.4 becomes "1234".
            strl.HashTotal = hashamt.ToString("f0");
            strl.NetTotal = netamt.ToString("f0");

            strSettleTrailer = TXN_HDR + st.TXN_CODE_SETTLE_TRAILER + st.RESP_CODE
                + FILLER + strl.getSettleString();
        }
        
    }
}
