/*
 * Stores and edits card number ranges and records settlement and transaction rows, then settles,
 * renumbers or clears them by batch. Every statement is built as a string: text values go through
 * sqlText inside quotes, and numbers are joined in as they are. Reads take an ODBC or a SqlClient
 * path chosen by isODBC, and most SqlClient reads use rmt_connstr instead of connstr when isRemote
 * is set. Writes go through recordChange, and the bool-returning methods report true only when it
 * answers "OK". Batch numbers are stored as text, so settling a batch renames its rows with an "S"
 * prefix and later lookups by the plain number no longer match them.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using ValviVex.dbscheme;
using ValviVex.lanlarix;
using ValviVex.evnerix.util;
using ValviVex.tlog;

namespace ValviVex
{
    public partial class dbAccess
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
        /// becomes it''s. A null value gives an empty string, which is stored as '' rather than
        /// NULL.
        /// </summary>
        private static string sqlText(object val)
        {
            if (val == null)
                return "";
            return val.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns one merchant row, looked up by record number, as a DataSet; it returns null when
        /// the connection does not report Open after Open().
        /// </summary>
        public DataSet exportMerchant(int recno)
        {
            DataSet rs = new DataSet();
            string sql = "";
            sql = "SELECT [" + DMS.MERCHNUMBER + "], [" + DMS.CLIENTNUM + "], [" + DMS.MERCHDESCR + "], [" + DMS.USERNAME + "], [" +
                DMS.PASSWORD + "], [" + DMS.INDUSTRYCODE + "], [" + DMS.TERMINALID + "], [" + DMS.BANKID + "], [" + DMS.MID + "], ["
                + DMS.MIDVIMC + "], [" + DMS.MIDDS + "], [" + DMS.MIDAE + "], [" + DMS.REGKEY + "] FROM " + DMS.TABLE + " WHERE [" +
                DMS.MERCH_REC + "] = " + recno;

            // Both branches fill the same DataSet and differ only in the provider classes. This
            // method always uses connstr and ignores isRemote.
            if (isODBC)
            {
                OdbcConnection cn = new OdbcConnection(connstr);
                OdbcDataAdapter m = new OdbcDataAdapter(sql, cn);
                cn.Open();

                // The adapter is filled and the connection closed only inside this check; when it
                // fails, the caller gets null rather than an empty DataSet.
                if (cn.State == ConnectionState.Open)
                {
                    m.Fill(rs);
                    cn.Close();
                }
                else
                    rs = null;
            }
            else
            {
                SqlConnection cn = new SqlConnection(connstr);
                SqlDataAdapter m = new SqlDataAdapter(sql, cn);
                cn.Open();

                if (cn.State == ConnectionState.Open)
                {
                    m.Fill(rs);
                    cn.Close();
                }
                else
                    rs = null;
            }

            return rs;
        }
        /// <summary>
        /// Loads the card number ranges ordered by card type and then by low bound. The buffer
        /// grows by 200 entries at a time. With no rows the 200-slot array is returned unresized,
        /// with every entry null.
        /// </summary>
        public BINTable[] listBinTable()
        {
            BINTable[] tbl_data = new BINTable[200];
            string strsql;
            int L_col;

            strsql = "SELECT [" + DBN.RECNO + "],[" + DBN.BINLO + "],[" + DBN.BINHI + "],[" + DBN.CARDTYPE + "],[" +
                     DBN.CATEGORY + "],[" + DBN.ENABLED + "],[" + DBN.LEN + "] FROM [" + DBN.TABLE + "] ORDER BY [" +
                     DBN.CARDTYPE + "],[" + DBN.BINLO + "]";

            L_col = 0;
            if (isODBC)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer db = new dbODBCLayer();
                OdbcDataReader dr = db.readData(strsql, cn, connstr);

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The buffer grows only when it is full. With 450 rows it grows to 400 at
                        // row 200 and to 600 at row 400, and the final Resize trims it to 450.
                        if (L_col == tbl_data.Length) Array.Resize<BINTable>(ref tbl_data, L_col + 200);
                        tbl_data[L_col] = new BINTable();
                        // Columns are read by position, so the order of the SELECT list above must
                        // match these indexes.
                        tbl_data[L_col].RECNO = Convert.ToInt32(dr.GetValue(0));
                        tbl_data[L_col].BINLO = Convert.ToInt32(dr.GetValue(1));
                        tbl_data[L_col].BINHI = Convert.ToInt32(dr.GetValue(2));
                        tbl_data[L_col].CARDTYPE = dr.GetValue(3).ToString();
                        tbl_data[L_col].CATEGORY = dr.GetValue(4).ToString();
                        tbl_data[L_col].ENABLED = Convert.ToBoolean(dr.GetValue(5));
                        tbl_data[L_col].LENGTH = Convert.ToInt32(dr.GetValue(6));
                        L_col++;
                    }
                    // This trim runs only when rows exist, so callers must allow for null entries
                    // when the table is empty.
                    Array.Resize<BINTable>(ref tbl_data, L_col);
                }
                dr.Close();
                cn.Close();
            }
            else
            {
                SqlConnection cn = new SqlConnection();
                dbSqlLayer db = new dbSqlLayer();

                string cons = "";
                // The SqlClient branch picks the remote connection string when isRemote is set,
                // and the same choice recurs in the later read methods.
                if (isRemote)
                    cons = rmt_connstr;
                else
                    cons = connstr;

                SqlDataReader dr = db.readData(strsql, cn, cons);

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        if (L_col == tbl_data.Length) Array.Resize<BINTable>(ref tbl_data, L_col + 200);
                        tbl_data[L_col] = new BINTable();
                        tbl_data[L_col].RECNO = Convert.ToInt32(dr.GetValue(0));
                        tbl_data[L_col].BINLO = Convert.ToInt32(dr.GetValue(1));
                        tbl_data[L_col].BINHI = Convert.ToInt32(dr.GetValue(2));
                        tbl_data[L_col].CARDTYPE = dr.GetValue(3).ToString();
                        tbl_data[L_col].CATEGORY = dr.GetValue(4).ToString();
                        tbl_data[L_col].ENABLED = Convert.ToBoolean(dr.GetValue(5));
                        tbl_data[L_col].LENGTH = Convert.ToInt32(dr.GetValue(6));
                        L_col++;
                    }
                    Array.Resize<BINTable>(ref tbl_data, L_col);
                }
                dr.Close();
                cn.Close();
            }
            return tbl_data;
        }
        /// <summary>
        /// Inserts or updates one card range, keyed on bt.RECNO, and returns true only when
        /// recordChange reports "OK".
        /// </summary>
        public bool updateBinTable(BINTable bt)
        {
            string sql, res;
            string sel;

            //try to query using the recordno of the data passed
            sel = "Select [" + DBN.RECNO + "] FROM [" + DBN.TABLE + "] WHERE [" + DBN.RECNO + "] = " + bt.RECNO;

            res = "";
            if (isODBC)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer db = new dbODBCLayer();
                OdbcDataReader dr = db.readData(sel, cn, connstr);

                // A row with this record number exists, so its bounds, type, category and length
                // are overwritten. ENABLED is left as it is, so edits do not change whether a
                // range is active.
                if (dr.HasRows)
                {
                    sql = "UPDATE [" + DBN.TABLE + "] SET [" + DBN.BINLO + "] = " + bt.BINLO + ", [" + DBN.BINHI + "] = " +
                          bt.BINHI + ", [" + DBN.CARDTYPE + "] = '" + sqlText(bt.CARDTYPE) + "', [" + DBN.CATEGORY + "] = '" + sqlText(bt.CATEGORY) +
                          "', [" + DBN.LEN + "] = " + bt.LENGTH + " WHERE [" + DBN.RECNO + "] = " + bt.RECNO;
                    res = recordChange(sql);
                }
                else
                {
                    // A new row takes the next free number from getNextNo, not bt.RECNO, and
                    // starts disabled. The caller's object keeps its old RECNO.
                    int lrecno = getNextNo(DBN.TABLE, DBN.RECNO);

                    sql = "INSERT INTO [" + DBN.TABLE + "] ([" + DBN.BINLO + "],[" + DBN.BINHI + "],[" + DBN.CARDTYPE + "]," +
                          "[" + DBN.CATEGORY + "],[" + DBN.LEN + "],[" + DBN.ENABLED + "],[" + DBN.RECNO + "]) VALUES (" +
                          bt.BINLO + "," + bt.BINHI + ",'" + sqlText(bt.CARDTYPE) + "','" + sqlText(bt.CATEGORY) + "'," + bt.LENGTH + ", " +
                          "false, " + lrecno + ")";
                    res = recordChange(sql);
                }

                // The existence reader is closed only after recordChange has run the insert or
                // update.
                dr.Close();
                cn.Close();
            }
            else
            {
                SqlConnection cn = new SqlConnection();
                dbSqlLayer db = new dbSqlLayer();

                string cons = "";
                if (isRemote)
                    cons = rmt_connstr;
                else
                    cons = connstr;

                SqlDataReader dr = db.readData(sel, cn, cons);

                if (dr.HasRows)
                {
                    sql = "UPDATE [" + DBN.TABLE + "] SET [" + DBN.BINLO + "] = " + bt.BINLO + ", [" + DBN.BINHI + "] = " +
                          bt.BINHI + ", [" + DBN.CARDTYPE + "] = '" + sqlText(bt.CARDTYPE) +
                          "', [" + DBN.CATEGORY + "] = '" + sqlText(bt.CATEGORY) + "', [" + DBN.LEN + "] = " + bt.LENGTH +
                          " WHERE [" + DBN.RECNO + "] = " + bt.RECNO;
                    res = recordChange(sql);
                }
                else
                {
                    int lrecno = getNextNo(DBN.TABLE, DBN.RECNO);

                    sql = "INSERT INTO [" + DBN.TABLE + "] ([" + DBN.BINLO + "],[" + DBN.BINHI + "],[" + DBN.CARDTYPE + "]," +
                          "[" + DBN.CATEGORY + "],[" + DBN.LEN + "],[" + DBN.ENABLED + "],[" + DBN.RECNO + "]) VALUES (" +
                          bt.BINLO + "," + bt.BINHI + ",'" + sqlText(bt.CARDTYPE) + "','" + sqlText(bt.CATEGORY) + "'," + bt.LENGTH + ", " +
                          "false, " + lrecno + ")";
                    res = recordChange(sql);
                }
                dr.Close();
                cn.Close();
            }
            // The insert and update both run through recordChange, so a different answer from it,
            // or no statement at all, gives false.
            return res.Equals("OK");
        }
        /// <summary>
        /// Deletes one range by record number and returns true only when recordChange reports "OK".
        /// </summary>
        public bool deleteBinTable(int recno)
        {
            string sql, res;

            sql = "DELETE FROM [" + DBN.TABLE + "] WHERE [" + DBN.RECNO + "] = " + recno;
            res = recordChange(sql);
            return res.Equals("OK");
        }
        /// <summary>
        /// Flips ENABLED for every row of one card type and returns false when the type has no
        /// rows, because qres stays empty.
        /// </summary>
        public bool toggleCardTypeEnabled(string typ)
        {
            string sql, res, qres;
            string sel;

            sel = "SELECT [" + DBN.ENABLED + "] FROM [" + DBN.TABLE + "] WHERE [" + DBN.CARDTYPE + "] = '" + sqlText(typ) + "'";
            res = "";
            qres = "";

            if (isODBC)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer db = new dbODBCLayer();
                OdbcDataReader dr = db.readData(sel, cn, connstr);

                if (dr.HasRows)
                {
                    // Only the first matching row is read, and its value decides the new state for
                    // all rows of the type. A type whose rows were mixed becomes uniform: all get
                    // the opposite of the first row's value.
                    dr.Read();
                    int ena;
                    ena = 0;
                    // A true value gives 0 and a false one gives 1. The SqlClient branch below
                    // reaches the same 1 or 0 through a bool.
                    if (Convert.ToBoolean(dr.GetValue(0)))
                        ena = 0;
                    else
                        ena = 1;

                    res = "UPDATE [" + DBN.TABLE + "] SET [" + DBN.ENABLED + "] = " + ena + " WHERE [" + DBN.CARDTYPE + "] = '" + sqlText(typ) + "'";
                    qres = recordChange(res);
                }
                dr.Close();
                cn.Close();
            }
            else
            {
                SqlConnection cn = new SqlConnection();
                dbSqlLayer db = new dbSqlLayer();

                string cons = "";
                if (isRemote)
                    cons = rmt_connstr;
                else
                    cons = connstr;

                SqlDataReader dr = db.readData(sel, cn, cons);

                if (dr.HasRows)
                {
                    dr.Read();

                    bool ena;
                    ena = true;
                    if (Convert.ToBoolean(dr.GetValue(0)))
                    {
                        ena = false;
                    }

                    sql = "UPDATE [" + DBN.TABLE + "] SET [" + DBN.ENABLED + "] = " + (ena ? 1 : 0) + " WHERE [" + DBN.CARDTYPE + "] = '" + sqlText(typ) + "'";
                    qres = recordChange(sql);
                }
                dr.Close();
                cn.Close();
            }
            return qres.Equals("OK");
            
        }
        /// <summary>
        /// Lists the card types with their enabled flags, one entry per distinct pair of type and
        /// flag. A type whose rows differ in ENABLED therefore appears twice.
        /// </summary>
        public CardType[] getCardTypes()
        {
            // The array holds 20 entries and, unlike listBinTable, is not grown while reading.
            // With no rows it is returned untrimmed, with every entry null.
            CardType[] tbl_data = new CardType[20];
            string strsql;
            int L_col;

            strsql = "SELECT DISTINCT [" + DBN.CARDTYPE + "], [" + DBN.ENABLED + "] FROM [" + DBN.TABLE + "]";

            L_col = 0;
            if (isODBC)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer db = new dbODBCLayer();
                OdbcDataReader dr = db.readData(strsql, cn, connstr);

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        tbl_data[L_col] = new CardType();
                        tbl_data[L_col].CARDTYPE = dr.GetValue(0).ToString();
                        tbl_data[L_col].ENABLED = Convert.ToBoolean(dr.GetValue(1));
                        L_col++;
                    }
                    Array.Resize<CardType>(ref tbl_data, L_col);
                }
                dr.Close();
                cn.Close();
            }
            else
            {
                SqlConnection cn = new SqlConnection();
                dbSqlLayer db = new dbSqlLayer();

                string cons = "";
                if (isRemote)
                    cons = rmt_connstr;
                else
                    cons = connstr;

                SqlDataReader dr = db.readData(strsql, cn, cons);

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        tbl_data[L_col] = new CardType();
                        tbl_data[L_col].CARDTYPE = dr.GetValue(0).ToString();
                        tbl_data[L_col].ENABLED = Convert.ToBoolean(dr.GetValue(1));
                        L_col++;
                    }
                    Array.Resize<CardType>(ref tbl_data, L_col);
                }
                dr.Close();
                cn.Close();
            }
            return tbl_data;
        }
        /// <summary>
        /// Writes one settlement detail row under the next record number and returns recordChange's
        /// result text.
        /// </summary>
        public string addSettlementDetail(SettleInfo stl)
        {
            string res = ""; ;
            int lrecno;

            lrecno = getNextNo(DSD.TABLE, DSD.RECNO);
            // The codes "200", "32" and "33" are stripped one after another, each call working on
            // the previous result, before the message is stored.
            string amsg = MsgUtil.stripCode(stl.SETTLE_DETAILS.AUTH_MSG, "200");
            amsg = MsgUtil.stripCode(amsg, "32");
            amsg = MsgUtil.stripCode(amsg, "33");

            // Only the masked form of the account number reaches the table.
            string acctnum = MsgUtil.maskCardNum(stl.ACCT_NO);

            string sql;
            // Amounts, surcharge, tax and cashback are written as quoted text, like every other
            // value here except the record number.
            sql = "INSERT INTO [" + DSD.TABLE + "] ([" + DSD.RECNO + "], [" + DSD.ACCT_LAST_NAME + "], [" + DSD.ACCT_FIRST_NAME +
                  "], [" + DSD.ACCT_NO + "], [" + DSD.EXP_DATE + "], [" + DSD.BATCH_NO + "], [" + DSD.AUTH_MSG + "], [" +
                  DSD.AUTH_RESP + "], [" + DSD.AMOUNT + "], [" + DSD.TXN_DATE + "], [" + DSD.TXN_TIME + "], [" + DSD.TXN_CODE +
                  "], [" + DSD.CARD_TYPE + "], [" + DSD.SURCHARGE + "], [" + DSD.SALE_TAX + "], [" + DSD.CASHBACK + "], [" +
                  DSD.SEQ_NO + "]) VALUES (" + lrecno + ",'" +
                  sqlText(stl.ACCT_LAST_NAME) + "','" + sqlText(stl.ACCT_FIRST_NAME) + "','" + sqlText(acctnum) + "','" + sqlText(stl.EXP_DATE) + "','" +
                  sqlText(stl.SETTLE_DETAILS.BATCH_NO) + "','" + sqlText(amsg) + "','" + sqlText(stl.SETTLE_DETAILS.AUTH_RESP) + "','" + sqlText(stl.SETTLE_DETAILS.AMOUNT) + "','" +
                  sqlText(stl.TXN_DATE) + "','" + sqlText(stl.TXN_TIME) + "','" + sqlText(stl.TXN_AUTH) + "','" + sqlText(stl.CARD_TYPE) + "','" + sqlText(stl.SURCHARGE) + "','" + sqlText(stl.SALE_TAX) + "','" +
                  sqlText(stl.CASHBACK) + "','" + sqlText(stl.SETTLE_DETAILS.SEQ_NO) + "')";

            res = recordChange(sql);

            return res;
        }
        /// <summary>
        /// Writes one transaction row and hands its new record number back through the ref
        /// parameter. The number is set on trn before the insert runs, so the caller sees it even
        /// when the insert fails.
        /// </summary>
        public string addSettlementDetail(ref Transaction trn)
        {
            Cypher myc = new Cypher();

            string res = "";
            int lrecno;

            lrecno = getNextNo(DTR.TABLE, DTR.RECNO);
            trn.RECNO = lrecno;

            // A missing payment type is stored as "C".
            if (trn.PAYMENT_TYPE == null)
                trn.PAYMENT_TYPE = "C";

            string amsg = MsgUtil.stripCode(trn.SETTLE_DETAILS.AUTH_MSG, "200");
            amsg = MsgUtil.stripCode(amsg, "32");
            amsg = MsgUtil.stripCode(amsg, "33");
            // After this call the insert reads the cipher text and IV from myc.msg. They go to the
            // AUTH_MSG and IV columns, so both are needed to read the message back.
            myc.Encrypt(amsg);

            // Only today's date is kept, with a midnight time. It enters the SQL through its
            // default ToString, so its text form follows the current culture and is not passed
            // through sqlText.
            DateTime dc = DateTime.Today;
            
            string acctnum = MsgUtil.maskCardNum(trn.ACCT_NO);

            string sql;
            // ACCOUNTID and MERCH_REC are joined in unquoted as numbers, and LAST_CHANGED_BY takes
            // the shared winusr field as it stands when this runs.
            sql = "INSERT INTO [" + DTR.TABLE + "] ([" + DTR.RECNO + "], [" + DTR.ACCT_LAST_NAME + "], [" + DTR.ACCT_FIRST_NAME +
                  "], [" + DTR.CUST_LAST_NAME + "], [" + DTR.CUST_FIRST_NAME + "], [" + DTR.ACCT_NO + "],  [" + DTR.ACCOUNTID + "], ["
                + DTR.EXP_DATE + "], [" + DTR.BATCH_NO + "], [" + DTR.AUTH_MSG + "], [" +
                DTR.AUTH_RESP + "], [" + DTR.AMOUNT + "], [" + DTR.TXN_DATE + "], [" + DTR.TXN_TIME + "], [" + DTR.TXN_CODE +
                "], [" + DTR.CARD_TYPE + "], [" + DTR.SURCHARGE + "], [" + DTR.SALE_TAX + "], [" + DTR.CASHBACK + "], [" +
                DTR.SEQ_NO + "], [" + DTR.MERCH_REC + "], [" + DTR.REF_ID + "], [" + DTR.STATUS + "], [" + DTR.SERVER + "], [" + DTR.TIP + "], " 
                + "[" + DTR.IV + "], [" + DTR.PAYMENT_TYPE + "], [" + DTR.DATE_LAST_CHANGED + "], [" + DTR.LAST_CHANGED_BY + "]) VALUES (" + lrecno + ",'" +
                  sqlText(trn.ACCT_LAST_NAME) + "','" + sqlText(trn.ACCT_FIRST_NAME) + "','" + sqlText(trn.CUST_LAST_NAME) + "','" + sqlText(trn.CUST_FIRST_NAME) + "','" +
                  sqlText(acctnum) + "'," + trn.ACCOUNTID + ",'" + sqlText(trn.EXP_DATE) + "','" +
                  sqlText(trn.SETTLE_DETAILS.BATCH_NO) + "','" + sqlText(myc.msg.scipher) + "','" + sqlText(trn.SETTLE_DETAILS.AUTH_RESP) + "','" + sqlText(trn.SETTLE_DETAILS.AMOUNT) + "','" +
                  sqlText(trn.TXN_DATE) + "','" + sqlText(trn.TXN_TIME) + "','" + sqlText(trn.TXN_AUTH) + "','" + sqlText(trn.CARD_TYPE) + "','" + sqlText(trn.SURCHARGE) + "','" + sqlText(trn.SALE_TAX) + "','" +
                  sqlText(trn.CASHBACK) + "','" + sqlText(trn.SETTLE_DETAILS.SEQ_NO) + "'," + trn.MERCH_REC + ",'" + sqlText(trn.REF_ID) + "','" + sqlText(trn.STATUS) + "','" + sqlText(trn.SERVER) + "','" +
                  sqlText(trn.TIP) + "','" + sqlText(myc.msg.siv) + "','" + sqlText(trn.PAYMENT_TYPE) + "'" + ",'" + dc + "','" + sqlText(winusr) + "')";

            res = recordChange(sql);

            return res;
        }
        /// <summary>
        /// Sets the user recorded as the last changer, then writes the transaction as the overload
        /// above does.
        /// </summary>
        public string addSettlementDetail(ref Transaction trn, string user)
        {
            // A null user keeps whatever winusr already holds, and the value set here stays in the
            // field for later calls on this instance.
            if (user != null)
                winusr = user;

            // Names longer than 16 characters keep only their last 16; a 20-character name loses
            // its first four.
            if (winusr.Length > 16)
                winusr = winusr.Substring(winusr.Length - 16, 16);

            string res = addSettlementDetail(ref trn);
            return res;
        }
        /// <summary>
        /// Deletes every settlement detail row whose batch text equals batchno exactly, so settled
        /// rows renamed "S…" are not matched.
        /// </summary>
        public string deleteSettlements(string batchno)
        {
            string res = "";
            string sql;

            sql = "DELETE FROM [" + DSD.TABLE + "] WHERE [" + DSD.BATCH_NO + "] = '" + sqlText(batchno) + "'";
            res = recordChange(sql);

            return res;
        }
        /// <summary>
        /// Clears transactions, then history, then four more tables, stopping at the first step
        /// that does not return "OK" and returning that step's text.
        /// </summary>
        public string initializeDatabase()
        {
            string res = emptyTransactions();
            if (res.Equals("OK"))
            {
                res = emptyHistory();
                if (res.Equals("OK"))
                {
                    res = emptyGardaTro();
                }
            }
            return res;
        }
        private string emptyTransactions()
        {
            string res = "";
            string sql = "DELETE FROM [" + DTR.TABLE + "]";
            res = recordChange(sql);
            return res;
        }
        /// <summary>
        /// Empties the history table and seeds it with one row, record 1 and batch 1. The result it
        /// returns comes only from that insert.
        /// </summary>
        private string emptyHistory()
        {
            string res = "";
            string sql = "";

            sql = "DELETE FROM [" + DSH.TABLE + "]";
            res = recordChange(sql);

            sql = "INSERT INTO [" + DSH.TABLE + "] ([" + DSH.RECNO + "],[" + DSH.BATCH_NO + "]) Values (1, 1)";
            res = recordChange(sql);

            return res;
        }
        /// <summary>
        /// Deletes four tables in turn. A failed delete does not stop the next one, and the result
        /// returned is that of the last delete only.
        /// </summary>
        private string emptyGardaTro()
        {
            string res = "";
            string sql = "";

            sql = "DELETE FROM [" + DAC.TABLE + "]";
            res = recordChange(sql);

            sql = "DELETE FROM [" + DCO.TABLE + "]";
            res = recordChange(sql);

            sql = "DELETE FROM [" + DPL.TABLE + "]";
            res = recordChange(sql);

            sql = "DELETE FROM [" + DSC.TABLE + "]";
            res = recordChange(sql);
            
            return res;
        }
        /// <summary>
        /// Settles a batch of detail rows: clears their auth message and renames the batch from
        /// "12" to "S12", so queries for "12" no longer find them.
        /// </summary>
        public string policeSettlements(string batchno)
        {
            string res = "";
            string sql;

            sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.AUTH_MSG + "] = '', [" + DSD.BATCH_NO + "] = 'S" + sqlText(batchno) +
                  "' WHERE [" + DSD.BATCH_NO + "] = '" + sqlText(batchno) + "'";
            res = recordChange(sql);

            return res;
        }
        /// <summary>
        /// Marks a batch's transactions SETTLED and renames their batch the same way, with the
        /// number compared as quoted text.
        /// </summary>
        public string policeTransactions(int batchno)
        {
            string res = "";
            string sql;

            sql = "UPDATE [" + DTR.TABLE + "] SET [" + DTR.STATUS + "] = 'SETTLED', [" + DTR.BATCH_NO + "] = 'S" + batchno +
                  "' WHERE [" + DTR.BATCH_NO + "] = '" + batchno + "'";
            res = recordChange(sql);
            return res;
        }
        /// <summary>
        /// Log purging is handed to a TLog built over this instance.
        /// </summary>
        public void purgeLog()
        {
            TLog tlog = new TLog(this);
            tlog.purgelog();
        }
        /// <summary>
        /// Matches the batch as quoted text, so rows already renamed to "S" plus the number by
        /// policeTransactions are left alone.
        /// </summary>
        public string deleteTransactions(int batchno)
        {
            string res = "";
            string sql;

            sql = "DELETE FROM [" + DTR.TABLE + "] WHERE [" + DTR.BATCH_NO + "] = '" + batchno + "'";
            res = recordChange(sql);

            return res;
        }
        public string deleteTransaction(int recno)
        {
            string res = "";
            string sql;

            sql = "DELETE FROM [" + DTR.TABLE + "] WHERE [" + DTR.RECNO + "] = " + recno;
            res = recordChange(sql);

            return res;
        }
        /// <summary>
        /// Deletes one settlement detail row by record number; the string overload deletes by
        /// batch.
        /// </summary>
        public string deleteSettlements(int recno)
        {
            string res = "";
            string sql;

            sql = "DELETE FROM [" + DSD.TABLE + "] WHERE [" + DSD.RECNO + "] = " + recno;
            res = recordChange(sql);

            return res;
        }
        /// <summary>
        /// Settles one row and moves the rest of its batch forward. With recno 7 and batch 12, row
        /// 7 becomes "S12", and every row still in "12" becomes "13".
        /// </summary>
        public string policeSettlements(int recno, int batchno)
        {
            string res = "";

            res = policeSettlements(recno, batchno.ToString());
            // The move runs only after the settle succeeds. Row 7 no longer reads "12" at that
            // point, so it is not carried into the next batch.
            if (res.Equals("OK"))
            {
                int nextbatch = batchno + 1;

                string sql;

                sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.BATCH_NO + "] = '" + nextbatch + "' WHERE [" +
                      DSD.BATCH_NO + "] = '" + batchno + "'";
                res = recordChange(sql);
            }
            return res;
        }
        /// <summary>
        /// Settles a single detail row by record number, clearing its auth message and prefixing
        /// its batch with "S", whatever batch it was in.
        /// </summary>
        public string policeSettlements(int recno, string batchno)
        {
            string res = "";
            string sql;

            sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.AUTH_MSG + "] = '', [" + DSD.BATCH_NO + "] = 'S" + sqlText(batchno) +
                  "'  WHERE [" + DSD.RECNO + "] = " + recno;
            res = recordChange(sql);

            return res;
        }

       
    }
}
