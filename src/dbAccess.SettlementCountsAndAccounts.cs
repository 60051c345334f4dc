/*
 * Reads and writes merchant, settlement-detail, transaction, account and people rows, choosing
 * ODBC or SqlClient per call from the isODBC flag. The SqlClient branches of most methods pick
 * rmt_connstr when isRemote is set, else connstr. Each query is built by joining bracketed column
 * names from the DMS, DSD, DTR, DAC and DPL constants with values passed through escapeSql. Reads
 * go through readData on dbODBCLayer or dbSqlLayer, which is handed a new connection; the reader
 * is closed before that connection. The count helpers all funnel into getSettlementCount(string),
 * while account and person writes go through recordChange and number new rows with getNextNo.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Text;
using ValviVex.evnerix.util;
using ValviVex.lanlarix;



namespace ValviVex
{
    public partial class dbAccess
    {
        /// <summary>
        /// Looks up the merchant record number for an exact description match, taking only the
        /// first row returned. When nothing matches, it falls back to getCurrentMerchant() instead
        /// of returning 0, so callers cannot tell a miss from a hit by the result alone.
        /// </summary>
        public int getMerchantRec(string merchdescr)
        {
            int merchant = 0;

            string sql = "SELECT ["+DMS.MERCH_REC+"] FROM ["+DMS.TABLE+"] WHERE ["+DMS.MERCHDESCR+"] = '"+escapeSql(merchdescr)+"'";

            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(sql, dbConnection, connstr);

                // HasRows is checked first so Read and GetValue(0) only run when a row exists; an
                // empty result goes to the fallback below.
                if (dbReader.HasRows)
                {
                    dbReader.Read();
                    merchant = Convert.ToInt32(dbReader.GetValue(0));
                }
                else
                {
                    merchant = getCurrentMerchant();
                }
                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();
                dbSqlLayer mySqlObj = new dbSqlLayer();
                // The ODBC branch above always uses connstr; only this SqlClient branch consults
                // isRemote.
                string sqlconnstr = "";
                if (isRemote) sqlconnstr = rmt_connstr;
                else sqlconnstr = connstr;
                

                SqlDataReader dbReader = mySqlObj.readData(sql, dbConnection, sqlconnstr);

                if (dbReader.HasRows)
                {
                    dbReader.Read();
                    merchant = Convert.ToInt32(dbReader.GetValue(0));
                }
                else
                {
                    merchant = getCurrentMerchant();                    
                }
                dbReader.Close();
                dbConnection.Close();
            }

            return merchant;
        }


        /// <summary>
        /// Fills the caller's array with one MerchInfo per merchant row, ordered by MERCH_REC, and
        /// returns how many were read. With no rows the array is left exactly as passed and 0 is
        /// returned, so the return value, not merchs.Length, gives the count of valid entries.
        /// </summary>
        public int listMerchants(ref MerchInfo[] merchs)
        {
            int cntr = 0;
            

            string sql = "SELECT ["+DMS.MERCH_REC+"], ["+
                DMS.MERCHNUMBER + "], [" +
                    DMS.MERCHDESCR + "], [" +
                    DMS.REGKEY + "], [" +
                    DMS.CLIENTNUM + "] " +
                    "FROM [" +
                        DMS.TABLE + "] " +
                        "ORDER BY [" +
                            DMS.MERCH_REC+"]";

            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(sql, dbConnection, connstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        // The array grows by one slot per row, so its final length equals cntr.
                        // Array.Resize also creates the array when the caller passes null.
                        Array.Resize(ref merchs, cntr + 1);
                        merchs[cntr] = new MerchInfo();
                        // Column positions follow the SELECT order: 0 record number, 1 merchant
                        // number, 2 description, 3 REGKEY, 4 CLIENT_NUM. GetString needs a text
                        // value in columns 1 to 4.
                        merchs[cntr].MERCH_RECNO = Convert.ToInt32(dbReader.GetValue(0));
                        merchs[cntr].MERCH_NO = dbReader.GetString(1);
                        merchs[cntr].MERCH_DESCR = dbReader.GetString(2);
                        merchs[cntr].REGKEY = dbReader.GetString(3);
                        merchs[cntr].CLIENT_NUM = dbReader.GetString(4);
                        cntr += 1;
                    }
                }

                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();
                dbSqlLayer mySqlObj = new dbSqlLayer();
                string sqlconnstr = "";
                if (isRemote) sqlconnstr = rmt_connstr;
                else sqlconnstr = connstr;

                SqlDataReader dbReader = mySqlObj.readData(sql, dbConnection, sqlconnstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        Array.Resize(ref merchs, cntr + 1);
                        merchs[cntr] = new MerchInfo();
                        merchs[cntr].MERCH_RECNO = Convert.ToInt32(dbReader.GetValue(0));
                        merchs[cntr].MERCH_NO = dbReader.GetString(1);
                        merchs[cntr].MERCH_DESCR = dbReader.GetString(2);
                        merchs[cntr].REGKEY = dbReader.GetString(3);
                        merchs[cntr].CLIENT_NUM = dbReader.GetString(4);
                        cntr += 1;
                    }
                }
                dbReader.Close();
                dbConnection.Close();
            }
            return cntr;
        }

        /// <summary>
        /// Starts with 40 slots and trims the array to the rows actually read. The array doubles
        /// in size whenever it fills.
        /// </summary>
        public MerchInfo[] listMerchants()
        {
            // Initial capacity. Row slots are filled before the capacity check, so there is always
            // one free slot when Read returns another row.
            MerchInfo[] merchs = new MerchInfo[40];

            int cntr = 0;


            string sql = "SELECT [" + DMS.MERCH_REC + "], [" +
                DMS.MERCHNUMBER + "], [" +
                    DMS.MERCHDESCR + "], [" +
                    DMS.REGKEY + "], [" +
                    DMS.CLIENTNUM + "] " +
                    "FROM [" +
                        DMS.TABLE + "] " +
                        "ORDER BY [" +
                            DMS.MERCH_REC + "]";

            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(sql, dbConnection, connstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        merchs[cntr] = new MerchInfo();
                        merchs[cntr].MERCH_RECNO = Convert.ToInt32(dbReader.GetValue(0));
                        merchs[cntr].MERCH_NO = dbReader.GetString(1);
                        merchs[cntr].MERCH_DESCR = dbReader.GetString(2);
                        merchs[cntr].REGKEY = dbReader.GetString(3);
                        merchs[cntr].CLIENT_NUM = dbReader.GetString(4);
                        cntr += 1;
                        // Doubling happens right after a slot is filled. Example: on the 40th row
                        // cntr becomes 40, equal to Length, so the array grows to 80. On the 80th
                        // row it grows to 160.
                        if (cntr == merchs.Length) Array.Resize(ref merchs, cntr * 2);
                    }
                    // Trims to the rows read. Example: 45 rows leave an 80-slot array after the
                    // loop, which is cut to 45 here.
                    Array.Resize(ref merchs, cntr);

                }

                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();
                dbSqlLayer mySqlObj = new dbSqlLayer();
                string sqlconnstr = "";
                if (isRemote) sqlconnstr = rmt_connstr;
                else sqlconnstr = connstr;

                SqlDataReader dbReader = mySqlObj.readData(sql, dbConnection, sqlconnstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        merchs[cntr] = new MerchInfo();
                        merchs[cntr].MERCH_RECNO = Convert.ToInt32(dbReader.GetValue(0));
                        merchs[cntr].MERCH_NO = dbReader.GetString(1);
                        merchs[cntr].MERCH_DESCR = dbReader.GetString(2);
                        merchs[cntr].REGKEY = dbReader.GetString(3);
                        merchs[cntr].CLIENT_NUM = dbReader.GetString(4);
                        cntr += 1;
                        if (cntr == merchs.Length) Array.Resize(ref merchs, cntr * 2);
                    }
                    Array.Resize(ref merchs, cntr);
                }
                dbReader.Close();
                dbConnection.Close();
            }

            return merchs;
        }


        /// <summary>
        /// Runs any caller-supplied SQL and returns the first column of the last row read as an
        /// Int32, or 0 when the query returns no rows. It is meant for single-value queries such as
        /// COUNT(*). GetInt32 requires that column to come back as a 32-bit integer.
        /// </summary>
        public int getSettlementCount(string mysql)
        {
            int cnt = 0;
            
            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(mysql, dbConnection, connstr);


                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        // Each Read overwrites cnt, so with several rows only the last one's value
                        // is returned.
                        cnt = dbReader.GetInt32(0);
                    }
                }
                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();

                dbSqlLayer mySqlObj = new dbSqlLayer();

                string sqlconnstr = "";
                if (isRemote) sqlconnstr = rmt_connstr;
                else sqlconnstr = connstr;
                

                SqlDataReader dbReader = mySqlObj.readData(mysql, dbConnection, sqlconnstr);


                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        cnt = dbReader.GetInt32(0);
                    }
                }
                dbReader.Close();

                dbConnection.Close();
            }
            return cnt;
        }


        /// <summary>
        /// Counts detail rows in the batch whose stored number carries an "S" prefix. Example:
        /// batchno "12" matches BATCH_NO 'S12'.
        /// </summary>
        public int getSettledCount(string batchno)
        {
            string sql = "SELECT COUNT(*) FROM ["+DSD.TABLE+"] WHERE ["+DSD.BATCH_NO+"] = 'S"+escapeSql(batchno)+"'";

            return getSettlementCount(sql);
        }

        /// <summary>
        /// Counts detail rows for an unprefixed batch. The integer is written as quoted text, so 7
        /// is compared as '7'.
        /// </summary>
        public int getSettlementCount(int batchno)
        {
            string sql = "SELECT COUNT(*) FROM [" + DSD.TABLE + "] WHERE [" + DSD.BATCH_NO + "] = '" + batchno + "'";
            
            return getSettlementCount(sql);
        }

        /// <summary>
        /// Counts transaction rows whose status is exactly 'ACHOPEN', again through the shared
        /// single-value helper.
        /// </summary>
        public int getACHSettlementCount()
        {
            string sql = "SELECT COUNT(*) FROM [" + DTR.TABLE + "] WHERE [" + DTR.STATUS + "] = 'ACHOPEN'";

            return getSettlementCount(sql);
        }


        /// <summary>
        /// Reads the detail rows whose BATCH_NO matches batchno as a LIKE pattern, ordered by batch
        /// and then RECNO, into details, and returns how many were stored. The array is never
        /// resized here. The caller must size it for every matching row, for example from a prior
        /// count.
        /// </summary>
        public int getSettlements(string batchno,ref SettleDetails[] details)
        {
            int cnt = 0;
            // One Cypher instance serves every row's decryption in this call.
            Cypher cyph = new Cypher();
            
            
            string sql = "SELECT ["+DSD.BATCH_NO + "], ["+ 
                            DSD.AUTH_MSG + "], ["+
                            DSD.AUTH_RESP +"], ["+
                            DSD.AMOUNT + "], ["+
                            DSD.SEQ_NO + "], [" +
                            DTR.IV + "] "+
                            "FROM ["+DSD.TABLE +"] "+
                            "WHERE ["+DSD.BATCH_NO+"] LIKE '"+escapeSql(batchno)+"' "+
                            "ORDER BY ["+DSD.BATCH_NO +"], ["+DSD.RECNO+"]";
            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(sql, dbConnection, connstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        details[cnt] = new SettleDetails();
                        details[cnt].BATCH_NO = dbReader.GetValue(0).ToString();
                        // An empty IV means AUTH_MSG was stored as plain text and is copied as is;
                        // otherwise AUTH_MSG is decrypted with that row's IV. A database null in
                        // the IV column already yields "" from ToString, so the empty-string test
                        // covers it.
                        if (dbReader.GetValue(5).ToString().Equals("") || dbReader.GetValue(5) == null)
                            details[cnt].AUTH_MSG = dbReader.GetValue(1).ToString();
                        else
                            details[cnt].AUTH_MSG = cyph.Decrypt(dbReader.GetValue(1).ToString(), dbReader.GetValue(5).ToString());
                        // Response, amount and sequence number are copied as text via ToString, so
                        // numeric columns are handed back as strings.
                        details[cnt].AUTH_RESP = dbReader.GetValue(2).ToString();
                        details[cnt].AMOUNT = dbReader.GetValue(3).ToString();
                        details[cnt].SEQ_NO = dbReader.GetValue(4).ToString();
                        cnt += 1;
                    }
                }

                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();
                dbSqlLayer mySqlObj = new dbSqlLayer();

                string sqlconnstr = "";
                if (isRemote) sqlconnstr = rmt_connstr;
                else sqlconnstr = connstr;


                SqlDataReader dbReader = mySqlObj.readData(sql, dbConnection, sqlconnstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        details[cnt] = new SettleDetails();
                        details[cnt].BATCH_NO = dbReader.GetValue(0).ToString();
                        if (dbReader.GetValue(5).ToString().Equals("") || dbReader.GetValue(5) == null)
                            details[cnt].AUTH_MSG = dbReader.GetValue(1).ToString();   
                        else
                            details[cnt].AUTH_MSG = cyph.Decrypt(dbReader.GetValue(1).ToString(), dbReader.GetValue(5).ToString());
                        details[cnt].AUTH_RESP = dbReader.GetValue(2).ToString();
                        details[cnt].AMOUNT = dbReader.GetValue(3).ToString();
                        details[cnt].SEQ_NO = dbReader.GetValue(4).ToString();
                        cnt += 1;
                    }
                }

                dbReader.Close();
                dbConnection.Close();
            }
            return cnt;
        }


        /// <summary>
        /// Same batch query and ordering as getSettlements, but it neither selects nor uses an IV.
        /// AUTH_MSG is returned exactly as stored. The caller must size details for every row.
        /// </summary>
        public int getOldSettlements(string batchno, ref SettleDetails[] details)
        {
            int cnt = 0;
            

            string sql = "SELECT [" + DSD.BATCH_NO + "], [" +
                            DSD.AUTH_MSG + "], [" +
                            DSD.AUTH_RESP + "], [" +
                            DSD.AMOUNT + "], [" +
                            DSD.SEQ_NO + "] " +
                            "FROM [" + DSD.TABLE + "] " +
                            "WHERE [" + DSD.BATCH_NO + "] LIKE '" + escapeSql(batchno) + "' " +
                            "ORDER BY [" + DSD.BATCH_NO + "], [" + DSD.RECNO + "]";
            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(sql, dbConnection, connstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        details[cnt] = new SettleDetails();
                        details[cnt].BATCH_NO = dbReader.GetValue(0).ToString();
                        details[cnt].AUTH_MSG = dbReader.GetValue(1).ToString();
                        details[cnt].AUTH_RESP = dbReader.GetValue(2).ToString();
                        details[cnt].AMOUNT = dbReader.GetValue(3).ToString();
                        details[cnt].SEQ_NO = dbReader.GetValue(4).ToString();
                        cnt += 1;
                    }
                }

                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();
                dbSqlLayer mySqlObj = new dbSqlLayer();

                string sqlconnstr = "";
                if (isRemote) sqlconnstr = rmt_connstr;
                else sqlconnstr = connstr;

                SqlDataReader dbReader = mySqlObj.readData(sql, dbConnection, sqlconnstr);

                if (dbReader.HasRows)
                {
                    while (dbReader.Read())
                    {
                        details[cnt] = new SettleDetails();
                        details[cnt].BATCH_NO = dbReader.GetValue(0).ToString();
                        details[cnt].AUTH_MSG = dbReader.GetValue(1).ToString();
                        details[cnt].AUTH_RESP = dbReader.GetValue(2).ToString();
                        details[cnt].AMOUNT = dbReader.GetValue(3).ToString();
                        details[cnt].SEQ_NO = dbReader.GetValue(4).ToString();
                        cnt += 1;
                    }
                }

                dbReader.Close();
                dbConnection.Close();
            }
            return cnt;
        }


        /// <summary>
        /// Returns the date and time of the lowest-SEQ_NO detail row in the batch numbered by
        /// getNextBatchNumber(), joined with one space. If that batch has no rows, it returns "".
        /// </summary>
        public string getOldestDetailDate()
        {
            string lastdate = "";
            int batchno = getNextBatchNumber();
            string sql = "SELECT ["+
                            DSD.TXN_DATE +"], ["+
                            DSD.TXN_TIME + "] "+
                        "FROM ["+DSD.TABLE+"] "+
                        "WHERE ["+DSD.BATCH_NO+"] = '"+batchno+"' "+
                        "ORDER BY ["+DSD.SEQ_NO+"] ASC";



            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(sql, dbConnection, connstr);

                if (dbReader.HasRows)
                {
                    dbReader.Read();
                    // GetString requires TXN_DATE and TXN_TIME to be text columns. Example: "0315"
                    // and "1422" become "0315 1422".
                    lastdate = dbReader.GetString(0)+" "+dbReader.GetString(1);
                }

                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();
                dbSqlLayer mySqlObj = new dbSqlLayer();

                string sqlconnstr = "";
                if (isRemote) sqlconnstr = rmt_connstr;
                else sqlconnstr = connstr;

                SqlDataReader dbReader = mySqlObj.readData(sql, dbConnection, sqlconnstr);

                if (dbReader.HasRows)
                {
                    dbReader.Read();
                    lastdate = dbReader.GetString(0) + " " + dbReader.GetString(1);
                }

                dbReader.Close();

                dbConnection.Close();
            }
            return lastdate;
        }


        /// <summary>
        /// Returns "O" when at least one detail row's AUTH_MSG matches the LIKE pattern below, and
        /// "B" when none do.
        /// </summary>
        public string DBUpdateSettlementMode()
        {
            string attr = "B";

            string sql = "SELECT COUNT(*) FROM [" + DSD.TABLE +
                            "] WHERE ["+DSD.AUTH_MSG+"] LIKE '%[30]%'";
            if (getSettlementCount(sql) > 0) attr = "O";

            return attr;
        }

        /// <summary>
        /// Applies a text file of SQL statements one line at a time through recordChange. Each line
        /// must hold one complete statement. Returns the collected failure text, which is empty
        /// when every statement succeeded, not "OK".
        /// </summary>
        public string updateDatabase(string sqlfile)
        {
            // This sets the instance flag, so this call and every later call on the same object
            // use the ODBC path.
            isODBC = true;

            string returnmsg = "OK";

            // The file is opened outside the try block, so a missing or unreadable file throws to
            // the caller instead of producing the "SQL Error" reply.
            System.IO.StreamReader sr = new System.IO.StreamReader(sqlfile);

            String sql = "";
            String reply = "";
            String messg = "";
            try
            {

                while ((sql = sr.ReadLine()) != null)
                {
                    // Lines of one character or fewer after trimming, including blank lines, are
                    // skipped.
                    if (sql.Trim().Length > 1)
                    {
                        reply = recordChange(sql);
                        // A failing statement does not stop the run. Each failure adds the
                        // statement and its reply, followed by a blank line.
                        if (!reply.Equals("OK")) messg += "Failed: " + sql + "\n" + reply + "\n\n";
                    } // if sql
                }

            }
            catch (Exception e)
            {
                // An exception while reading or executing stops the run. Failures gathered so far
                // are dropped in favour of this message.
                returnmsg = "SQL Error: " + e.Message;

                return returnmsg;
            }
            sr.Close();
            sr = null;
            returnmsg = messg;
            messg = "";
            return returnmsg;
        }

        /// <summary>
        /// Updates the account when one matches the given card number for this PersonID, otherwise
        /// inserts a new one, and returns recordChange's reply ("OK" on success, as
        /// addPersonAccount expects). acct.Payment_Type is changed in place to "C" when empty.
        /// </summary>
        public string updateAccount(EP_Accounts acct)
        {
            Cypher aes = new Cypher();
            if (acct.Payment_Type == null || acct.Payment_Type.Equals("")) acct.Payment_Type = "C";

            // The lookup compares ACCT_NO with both the raw AcctNo and maskCardNum(AcctNo), the
            // form the insert below stores.
            string sql = "SELECT [" + DAC.ACCT_NO + "] FROM " + 
                DAC.TABLE + " WHERE [" + 
                DAC.ACCT_NO + "] IN ('" + 
                escapeSql(acct.AcctNo) + "', '" +
                escapeSql(MsgUtil.maskCardNum(acct.AcctNo)) + "') AND [" +
                DAC.PERSONID + "] = " + acct.PersonID;
            if (isRecord(sql))
            {
                // The update does not touch the card number or the encrypted account. It targets
                // the row by AccountID and MerchRec, so acct must already carry those values.
                sql = "UPDATE " + DAC.TABLE + " SET [" + 
                    DAC.EXP_DATE + "] = '" +
                    escapeSql(acct.ExpDate) + "'";
                sql = sql + ", [" + DAC.ADDRESS + "] = '" + escapeSql(acct.Address) + "'";
                sql = sql + ", [" + DAC.ZIP + "] = '" + escapeSql(acct.ZIP) + "'";
                sql = sql + ", [" + DAC.EMAIL + "] = '" + escapeSql(acct.Email) + "'";
                sql = sql + ", [" + DAC.PHONE + "] = '" + escapeSql(acct.Phone) + "'";
                sql = sql + ", [" + DAC.PAYMENT_TYPE + "] = '" + escapeSql(acct.Payment_Type) + "'";
                // DateTime.Today is written in its culture-dependent default string form, inside
                // quotes.
                sql = sql + ", [" + DAC.DATE_LAST_CHANGED + "] = '" + DateTime.Today + "'";
                sql = sql + ", [" + DAC.LAST_CHANGED_BY + "] = '" + escapeSql(acct.LastChangedBy) + "'";
                sql = sql + " WHERE [" + DAC.ACCOUNTID + "] = " + acct.AccountID;
                sql = sql + " AND [" + DAC.MERCHREC + "] = " + acct.MerchRec;
            }
            else
            {
                // The insert path always allocates a new AccountID from getNextNo and writes it
                // back into acct, replacing any value the caller set.
                acct.AccountID = getNextNo(DAC.TABLE, DAC.ACCOUNTID);
                sql = "INSERT INTO " + DAC.TABLE + "(["+
                    DAC.ACCOUNTID + "]";
                sql += ", [" + DAC.MERCHREC + "]";
                sql += ", [" + DAC.EXP_DATE + "]";
                sql += ", [" + DAC.ADDRESS + "]";
                sql += ", [" + DAC.ZIP + "]";
                sql += ", [" + DAC.ACCT_NO + "]";
                sql += ", [" + DAC.ACCOUNT + "]";
                sql += ", [" + DAC.IV + "]";
                sql += ", [" + DAC.EMAIL + "]";
                sql += ", [" + DAC.PHONE + "]";
                sql += ", [" + DAC.PAYMENT_TYPE + "]";
                sql += ", [" + DAC.CREATE_DATE + "]";
                sql += ", [" + DAC.DATE_LAST_CHANGED + "]";
                sql += ", [" + DAC.LAST_CHANGED_BY + "]";
                sql += ") VALUES (";
                sql += acct.AccountID;
                sql += ", "+acct.MerchRec;
                sql += ", '" + escapeSql(acct.ExpDate) + "'";
                sql += ", '" + escapeSql(acct.Address) + "'";
                sql += ", '" + escapeSql(acct.ZIP) + "'";
                // ACCT_NO receives only the masked card number, which is the form the lookups
                // above and in getAccount search for.
                sql += ", '" + escapeSql(MsgUtil.maskCardNum(acct.AcctNo))+"'";
                // Encrypt fills aes.msg with the cipher text and its IV. Both must be read after
                // this call, and they are stored in separate columns so getAccount can decrypt
                // with the matching IV.
                aes.Encrypt(acct.Account);
                sql += ", '" + aes.msg.scipher + "'";
                sql += ", '" + aes.msg.siv + "'";
                sql += ", '" + escapeSql(acct.Email) + "'";
                sql += ", '" + escapeSql(acct.Phone) + "'";
                sql += ", '" + escapeSql(acct.Payment_Type) + "'";
                sql += ", '"+DateTime.Today+"'";
                sql += ", '" + DateTime.Today + "'";
                sql += ", '" + escapeSql(acct.LastChangedBy) + "')";
            }
            string errormsg = recordChange(sql);

            return errormsg;
        }

        /// <summary>
        /// Loads one account into acct in place and returns whether a row was found. A positive
        /// AccountID selects by id; otherwise the masked form of acct.AcctNo plus MerchRec is used.
        /// After a hit, AcctNo holds the stored masked number and Account holds the decrypted
        /// value.
        /// </summary>
        public bool getAccount(EP_Accounts acct)
        {

            string sql = "";
            if (acct.AccountID > 0)
            {
                sql = "SELECT [" + DAC.ACCOUNTID + "], [" +
                    DAC.EXP_DATE + "], [" +
                    DAC.ADDRESS + "], [" +
                    DAC.ZIP + "], [" +
                    DAC.ACCT_NO+ "], [" +
                    DAC.ACCOUNT + "], [" +
                    DAC.IV + "], [" +
                    DAC.EMAIL + "], [" +
                    DAC.PHONE + "], [" +
                    DAC.PAYMENT_TYPE + "]" +
                    " FROM " +
                    DAC.TABLE +
                    " WHERE [" +
                    DAC.ACCOUNTID + "] = " +
                    acct.AccountID ;

            }
            else
            {
                sql = "SELECT [" + DAC.ACCOUNTID + "], [" +
                    DAC.EXP_DATE + "], [" +
                    DAC.ADDRESS + "], [" +
                    DAC.ZIP + "], [" +
                    DAC.ACCT_NO + "], [" +
                    DAC.ACCOUNT + "], [" +
                    DAC.IV + "], [" +
                    DAC.EMAIL + "], [" +
                    DAC.PHONE + "], [" +
                    DAC.PAYMENT_TYPE + "]" +
                    " FROM " +
                    DAC.TABLE +
                    " WHERE [" +
                    DAC.ACCT_NO +"] = '" +
                    escapeSql(MsgUtil.maskCardNum(acct.AcctNo)) + "' AND [" +
                    DAC.MERCHREC + "] = " +
                    acct.MerchRec;
            }

            bool blnfound = false;
            string payment_type = "";
            // Decrypt pairs column 5's cipher text with the IV from column 6, the same pairing
            // updateAccount's insert writes.
            Cypher aes = new Cypher();

            if (isODBC)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbODBCLayer myODBCObj = new dbODBCLayer();
                OdbcDataReader dbReader = myODBCObj.readData(sql, dbConnection, connstr);

                if (dbReader.HasRows)
                {
                    // Only the first returned row is loaded, even if several match.
                    if (dbReader.Read())
                    {
                        blnfound = true;
                        // GetInt32 requires ACCOUNTID to be stored as a 32-bit integer.
                        acct.AccountID = dbReader.GetInt32(0);
                        acct.ExpDate = dbReader.GetValue(1).ToString();
                        acct.Address = dbReader.GetValue(2).ToString();
                        acct.ZIP = dbReader.GetValue(3).ToString();
                        acct.AcctNo = dbReader.GetValue(4).ToString();
                        acct.Account = aes.Decrypt(dbReader.GetValue(5).ToString(), dbReader.GetValue(6).ToString());
                        acct.Email = dbReader.GetValue(7).ToString();
                        acct.Phone = dbReader.GetValue(8).ToString();
                        acct.Payment_Type = dbReader.GetValue(9).ToString();
                    }
                    
                }
                else
                {
                    blnfound = false;
                }
                dbReader.Close();
                dbConnection.Close();
            }
            else
            {
                SqlConnection dbConnection = new SqlConnection();
                dbSqlLayer mySqlObj = new dbSqlLayer();

                SqlDataReader dbReader = mySqlObj.readData(sql, dbConnection, connstr);

                if (dbReader.HasRows)
                {
                    // Here found is set from HasRows before Read, unlike the ODBC branch, which
                    // sets it only after a successful Read.
                    blnfound = true;
                    if (dbReader.Read())
                    {
                        acct.AccountID = dbReader.GetInt32(0);
                        // The SqlClient branch trims these text fields, while the ODBC branch
                        // copies them untrimmed via ToString.
                        acct.ExpDate = dbReader.GetString(1).Trim();
                        acct.Address = dbReader.GetString(2).Trim();
                        acct.ZIP = dbReader.GetString(3).Trim();
                        acct.AcctNo = dbReader.GetValue(4).ToString();
                        acct.Account = aes.Decrypt(dbReader.GetValue(5).ToString(), dbReader.GetValue(6).ToString());
                        acct.Email = dbReader.GetString(7).Trim();
                        acct.Phone = dbReader.GetString(8).Trim();
                        acct.Payment_Type = dbReader.GetValue(9).ToString();
                    }
                } else
                {
                    blnfound = false;
                }

                dbReader.Close();
                dbConnection.Close();
            }
            aes = null;
            return blnfound;
        }

        /// <summary>
        /// Finds the PersonID of the person with this card-holder value, first and last name and
        /// merchant. Returns 0 when none exists. The same query runs twice, once through isRecord
        /// as an existence test and once through getIntValue to read the id.
        /// </summary>
        public int getAccountHolder(EP_People ppl)
        {
            int recordid = 0;

            string sql = "SELECT [" + DPL.PERSONID + "] FROM " + 
                DPL.TABLE + " WHERE";

            // CardHolder and MerchRec are appended without quotes, so they are compared as
            // numbers.
            sql = sql + " [" + DPL.CARD_HOLDER + "] = " +
                ppl.CardHolder;
            sql = sql + " AND [" + DPL.FIRST_NAME + "] = '" +
                escapeSql(ppl.FirstName) + "'";
            sql = sql + " AND [" + DPL.LAST_NAME + "] = '" +
                escapeSql(ppl.LastName) + "'";
            sql = sql + " AND [" + DPL.MERCHREC + "] = " +
                ppl.MerchRec;

            if (isRecord(sql))
            {
                recordid = getIntValue(sql);
            }
            
            return recordid;

        }

        /// <summary>
        /// Allocates new person and account ids, links them, writes the account first and the
        /// person only if that write replied "OK". It returns the first failing reply, or
        /// updatePerson's reply. A failed account write leaves no person written.
        /// </summary>
        public string addPersonAccount(EP_People ppl, EP_Accounts acct)
        {
            string msgreply = "";
            ppl.PersonID = getNextNo(DPL.TABLE, DPL.PERSONID);
            ppl.AccountID = getNextNo(DAC.TABLE, DAC.ACCOUNTID);
            acct.PersonID = ppl.PersonID;
            acct.AccountID = ppl.AccountID;

            // updateAccount takes its insert path when no account with this card number exists for
            // the new PersonID, and there it assigns AccountID again from getNextNo.
            msgreply = updateAccount(acct);

            if (msgreply.Equals("OK"))
            {
                msgreply = updatePerson(ppl);
            }

            return msgreply;

        }

       

    }
}
