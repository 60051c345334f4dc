/*
 * Reads settlement details, merchant locations, batch numbers, error text and transactions from
 * the database into plain objects for the rest of the program. Each query method builds its SQL
 * from the column and table names held by DSD, DML, DTR, DSH and DER, then branches on isODBC. The
 * ODBC path reads through dbODBCLayer using connstr. The other path reads through dbSqlLayer,
 * using rmt_connstr when isRemote is set and connstr otherwise. Results return as a row count
 * after filling a caller's array, as a new array or value, or by writing into a passed ErrorCode.
 * getNextBatchNumber builds on getLastSettlementBatch, and the string overload of
 * listMerchantLocations feeds the int overload through getMerchantRec.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Windows.Forms;

namespace ValviVex
{
    public partial class dbAccess
    {
        #region public methods

        // List all settlement batches 
        public int listSettlements(SettleInfo[] si)       
        {
            // count is both the next free slot in si and the value returned, so after the loop it
            // equals the number of rows copied.
            int count = 0;

            // Every column name is wrapped in square brackets, so names with spaces or reserved
            // words still parse. Rows are ordered by batch first and record number second, which
            // groups each batch's detail lines together in entry order.
            String sql = "SELECT [" +
                         DSD.RECNO + "], [" +
                         DSD.ACCT_LAST_NAME + "], [" +
                         DSD.ACCT_FIRST_NAME + "], [" +
                         DSD.ACCT_NO + "], [" +
                         DSD.EXP_DATE + "], [" +
                         DSD.AMOUNT + "], [" +
                         DSD.TXN_DATE + "], [" +
                         DSD.TXN_TIME + "], [" +
                         DSD.TXN_CODE + "], [" +
                         DSD.AUTH_MSG + "], [" +
                         DSD.AUTH_RESP + "], [" +
                         DSD.BATCH_NO + "], [" +
                         DSD.CARD_TYPE + "], [" +
                         DSD.SALE_TAX + "], [" +
                         DSD.SURCHARGE + "], [" +
                         DSD.CASHBACK + "], [" +
                         DSD.SEQ_NO + "] FROM [" +
                         DSD.TABLE + "] ORDER BY [" +
                         DSD.BATCH_NO + "], [" +
                         DSD.RECNO + "]";

            // Both branches fill si the same way and differ only in the reader type and the choice
            // of connection string. The ODBC branch always uses connstr, whatever isRemote holds.
            if (isODBC)
            {
                // The connection object is created here and handed to readData together with the
                // connection string. This method, not the layer, closes it after the reader.
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                
                // When there are no rows the loop is skipped, si is left untouched and the method
                // returns 0.
                if (od.HasRows)
                {
                    // si is filled from index 0 with no bounds check. The caller must pass an
                    // array with at least as many slots as there are detail rows, or the write
                    // past its end throws IndexOutOfRangeException.
                    while (od.Read())
                    {
                        // A fresh SettleInfo replaces whatever the slot held, so a reused array
                        // never keeps values from an earlier call in the filled slots. Slots past
                        // count keep their old contents.
                        si[count] = new SettleInfo();
                        // The reader indexes follow the SELECT order exactly (0 is RECNO, 16 is
                        // SEQ_NO). Adding or moving a column in the query means renumbering every
                        // GetValue call in both branches.
                        si[count].RECNO = System.Convert.ToInt32(od.GetValue(0));
                        // ToString on a database NULL gives an empty string, so nullable text
                        // columns arrive as "" rather than null.
                        si[count].ACCT_LAST_NAME = od.GetValue(1).ToString();
                        si[count].ACCT_FIRST_NAME = od.GetValue(2).ToString();
                        si[count].ACCT_NO = od.GetValue(3).ToString();
                        si[count].EXP_DATE = od.GetValue(4).ToString();
                        // Amount, authorization fields, batch number and sequence number go into
                        // the nested SETTLE_DETAILS member, while the rest go straight onto
                        // SettleInfo.
                        si[count].SETTLE_DETAILS.AMOUNT = od.GetValue(5).ToString();
                        si[count].TXN_DATE = od.GetValue(6).ToString();
                        si[count].TXN_TIME = od.GetValue(7).ToString();
                        si[count].TXN_CODE = od.GetValue(8).ToString();
                        si[count].SETTLE_DETAILS.AUTH_MSG = od.GetValue(9).ToString();
                        si[count].SETTLE_DETAILS.AUTH_RESP = od.GetValue(10).ToString();
                        si[count].SETTLE_DETAILS.BATCH_NO = od.GetValue(11).ToString();
                        si[count].CARD_TYPE = od.GetValue(12).ToString();
                        si[count].SALE_TAX = od.GetValue(13).ToString();
                        si[count].SURCHARGE = od.GetValue(14).ToString();
                        si[count].CASHBACK = od.GetValue(15).ToString();
                        si[count].SETTLE_DETAILS.SEQ_NO = od.GetValue(16).ToString();                        
                        // count advances only after the whole row is copied, so an exception in a
                        // conversion leaves count at the last complete row.
                        count++;
                    }
                }
                // The reader is closed before its connection, which is the order the data provider
                // needs.
                od.Close();
                conn.Close();
            }
            else
            {
                // This branch handles a plain SQL Server connection. It is the only place isRemote
                // matters.
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                // isRemote picks the remote connection string, and otherwise the local one is
                // used.
                if (isRemote)
                        sqlstr = rmt_connstr;
                    else
                        sqlstr = connstr;
                // The row mapping below duplicates the ODBC loop line for line. Any change to the
                // column list must be made in both places.
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                if (sd.HasRows)
                {
                    while (sd.Read())
                    {
                        si[count] = new SettleInfo();
                        si[count].RECNO = System.Convert.ToInt32(sd.GetValue(0));
                        si[count].ACCT_LAST_NAME = sd.GetValue(1).ToString();
                        si[count].ACCT_FIRST_NAME = sd.GetValue(2).ToString();
                        si[count].ACCT_NO = sd.GetValue(3).ToString();
                        si[count].EXP_DATE = sd.GetValue(4).ToString();
                        si[count].SETTLE_DETAILS.AMOUNT = sd.GetValue(5).ToString();
                        si[count].TXN_DATE = sd.GetValue(6).ToString();
                        si[count].TXN_TIME = sd.GetValue(7).ToString();
                        si[count].TXN_CODE = sd.GetValue(8).ToString();
                        si[count].SETTLE_DETAILS.AUTH_MSG = sd.GetValue(9).ToString();
                        si[count].SETTLE_DETAILS.AUTH_RESP = sd.GetValue(10).ToString();
                        si[count].SETTLE_DETAILS.BATCH_NO = sd.GetValue(11).ToString();
                        si[count].CARD_TYPE = sd.GetValue(12).ToString();
                        si[count].SALE_TAX = sd.GetValue(13).ToString();
                        si[count].SURCHARGE = sd.GetValue(14).ToString();
                        si[count].CASHBACK = sd.GetValue(15).ToString();
                        si[count].SETTLE_DETAILS.SEQ_NO = sd.GetValue(16).ToString();
                        count++;
                    }
                }
                sd.Close();
                sql_conn.Close();
            }
            // The return value is the only way the caller learns how many leading slots of si are
            // valid.
            return count;
        }

        // List settlement batches for specific batch #
        public int listSettlements(String batchno, SettleInfo[] si)
        {
            // Same contract as the parameterless overload: fills si from index 0 and returns how
            // many rows were written.
            int count = 0;

            // batchno is embedded as a quoted string literal. Each single quote is doubled so the
            // value cannot end the literal early, and a null batchno becomes an empty string,
            // matching rows whose batch number is empty. Ordering is by record number only, since
            // all rows share one batch.
            String sql = "SELECT [" + 
                         DSD.RECNO       +"], ["+
                         DSD.ACCT_LAST_NAME +"], [" + 
                         DSD.ACCT_FIRST_NAME+"], [" + 
                         DSD.ACCT_NO      + "], [" + 
                         DSD.EXP_DATE     + "], [" + 
                         DSD.AMOUNT       + "], [" + 
                         DSD.TXN_DATE     + "], [" + 
                         DSD.TXN_TIME     + "], [" + 
                         DSD.TXN_CODE     + "], [" + 
                         DSD.AUTH_MSG     + "], [" + 
                         DSD.AUTH_RESP    + "], [" + 
                         DSD.BATCH_NO     + "], [" + 
                         DSD.CARD_TYPE    + "], [" + 
                         DSD.SALE_TAX     + "], [" + 
                         DSD.SURCHARGE    + "], [" + 
                         DSD.CASHBACK     + "], [" + 
                         DSD.SEQ_NO       + "] FROM [" + 
                         DSD.TABLE        + "] WHERE ["+ 
                         DSD.BATCH_NO     + "] = '"+ 
                         (batchno ?? "").Replace("'", "''") + "' ORDER BY [" + 
                         DSD.RECNO        + "]";

            // The ODBC path again uses connstr regardless of isRemote.
            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                // With no matching rows the method returns 0 and leaves si as it was.
                if (od.HasRows)
                {
                    while (od.Read())
                    {
                        // As in the unfiltered overload, si must be large enough for every row in
                        // the batch.
                        si[count] = new SettleInfo();
                        si[count].RECNO = System.Convert.ToInt32(od.GetValue(0));
                        si[count].ACCT_LAST_NAME = od.GetValue(1).ToString();
                        si[count].ACCT_FIRST_NAME = od.GetValue(2).ToString();
                        si[count].ACCT_NO = od.GetValue(3).ToString();
                        si[count].EXP_DATE = od.GetValue(4).ToString();
                        si[count].SETTLE_DETAILS.AMOUNT = od.GetValue(5).ToString();
                        si[count].TXN_DATE = od.GetValue(6).ToString();
                        si[count].TXN_TIME = od.GetValue(7).ToString();
                        si[count].TXN_CODE = od.GetValue(8).ToString();
                        si[count].SETTLE_DETAILS.AUTH_MSG = od.GetValue(9).ToString();
                        si[count].SETTLE_DETAILS.AUTH_RESP = od.GetValue(10).ToString();
                        si[count].SETTLE_DETAILS.BATCH_NO = od.GetValue(11).ToString();
                        si[count].CARD_TYPE = od.GetValue(12).ToString();
                        si[count].SALE_TAX = od.GetValue(13).ToString();
                        si[count].SURCHARGE = od.GetValue(14).ToString();
                        si[count].CASHBACK = od.GetValue(15).ToString();
                        si[count].SETTLE_DETAILS.SEQ_NO = od.GetValue(16).ToString();
                        count++;
                    }
                }
                od.Close();
                conn.Close();
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                // The remote connection string is chosen only on this SQL Server path.
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                if (sd.HasRows)
                {
                    while (sd.Read())
                    {
                        // The mapping matches the ODBC branch above column for column.
                        si[count] = new SettleInfo();
                        si[count].RECNO = System.Convert.ToInt32(sd.GetValue(0));
                        si[count].ACCT_LAST_NAME = sd.GetValue(1).ToString();
                        si[count].ACCT_FIRST_NAME = sd.GetValue(2).ToString();
                        si[count].ACCT_NO = sd.GetValue(3).ToString();
                        si[count].EXP_DATE = sd.GetValue(4).ToString();
                        si[count].SETTLE_DETAILS.AMOUNT = sd.GetValue(5).ToString();
                        si[count].TXN_DATE = sd.GetValue(6).ToString();
                        si[count].TXN_TIME = sd.GetValue(7).ToString();
                        si[count].TXN_CODE = sd.GetValue(8).ToString();
                        si[count].SETTLE_DETAILS.AUTH_MSG = sd.GetValue(9).ToString();
                        si[count].SETTLE_DETAILS.AUTH_RESP = sd.GetValue(10).ToString();
                        si[count].SETTLE_DETAILS.BATCH_NO = sd.GetValue(11).ToString();
                        si[count].CARD_TYPE = sd.GetValue(12).ToString();
                        si[count].SALE_TAX = sd.GetValue(13).ToString();
                        si[count].SURCHARGE = sd.GetValue(14).ToString();
                        si[count].CASHBACK = sd.GetValue(15).ToString();
                        si[count].SETTLE_DETAILS.SEQ_NO = sd.GetValue(16).ToString();
                        count++;
                    }
                }
                sd.Close();
                sql_conn.Close();
            }
            // The return value counts rows for this batch only.
            return count;
        }

        
        // List merchant locations
        public MerchLocation[] listMerchantLocations(String merch)     
        {
            // Delegates to the int overload after getMerchantRec turns merch into a merchant
            // record number. The array allocated on the previous line is replaced by the result.
            MerchLocation[] ml = new MerchLocation[25];
            ml = listMerchantLocations(getMerchantRec(merch));
	        return ml;
        }

        // List merchant locations
        public MerchLocation[] listMerchantLocations(int merchrec)     
        {
            // The array starts with 25 slots and doubles whenever the loop fills it, before
            // writing ml[count].
            MerchLocation[] ml = new MerchLocation[25];
         	int count = 0;            
            // merchrec is an int, so it is appended as a bare number with no quoting. Locations
            // come back in LOCATION_ID order.
            String sql =  "SELECT [" 
                             + DML.LOCATION_ID + "], [" 
                             + DML.MERCH_RECNO + "], [" 
                             + DML.LOCATION    + "], [" 
                             + DML.ADDRESS     + "], [" 
                             + DML.CITY        + "], [" 
                             + DML.STATE       + "], [" 
                             + DML.ZIP         + "], [" 
                             + DML.PHONE       + "], [" 
                             + DML.EMAIL       + "] FROM [" 
                             + DML.TABLE       + "] WHERE ["
                             + DML.MERCH_RECNO + "] = " 
                             + merchrec  
                             + " ORDER BY [" 
                             + DML.LOCATION_ID + "]";

            // Unlike the settlement readers, this method returns a new, exactly sized array, so
            // the caller need not guess a capacity.
            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                // A null reader from the layer makes the whole method return null, which callers
                // must tell apart from an empty array meaning no locations.
                if (od == null)
                    return null;
                if (od.HasRows)
                {
                    while (od.Read())
                    {
                        // The size check comes before the write, so ml[count] is always in range.
                        // For example, with 30 rows the 26th row finds count 25 equal to the
                        // length and grows the array to 50. The final trim then shrinks it to 30.
                        if (count == ml.Length)
                            System.Array.Resize<MerchLocation>(ref ml, ml.Length * 2);
                        // Each slot gets a new MerchLocation before its fields are set.
                        ml[count] = new MerchLocation();
                        // LOCATION_ID and MERCH_RECNO go through Convert.ToInt32, which throws if
                        // either column is NULL. The other columns are converted with ToString.
                        ml[count].LOCATION_ID = System.Convert.ToInt32(od.GetValue(0));
                        ml[count].MERCH_RECNO = System.Convert.ToInt32(od.GetValue(1));
                        ml[count].LOCATION = od.GetValue(2).ToString();
                        ml[count].ADDRESS = od.GetValue(3).ToString();
                        ml[count].CITY = od.GetValue(4).ToString();
                        ml[count].STATE = od.GetValue(5).ToString();
                        ml[count].ZIP = od.GetValue(6).ToString();
                        ml[count].PHONE = od.GetValue(7).ToString();
                        ml[count].EMAIL = od.GetValue(8).ToString();
                        count++;
                    }
                    // Trimming to count removes the unused tail left by doubling, so ml.Length
                    // equals the number of locations.
                    System.Array.Resize<MerchLocation>(ref ml, count);
                }
                else
                {
                    // With no rows, ODBC returns an empty array. The SQL branch does the same.
                    System.Array.Resize<MerchLocation>(ref ml, 0);
                }
                // The reader is closed before its connection.
                od.Close();
                conn.Close();
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();               
                String sqlstr = "";
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                // The SQL Server path uses the same null check, growth and trim rules as the ODBC
                // path.
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                // A null reader returns null here too. On this path sql_conn is not closed by this
                // method.
                if (sd == null)
                    return null;
                if (sd.HasRows)
                {
                    while (sd.Read())
                    {
                        // The array doubles before the write, exactly as in the ODBC branch.
                        if (count == ml.Length)
                            System.Array.Resize<MerchLocation>(ref ml, ml.Length * 2);
                        ml[count] = new MerchLocation();
                        ml[count].LOCATION_ID = System.Convert.ToInt32(sd.GetValue(0));
                        ml[count].MERCH_RECNO = System.Convert.ToInt32(sd.GetValue(1));
                        ml[count].LOCATION = sd.GetValue(2).ToString();
                        ml[count].ADDRESS = sd.GetValue(3).ToString();
                        ml[count].CITY = sd.GetValue(4).ToString();
                        ml[count].STATE = sd.GetValue(5).ToString();
                        ml[count].ZIP = sd.GetValue(6).ToString();
                        ml[count].PHONE = sd.GetValue(7).ToString();
                        ml[count].EMAIL = sd.GetValue(8).ToString();
                        count++;
                    }
                    // The array is trimmed to the exact row count.
                    System.Array.Resize<MerchLocation>(ref ml, count);
                }
                else
                {
                    System.Array.Resize<MerchLocation>(ref ml, 0);
                }
                sd.Close();
                sql_conn.Close();
            }
            // Returns null when no reader could be obtained, an empty array when there are no
            // rows, and otherwise one element per location.
            return ml;
        }



        // List all settlement batches 
        public int listSettlementBatches(String[] batches)
        {
            // count is the number of batch numbers written into batches and the value returned.
            int count = 0;

            // DISTINCT with ORDER BY yields each batch number once, in ascending order as the
            // database compares that column's type.
            String sql = "SELECT DISTINCT [" 
                            + DSD.BATCH_NO + "] FROM [" 
                            + DSD.TABLE    + "] ORDER BY [" 
                            + DSD.BATCH_NO + "]";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                if (od.HasRows)
                {
                    while (od.Read())
                    {
                        // batches is filled from index 0 with no bounds check, so it must hold
                        // every distinct batch number.
                        batches[count] = od.GetValue(0).ToString();
                        count++;
                    }
                }
                od.Close();
                conn.Close();
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                // On the SQL Server path the connection string follows isRemote.
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                if (sd.HasRows)
                {
                    while (sd.Read())
                    {
                        // GetString works only when the column is a string type, and it throws
                        // InvalidCastException otherwise. The ODBC branch converts any type with
                        // ToString.
                        batches[count] = sd.GetString(0);
                        count++;
                    }
                }
                sd.Close();
                sql_conn.Close();
            }
            // Returns 0 when the detail table has no rows.
            return count;
        }

        // List all batches for merchant
        public int listSettlementBatches(String[] batches,int merchrec)
        {
            // Same contract as the overload above: fills batches from index 0 and returns the
            // count.
            int count = 0;

            // This overload reads batch numbers from the transaction table DTR, not the detail
            // table DSD. It keeps only rows whose merchant record equals merchrec, appended as a
            // bare integer.
            String sql = "SELECT DISTINCT [" 
                            + DTR.BATCH_NO +"] FROM [" 
                            + DTR.TABLE    + "] WHERE [" 
                            + DTR.MERCH_REC+"] = " 
                            + merchrec     + " ORDER BY [" 
                            + DTR.BATCH_NO + "]";

            // The ODBC path uses connstr.
            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                if (od.HasRows)
                {
                    while (od.Read())
                    {
                        // The caller's array must be large enough for every distinct batch of this
                        // merchant.
                        batches[count] = od.GetValue(0).ToString();
                        count++;
                    }
                }
                od.Close();
                conn.Close();
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                if (sd.HasRows)
                {
                    while (sd.Read())
                    {
                        // GetString again assumes a string-typed batch column on this path.
                        batches[count] = sd.GetString(0);
                        count++;
                    }
                }
                sd.Close();
                sql_conn.Close();
            }
            // Returns 0 when the merchant has no transactions.
            return count;
        }

        // Get next settlement batch #
        public int getNextBatchNumber()
        {
            // The last completed batch number comes back as text.
            String s = getLastSettlementBatch();
            // The result is that batch plus one. With no completed batch the text is "0", giving
            // 1. A last batch of "17" gives 18. Text that is not an integer makes Convert.ToInt32
            // throw FormatException.
            return System.Convert.ToInt32(s) + 1;
        }

        // Get last settlement batch #
        public String getLastSettlementBatch()
        {
            // "0" is the default when no completed batch exists, so getNextBatchNumber starts
            // numbering at 1.
            String s = "0";

            // Only batches whose status is exactly 'Complete' count. Sorting by settlement date
            // descending puts the most recently settled batch in the first row.
            String sql = "SELECT DISTINCT [" 
                            + DSH.BATCH_NO         + "], [" 
                            + DSH.SETTLEMENT_DATE  + "] FROM [" 
                            + DSH.TABLE            + "] WHERE [" 
                            + DSH.SETTLEMENT_STATUS+ "] = 'Complete' ORDER BY [" 
                            + DSH.SETTLEMENT_DATE  + "] DESC";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                if (od.HasRows)
                {
                    // first acts as a stop flag so only the first row is taken.
                    int first = 0;
                    // Read is evaluated before first, so after the first row Read is called once
                    // more before the loop ends. Only the first row's value is ever assigned.
                    while ((od.Read()) && (first == 0))
                    {
                        // Only the batch number column is kept. The date column serves solely for
                        // ordering.
                        s = od.GetValue(0).ToString();
                        first = 1;
                    }
                }
                od.Close();
                conn.Close();
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                if (sd.HasRows)
                {
                    int first = 0;
                    while ((sd.Read()) && (first == 0))
                    {
                        // GetString expects a string-typed batch column here.
                        s = sd.GetString(0);
                        first = 1;
                    }
                }
                sd.Close();
                sql_conn.Close();
            }
            // Returns the latest completed batch number, or "0" when none was found.
            return s;
        }

        /// <summary>
        /// Fills Message and Explanation on the passed ErrorCode in place, using its Error_Code as
        /// the lookup key. Nothing is returned.
        /// </summary>
        public void getErrorInfo(ErrorCode er)
        {
            // The error code is quoted as a string literal with single quotes doubled. A null code
            // is treated as an empty string.
            String sql = "SELECT [" 
                            + DER.MESSAGE     +"],["
                            + DER.EXPLANATION +"] FROM [" 
                            + DER.TABLE       +"] WHERE [" 
                            + DER.ERROR_CODE  + "] = '" 
                            + (er.Error_Code ?? "").Replace("'", "''") + "'";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                // Only the first matching row is used if several share the code.
                if (od.HasRows)
                {
                    // HasRows already guarantees one row, so the result of Read is not checked.
                    od.Read();
                    er.Message     = od.GetValue(0).ToString();
                    er.Explanation = od.GetValue(1).ToString();
                }
                else
                {
                    // When no row matches, fixed placeholder text is written instead, so er never
                    // keeps stale text from before the call.
                    er.Message     = "?";
                    er.Explanation = "Unknown error code.";
                }
                od.Close();
                conn.Close();
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                // The SQL Server path follows the same lookup and fallback.
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                if (sd.HasRows)
                {
                    sd.Read();
                    er.Message = sd.GetValue(0).ToString();
                    er.Explanation = sd.GetValue(1).ToString();
                }
                else
                {
                    // The same placeholder text is used here for an unknown code.
                    er.Message = "?";
                    er.Explanation = "Unknown error code.";
                }
                sd.Close();
                sql_conn.Close();
            }
        }

        // get next sequence #
        public int getNextSeqNumber(int batchno)
        {
            // 1 is the result when the batch has no detail rows yet or no reader could be
            // obtained.
            int seq=1;
            
            // batchno is an int but is placed inside quotes, so the comparison is against its text
            // form. Descending record number puts the most recently entered detail row first.
            String sql = "SELECT ["     
                            + DSD.SEQ_NO  +"] FROM [" 
                            + DSD.TABLE   + "] WHERE [" 
                            + DSD.BATCH_NO+ "] = '" 
                            + batchno     + "' ORDER BY [" 
                            + DSD.RECNO   + "] DESC";

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                // With a null reader the method skips straight to returning 1.
                if (od != null)
                {
                    if (od.HasRows)
                    {
                        // Only the newest row is read. Its SEQ_NO plus one is the next sequence
                        // number.
                        od.Read();
                        seq = System.Convert.ToInt32(od.GetValue(0)) + 1;
                        // Sequence numbers run from 1 to 998 and then wrap. A last value of 41
                        // gives 42, while a last value of 998 gives 999, which is reset to 1.
                        if (seq > 998) seq = 1;
                    }
                    od.Close();
                    conn.Close();
                }
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                // The SQL Server path applies the same null check, increment and wrap.
                if (sd != null)
                {
                    if (sd.HasRows)
                    {
                        sd.Read();
                        // GetString requires SEQ_NO to be stored as text on this path, while the
                        // ODBC branch converts any type.
                        seq = System.Convert.ToInt32(sd.GetString(0)) + 1;
                        if (seq > 998) seq = 1;
                    }
                    sd.Close();
                    sql_conn.Close();
                }
            }

            // The result is always between 1 and 998.
            return seq;
        }

        // List all transactions
        public int listTransactions(Transaction[] tr)
        {
            // count is the next free slot in tr and the number of transactions returned.
            int count = 0;
            // The column list is built one column per statement. The order fixes the reader
            // indexes below: RECNO is 0, SEQ_NO is 24 and IV is 25.
            String sql = "SELECT [" 
                            + DTR.RECNO         + "]," ;

            sql = sql + "["      + DTR.ACCT_LAST_NAME  + "]," ;
            sql = sql + "["      + DTR.ACCT_FIRST_NAME + "]," ;
            sql = sql + "["      + DTR.ACCT_NO         + "]," ;
            sql = sql + "["      + DTR.EXP_DATE        + "]," ;
            sql = sql + "["      + DTR.AMOUNT          + "]," ;
            sql = sql + "["      + DTR.TXN_DATE        + "]," ;
            sql = sql + "["      + DTR.TXN_TIME        + "]," ;
            sql = sql + "["      + DTR.TXN_CODE        + "]," ;
            sql = sql + "["      + DTR.AUTH_MSG        + "]," ;
            sql = sql + "["      + DTR.AUTH_RESP       + "]," ;
            sql = sql + "["      + DTR.BATCH_NO        + "]," ;
            sql = sql + "["      + DTR.CARD_TYPE       + "]," ;
            sql = sql + "["      + DTR.SALE_TAX        + "]," ;
            sql = sql + "["      + DTR.SURCHARGE       + "]," ;
            sql = sql + "["      + DTR.CASHBACK        + "]," ;
            sql = sql + "["      + DTR.CUST_LAST_NAME  + "]," ;
            sql = sql + "["      + DTR.CUST_FIRST_NAME + "]," ;
            sql = sql + "["      + DTR.STATUS          + "]," ;
            sql = sql + "["      + DTR.REF_ID          + "]," ;
            sql = sql + "["      + DTR.MERCH_REC       + "]," ;
            sql = sql + "["      + DTR.SERVER          + "]," ;
            sql = sql + "["      + DTR.TIP             + "]," ;
            sql = sql + "["      + DTR.PAYMENT_TYPE    + "]," ;
            
            // IV is selected last, at index 25, and is not copied onto Transaction. It is only
            // passed to Decrypt along with the authorization message.
            sql = sql + "["      + DTR.SEQ_NO+"],["
                              + DTR.IV   + "] FROM [" 
                              + DTR.TABLE  + "] ORDER BY [" 
                              + DTR.BATCH_NO+ "], [" 
                              + DTR.RECNO +"]";
            // One Cypher instance is shared by every row in either branch.
            ValviVex.lanlarix.Cypher c = new ValviVex.lanlarix.Cypher();
            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer odbc = new dbODBCLayer();
                OdbcDataReader od = odbc.readData(sql, conn, connstr);
                // With no rows the method returns 0 and leaves tr untouched.
                if (od.HasRows)
                {
                    // tr must have room for every transaction row, since it is filled from index 0
                    // without a bounds check.
                    while (od.Read())
                    {
                        tr[count] = new Transaction();
                        // RECNO goes through Convert.ToInt32, which throws if the column is NULL.
                        tr[count].RECNO = System.Convert.ToInt32(od.GetValue(0));
                        tr[count].ACCT_LAST_NAME = od.GetValue(1).ToString();
                        tr[count].ACCT_FIRST_NAME = od.GetValue(2).ToString();
                        tr[count].ACCT_NO = od.GetValue(3).ToString();
                        tr[count].EXP_DATE = od.GetValue(4).ToString();
                        // As with settlements, amount, authorization fields, batch number and
                        // sequence number are stored under SETTLE_DETAILS.
                        tr[count].SETTLE_DETAILS.AMOUNT = od.GetValue(5).ToString();
                        tr[count].TXN_DATE = od.GetValue(6).ToString();
                        tr[count].TXN_TIME = od.GetValue(7).ToString();
                        tr[count].TXN_CODE = od.GetValue(8).ToString();
                        // AUTH_MSG is the only column passed through Decrypt, together with the
                        // same row's IV value. Every other column is copied as read.
                        tr[count].SETTLE_DETAILS.AUTH_MSG = c.Decrypt(od.GetValue(9).ToString(),od.GetValue(25).ToString());
                        tr[count].SETTLE_DETAILS.AUTH_RESP = od.GetValue(10).ToString();
                        tr[count].SETTLE_DETAILS.BATCH_NO = od.GetValue(11).ToString();
                        tr[count].CARD_TYPE = od.GetValue(12).ToString();
                        tr[count].SALE_TAX = od.GetValue(13).ToString();
                        tr[count].SURCHARGE = od.GetValue(14).ToString();
                        tr[count].CASHBACK = od.GetValue(15).ToString();
                        tr[count].CUST_LAST_NAME = od.GetValue(16).ToString();
                        tr[count].CUST_FIRST_NAME = od.GetValue(17).ToString();
                        tr[count].STATUS = od.GetValue(18).ToString();
                        tr[count].REF_ID = od.GetValue(19).ToString();
                        // MERCH_REC is converted to an int, so a NULL merchant record throws here.
                        tr[count].MERCH_REC = System.Convert.ToInt32(od.GetValue(20));
                        tr[count].SERVER = od.GetValue(21).ToString();
                        tr[count].TIP = od.GetValue(22).ToString();
                        tr[count].PAYMENT_TYPE = od.GetValue(23).ToString();
                        tr[count].SETTLE_DETAILS.SEQ_NO = od.GetValue(24).ToString();
                        // count advances only after the row is fully copied.
                        count++;
                    }
                }
                od.Close();
                conn.Close();
            }
            else
            {
                SqlConnection sql_conn = new SqlConnection();
                dbSqlLayer sql_layer = new dbSqlLayer();
                String sqlstr = "";
                if (isRemote)
                    sqlstr = rmt_connstr;
                else
                    sqlstr = connstr;
                SqlDataReader sd = sql_layer.readData(sql, sql_conn, sqlstr);
                if (sd.HasRows)
                {
                    while (sd.Read())
                    {
                        tr[count] = new Transaction();
                        tr[count].RECNO = System.Convert.ToInt32(sd.GetValue(0));
                        tr[count].ACCT_LAST_NAME = sd.GetValue(1).ToString();
                        tr[count].ACCT_FIRST_NAME = sd.GetValue(2).ToString();
                        tr[count].ACCT_NO = sd.GetValue(3).ToString();
                        tr[count].EXP_DATE = sd.GetValue(4).ToString();
                        tr[count].SETTLE_DETAILS.AMOUNT = sd.GetValue(5).ToString();
                        tr[count].TXN_DATE = sd.GetValue(6).ToString();
                        tr[count].TXN_TIME = sd.GetValue(7).ToString();
                        tr[count].TXN_CODE = sd.GetValue(8).ToString();
                        // The same Decrypt call is made on this path, with the row's IV at index
                        // 25.
                        tr[count].SETTLE_DETAILS.AUTH_MSG = c.Decrypt(sd.GetValue(9).ToString(), sd.GetValue(25).ToString());
                        tr[count].SETTLE_DETAILS.AUTH_RESP = sd.GetValue(10).ToString();
                        tr[count].SETTLE_DETAILS.BATCH_NO = sd.GetValue(11).ToString();
                        tr[count].CARD_TYPE = sd.GetValue(12).ToString();
                        tr[count].SALE_TAX = sd.GetValue(13).ToString();
                        tr[count].SURCHARGE = sd.GetValue(14).ToString();
                        tr[count].CASHBACK = sd.GetValue(15).ToString();
                        tr[count].CUST_LAST_NAME = sd.GetValue(16).ToString();
                        tr[count].CUST_FIRST_NAME = sd.GetValue(17).ToString();
                        tr[count].STATUS = sd.GetValue(18).ToString();
                        tr[count].REF_ID = sd.GetValue(19).ToString();
                        // The mapping from index 16 onward matches the ODBC branch.
                        tr[count].MERCH_REC = System.Convert.ToInt32(sd.GetValue(20));
                        tr[count].SERVER = sd.GetValue(21).ToString();
                        tr[count].TIP = sd.GetValue(22).ToString();
                        tr[count].PAYMENT_TYPE = sd.GetValue(23).ToString();
                        tr[count].SETTLE_DETAILS.SEQ_NO = sd.GetValue(24).ToString();
                        count++;
                    }
                }
                sd.Close();
                sql_conn.Close();
                c = null;
            }
            // Returns how many leading slots of tr hold transactions, ordered by batch number and
            // then record number.
            return count;
        }


        #endregion
    }
    
}
