/*
 * Wraps the application's database access in one class that, on each call, chooses between an ODBC
 * layer and a SQL Server layer. The constructors first take table and column names from a Schema
 * and build a connection string, by default the tipnet.dsn file DSN in the common ODBC data
 * sources folder. They then set isODBC and isRemote, and several also fill a Settings object from
 * the connection-settings table, plus its dial-up block when dial-up is enabled. Each query method
 * builds SQL text from the schema names, doubles single quotes in string values through escapeSql,
 * and passes the text with a connection string to a new dbODBCLayer or dbSqlLayer. Some SQL Server
 * paths switch to rmt_connstr when isRemote is set, while others always use connstr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ValviVex.dbscheme;
using ValviVex.lanlarix;
using System.IO;

namespace ValviVex {
    [ClassInterface( ClassInterfaceType.AutoDual ) ]
    
	public partial class dbAccess {

        #region MEMBER VARIABLES

        // connection Settings
        const string CSTBL          = "CONNECTION_SETTINGS" ;
        const string MSTBL          = "MERCHANT_SETTINGS";
        
        /// <summary>
        /// Parameter keys in the connection-settings table. getSettings looks each one up in the
        /// Hashtable built by getAllSettings, so every key must exist as a row there or its
        /// ToString call fails on the null lookup result.
        /// </summary>
        const string CLIENTNUM      = "CLIENTNUM" ;
		const string DEST		    = "DEST" ;
		const string HOSTNO		    = "HOSTNO" ;
		const string HOSTPORT	    = "HOSTPORT" ;
		const string RESPCODE	    = "RESPCODE" ;
		const string SOURCE		    = "SOURCE" ;
		const string TXN_CODE_AUTH	 = "TXN_CODE_AUTH" ;
        const string TXN_CODE_SETTLE_HEADER = "TXN_CODE_SETTLE_HEADER";
        const string TXN_CODE_SETTLE_PARAM  = "TXN_CODE_SETTLE_PARAM";
        const string TXN_CODE_SETTLE_TRAILER = "TXN_CODE_SETTLE_TRAILER";
		const string TXN_CODE_SETTLE_REFUND  = "TXN_CODE_SETTLE_REFUND" ;
		const string TXN_TYPE_REQUEST = "TXN_TYPE_REQUEST" ;
        const string TXN_PURCH_CREDIT = "TXN_PURCH_CREDIT";
        const string MERCH_REC       = "MERCH_REC";
		const string TYPE_ID 	        = "TYPE_ID" ;
		const string VERSION	 	    = "VERSION" ;

		const string PROXY_HOST 	    = "PROXY_HOST" ;
		const string PROXY_PORT 	    = "PROXY_PORT" ;
		const string REMOTE_HOST_1 	= "REMOTE_HOST_1" ;
		const string REMOTE_HOST_2 	= "REMOTE_HOST_2" ;
		const string REMOTE_PORT 	    = "REMOTE_PORT" ;
		const string REMOTE_URL 	    = "REMOTE_URL" ;
        /// <summary>
        /// The rows for these three keys must hold text that Convert.ToBoolean accepts, such as
        /// True or false, because getSettings parses them as flags.
        /// </summary>
        const string HTTP_ENABLED       = "HTTP_ENABLED";
        const string DIALUP_ENABLED     = "DIALUP_ENABLED";
        const string HTTP_PRIMARY       = "HTTP_PRIMARY";

		/// <summary>
		/// Dial-up keys that getDialUpSettings reads one at a time through getSettingValue. All of
		/// them except PARITY and the three phone numbers are parsed as integers.
		/// </summary>
		const string PHONE_NUMBER_1   = "PHONE_NUMBER_1" ;
		const string PHONE_NUMBER_2   = "PHONE_NUMBER_2" ;
		const string PHONE_NUMBER_3   = "PHONE_NUMBER_3" ;
		const string PARITY 	       = "PARITY" ;
		const string DATABITS 	    = "DATABITS" ;
		const string STOPBITS 	    = "STOPBITS" ;
		const string BAUD_1 		    = "BAUD_1" ;
		const string BAUD_2 		    = "BAUD_2" ;
		const string DATA_TIMEOUT     = "DATA_TIMEOUT" ;
		const string CARRIER_TIMEOUT  = "CARRIER_TIMEOUT" ;
		/// <summary>
		/// The stored key is DIALUP_ATTEMPTS, which differs from the constant's own name.
		/// </summary>
		const string DIAL_ATTEMPTS    = "DIALUP_ATTEMPTS" ;

		/// <summary>
		/// Schema objects that supply table and column names. setSchema fills all of them from one
		/// Schema, and every SQL builder below takes its bracketed names from them.
		/// </summary>
		private DB_MERCHANT_SETTINGS 	DMS ;
		private DB_CONNECTION_SETTINGS 	DCS ;
        private DB_BINTEST DBN;
        private DB_MODEM_SETTINGS DMD;
        private DB_MERCHANT_LOCATIONS DML ;
		private DB_SETTLEMENT_DETAILS DSD;
		private DB_SETTLEMENT_HISTORY DSH;
		private DB_TRANSACTION 		DTR;

        private DB_EP_ACCOUNTS DAC;
        private DB_EP_CONSENT DCO;
        private DB_EP_PEOPLE DPL;
        private DB_EP_SCHEDULE DSC;

		private DB_ERRORS DER;

        /// <summary>
        /// Set by checkforAccess each time a file DSN connection string is built. It is true when
        /// the DSN file's text mentions Microsoft Access.
        /// </summary>
        private bool isACCESS = false;
        /// <summary>
        /// Windows account name of the process identity, read once when the object is created.
        /// </summary>
        private string winusr = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

        private List<SettleHistory> m_History;

		/// <summary>
		/// Backing fields of the properties below. The string setters store null as an empty
		/// string.
		/// </summary>
		private string m_connstr;
		private bool m_isODBC;
        private bool m_isRemote;
        private string m_rmt_connstr;
        #endregion

        #region CONSTRUCTORS

        #region TIPNETAPPLICATION

        /// <summary>
        /// Uses a new Schema and the default tipnet.dsn file DSN, and selects the ODBC layer with
        /// no remote connection. It reads no settings.
        /// </summary>
        public dbAccess()
        {
            Schema sc = new Schema();

            setSchema(sc);
            connstr = getConnectionString();
            isODBC = true;
            isRemote = false;

            sc = null;
		}

        /// <summary>
        /// Same as the default constructor but with the caller's schema. setSchema replaces a null
        /// schema with a new one.
        /// </summary>
        public dbAccess( Schema s )
        {
            setSchema( s );
            connstr = getConnectionString();
            isODBC = true;
            isRemote = false;
		}

		/// <summary>
		/// Fills st right after the connection string is set, so the tipnet.dsn source must be
		/// reachable and the settings table complete, or construction throws.
		/// </summary>
		public dbAccess( Settings st )
		{
            Schema sc = new Schema();

            setSchema( sc );
            connstr = getConnectionString();
            isODBC = true;
            isRemote = false;

            // Must follow the connstr and isODBC assignments, because getAllSettings reads through
            // them.
            getSettings( st );

            sc = null;
		}

        public dbAccess(Schema s, Settings st)
		{
            setSchema( s );
            connstr = getConnectionString();
            isODBC = true;
            isRemote = false;

            getSettings( st );
		}		

		/// <summary>
		/// cnn names a file DSN inside the common ODBC data sources folder. A null or empty cnn
		/// falls back to tipnet.dsn.
		/// </summary>
		public dbAccess( Settings st, string cnn )
		{
            Schema sc = new Schema();

            setSchema( sc );
            connstr = getConnectionString( cnn );
            isODBC = true;
            isRemote = false;

            getSettings( st );

            sc = null;
		}
        
        public dbAccess(Schema s, Settings st, string cnn)
		{
            setSchema(s);
            connstr = getConnectionString(cnn);
            isODBC = true;
            isRemote = false;

            getSettings(st);
		}

        /// <summary>
        /// dbtype decides how cnn is read. DSN passes cnn through as the whole ODBC string, FILEDSN
        /// puts it in the common data sources folder, and any other non-empty value is treated as
        /// the folder that holds file DSN cnn. A null or empty dbtype treats cnn as a SQL Server
        /// connection string and switches to the SqlClient layer, so getSettings then reads through
        /// dbSqlLayer.
        /// </summary>
        public dbAccess(Schema s, Settings st, string cnn, string dbtype)
        {
            setSchema(s);
            if (dbtype != null && !dbtype.Equals(""))
            {
                connstr = getConnectionString(cnn, dbtype);
                isODBC = true;
            }
            else
            {
                // No DSN wrapping happens here, and isACCESS keeps its previous value.
                connstr = cnn;
                isODBC = false;
            }
            isRemote = false;

            getSettings(st);
        }

		/// <summary>
		/// After getSettings, a true st.DIALUP_ENABLED also fills st.DIALUP_SETTINGS with one query
		/// per dial-up key and creates a HostManager from the filled settings.
		/// </summary>
		public dbAccess( Settings st, HostManager hm )
		{
            Schema sc = new Schema();

            setSchema( sc );
            connstr = getConnectionString();
            isODBC = true;
            isRemote = false;

			getSettings( st );

            if (st.DIALUP_ENABLED)
            {
                getDialUpSettings(st.DIALUP_SETTINGS);
                hm = new ValviVex.HostManager(st);
            }

            sc = null;
		}

        /// <summary>
        /// Same steps as the Settings and HostManager constructor, but with the caller's schema.
        /// </summary>
        public dbAccess(Schema s, Settings st, HostManager hm)
		{
            setSchema(s);
            connstr = getConnectionString();
            isODBC = true;
            isRemote = false;

			getSettings( st );

            if (st.DIALUP_ENABLED)
            {
                getDialUpSettings(st.DIALUP_SETTINGS);
                hm = new HostManager(st);
            }
		}

		/// <summary>
		/// Dial-up variant that reads its file DSN name from cnn, with tipnet.dsn used when cnn is
		/// empty.
		/// </summary>
		public dbAccess( Settings st, HostManager hm, string cnn )
		{
            Schema sc = new Schema();

            setSchema( sc );
            connstr = getConnectionString( cnn );
            isODBC = true;
            isRemote = false;

			getSettings( st );

            if (st.DIALUP_ENABLED)
            {
                getDialUpSettings(st.DIALUP_SETTINGS);
                hm = new ValviVex.HostManager(st);
            }

            sc = null;
		}

        /// <summary>
        /// Combines a caller schema, a named file DSN and the dial-up loading done when
        /// st.DIALUP_ENABLED is true.
        /// </summary>
        public dbAccess(Schema s, Settings st, HostManager hm, string cnn)
		{
            setSchema(s);
            connstr = getConnectionString(cnn);
            isODBC = true;
            isRemote = false;

			getSettings( st );
            
            if (st.DIALUP_ENABLED)
            {
                getDialUpSettings(st.DIALUP_SETTINGS);
                hm = new HostManager(st);
            }
		}
        #endregion

        #region GARDATROMANAGER

        /// <summary>
        /// ODBC access through the named file DSN, without reading any settings.
        /// </summary>
        public dbAccess(string cnn)
        {
            Schema sc = new Schema();

            setSchema(sc);
            connstr = getConnectionString(cnn);
            isODBC = true;
            isRemote = false;

            sc = null;
        }

        public dbAccess(ValviVex.cyviRix.GardaTroAccessLayer dbptr)
        {

        }
        #endregion
        #endregion

        /// <summary>
        /// Points an existing object at a new source. It rebuilds every schema field from a new
        /// Schema and the connection string from cnn and dsn, which getConnectionString(cnn,
        /// dbtype) reads as the name and the type. dsn must not be null, because that overload
        /// calls Equals on it. The result is always ODBC and never remote.
        /// </summary>
        public void init(string cnn, string dsn)
        {
            Schema sc = new Schema();

            setSchema(sc);
            connstr = getConnectionString(cnn, dsn);
            isODBC = true;
            isRemote = false;

            sc = null;
        }

        #region PROPERTIES

        public string connstr
        {
            get { return m_connstr; }
            set { if( value == null ) m_connstr = ""; else{ m_connstr = value; } }
        }

        /// <summary>
        /// When true, every dispatcher below uses dbODBCLayer; when false, it uses dbSqlLayer.
        /// </summary>
        public bool isODBC
        {
            get { return m_isODBC; }
            set { if( value == true ) m_isODBC = true; else{ m_isODBC = false; } }
        }

        /// <summary>
        /// Only read by the paths that select rmt_connstr. Those are isRecord, getNextNo,
        /// getDateValue, getDataSet, recordChange, getModems and runProc.
        /// </summary>
        public bool isRemote
        {
            get { return m_isRemote; }
            set { if (value == true) m_isRemote = true; else { m_isRemote = false; } }
        }

        /// <summary>
        /// Connection string read in place of connstr by the paths listed under isRemote when that
        /// flag is true. Until it is assigned, the backing field is null.
        /// </summary>
        public string rmt_connstr
        {
            get { return m_rmt_connstr; }
            set { if (value == null) m_rmt_connstr = ""; else { m_rmt_connstr = value; } }
        }
        #endregion

        #region DB_ERRORS

        // Connections
        public void setODBCConnection(string cnn)
        {
            // Rebuilds connstr as a file DSN for cnn, with tipnet.dsn used when cnn is empty, and
            // refreshes isACCESS. isODBC is left unchanged, so on the SQL Server layer this file
            // DSN string would go to dbSqlLayer.
            this.connstr = getConnectionString(cnn);
        }

        public bool isRecord(string mysql)
        {
            bool blnIsREc = false;

            // The ODBC branch always uses connstr. Only the SQL Server branch honours isRemote.
            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                blnIsREc = db.isRecord(mysql, this.connstr);
            }
            else
            {
                string cons;
                if (isRemote)
                { cons = rmt_connstr; }
                else { cons = connstr; }

                dbSqlLayer db = new dbSqlLayer();
                blnIsREc = db.isRecord(mysql, cons);
            }

            return blnIsREc;
        }

        public int getNextNo(string tbl, string fld)
        {
            int n = 0;
            // n starts at 0 but both branches overwrite it with the layer's result for table tbl
            // and column fld.
            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                n = db.getNextNo(tbl, fld, connstr);
            }
            else
            {
                string cons;
                if (isRemote)
                { cons = rmt_connstr; }
                else
                { cons = connstr; }

                dbSqlLayer db = new dbSqlLayer();
                n = db.getNextNo(tbl, fld, cons);
            }
            return n;
        }

        #region CYVIRIX
        //COMMON
        public DateTime getMinGardaTroStartDate()
        {
            // Earliest start date over the whole consent table. What an empty table yields is
            // decided by the layer's getDateValue.
            string mysql = "SELECT MIN([" + DCO.START_DATE + "]) FROM [" + DCO.TABLE + "]";
            return getDateValue(mysql);
        }

        //BATCH
        public DateTime getSettlementDate(string batchno)
        {
            // batchno is quoted as a string literal with its quotes doubled, so 12'A becomes
            // '12''A' in the WHERE clause.
            string mysql = "SELECT [" + DSH.SETTLEMENT_DATE + "] FROM [" + DSH.TABLE + "] WHERE [" + DSH.BATCH_NO +"] = '" + escapeSql(batchno) + "'";
            
            
            return getDateValue(mysql);
        }

        public DateTime getMinSettlementDate()
        {
            string mysql = "SELECT MIN([" + DSH.SETTLEMENT_DATE + "]) FROM [" + DSH.TABLE + "]";
            return getDateValue(mysql);
        }

        #endregion

        /// <summary>
        /// Runs the prebuilt query through the chosen layer. dt is assigned on both branches, and
        /// the SQL Server branch follows isRemote.
        /// </summary>
        public DateTime getDateValue(string mysql)
        {
            DateTime dt;

            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                dt = db.getDateValue(mysql, this.connstr);
            }
            else
            {
                string cons;
                if (isRemote)
                { cons = rmt_connstr; }
                else
                { cons = connstr; }

                dbSqlLayer db = new dbSqlLayer();
                dt = db.getDateValue(mysql, cons);
            }

            return dt;

        }

        /// <summary>
        /// The layer receives the prebuilt SELECT together with the table name and raw parameter.
        /// Both branches pass connstr, so isRemote has no effect here. The result is trimmed, so
        /// padded values such as ' 9600 ' come back as '9600'.
        /// </summary>
        public string getSettingValue(string param)
        {
            string result = "";

            string mysql = "SELECT [" + DCS.VALUE + "] FROM " + DCS.TABLE + " WHERE [" + DCS.PARAMETER + "] = '" + escapeSql(param) + "'";

            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                result = db.getSettingValue(DCS.TABLE, param, this.connstr, mysql);
            }
            else
            {
                dbSqlLayer db = new dbSqlLayer();
                result = db.getSettingValue(DCS.TABLE, param, this.connstr, mysql);
            }

            return result.Trim();
        }

        /// <summary>
        /// Reuses the layer's getSettingValue but selects the description column instead of the
        /// value column. A null result becomes fixed fallback text before trimming.
        /// </summary>
        public string getSettingDescription(string param)
        {
            string result = "";

            string mysql = "SELECT [" + DCS.DESCRIPTION + "] FROM " + DCS.TABLE + " WHERE [" + DCS.PARAMETER + "] = '" + escapeSql(param) + "'";

            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                result = db.getSettingValue(DCS.TABLE, param, this.connstr, mysql);
            }
            else
            {
                dbSqlLayer db = new dbSqlLayer();
                result = db.getSettingValue(DCS.TABLE, param, this.connstr, mysql);
            }

            if (result == null) result = "No description available.";
            return result.Trim();
        }

        /// <summary>
        /// Both getIntValue overloads pass connstr to either layer, so isRemote does not redirect
        /// them.
        /// </summary>
        private int getIntValue(string tbl, string fld, string param, string val)
        {
            int result = 0;

            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                result = db.getIntValue(tbl, fld, param, val, connstr);
            }
            else
            {
                dbSqlLayer db = new dbSqlLayer();
                result = db.getIntValue(tbl, fld, param, val, connstr);
            }

            return result;
        }

        /// <summary>
        /// Takes complete SQL text. The first overload lets the layer build the query from table,
        /// column, parameter and value.
        /// </summary>
        private int getIntValue(string mysql)
        {
            int result = 0;

            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                result = db.getIntValue(mysql, connstr);
            }

            else
            {
                dbSqlLayer db = new dbSqlLayer();
                result = db.getIntValue(mysql, connstr);
            }
            return result;
        }

        /// <summary>
        /// Passes the transaction table's message, IV and record-number column names along with
        /// recno, so the layer builds and runs the lookup itself. connstr is used on both layers.
        /// </summary>
        private string getAuthMsg(int recno)
        {
            string result = "";
            
            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                result = db.getAuthMsg(DTR.TABLE, DTR.AUTH_MSG, DTR.IV, DTR.RECNO, recno, connstr);
            }
            else
            {
                dbSqlLayer db = new dbSqlLayer();
                result = db.getAuthMsg(DTR.TABLE, DTR.AUTH_MSG, DTR.IV, DTR.RECNO, recno, connstr);
            }

            return result;
        }
        #endregion

        #region DB_CONNECTION_SETTINGS
        /// <summary>
        /// Writes to the table named by the CSTBL constant rather than the schema's table name,
        /// with quotes doubled in both the value and the parameter. The result string comes from
        /// recordChange, which follows isRemote on the SQL Server path.
        /// </summary>
        public string setSettingValue(string param, string val)
		{
			string result = "" ;

            string mysql = "UPDATE " + CSTBL + " SET [" + DCS.VALUE + "] = '" + escapeSql(val) + "' WHERE [" + DCS.PARAMETER + "] = '" + escapeSql(param) + "'";
			
            result = this.recordChange(mysql);

            return result;

        }

        /// <summary>
        /// Fills the caller's DataSet in place and returns the layer's integer result. Only the SQL
        /// Server branch consults isRemote.
        /// </summary>
        private int getDataSet(string mysql, DataSet ds)
        {
            int ret = 0;
            
            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                ret = db.getDataSet(mysql, ds, this.connstr);
            }
            else
            {
                string cons;
                if (isRemote)
                { cons = rmt_connstr; }
                else
                { cons = connstr; }
                
                dbSqlLayer db = new dbSqlLayer();
                ret = db.getDataSet(mysql, ds, cons);

            }
            return ret;
        }
        #endregion

        // CONNECTION RELATED ////////////////////////

        public string recordChange(string updsql)
        {
            string result;

            // Runs any statement text, such as an UPDATE, and returns the layer's result string
            // unchanged.
            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                result = db.recordChange(updsql, this.connstr);
            }
            else
            {
                string cons;
                if (isRemote)
                { cons = rmt_connstr; }
                else
                { cons = connstr; }

                dbSqlLayer db = new dbSqlLayer();
                result = db.recordChange(updsql, cons);
            }

			return result;
		}

        private string runProc(string proc)
        {
            string result;
            string cons;
            // Unlike the other dispatchers, the remote choice is made before the layer is chosen,
            // so isRemote redirects the ODBC layer to rmt_connstr as well.
            if (isRemote)
            { cons = rmt_connstr; }
            else
            { cons = connstr; }

            if (isODBC)
            {
                dbODBCLayer db = new dbODBCLayer();
                result = db.runProc(proc, cons);
            }
            else
            {
                dbSqlLayer db = new dbSqlLayer();
                result = db.runProc(proc, cons);
            }
            return result;
        }


        #region PRIVATEMETHODS

        /// <summary>
        /// double the single quotes of a value used inside a SQL string literal
        /// </summary>
        private static string escapeSql(string val)
        {
            // null stays null, and string concatenation then leaves an empty literal, so
            // getSettingValue(null) filters on = ''.
            if (val == null) return null;
            return val.Replace("'", "''");
        }

        /// <summary>
        /// assign the passed schema class containing all
        /// table and fields names or create a new object
        /// </summary>
        /// <param name="s">instance of TELVEZO.dbScheme.Schema</param>
        private void setSchema(Schema s) {   
            // A null schema is replaced by a new Schema, so all the table fields below are always
            // assigned.
            if (s == null) {
                s = new Schema();
            }

            this.DMS = s.Merchant_Settings;
            this.DCS = s.Connection_Settings;
            this.DBN = s.BinTest;
            this.DMD = s.Modem_Settings;
            this.DSD = s.Settlement_Details;
            this.DSH = s.Settlement_History;
            this.DTR = s.Transaction;
            this.DML = s.Merchant_Locations;
            this.DCO = s.Consent;
            this.DAC = s.Accounts;
            this.DSC = s.Schedule;
            this.DPL = s.People;
            this.DER = s.Errors;
        }
        /// <summary>
        /// get the ODBC file DSN connection string, using the
        /// default tipnet.dsn data source
        /// </summary>
        /// <returns></returns>
        private string getConnectionString() {
            string cns = "";
            
            // cns is empty at this point, so this branch always runs. The result is always the
            // tipnet.dsn file DSN, and isACCESS is refreshed from that file.
            if (cns.Trim().Equals("")) {
                cns = @"FILEDSN=c:\Program Files\Common Files\ODBC\Data Sources\tipnet.dsn";
                isACCESS = checkforAccess(@"c:\Program Files\Common Files\ODBC\Data Sources\tipnet.dsn");
            }
            return cns;
        }

        private string getConnectionString(string cnn) {
            string cns = "";

            // For example, cnn "" gives FILEDSN= followed by the data sources folder and
            // tipnet.dsn. The same path, without the prefix, is the file scanned for Access.
            if (cnn == null || cnn.Equals("")) cnn = "tipnet.dsn";
            cns = @"FILEDSN=c:\Program Files\Common Files\ODBC\Data Sources\" + cnn;
            isACCESS = checkforAccess(@"c:\Program Files\Common Files\ODBC\Data Sources\" + cnn);
            
            return cns;
        }

        private string getConnectionString(string cnn, string dbtype)
        {
            string cns = "";

            // With DSN, cnn is taken as the complete connection string and isACCESS is not
            // recomputed. dbtype must not be null here.
            if (dbtype.Equals("DSN")) cns = cnn;
            else if (dbtype.Equals("FILEDSN"))
            {
                cns = @"FILEDSN=c:\Program Files\Common Files\ODBC\Data Sources\" + cnn;
                isACCESS = checkforAccess(@"c:\Program Files\Common Files\ODBC\Data Sources\" + cnn);
            }
            else
            {
                // Any other dbtype is treated as a folder. For example, dbtype X:\dsn with cnn
                // shop.dsn gives FILEDSN=X:\dsn\shop.dsn, and that file is the one scanned.
                cns = @"FILEDSN=" + dbtype + @"\" + cnn;
                isACCESS = checkforAccess(dbtype + @"\" + cnn);
            }

            return cns;
        }

        private bool checkforAccess( string fil )
        {
            bool isAcs = false ;
            try
            {
                // Reads the whole DSN file as text. Any failure, such as a missing file or a
                // denied read, ends in the catch and yields false.
                StreamReader sr = new StreamReader( fil ) ;
                string stx = sr.ReadToEnd();
                if (stx.Contains("Microsoft Access")) isAcs = true;
                sr.Close();
                sr = null;
            }
            catch (Exception e)
            {
                isAcs = false;
            }
            return isAcs;
        }

        /// <summary>
        /// Fills the caller's array with one Modems per row, in port order, and returns the number
        /// of rows written. The array must already hold at least as many slots as the table has
        /// rows, because index cnt is written without a bound check. Each of the eight columns is
        /// read with GetString, so a NULL or non-text value throws. Only the SQL Server branch
        /// follows isRemote.
        /// </summary>
        public int getModems(Modems[] modem)
		{
			int cnt = 0 ;
			
			// get all modems ;
			string mysql = "SELECT [" + DMD.NAME + "] ," +
							"[" + DMD.PORT + "] ," +
							"[" + DMD.BAUDRATE + "], " +
							"[" + DMD.NEWLINE + "], " +
							"[" + DMD.INITIALIZE + "], " +
							"[" + DMD.DIAL + "], " +
							"[" + DMD.HANGUP + "], " +
							"[" + DMD.RESET + "] " +
							"FROM " + DMD.TABLE + " ORDER BY [" + DMD.PORT + "]" ;
			
            if (isODBC)
            {
                // A new connection object is handed to readData with the connection string, and it
                // is closed here after the reader.
                OdbcConnection cns = new OdbcConnection();
                dbODBCLayer myodbc = new dbODBCLayer();
                OdbcDataReader dtr = myodbc.readData(mysql, cns, connstr);
                if (dtr.HasRows)
                {
                    while (dtr.Read())
                    {
                        modem[cnt] = new Modems();

                        modem[cnt].Name = dtr.GetString(0);
                        modem[cnt].Port = dtr.GetString(1);
                        modem[cnt].BaudRate = dtr.GetString(2);

                        modem[cnt].COMMAND.NewLine = dtr.GetString(3);
                        modem[cnt].COMMAND.Initialize = dtr.GetString(4);
                        modem[cnt].COMMAND.Dial = dtr.GetString(5);
                        modem[cnt].COMMAND.HangUp = dtr.GetString(6);
                        modem[cnt].COMMAND.Reset = dtr.GetString(7);

                        cnt++;
                    }
                }
                dtr.Close();
                cns.Close();
            }
            else
            {
                SqlConnection cns = new SqlConnection();
                dbSqlLayer mysql1 = new dbSqlLayer();
                string cons = "";
                if (isRemote)
                { cons = rmt_connstr; }
                else
                { cons = connstr; }
                SqlDataReader dtr = mysql1.readData(mysql, cns, cons);
                if (dtr.HasRows)
                {
                    while (dtr.Read())
                    {
                        modem[cnt] = new Modems();

                        modem[cnt].Name = dtr.GetString(0);
                        modem[cnt].Port = dtr.GetString(1);
                        modem[cnt].BaudRate = dtr.GetString(2);

                        modem[cnt].COMMAND.NewLine = dtr.GetString(3);
                        modem[cnt].COMMAND.Initialize = dtr.GetString(4);
                        modem[cnt].COMMAND.Dial = dtr.GetString(5);
                        modem[cnt].COMMAND.HangUp = dtr.GetString(6);
                        modem[cnt].COMMAND.Reset = dtr.GetString(7);

                        cnt++;
                    }
                }
                dtr.Close();
                cns.Close();
            } 
			
            return cnt ;
		}

        /// <summary>
        /// Loads the whole settings table once and copies values by key into st. MERCH_REC must
        /// parse as Int32, and the three flags must parse as Boolean. A missing key makes ToString
        /// throw before any later fields are set.
        /// </summary>
        public void getSettings( ValviVex.Settings st )
        {
            Hashtable H = getAllSettings();

            st.CLIENTNO = H[CLIENTNUM].ToString();
            st.DESTINATION = H[DEST].ToString();
            st.HOST_NO = H[HOSTNO].ToString();
            st.HOST_PORT = H[HOSTPORT].ToString();
            st.RESP_CODE = H[RESPCODE].ToString();
            st.SOURCE = H[SOURCE].ToString();
            st.TXN_CODE_AUTH = H[TXN_CODE_AUTH].ToString();

            st.TXN_CODE_SETTLE_HEADER = H[TXN_CODE_SETTLE_HEADER].ToString();
            st.TXN_CODE_SETTLE_PARAM = H[TXN_CODE_SETTLE_PARAM].ToString();
            st.TXN_CODE_SETTLE_TRAILER = H[TXN_CODE_SETTLE_TRAILER].ToString();
            st.TXN_CODE_SETTLE_REFUND = H[TXN_CODE_SETTLE_REFUND].ToString();
            
            st.TXN_TYPE_REQUEST = H[TXN_TYPE_REQUEST].ToString();
            st.TYPE_ID = H[TYPE_ID].ToString();
            st.VERSION = H[VERSION].ToString();
            st.TXN_PURCH_CREDIT = H[TXN_PURCH_CREDIT].ToString();
            st.MERCH_REC = Convert.ToInt32(H[MERCH_REC].ToString());
            
            st.PROXY_HOST = H[PROXY_HOST].ToString();
            st.PROXY_PORT = H[PROXY_PORT].ToString();
            st.REMOTE_HOST_1 = H[REMOTE_HOST_1].ToString();
            st.REMOTE_HOST_2 = H[REMOTE_HOST_2].ToString();
            st.REMOTE_PORT = H[REMOTE_PORT].ToString();
            st.REMOTE_URL = H[REMOTE_URL].ToString();

            st.HTTP_ENABLED = Convert.ToBoolean(H[HTTP_ENABLED].ToString());
            st.DIALUP_ENABLED = Convert.ToBoolean(H[DIALUP_ENABLED].ToString());
            st.HTTP_PRIMARY = Convert.ToBoolean(H[HTTP_PRIMARY].ToString());

        }

        public Hashtable getAllSettings()
        {
            // Maps each trimmed parameter to its trimmed value. Hashtable.Add throws on a repeated
            // key, so rows HOSTNO and "HOSTNO " would collide after trimming. Both branches use
            // connstr, and an empty table gives an empty Hashtable.
            Hashtable H = new Hashtable();
            string mysql = "SELECT [" + DCS.PARAMETER + "],["
                + DCS.VALUE + "] FROM [" + DCS.TABLE + "]";

            if (isODBC)
            {
                OdbcConnection cns = new OdbcConnection();
                dbODBCLayer mysql1 = new dbODBCLayer();
                OdbcDataReader dtr = mysql1.readData(mysql, cns, connstr);
                if (dtr.HasRows)
                {
                    while (dtr.Read())
                    {
                        H.Add(dtr.GetValue(0).ToString().Trim(), dtr.GetValue(1).ToString().Trim());
                    }
                }

                dtr.Close();
                cns.Close();
            }
            else
            {
                SqlConnection cns = new SqlConnection();
                dbSqlLayer mysql1 = new dbSqlLayer();
                SqlDataReader dtr = mysql1.readData(mysql, cns, connstr);

                if (dtr.HasRows)
                {
                    while (dtr.Read())
                    {
                        H.Add(dtr.GetValue(0).ToString().Trim(), dtr.GetValue(1).ToString().Trim());
                    }
                }

                dtr.Close();
                cns.Close();
            }
            return H;
        }

        public List<string> getSettingsList(string OPT)
        {
            List<string> Lst = new List<string>();
            // Returns the trimmed parameter names whose options column equals OPT, quoted with its
            // quotes doubled.
            string mysql = "SELECT [" + DCS.PARAMETER + "] FROM [" + DCS.TABLE + "] WHERE [" + DCS.OPTIONS + "] = '" + escapeSql(OPT) + "'";

            if (isODBC)
            {
                // In the ODBC branch, any exception is caught and the list read so far is
                // returned, possibly empty. The SQL Server branch has no try, so its exceptions
                // reach the caller.
                try
                {
                    OdbcConnection cns = new OdbcConnection();
                    dbODBCLayer mysql1 = new dbODBCLayer();
                    OdbcDataReader dtr = mysql1.readData(mysql, cns, connstr);
                    if (dtr.HasRows)
                    {
                        while (dtr.Read())
                        {
                            Lst.Add(dtr.GetValue(0).ToString().Trim());
                        }
                    }
                    dtr.Close();
                    cns.Close();
                }
                
                catch ( OdbcException odbc_err )
                {}
                catch ( Exception err )
                {}
            
            }
            else
            {
                SqlConnection cns = new SqlConnection();
                dbSqlLayer mysql1 = new dbSqlLayer();
                SqlDataReader dtr = mysql1.readData(mysql, cns, connstr);
                if (dtr.HasRows)
                {
                    while (dtr.Read())
                    {
                        Lst.Add(dtr.GetValue(0).ToString().Trim());
                    }
                }
                dtr.Close();
                cns.Close();
            }
            return Lst;
        }

        /// <summary>
        /// Runs one query per setting instead of using getAllSettings. Each numeric field goes
        /// through Convert.ToInt32 on trimmed text, so an empty or non-numeric value throws
        /// FormatException and leaves the remaining fields unset.
        /// </summary>
        public void getDialUpSettings( DialUpSettings st ) {
			st.PHONE_NUMBER_1 = getSettingValue( PHONE_NUMBER_1) ;
			st.PHONE_NUMBER_2 = getSettingValue( PHONE_NUMBER_2) ;
			st.PHONE_NUMBER_3 = getSettingValue( PHONE_NUMBER_3) ;
			st.PARITY         = getSettingValue( PARITY) ;
			st.DATABITS       = Convert.ToInt32( getSettingValue( DATABITS )) ;
			st.STOPBITS       = Convert.ToInt32( getSettingValue( STOPBITS )) ;
			st.BAUD_1         = Convert.ToInt32( getSettingValue( BAUD_1)) ;
			st.BAUD_2         = Convert.ToInt32( getSettingValue( BAUD_2)) ;
            st.DATA_TIMEOUT   = Convert.ToInt32(getSettingValue(DATA_TIMEOUT));
			st.CARRIER_TIMEOUT = Convert.ToInt32(getSettingValue(CARRIER_TIMEOUT));
			st.DIAL_ATTEMPTS   = Convert.ToInt32(getSettingValue(DIAL_ATTEMPTS));
		}
       
        /// <summary>
        /// Reads the row whose merchant record equals merchrecno, which is inserted as a bare
        /// number without quotes. The fields are first read into locals and copied into mst only if
        /// the license check accepts the merchant number and registration key. Otherwise mst keeps
        /// its previous contents and false is returned.
        /// </summary>
        public bool getMerchantSettings( int merchrecno, ref ValviVex.MerchSettings mst ) {
			string merchno ;
			string clientnum ;
			string merchdescr ;
            string username;
            string password;
            string industrycode;
            string terminalid;
            string regkey;
            int merchrec;

            // get merchant number and password
            string mysql = "SELECT [" + DMS.MERCH_REC   + "], [" + DMS.MERCHNUMBER   + "], [" +
                                        DMS.CLIENTNUM   + "], [" + DMS.MERCHDESCR    + "], [" +
                                        DMS.USERNAME    + "], [" + DMS.PASSWORD      + "], [" +
                                        DMS.INDUSTRYCODE+ "], [" + DMS.TERMINALID    + "], [" +
                                        DMS.REGKEY      + 
                                        "] FROM "   + DMS.TABLE + " WHERE [" + DMS.MERCH_REC + "] = " + merchrecno;
			
            // The locals start empty, so if no row matches, or the ODBC branch fails, the license
            // check runs on empty strings.
            merchno = "";
            clientnum = "";
            merchdescr = "";
            username = "";
            password = "";
            industrycode = "";
            terminalid = "";
            merchrec = 0;
            regkey = "";
            bool result = false;

            if (isODBC)
            {
                try
                {
                    // Opening od first makes a bad connection string throw here, where it is
                    // caught along with any read error. In that case the locals stay at their
                    // empty defaults.
                    OdbcConnection od = new OdbcConnection();
                    od.ConnectionString = connstr;
                    od.Open();
                    if (od.State == ConnectionState.Open)
                    {
                        od.Close();
                    }

                    dbODBCLayer mysql1 = new dbODBCLayer();
                    OdbcDataReader dtr = mysql1.readData(mysql, od, connstr);
                    if (dtr.HasRows)
                    {
                        if (dtr.Read())
                        {
                            merchno = dtr.GetValue(1).ToString().Trim();
                            clientnum = dtr.GetValue(2).ToString().Trim();
                            merchdescr = dtr.GetValue(3).ToString().Trim();
                            username = dtr.GetValue(4).ToString().Trim();
                            password = dtr.GetValue(5).ToString().Trim();
                            industrycode = dtr.GetValue(6).ToString().Trim();
                            terminalid = dtr.GetValue(7).ToString().Trim();
                            regkey = dtr.GetValue(8).ToString().Trim();
                            // The record number is read last and converted with Convert.ToInt32. A
                            // failure there still leaves the text fields already filled in the
                            // ODBC branch, since the catch does not reset them.
                            merchrec = Convert.ToInt32(dtr.GetValue(0));
                        }
                    }

                    dtr.Close();
                    od.Close();
                }
                catch (OdbcException odbc_err)
                { }
                catch (Exception err)
                { }
            }
            else
            {
                // This branch has no try, so reader and conversion exceptions propagate to the
                // caller.
                SqlConnection sc = new SqlConnection();
                dbSqlLayer mysql1 = new dbSqlLayer();
                SqlDataReader dtr = mysql1.readData(mysql, sc, connstr);
                if (dtr.HasRows)
                {
                    if (dtr.Read())
                    {
                        merchno = dtr.GetValue(1).ToString().Trim();
                        clientnum = dtr.GetValue(2).ToString().Trim();
                        merchdescr = dtr.GetValue(3).ToString().Trim();
                        username = dtr.GetValue(4).ToString().Trim();
                        password = dtr.GetValue(5).ToString().Trim();
                        industrycode = dtr.GetValue(6).ToString().Trim();
                        terminalid = dtr.GetValue(7).ToString().Trim();
                        regkey = dtr.GetValue(8).ToString().Trim();
                        merchrec = Convert.ToInt32(dtr.GetValue(0));
                    }
                }

                dtr.Close();
                sc.Close();
            }

			// The check uses the values just read from the database. Only a true result copies any
			// field into mst.
			ValviVex.lanlarix.RegKeyChecker RKC = new ValviVex.lanlarix.RegKeyChecker();
            if (RKC.checkLicense(merchno, regkey ))
            { 
                mst.MERCH_INFO.MERCH_NO         = merchno;
                mst.MERCH_INFO.CLIENT_NUM       = clientnum;
                mst.MERCH_INFO.MERCH_DESCR      = merchdescr;
                mst.USERNAME                    = username;
                mst.PASSWORD                    = password;
                mst.INDUSTRY_CODE               = industrycode;
                mst.TERMINAL_ID                 = terminalid;
                mst.MERCH_INFO.MERCH_RECNO      = merchrec;
                mst.MERCH_INFO.REGKEY           = regkey;
                result = true;
            }
			return result ;
        }
       
        #endregion
    }
}
