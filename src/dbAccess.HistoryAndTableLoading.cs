/*
 * Reads payment transactions and settlement history into caller-supplied arrays, and loads or
 * returns whole tables through DataSets. Each read method builds one SQL string from bracketed
 * column names in the DTR, DSH or DBN schema classes, then takes either an ODBC path or a
 * SqlClient path depending on isODBC. The list methods open a reader through dbODBCLayer or
 * dbSqlLayer, copy each row into the array by column position and return the number of rows
 * written. On the SqlClient path the list methods use rmt_connstr when isRemote is set and connstr
 * otherwise, while the ODBC path and the two table getters use connstr. The loading methods write
 * through recordChange, updateBinTable and addMerchant and treat any result other than "OK" as a
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Windows.Forms.Design;

using ValviVex.lanlarix;
using ValviVex.dbscheme;

namespace ValviVex
{
    public partial class dbAccess

    //=================================================================================
    // this class is wrapper class that handles database operations
    //=================================================================================
    {
        #region "transaction list functions"
        /// <summary>
        /// Fills tr from index 0 with every transaction whose status column equals status, ordered
        /// by batch and then record number, and returns how many entries it wrote. The caller must
        /// size tr for all matching rows, because the loop writes one slot per row and never checks
        /// the array length.
        /// </summary>
        public int listTransactions(Transaction[] tr, string status)
        {
            int cnt = 0;
            // The order of this column list fixes the GetValue indices used below: RECNO is 0 and
            // PAYMENT_TYPE is 23, then SEQ_NO and IV, appended in each branch, become 24 and 25.
            string strsql = "SELECT [" + DTR.RECNO + "],";
            strsql += "[" + DTR.ACCT_LAST_NAME + "],";
            strsql += "[" + DTR.ACCT_FIRST_NAME + "],";
            strsql += "[" + DTR.ACCT_NO + "],";
            strsql += "[" + DTR.EXP_DATE + "],";
            strsql += "[" + DTR.AMOUNT + "],";
            strsql += "[" + DTR.TXN_DATE + "],";
            strsql += "[" + DTR.TXN_TIME + "],";
            strsql += "[" + DTR.TXN_CODE + "],";
            strsql += "[" + DTR.AUTH_MSG + "],";
            strsql += "[" + DTR.AUTH_RESP + "],";
            strsql += "[" + DTR.BATCH_NO + "],";
            strsql += "[" + DTR.CARD_TYPE + "],";
            strsql += "[" + DTR.SALE_TAX + "],";
            strsql += "[" + DTR.SURCHARGE + "],";
            strsql += "[" + DTR.CASHBACK + "],";
            strsql += "[" + DTR.CUST_LAST_NAME + "],";
            strsql += "[" + DTR.CUST_FIRST_NAME + "],";
            strsql += "[" + DTR.STATUS + "],";
            strsql += "[" + DTR.REF_ID + "],";
            strsql += "[" + DTR.MERCH_REC + "],";
            strsql += "[" + DTR.SERVER + "],";
            strsql += "[" + DTR.TIP + "],";
            strsql += "[" + DTR.PAYMENT_TYPE + "]";
            // One Cypher instance is shared by every row in the loop, and it decrypts the
            // authorisation message of each one.
            Cypher cpr = new Cypher();

            // The two branches build the same query and map the same columns. They differ only in
            // provider classes and in how the connection string is chosen.
            if (isODBC)
            {
                // build the query
                strsql += ",[" + DTR.SEQ_NO + "]";
                // IV is read as column 25 and used only as the second argument to Decrypt. It is
                // not stored on the Transaction.
                strsql += ",[" + DTR.IV + "]";
                strsql += " FROM [" + DTR.TABLE + "]";
                // The status text is placed inside quotes with each single quote doubled, so
                // O'Neil becomes 'O''Neil'. A null status becomes '' and matches only rows whose
                // status is empty text.
                strsql += " WHERE [" + DTR.STATUS + "] = '" + (status ?? "").Replace("'", "''") + "'";
                strsql += " ORDER BY [" + DTR.BATCH_NO + "], [" + DTR.RECNO + "]";

                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer doc = new dbODBCLayer();
                // The layer is given the unopened connection object, and the reader it returns is
                // read until the end before that same connection is closed below.
                OdbcDataReader reader = doc.readData(strsql, conn, connstr);

                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data   
                    while (reader.Read())
                    {
                        // Every matching row produces a new Transaction. Values go onto the object
                        // itself or onto its SETTLE_DETAILS member.
                        tr[cnt] = new Transaction();
                        // Convert.ToInt32 throws on a DBNull value, so RECNO and MERCH_REC (column
                        // 20) must be non-null. For the text columns, DBNull.ToString() gives an
                        // empty string.
                        tr[cnt].RECNO = Convert.ToInt32(reader.GetValue(0));
                        tr[cnt].ACCT_LAST_NAME = reader.GetValue(1).ToString();
                        tr[cnt].ACCT_FIRST_NAME = reader.GetValue(2).ToString();
                        tr[cnt].ACCT_NO = reader.GetValue(3).ToString();
                        tr[cnt].EXP_DATE = reader.GetValue(4).ToString();
                        tr[cnt].SETTLE_DETAILS.AMOUNT = reader.GetValue(5).ToString();
                        tr[cnt].TXN_DATE = reader.GetValue(6).ToString();
                        tr[cnt].TXN_TIME = reader.GetValue(7).ToString();
                        tr[cnt].TXN_CODE = reader.GetValue(8).ToString();
                        // AUTH_MSG is stored encrypted. Its plaintext is recovered from column 9,
                        // using the IV held in column 25 of the same row.
                        tr[cnt].SETTLE_DETAILS.AUTH_MSG = cpr.Decrypt(reader.GetValue(9).ToString(), reader.GetValue(25).ToString());
                        tr[cnt].SETTLE_DETAILS.AUTH_RESP = reader.GetValue(10).ToString();
                       tr[cnt].SETTLE_DETAILS.BATCH_NO = reader.GetValue(11).ToString();
                        tr[cnt].CARD_TYPE = reader.GetValue(12).ToString();
                        tr[cnt].SALE_TAX = reader.GetValue(13).ToString();
                        tr[cnt].SURCHARGE = reader.GetValue(14).ToString();
                        tr[cnt].CASHBACK = reader.GetValue(15).ToString();
                        tr[cnt].CUST_LAST_NAME = reader.GetValue(16).ToString();
                        tr[cnt].CUST_FIRST_NAME = reader.GetValue(17).ToString();
                        tr[cnt].STATUS = reader.GetValue(18).ToString();
                        tr[cnt].REF_ID = reader.GetValue(19).ToString();
                        tr[cnt].MERCH_REC = Convert.ToInt32(reader.GetValue(20));
                        tr[cnt].SERVER = reader.GetValue(21).ToString();
                        tr[cnt].TIP = reader.GetValue(22).ToString();
                        tr[cnt].PAYMENT_TYPE = reader.GetValue(23).ToString();
                        // SEQ_NO is the last value copied. Column 25 is read only for the
                        // decryption above.
                        tr[cnt].SETTLE_DETAILS.SEQ_NO = reader.GetValue(24).ToString();
                     
                        cnt = cnt + 1;
                    }
                }
                // The reader is closed before its connection, and both calls run only when no
                // exception was thrown while reading.
                reader.Close();
                conn.Close();
            }
            else
            {
                // build the query
                strsql += ",[" + DTR.SEQ_NO + "]";
                strsql += ",[" + DTR.IV + "]";
                strsql += " FROM [" + DTR.TABLE + "]";
                strsql += " WHERE [" + DTR.STATUS + "] = '" + (status ?? "").Replace("'", "''") + "'";
                strsql += " ORDER BY [" + DTR.BATCH_NO + "], [" + DTR.RECNO + "]";

                SqlConnection conn = new SqlConnection();
                dbSqlLayer doc = new dbSqlLayer();
                string cstr = "";
                // The SqlClient branch is the only one that can use the remote connection string.
                if (isRemote) cstr = rmt_connstr; else cstr = connstr;

                SqlDataReader reader = doc.readData(strsql, conn, cstr);

                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data   
                    while (reader.Read())
                    {
                        tr[cnt] = new Transaction();
                        tr[cnt].RECNO = Convert.ToInt32(reader.GetValue(0));
                        tr[cnt].ACCT_LAST_NAME = reader.GetValue(1).ToString();
                        tr[cnt].ACCT_FIRST_NAME = reader.GetValue(2).ToString();
                        tr[cnt].ACCT_NO = reader.GetValue(3).ToString();
                        tr[cnt].EXP_DATE = reader.GetValue(4).ToString();
                        tr[cnt].SETTLE_DETAILS.AMOUNT = reader.GetValue(5).ToString();
                        tr[cnt].TXN_DATE = reader.GetValue(6).ToString();
                        tr[cnt].TXN_TIME = reader.GetValue(7).ToString();
                        tr[cnt].TXN_CODE = reader.GetValue(8).ToString();
                        tr[cnt].SETTLE_DETAILS.AUTH_MSG = cpr.Decrypt(reader.GetValue(9).ToString(), reader.GetValue(25).ToString());
                        tr[cnt].SETTLE_DETAILS.AUTH_RESP = reader.GetValue(10).ToString();
                        tr[cnt].SETTLE_DETAILS.BATCH_NO = reader.GetValue(11).ToString();
                        tr[cnt].CARD_TYPE = reader.GetValue(12).ToString();
                        tr[cnt].SALE_TAX = reader.GetValue(13).ToString();
                        tr[cnt].SURCHARGE = reader.GetValue(14).ToString();
                        tr[cnt].CASHBACK = reader.GetValue(15).ToString();
                        tr[cnt].CUST_LAST_NAME = reader.GetValue(16).ToString();
                        tr[cnt].CUST_FIRST_NAME = reader.GetValue(17).ToString();
                        tr[cnt].STATUS = reader.GetValue(18).ToString();
                        tr[cnt].REF_ID = reader.GetValue(19).ToString();
                        tr[cnt].MERCH_REC = Convert.ToInt32(reader.GetValue(20));
                        tr[cnt].SERVER = reader.GetValue(21).ToString();
                        tr[cnt].TIP = reader.GetValue(22).ToString();
                        tr[cnt].PAYMENT_TYPE = reader.GetValue(23).ToString();
                        tr[cnt].SETTLE_DETAILS.SEQ_NO = reader.GetValue(24).ToString();
                     
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
                cpr = null;
            }
            // The count is the only signal of how many leading slots of tr hold fresh data.
            return cnt;
        }
        #endregion

        #region "settlement history"
        /// <summary>
        /// Rebuilds m_History from the whole settlement history table and returns that same list
        /// instance, so the previous list held in the field is replaced.
        /// </summary>
        public List<SettleHistory> getSettleHistory()
        {
            int cnt = 0;
            // The buffer is sized to the history table.
            SettleHistory[] sh = new SettleHistory[getSettlementCount("SELECT COUNT(*) FROM [" + DSH.TABLE + "]")];
            // The array is sized by a COUNT(*) query run beforehand. listSettlementHistory then
            // fills it and returns how many rows it actually wrote.
            cnt = listSettlementHistory(sh);
            m_History = new List<SettleHistory>();
            // Only the first cnt entries are copied, and each one goes through the SettleHistory
            // copy constructor.
            for (int i = 0; i < cnt; i++) m_History.Add(new SettleHistory(sh[i]));
            sh = null;
            return m_History;
        }

        /// <summary>
        /// Fills sh with every settlement history row, ordered by record number, and returns the
        /// row count. The caller must size sh for the whole table, as getSettleHistory does.
        /// </summary>
        public int listSettlementHistory(SettleHistory[] sh)
        {
            int cnt = 0;
            // The six columns give fixed reader indices: 0 RECNO, 1 BATCH_NO, 2 SETTLEMENT_RESP, 3
            // SETTLEMENT_DATE, 4 SETTLEMENT_STATUS, 5 SETTLEMENT_AMOUNT.
            string strsql = "SELECT [" + DSH.RECNO + "], [" + DSH.BATCH_NO + "], [" + DSH.SETTLEMENT_RESP + "], [" + DSH.SETTLEMENT_DATE;
                   strsql += "], [" + DSH.SETTLEMENT_STATUS + "], [" + DSH.SETTLEMENT_AMOUNT + "] FROM [" + DSH.TABLE + "] ORDER BY [" + DSH.RECNO + "]";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer doc = new dbODBCLayer();
                OdbcDataReader reader = doc.readData(strsql, conn, connstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data 
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        // A null settlement date leaves SETTLEMENT_DATE at whatever value a new
                        // SettleHistory holds. This overload is the only one that tolerates a null
                        // date.
                        if (reader.GetValue(3) == System.Convert.DBNull) { }
                        else sh[cnt].SETTLEMENT_DATE = Convert.ToDateTime(reader.GetValue(3));
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        // The amount is converted to a float, so a null amount throws here.
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                    Array.Resize(ref sh, cnt);
                }
                reader.Close();
                conn.Close();
            }
            else
            {
                SqlConnection conn = new SqlConnection();
                dbSqlLayer doc = new dbSqlLayer();
                string cstr = "";
                if (isRemote) cstr = rmt_connstr; else cstr = connstr;

                SqlDataReader reader = doc.readData(strsql, conn, cstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data   
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        if (reader.GetValue(3) == System.Convert.DBNull) { }
                        else sh[cnt].SETTLEMENT_DATE = Convert.ToDateTime(reader.GetValue(3));
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                    Array.Resize(ref sh, cnt);
                }
                reader.Close();
                conn.Close();
            }
            return cnt;
        }

        /// <summary>
        /// Same columns and mapping as the unfiltered overload, restricted to rows whose batch
        /// number equals batchno.
        /// </summary>
        public int listSettlementHistory(string batchno, SettleHistory[] sh)
        {
            int cnt = 0;
            string strsql = "SELECT [" + DSH.RECNO + "], [" + DSH.BATCH_NO + "], [" + DSH.SETTLEMENT_RESP + "], [" + DSH.SETTLEMENT_DATE + "], [";
            // batchno is quoted with single quotes doubled, and null is treated as an empty batch
            // number.
            strsql += DSH.SETTLEMENT_STATUS + "], [" + DSH.SETTLEMENT_AMOUNT + "] FROM [" + DSH.TABLE + "] WHERE [" + DSH.BATCH_NO + "] = '" + (batchno ?? "").Replace("'", "''") + "' ORDER BY [" + DSH.RECNO + "]";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer doc = new dbODBCLayer();
                OdbcDataReader reader = doc.readData(strsql, conn, connstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        // GetDateTime reads column 3 directly with no DBNull test, unlike the
                        // unfiltered overload.
                        sh[cnt].SETTLEMENT_DATE = reader.GetDateTime(3);
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
            }
            else
            {
                SqlConnection conn = new SqlConnection();
                dbSqlLayer doc = new dbSqlLayer();
                string cstr = "";
                if (isRemote) cstr = rmt_connstr; else cstr = connstr;

                SqlDataReader reader = doc.readData(strsql, conn, cstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        sh[cnt].SETTLEMENT_DATE = reader.GetDateTime(3);
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
            }
            return cnt;
        }

        /// <summary>
        /// Returns the settlement rows whose date falls in the 24 hours starting at dat, written
        /// into sh from index 0.
        /// </summary>
        public int listSettlementHistory(System.DateTime dat, SettleHistory[] sh)
        {
            int cnt = 0;
            // The window is half-open. For dat at midnight on a given day, d2 is midnight on the
            // next day, so every time on that day matches and the next midnight does not. If dat
            // carries a time such as 14:00, the window runs to 14:00 the next day.
            DateTime d2 = dat.AddDays(1);

            string strsql = "SELECT [" + DSH.RECNO + "], [" + DSH.BATCH_NO + "], [" + DSH.SETTLEMENT_RESP + "], [" + DSH.SETTLEMENT_DATE + "], [";
            strsql += DSH.SETTLEMENT_STATUS + "], [" + DSH.SETTLEMENT_AMOUNT + "] FROM [" + DSH.TABLE + "]";
            // Access dates are wrapped in # delimiters and other databases get quoted strings. In
            // both cases the DateTime is turned into text by its default ToString, which follows
            // the current culture's format.
            if (isACCESS) strsql += " WHERE [" + DSH.SETTLEMENT_DATE + "] >= #" + dat + "# AND [" + DSH.SETTLEMENT_DATE + "] < #" + d2 + "# ORDER BY [" + DSH.RECNO + "]";
            else strsql += " WHERE [" + DSH.SETTLEMENT_DATE + "] >= '" + dat + "' AND [" + DSH.SETTLEMENT_DATE + "] < '" + d2 + "' ORDER BY [" + DSH.RECNO + "]";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer doc = new dbODBCLayer();
                OdbcDataReader reader = doc.readData(strsql, conn, connstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        sh[cnt].SETTLEMENT_DATE = reader.GetDateTime(3);
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
            }
            else
            {
                SqlConnection conn = new SqlConnection();
                dbSqlLayer doc = new dbSqlLayer();
                string cstr = "";
                if (isRemote) cstr = rmt_connstr; else cstr = connstr;

                SqlDataReader reader = doc.readData(strsql, conn, cstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        sh[cnt].SETTLEMENT_DATE = reader.GetDateTime(3);
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
                }
            return cnt;
        }

        /// <summary>
        /// Returns settlement rows dated from strtdat to enddat, with both ends included.
        /// </summary>
        public int listSettlementHistory(System.DateTime strtdat, System.DateTime enddat, SettleHistory[] sh)
        {
            int cnt = 0;
            string strsql = "SELECT [" + DSH.RECNO + "], [" + DSH.BATCH_NO + "], [" + DSH.SETTLEMENT_RESP + "], [" + DSH.SETTLEMENT_DATE + "], [";
            strsql += DSH.SETTLEMENT_STATUS + "], [" + DSH.SETTLEMENT_AMOUNT + "] FROM [" + DSH.TABLE + "]";
            // Because both comparisons are inclusive on the full timestamp, an enddat at midnight
            // keeps rows stamped exactly at that midnight but drops later rows on that day.
            if (isACCESS) strsql += " WHERE [" + DSH.SETTLEMENT_DATE + "] >= #" + strtdat + "# AND [" + DSH.SETTLEMENT_DATE + "] <= #" + enddat + "# ORDER BY [" + DSH.RECNO + "]";
            else strsql += " WHERE [" + DSH.SETTLEMENT_DATE + "] >= '" + strtdat + "' AND [" + DSH.SETTLEMENT_DATE + "] <= '" + enddat + "' ORDER BY [" + DSH.RECNO + "]";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer doc = new dbODBCLayer();
                OdbcDataReader reader = doc.readData(strsql, conn, connstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        sh[cnt].SETTLEMENT_DATE = reader.GetDateTime(3);
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
            }
            else
            {
                SqlConnection conn = new SqlConnection();
                dbSqlLayer doc = new dbSqlLayer();
                string cstr = "";
                if (isRemote) cstr = rmt_connstr; else cstr = connstr;

                SqlDataReader reader = doc.readData(strsql, conn, cstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        sh[cnt] = new SettleHistory();
                        sh[cnt].REC_NO = Convert.ToInt32(reader.GetValue(0));
                        sh[cnt].BATCH_NO = reader.GetValue(1).ToString();
                        sh[cnt].SETTLEMENT_RESP = reader.GetValue(2).ToString();
                        sh[cnt].SETTLEMENT_DATE = reader.GetDateTime(3);
                        sh[cnt].SETTLEMENT_STATUS = reader.GetValue(4).ToString();
                        sh[cnt].SETTLEMENT_AMOUNT = Convert.ToSingle(reader.GetValue(5));
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
            }
            return cnt;
        }

        /// <summary>
        /// Collects the distinct batch numbers in the history table, sorted, and returns how many
        /// were found.
        /// </summary>
        public int listHistoryBatches(ref string[] batches, string filter)
        {
            int cnt = 0;
            string strsql = "";
            // The value "%" is tested as an exact match and means no filter. Any other value is
            // compared for equality with SETTLEMENT_STATUS, not used as a LIKE pattern. A null
            // filter throws on this Equals call.
            if (filter.Equals("%")) 
                strsql = "SELECT DISTINCT [" + DSH.BATCH_NO + "] FROM [" + DSH.TABLE + "] ORDER BY [" + DSH.BATCH_NO + "]";
            else 
                strsql = "SELECT DISTINCT [" + DSH.BATCH_NO + "] FROM [" + DSH.TABLE + "] WHERE [" + DSH.SETTLEMENT_STATUS + "] = '" + filter.Replace("'", "''") + "' ORDER BY [" + DSH.BATCH_NO + "]";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer doc = new dbODBCLayer();
                OdbcDataReader reader = doc.readData(strsql, conn, connstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        // grow by one for each batch
                        Array.Resize(ref batches, cnt + 1);
                        // Because batches is passed by ref, the enlarged array is the one the
                        // caller sees.
                        batches[cnt] = reader.GetValue(0).ToString();
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
            }
            else
            {
                SqlConnection conn = new SqlConnection();
                dbSqlLayer doc = new dbSqlLayer();
                string cstr = "";
                if (isRemote) cstr = rmt_connstr; else cstr = connstr;
                
                SqlDataReader reader = doc.readData(strsql, conn, cstr);
                // if has rows the status can be updated
                if (reader.HasRows)
                {
                    // read data
                    while (reader.Read())
                    {
                        // This branch writes into the existing array without enlarging it, so the
                        // caller must supply one large enough for every batch. GetString also
                        // requires the batch column to be a string type.
                        batches[cnt] = reader.GetString(0);
                        cnt = cnt + 1;
                    }
                }
                reader.Close();
                conn.Close();
            }
            return cnt;
        }

        #endregion

        #region "loading"
        /// <summary>
        /// Removes every row from the BIN table and returns true only when recordChange reports
        /// "OK".
        /// </summary>
        private bool clearBinTable()
        {
            // build query
            string strsql = "Delete * FROM [" + DBN.TABLE + "]";
            // recordChange returns a status string, and "OK" is the only value treated as success.
            string ret = recordChange(strsql);
            return (ret.Equals("OK"));
        }

        /// <summary>
        /// Removes every merchant row and reports success the same way clearBinTable does.
        /// </summary>
        private bool clearMerchants()
        {
            // build query
            string strsql = "Delete * FROM [" + DMS.TABLE + "]";
            string ret = recordChange(strsql);
            return (ret.Equals("OK"));
        }

        /// <summary>
        /// Replaces the BIN table contents with the rows of the DataSet's first table, which must
        /// contain the columns BINLO, BINHI, CARDTYPE, CATEGORY and LEN.
        /// </summary>
        public bool reloadBinTable(DataSet ds)
        {
            BINTable bin;
            bool ok = true;

            // clear table first
            if (this.clearBinTable())
            {
                // insert into binlo, binhi, cardtype and category values
                foreach (DataRow rw in ds.Tables[0].Rows)
                {
                    bin = new BINTable();
                    bin.RECNO = -1;
                    bin.BINLO = Convert.ToInt32(rw["BINLO"]);
                    bin.BINHI = Convert.ToInt32(rw["BINHI"]);
                    bin.CARDTYPE = rw["CARDTYPE"].ToString();
                    bin.CATEGORY = rw["CATEGORY"].ToString();
                    bin.LENGTH = Convert.ToInt32(rw["LEN"]);

                    // A failed row sets the result to false but the loop goes on. Since the table
                    // was emptied first, a false result can leave it holding only some of the
                    // rows.
                    if (this.updateBinTable(bin) == false)
                    {
                        ok = false;
                    }
                }
            }
            else ok = false;
            bin = null;
            return ok;
        }

        // load licensed bin table from DataSet
        public string insertTable(DataSet ds, string tbl)
        {
            // The result begins as "OK", and each failed insert appends a message to it, so
            // callers must compare the whole string against "OK".
            string err = "OK";

            // generate sql query parser
            string strsql = "INSERT INTO " + tbl +" (";
            // chr records, for each column, whether values are written as quoted text (1) or
            // passed to sqlLiteral (0).
            int col = ds.Tables[0].Columns.Count;
            int[] chr = new int[col];
            for (int i = 0; i < col; i++)
            {
                // Column names are bracketed with any ] doubled. tbl itself is inserted into the
                // statement exactly as given.
                strsql += "[" + ds.Tables[0].Columns[i].ColumnName.Replace("]", "]]") + "],";
                // The .NET type name decides the quoting. String and Char contain STRING or CHAR
                // and count as text, while Int32 or Decimal do not.
                if (ds.Tables[0].Columns[i].DataType.Name.ToUpper().Equals("TEXT") ||
                    (ds.Tables[0].Columns[i].DataType.Name.ToUpper().Contains("CHAR")) ||
                    (ds.Tables[0].Columns[i].DataType.Name.ToUpper().Contains("STRING")))
                    chr[i] = 1;
                else
                    chr[i] = 0;
            }
            // Removes the trailing comma after the last column name and opens the VALUES list.
            // This header is reused for every row.
            strsql = strsql.Substring(0, (strsql.Length - 1)) + ") VALUES (";
            string sql = "";

            // build insert query for each row
            foreach (DataRow rw in ds.Tables[0].Rows)
            {
                // Each row starts again from the shared header, so the values of one row never
                // carry over into the next.
                sql = strsql;
                for (int i = 0; i < col; i++)
                {
                    // Text columns quote ToString() with single quotes doubled. A DBNull in a text
                    // column therefore becomes '' rather than NULL.
                    if (chr[i] == 1) sql += " '" + rw[ds.Tables[0].Columns[i].ColumnName].ToString().Replace("'", "''") + "',";
                    else sql += " " + sqlLiteral(rw[ds.Tables[0].Columns[i].ColumnName]) + ",";
                }
                // Example: columns Name (String) and Len (Int32) with the row Visa, 16 give INSERT
                // INTO tbl ([Name],[Len]) VALUES ( 'Visa', 16).
                sql = sql.Substring(0, (sql.Length - 1)) + ")";

                // excute the query within the appropriate table
                string ret = recordChange(sql);
                // Each failing row appends the same message again, so two failures produce "OK"
                // followed by that message twice.
                if (!ret.Equals("OK")) err += "Failed to replace all recoreds.";
            }
            return err;
        }

        // numbers are written as they are, any other value as a quoted text literal
        private static string sqlLiteral(object v)
        {
            // A null reference gives TypeCode.Empty and falls to the default case, where
            // Convert.ToString returns an empty string and the result is ''.
            switch (Convert.GetTypeCode(v))
            {
                // A database null becomes the unquoted keyword NULL.
                case TypeCode.DBNull:
                    return "NULL";
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    // Numeric values are written unquoted, using Convert.ToString with the current
                    // culture's number formatting.
                    return Convert.ToString(v);
                default:
                    // Booleans, dates, chars and strings end up here, quoted with inner single
                    // quotes doubled. For example, true becomes 'True'.
                    return "'" + Convert.ToString(v).Replace("'", "''") + "'";
            }
        }

        // load licensed merchant from DataSet
        public bool loadMerchants(DataSet ds)
        {
            // Adds one merchant per row of the DataSet's first table, without clearing the
            // existing merchants, and returns false if any addMerchant call did not return "OK".
            bool ok = true;
            MerchantSettings ms;
            string ret;

            // ADD NEW MERCHANTS
            foreach (DataRow rw in ds.Tables[0].Rows)
            {
                ms = new MerchantSettings();
                // The record number is fetched separately for every row, just before that row is
                // added, so each addMerchant must finish before the next number is requested.
                ms.MERCH_INFO.MERCH_RECNO = getNextNo(DMS.TABLE, DMS.MERCH_REC);
                ms.INDUSTRY_CODE = rw["INDUSTRYCODE"].ToString();
                ms.MERCH_INFO.MERCH_DESCR = rw["MERCHDESCR"].ToString();
                ms.MERCH_INFO.MERCH_NO = rw["MERCHNUMBER"].ToString();
                // This column name comes from CLIENTNUM rather than from a string literal like the
                // other columns.
                ms.MERCH_INFO.CLIENT_NUM = rw[CLIENTNUM].ToString();
                ms.MID = rw["MID"].ToString();
                ms.VCEMIDVIMC = rw["MIDVIMC"].ToString();
                ms.VCEMIDAE = rw["MIDAE"].ToString();
                ms.VCEMIDDS = rw["MIDDS"].ToString();
                ms.PASSWORD = rw["PASSWORD"].ToString();
                ms.TERMINAL_ID = rw["TERMINALID"].ToString();
                ms.BANK_ID = rw["BANKID"].ToString();
                ms.MERCH_INFO.REGKEY = rw["REGKEY"].ToString();
                ms.USERNAME = rw["USERNAME"].ToString();

                // A failed merchant is recorded in the result, and the loop continues with the
                // remaining rows.
                ret = addMerchant(ms);
                if (!ret.Equals("OK"))
                {
                    ok = false;
                }
            }
            ms = null;
            return ok;
        }
        #endregion

        #region "get tables"
        /// <summary>
        /// Returns the six BIN table columns in a new DataSet, or null if the connection is not
        /// open after Open().
        /// </summary>
        public DataSet getBinTable()
        {
            DataSet ds = new DataSet();

            // build SQL query
            string strsql = "SELECT [" + DBN.RECNO + "],[" + DBN.BINLO + "],[" + DBN.BINHI + "],[" + DBN.CARDTYPE + "],["
                          + DBN.LEN + "],[" + DBN.CATEGORY + "] FROM [" + DBN.TABLE + "]";

            if (isODBC)
            {
                // Both branches build the connection from connstr, even when isRemote is set.
                OdbcConnection conn = new OdbcConnection(connstr);
                OdbcDataAdapter da = new OdbcDataAdapter(strsql, conn);
                // The connection is opened explicitly and closed after Fill. An exception from
                // Open or Fill is not caught here and passes to the caller.
                conn.Open();
                if (conn.State == ConnectionState.Open)
                {
                    da.Fill(ds);
                    conn.Close();
                }
                else
                    ds = null;
            }
            else
            {
                SqlConnection conn = new SqlConnection(connstr);
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                conn.Open();
                if (conn.State == ConnectionState.Open)
                {
                    da.Fill(ds);
                    conn.Close();
                }
                else
                    ds = null;
            }
            return ds;
        }

        /// <summary>
        /// Returns every column and row of the named table in a DataSet. tbl is added to the SELECT
        /// text exactly as given.
        /// </summary>
        public DataSet getTable(string tbl)
        {
            DataSet ds = new DataSet();
            string strsql = "";

            // build SQL query
            strsql = "SELECT * FROM " + tbl;

            // Unlike getBinTable, this method catches the provider's own exception type and
            // returns null. Exceptions of other types still propagate.
            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection(connstr);
                OdbcDataAdapter da = new OdbcDataAdapter(strsql, conn);
                try
                {
                    conn.Open();
                    if (conn.State == ConnectionState.Open)
                    {
                        da.Fill(ds);
                        conn.Close();
                    }
                    else
                        ds = null;
                }
                catch (OdbcException)
                {
                    // The connection is closed before the method reports failure by returning
                    // null.
                    conn.Close();
                    ds = null;
                }
            }
            else
            {
                SqlConnection conn = new SqlConnection(connstr);
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                try
                {
                    conn.Open();
                    if (conn.State == ConnectionState.Open)
                    {
                        da.Fill(ds);
                        conn.Close();
                    }
                    else
                        ds = null;
                }
                catch (SqlException)
                {
                    conn.Close();
                    ds = null;
                }
            }
            // A null result means either the open did not succeed or the provider threw an
            // exception while opening or filling.
            return ds;
        }
        #endregion
    }
}
