/*
 * Reads rows from one transaction table and turns them into Transaction objects or DataSets, using
 * the ODBC data layer when isODBC is set and the SQL Server layer otherwise. The two single-record
 * lookups each build a SELECT and pass it to getTransaction(string). That method reads the first
 * row by column position and decrypts the authorization message with the row's IV column. The
 * search methods build a WHERE clause from status, a date range and optional filters, then either
 * fill a caller's array or return a DataSet through getDataSet. Every reader depends on the SELECT
 * listing columns in exactly the order of its positional indexes.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Windows.Forms;
using ValviVex;
using ValviVex.lanlarix;


namespace ValviVex

{
    public partial class dbAccess
    {
        /// <summary>
        /// Looks up one transaction by merchant record, sequence number and batch number. merchrec
        /// is written into the SQL as a bare integer, while seqno and batchno pass through
        /// sqlEscape and are wrapped in single quotes. Returns null when nothing matches. When
        /// several rows match, getTransaction(string) keeps only the first one the reader returns.
        /// </summary>
        public Transaction getTransaction(int merchrec, string seqno, string batchno)
        {
            Transaction dt = new Transaction();
            // IV is placed right after AUTH_MSG, at index 5, so that getTransaction(string) can
            // pass it to Decrypt. ACCOUNTID is last, at index 26. Adding, removing or reordering
            // any column here shifts every index read below, and the list in getTransaction(int)
            // must stay identical.
            string sqlstr = "SELECT [" + DTR.ACCT_FIRST_NAME + "], [" + DTR.ACCT_LAST_NAME + "], [" + DTR.ACCT_NO + "], [" + DTR.AMOUNT + "], [" + DTR.AUTH_MSG +
                "], [" + DTR.IV +  "], [" + DTR.AUTH_RESP + "], [" + DTR.BATCH_NO + "], [" + DTR.CARD_TYPE + 
                "], [" + DTR.CASHBACK + "], [" + DTR.CUST_FIRST_NAME + "], [" + DTR.CUST_LAST_NAME +
                "], [" + DTR.EXP_DATE + "], [" + DTR.MERCH_REC + "], [" + DTR.RECNO + "], [" + DTR.REF_ID + 
                "], [" + DTR.SALE_TAX + "], [" + DTR.SEQ_NO + "], [" + DTR.STATUS + 
                "], [" + DTR.SURCHARGE + "], [" + DTR.TXN_CODE + "], [" + DTR.SERVER + "], [" + DTR.TIP + "], [" + DTR.TXN_DATE + 
                "], [" + DTR.TXN_TIME + "], [" + DTR.PAYMENT_TYPE + "], [" + DTR.ACCOUNTID + "] FROM [" + DTR.TABLE + "] WHERE [" +
                DTR.MERCH_REC + "] = " + merchrec + " AND [" + DTR.SEQ_NO + "] = '" + sqlEscape(seqno) + "' AND [" + DTR.BATCH_NO +
                "] = '" + sqlEscape(batchno) + "'";
            dt = getTransaction(sqlstr);
            return dt;
        }


        /// <summary>
        /// Same 27-column SELECT as the overload above, keyed only on RECNO, which is written into
        /// the SQL as a bare integer. Returns null when no row has that record number.
        /// </summary>
        public Transaction getTransaction(int recno)
        {
            Transaction dt = new Transaction();
            string sqlstr = "SELECT [" + DTR.ACCT_FIRST_NAME + "], [" + DTR.ACCT_LAST_NAME + "], [" + DTR.ACCT_NO + "], [" + DTR.AMOUNT + "], [" + DTR.AUTH_MSG +
                "], [" + DTR.IV + "], [" + DTR.AUTH_RESP + "], [" + DTR.BATCH_NO + "], [" + DTR.CARD_TYPE +
                "], [" + DTR.CASHBACK + "], [" + DTR.CUST_FIRST_NAME + "], [" + DTR.CUST_LAST_NAME +
                "], [" + DTR.EXP_DATE + "], [" + DTR.MERCH_REC + "], [" + DTR.RECNO + "], [" + DTR.REF_ID +
                "], [" + DTR.SALE_TAX + "], [" + DTR.SEQ_NO + "], [" + DTR.STATUS +
                "], [" + DTR.SURCHARGE + "], [" + DTR.TXN_CODE + "], [" + DTR.SERVER + "], [" + DTR.TIP + "], [" + DTR.TXN_DATE +
                "], [" + DTR.TXN_TIME + "], [" + DTR.PAYMENT_TYPE + "], [" + DTR.ACCOUNTID + "] FROM [" + DTR.TABLE + "] WHERE [" +
                DTR.RECNO + "] = " + recno;
            dt = getTransaction(sqlstr);
            return dt;
        }

        /// <summary>
        /// Runs a SELECT whose columns must follow the 27-column order built by the two overloads
        /// above. Returns a filled Transaction for the first row, or null when the query returns no
        /// rows.
        /// </summary>
        public Transaction getTransaction(string mysql)
        {
            Transaction dt = new Transaction();
            Cypher cp = new Cypher();

            if (this.isODBC == true)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer dblay = new dbODBCLayer();
                // The reader is created over a fresh, unopened connection object and connstr. The
                // reader is closed first and the connection afterwards, once the fields are
                // copied.
                OdbcDataReader dr = dblay.readData(mysql, cn, connstr);

                if (dr.HasRows == true)
                {
                    // Only the first row is read. Any further matching rows are ignored.
                    dr.Read();
                    // Each value is read by ordinal and converted with ToString, so a database
                    // NULL becomes an empty string rather than an exception.
                    dt.ACCT_FIRST_NAME = dr.GetValue(0).ToString();
                    dt.ACCT_LAST_NAME = dr.GetValue(1).ToString();
                    dt.ACCT_NO = dr.GetValue(2).ToString();
                    dt.SETTLE_DETAILS.AMOUNT = dr.GetValue(3).ToString();
                    // Decrypt receives the stored ciphertext from index 4 and the IV from index 5,
                    // both converted to strings.
                    dt.SETTLE_DETAILS.AUTH_MSG = cp.Decrypt(dr.GetValue(4).ToString(), dr.GetValue(5).ToString());
                    dt.SETTLE_DETAILS.AUTH_RESP = dr.GetValue(6).ToString();
                    dt.SETTLE_DETAILS.BATCH_NO = dr.GetValue(7).ToString();
                    dt.CARD_TYPE = dr.GetValue(8).ToString();
                    dt.CASHBACK = dr.GetValue(9).ToString();
                    dt.CUST_FIRST_NAME = dr.GetValue(10).ToString();
                    dt.CUST_LAST_NAME = dr.GetValue(11).ToString();
                    dt.EXP_DATE = dr.GetValue(12).ToString();
                    // GetInt32 is used for MERCH_REC, RECNO and ACCOUNTID. It throws if the value
                    // is DBNull or not stored as a 32-bit integer, so these columns must hold
                    // non-null integers.
                    dt.MERCH_REC = dr.GetInt32(13);
                    dt.RECNO = dr.GetInt32(14);
                    dt.REF_ID = dr.GetValue(15).ToString();
                    dt.SALE_TAX = dr.GetValue(16).ToString();
                    dt.SETTLE_DETAILS.SEQ_NO = dr.GetValue(17).ToString();
                    dt.STATUS = dr.GetValue(18).ToString();
                    dt.SURCHARGE = dr.GetValue(19).ToString();
                    dt.TXN_CODE = dr.GetValue(20).ToString();
                    dt.SERVER = dr.GetValue(21).ToString();
                    dt.TIP = dr.GetValue(22).ToString();
                    dt.TXN_DATE = dr.GetValue(23).ToString();
                    dt.TXN_TIME = dr.GetValue(24).ToString();
                    dt.PAYMENT_TYPE = dr.GetValue(25).ToString();
                    dt.ACCOUNTID = dr.GetInt32(26);
                }
                else dt = null;

                // Closing the reader before the connection releases the connection for the Close
                // call that follows.
                dr.Close();
                cn.Close();
            }
            else
            {
                SqlConnection cn = new SqlConnection();
                dbSqlLayer dblay = new dbSqlLayer();
                string mycon = "";
                // In this SQL Server branch, isRemote selects rmt_connstr over connstr. The ODBC
                // branch above always uses connstr.
                if (this.isRemote == true) mycon = rmt_connstr;
                else mycon = connstr;
                    SqlDataReader dr = dblay.readData(mysql, cn, mycon);

                if (dr.HasRows == true)
                {
                    dr.Read();
                    dt.ACCT_FIRST_NAME = dr.GetValue(0).ToString();
                    dt.ACCT_LAST_NAME = dr.GetValue(1).ToString();
                    dt.ACCT_NO = dr.GetValue(2).ToString();
                    dt.SETTLE_DETAILS.AMOUNT = dr.GetValue(3).ToString();
                    // Same decryption as the ODBC branch, with the same ciphertext and IV
                    // positions.
                    dt.SETTLE_DETAILS.AUTH_MSG = cp.Decrypt(dr.GetValue(4).ToString(), dr.GetValue(5).ToString());
                    dt.SETTLE_DETAILS.AUTH_RESP = dr.GetValue(6).ToString();
                    dt.SETTLE_DETAILS.BATCH_NO = dr.GetValue(7).ToString();
                    dt.CARD_TYPE = dr.GetValue(8).ToString();
                    dt.CASHBACK = dr.GetValue(9).ToString();
                    dt.CUST_FIRST_NAME = dr.GetValue(10).ToString();
                    dt.CUST_LAST_NAME = dr.GetValue(11).ToString();
                    dt.EXP_DATE = dr.GetValue(12).ToString();
                    dt.MERCH_REC = dr.GetInt32(13);
                    dt.RECNO = dr.GetInt32(14);
                    dt.REF_ID = dr.GetValue(15).ToString();
                    dt.SALE_TAX = dr.GetValue(16).ToString();
                    dt.SETTLE_DETAILS.SEQ_NO = dr.GetValue(17).ToString();
                    dt.STATUS = dr.GetValue(18).ToString();
                    dt.SURCHARGE = dr.GetValue(19).ToString();
                    dt.TXN_CODE = dr.GetValue(20).ToString();
                    dt.SERVER = dr.GetValue(21).ToString();
                    dt.TIP = dr.GetValue(22).ToString();
                    dt.TXN_DATE = dr.GetValue(23).ToString();
                    dt.TXN_TIME = dr.GetValue(24).ToString();
                    dt.PAYMENT_TYPE = dr.GetValue(25).ToString();
                    dt.ACCOUNTID = dr.GetInt32(26);
                }
                else dt = null;

                dr.Close();
                cn.Close();
                cp = null;


            }
            return dt;
        }


        /// <summary>
        /// Fills tr with every transaction matching the filters and returns how many were found. tr
        /// is resized in place, so whatever the caller passed in is replaced.
        /// </summary>
        public int getTransactions(DateTime fdate, DateTime tdate, string fname, string lname,
            string cardno, string refid, string stat, string server, bool custnamesok, bool cardnamesok,
            ref Transaction[] tr)
        {
            // Starting at length 1 guarantees tr[0] exists for the first row. Each row then grows
            // the array by one, which always leaves one spare slot that is trimmed at the end.
            // Example: with 3 rows the length goes 1, 2, 3, 4, and is then cut to 3. With no rows
            // the array ends at length 0.
            Array.Resize(ref tr, 1);
            // Status is always filtered by exact equality, so every search is limited to one
            // status value.
            string argstr = " WHERE [" + DTR.STATUS + "] = '" + sqlEscape(stat) + "'";
            // Access date literals are delimited with #, and other databases get quoted strings.
            // In both cases the DateTime is written with its default ToString, in the current
            // culture's format. Both bounds are inclusive and apply to DATE_LAST_CHANGED.
            if (this.isACCESS == true)
            {
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] >= #" + fdate + "#";
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] <= #" + tdate + "#";
            }
            else
            {
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] >= '" + fdate + "'";
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] <= '" + tdate + "'";
            }

            // refid, cardno and server are read with .Length, so none of them may be null. An
            // empty string skips that filter. refid is matched anywhere in REF_ID.
            if (refid.Length > 0)
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.REF_ID + "] LIKE \'%" + sqlEscape(refid) + "%\'";
            // Only a leading % is added, so this matches account numbers that end with cardno.
            // Example: "1234" matches any ACCT_NO ending in 1234.
            if (cardno.Length > 0)
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.ACCT_NO + "] LIKE \'%" + sqlEscape(cardno) + "\'";
            if (server.Length > 0)
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.SERVER + "] = '" + sqlEscape(server) + "'";
            // The parentheses keep the OR inside this group, so either the first name matches
            // fname or the last name matches lname. An empty fname gives LIKE '%%', which matches
            // any non-null first name. When both flags are set, both name groups must hold.
            if (cardnamesok == true)
            {
                argstr += " AND ([" + DTR.TABLE + "].[" + DTR.ACCT_FIRST_NAME + "] LIKE \'%" + sqlEscape(fname) + "%\'";
                argstr += " OR [" + DTR.TABLE + "].[" + DTR.ACCT_LAST_NAME + "] LIKE \'%" + sqlEscape(lname) + "%\')";
            }
            if (custnamesok == true)
            {
                argstr += " AND ([" + DTR.TABLE + "].[" + DTR.CUST_FIRST_NAME + "] LIKE \'%" + sqlEscape(fname) + "%\'";
                argstr += " OR [" + DTR.TABLE + "].[" + DTR.CUST_LAST_NAME + "] LIKE \'%" + sqlEscape(lname) + "%\')";
            }

            // This list has 25 columns, with no PAYMENT_TYPE or ACCOUNTID. IV comes last at index
            // 24, so every column after AUTH_MSG sits one position lower than in the single-record
            // SELECT.
            string sqlstr = "SELECT [" + DTR.ACCT_FIRST_NAME + "], [" + DTR.ACCT_LAST_NAME + "], [" + DTR.ACCT_NO + "], [" + DTR.AMOUNT + "], [" + DTR.AUTH_MSG +
                "], [" + DTR.AUTH_RESP + "], [" + DTR.BATCH_NO + "], [" + DTR.CARD_TYPE + 
                "], [" + DTR.CASHBACK + "], [" + DTR.CUST_FIRST_NAME + "], [" + DTR.CUST_LAST_NAME +
                "], [" + DTR.EXP_DATE + "], [" + DTR.MERCH_REC + "], [" + DTR.RECNO + "], [" + DTR.REF_ID + 
                "], [" + DTR.SALE_TAX + "], [" + DTR.SEQ_NO + "], [" + DTR.STATUS + 
                "], [" + DTR.SURCHARGE + "], [" + DTR.TXN_CODE + "], [" + DTR.SERVER + "], [" + DTR.TIP + "], [" + DTR.TXN_DATE +
                "], [" + DTR.TXN_TIME + "], [" + DTR.IV + "]";

            sqlstr += " FROM [" + DTR.TABLE + "]";
            sqlstr += argstr;
            Cypher cp = new Cypher();
            int n = 0;
            // Unlike getTransaction(string), the SQL Server branch here always connects with
            // connstr, whatever isRemote is set to.
            if (this.isODBC == true)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer dblay = new dbODBCLayer();
                OdbcDataReader dr = dblay.readData(sqlstr, cn, connstr);

                if (dr.HasRows == true)
                {
                    int j = 0;
                    // Each iteration fills the spare slot tr[j] and then grows the array, so tr[j]
                    // is always in range when written.
                    while (dr.Read() == true)
                    {
                        tr[j] = new Transaction();
                        tr[j].ACCT_FIRST_NAME = dr.GetValue(0).ToString();
                        tr[j].ACCT_LAST_NAME = dr.GetValue(1).ToString();
                        tr[j].ACCT_NO = dr.GetValue(2).ToString();
                        tr[j].SETTLE_DETAILS.AMOUNT = dr.GetValue(3).ToString();
                        // The IV comes from index 24, the last column of this SELECT, not index 5.
                        tr[j].SETTLE_DETAILS.AUTH_MSG = cp.Decrypt(dr.GetValue(4).ToString(), dr.GetValue(24).ToString());
                        tr[j].SETTLE_DETAILS.AUTH_RESP = dr.GetValue(5).ToString();
                        tr[j].SETTLE_DETAILS.BATCH_NO = dr.GetValue(6).ToString();
                        tr[j].CARD_TYPE = dr.GetValue(7).ToString();
                        tr[j].CASHBACK = dr.GetValue(8).ToString();
                        tr[j].CUST_FIRST_NAME = dr.GetValue(9).ToString();
                        tr[j].CUST_LAST_NAME = dr.GetValue(10).ToString();
                        tr[j].EXP_DATE = dr.GetValue(11).ToString();
                        tr[j].MERCH_REC = dr.GetInt32(12);
                        tr[j].RECNO = dr.GetInt32(13);
                        tr[j].REF_ID = dr.GetValue(14).ToString();
                        tr[j].SALE_TAX = dr.GetValue(15).ToString();
                        tr[j].SETTLE_DETAILS.SEQ_NO = dr.GetValue(16).ToString();
                        tr[j].STATUS = dr.GetValue(17).ToString();
                        tr[j].SURCHARGE = dr.GetValue(18).ToString();
                        tr[j].TXN_CODE = dr.GetValue(19).ToString();
                        tr[j].SERVER = dr.GetValue(20).ToString();
                        tr[j].TIP = dr.GetValue(21).ToString();
                        tr[j].TXN_DATE = dr.GetValue(22).ToString();
                        tr[j].TXN_TIME = dr.GetValue(23).ToString();
                        j++;
                        // Growing by one element per row keeps exactly one empty slot after the
                        // last filled entry.
                        Array.Resize(ref tr, j + 1);
                    }
                    // n equals the number of rows read. Both branches report it the same way.
                    n = j;
                }
                else n = 0;

                dr.Close();
                cn.Close();
            }
            else
            {
                SqlConnection cn = new SqlConnection();
                dbSqlLayer dblay = new dbSqlLayer();
                SqlDataReader dr = dblay.readData(sqlstr, cn, connstr);

                if (dr.HasRows == true)
                {
                    int j = 0;
                    while (dr.Read() == true)
                    {
                        tr[j] = new Transaction();
                        tr[j].ACCT_FIRST_NAME = dr.GetValue(0).ToString();
                        tr[j].ACCT_LAST_NAME = dr.GetValue(1).ToString();
                        tr[j].ACCT_NO = dr.GetValue(2).ToString();
                        tr[j].SETTLE_DETAILS.AMOUNT = dr.GetValue(3).ToString();
                        tr[j].SETTLE_DETAILS.AUTH_MSG = cp.Decrypt(dr.GetValue(4).ToString(), dr.GetValue(24).ToString());
                        tr[j].SETTLE_DETAILS.AUTH_RESP = dr.GetValue(5).ToString();
                        tr[j].SETTLE_DETAILS.BATCH_NO = dr.GetValue(6).ToString();
                        tr[j].CARD_TYPE = dr.GetValue(7).ToString();
                        tr[j].CASHBACK = dr.GetValue(8).ToString();
                        tr[j].CUST_FIRST_NAME = dr.GetValue(9).ToString();
                        tr[j].CUST_LAST_NAME = dr.GetValue(10).ToString();
                        tr[j].EXP_DATE = dr.GetValue(11).ToString();
                        tr[j].MERCH_REC = dr.GetInt32(12);
                        tr[j].RECNO = dr.GetInt32(13);
                        tr[j].REF_ID = dr.GetValue(14).ToString();
                        tr[j].SALE_TAX = dr.GetValue(15).ToString();
                        tr[j].SETTLE_DETAILS.SEQ_NO = dr.GetValue(16).ToString();
                        tr[j].STATUS = dr.GetValue(17).ToString();
                        tr[j].SURCHARGE = dr.GetValue(18).ToString();
                        tr[j].TXN_CODE = dr.GetValue(19).ToString();
                        tr[j].SERVER = dr.GetValue(20).ToString();
                        tr[j].TIP = dr.GetValue(21).ToString();
                        tr[j].TXN_DATE = dr.GetValue(22).ToString();
                        tr[j].TXN_TIME = dr.GetValue(23).ToString();
                        j++;
                        Array.Resize(ref tr, j + 1);
                    }
                    n = j;
                }
                else n = 0;

                dr.Close();
                cn.Close();
                cp = null;


            }
            // Cuts off the trailing spare slot so the array length equals the returned count.
            Array.Resize(ref tr, n);
            return n;
        }


        /// <summary>
        /// Applies the same status, date and optional filters as the array-filling overload, plus
        /// an exact merchant-record match, and returns the rows as a DataSet. AUTH_MSG is returned
        /// as stored, not decrypted; the IV column is included so the caller can decrypt it.
        /// </summary>
        public System.Data.DataSet getTransactions(DateTime fdate, DateTime tdate, string fname, string lname,
            string cardno, string refid, string stat, string server, bool custnamesok, bool cardnamesok, int merchrec)
        {
            string argstr = " WHERE [" + DTR.STATUS + "] = '" + sqlEscape(stat) + "'";
            if (this.isACCESS == true)
            {
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] >= #" + fdate + "#";
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] <= #" + tdate + "#";
            }
            else
            {
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] >= '" + fdate + "'";
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.DATE_LAST_CHANGED + "] <= '" + tdate + "'";
            }

            if (refid.Length > 0)
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.REF_ID + "] LIKE \'%" + sqlEscape(refid) + "%\'";
            if (cardno.Length > 0)
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.ACCT_NO + "] LIKE \'%" + sqlEscape(cardno) + "\'";
            if (server.Length > 0)
                argstr += " AND [" + DTR.TABLE + "].[" + DTR.SERVER + "] = '" + sqlEscape(server) + "'";
            if (cardnamesok == true)
            {
                argstr += " AND ([" + DTR.TABLE + "].[" + DTR.ACCT_FIRST_NAME + "] LIKE \'%" + sqlEscape(fname) + "%\'";
                argstr += " OR [" + DTR.TABLE + "].[" + DTR.ACCT_LAST_NAME + "] LIKE \'%" + sqlEscape(lname) + "%\')";
            }
            if (custnamesok == true)
            {
                argstr += " AND ([" + DTR.TABLE + "].[" + DTR.CUST_FIRST_NAME + "] LIKE \'%" + sqlEscape(fname) + "%\'";
                argstr += " OR [" + DTR.TABLE + "].[" + DTR.CUST_LAST_NAME + "] LIKE \'%" + sqlEscape(lname) + "%\')";
            }

            string sqlstr = "SELECT [" + DTR.ACCT_FIRST_NAME + "], [" + DTR.ACCT_LAST_NAME + "], [" + DTR.ACCT_NO + "], [" + DTR.AMOUNT + "], [" + DTR.AUTH_MSG +
                "], [" + DTR.AUTH_RESP + "], [" + DTR.BATCH_NO + "], [" + DTR.CARD_TYPE + 
                "], [" + DTR.CASHBACK + "], [" + DTR.CUST_FIRST_NAME + "], [" + DTR.CUST_LAST_NAME +
                "], [" + DTR.EXP_DATE + "], [" + DTR.MERCH_REC + "], [" + DTR.RECNO + "], [" + DTR.REF_ID + 
                "], [" + DTR.SALE_TAX + "], [" + DTR.SEQ_NO + "], [" + DTR.STATUS + 
                "], [" + DTR.SURCHARGE + "], [" + DTR.TXN_CODE + "], [" + DTR.SERVER + "], [" + DTR.TIP + "], [" + DTR.TXN_DATE +
                "], [" + DTR.TXN_TIME + "], [" + DTR.IV + "]";

            sqlstr += " FROM [" + DTR.TABLE + "]";
            // argstr always begins with WHERE and the status test, so appending AND here always
            // yields a valid clause. merchrec is written as a bare integer.
            sqlstr += argstr + " AND [" + DTR.TABLE + "].[" + DTR.MERCH_REC + "] = " + merchrec;
            
            System.Data.DataSet ds = new System.Data.DataSet();
            // getDataSet fills ds with the query result.
            int j = getDataSet(sqlstr, ds);

            return ds;
        }



        /// <summary>
        /// Returns every transaction in one batch as a DataSet, with no status, date or merchant
        /// filter. The column list matches the search methods, and AUTH_MSG is returned as stored,
        /// alongside its IV.
        /// </summary>
        public System.Data.DataSet getTransactions(string batchno)
        {

            // batchno passes through sqlEscape and is quoted, so it is compared as a string.
            string argstr = " WHERE [" + DTR.BATCH_NO + "] = '" + sqlEscape(batchno) + "'";

            string sqlstr = "SELECT [" + DTR.ACCT_FIRST_NAME + "], [" + DTR.ACCT_LAST_NAME + "], [" + DTR.ACCT_NO + "], [" + DTR.AMOUNT + "], [" + DTR.AUTH_MSG +
                "], [" + DTR.AUTH_RESP + "], [" + DTR.BATCH_NO + "], [" + DTR.CARD_TYPE + 
                "], [" + DTR.CASHBACK + "], [" + DTR.CUST_FIRST_NAME + "], [" + DTR.CUST_LAST_NAME +
                "], [" + DTR.EXP_DATE + "], [" + DTR.MERCH_REC + "], [" + DTR.RECNO + "], [" + DTR.REF_ID + 
                "], [" + DTR.SALE_TAX + "], [" + DTR.SEQ_NO + "], [" + DTR.STATUS + 
                "], [" + DTR.SURCHARGE + "], [" + DTR.TXN_CODE + "], [" + DTR.SERVER + "], [" + DTR.TIP + "], [" + DTR.TXN_DATE + 
                "], [" + DTR.TXN_TIME + "], [" + DTR.IV + "]";

            sqlstr += " FROM [" + DTR.TABLE + "]";
            sqlstr += argstr;
            
            System.Data.DataSet ds = new System.Data.DataSet();
            // The DataSet is created here, filled by getDataSet, and returned to the caller.
            int j = getDataSet(sqlstr, ds);

            return ds;
        }
    }
}
