/*
 * Builds SQL statements that renumber batches, void or delete transaction and settlement rows, log
 * settlement history, and look up a card type from a card number's first six digits. It also
 * defines plain property classes exposed to COM. Each write method concatenates schema column
 * names with literal values and hands the text to recordChange; methods that return a string pass
 * back that call's result. Batch moves read the current number from getNextBatchNumber, and
 * history inserts take their record number from getNextNo. The property classes replace null
 * strings with empty text, and the dial-up class replaces zero numbers with fixed defaults.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using ValviVex.dbscheme;

namespace ValviVex
{
    public partial class dbAccess
    {
        /// <summary>
        /// Overload chosen by two ints. It moves open transactions into batchno for every merchant
        /// except merchrec. The batch number is written as a quoted literal, so batchno 12 produces
        /// SET ... = '12'.
        /// </summary>
        public void resetBatchNo(int batchno, int merchrec)
        {
            // update TRANSACTIONS table and set all batchno of all open transactions to
            // new batchno

            string rtnstr = "";

            string sql = "UPDATE [" + DTR.TABLE + "] SET [" + DTR.BATCH_NO + "] = '" + batchno + "'";
            // The <> test leaves merchrec's own open rows in their present batch. Rows in any
            // status other than 'OPEN' are never touched. A merchrec that matches no row moves
            // every open row.
            sql = sql + "  WHERE [" + DTR.STATUS + "] = 'OPEN' AND [" + DTR.MERCH_REC + "] <> " + merchrec;
            rtnstr = recordChange(sql);
        }

        /// <summary>
        /// Overload chosen when the batch number is a string. It changes only the settlement rows
        /// whose record number equals recno, so an unknown recno changes nothing.
        /// </summary>
        public void resetBatchNo(int recno, string batchno)
        {
            // update SETTLE table and set the batch number of this recno with batchno

            string rtnstr = "";

            // quoteText doubles embedded quotes, so a batch number B'1 is stored through the
            // literal 'B''1'.
            string sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.BATCH_NO + "] = '" + quoteText(batchno) + "'";
            sql = sql + "  WHERE [" + DSD.RECNO + "] = " + recno;
            rtnstr = recordChange(sql);
        }

        /// <summary>
        /// Moves every open transaction, for all merchants, into the number getNextBatchNumber
        /// returns. Unlike the two-int resetBatchNo it has no merchant filter. If that call returns
        /// 15, each OPEN row gets BATCH_NO '15'.
        /// </summary>
        public void restoreBatchNo()
        {
            string rtnstr = "";
            int curbatchno = getNextBatchNumber();

            string sql = "UPDATE [" + DTR.TABLE + "] SET [" + DTR.BATCH_NO + "] = '" + curbatchno + "'";
            sql = sql + "  WHERE [" + DTR.STATUS + "] = 'OPEN'";
            rtnstr = recordChange(sql);
        }

        /// <summary>
        /// Moves the settlement rows of the current batch to newbatchno and returns recordChange's
        /// result string. If getNextBatchNumber gives 8 and newbatchno is 9, every settlement row
        /// with BATCH_NO '8' becomes '9'.
        /// </summary>
        public string resetBatchNo(int newbatchno)
        {
            // update Settlement TABLE and set all batchno = newbatchno  where batchno is = curbatchno

            string rtnstr = "";
            int curbatchno = getNextBatchNumber();

            string sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.BATCH_NO + "] = '"+newbatchno+"'";
            // Both numbers are compared and written as quoted text, so a row matches only when
            // BATCH_NO holds the plain digits, for example '8' and not '008'.
            sql = sql + "  WHERE [" + DSD.BATCH_NO + "] = '" + curbatchno + "'";
            rtnstr = recordChange(sql);

           return rtnstr;
        }

        /// <summary>
        /// Does the same settlement renumbering as resetBatchNo(int), then logs the reset in
        /// settlement history. The two statements run as separate recordChange calls, so the update
        /// stays applied whatever the insert returns. The result is the update's string when that
        /// is not exactly "OK", otherwise the insert's string.
        /// </summary>
        public string setupBatchNo(int newbatchno)
        {
            // update Settlement TABLE and insert settle history

            string rtnstr = "";
            int curbatch = getNextBatchNumber();

            string sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.BATCH_NO + "] = '" + newbatchno + "'";
            sql = sql + "  WHERE [" + DSD.BATCH_NO + "] = '" + curbatch + "'";
            rtnstr = recordChange(sql);


            //
            // insert into settle history if the update was successful
            //
            if (rtnstr.Equals("OK"))
            {
                // The history record number is requested only after the update reported "OK".
                int recid = getNextNo(DSH.TABLE, DSH.RECNO);

                // The history row is filed under the number just before the new one, not under
                // curbatch. For example, newbatchno 42 logs batch 41 even if getNextBatchNumber
                // had returned 37.
                int curbatchno = newbatchno-1;

                // The record number, batch number and zero amount go in unquoted. The date is
                // DateTime.Now turned to text by its default ToString, so the stored text follows
                // the current culture's date format.
                sql = "INSERT INTO [" + DSH.TABLE + "] ([" + DSH.RECNO + "], [" + DSH.BATCH_NO + "], [" + DSH.SETTLEMENT_RESP + "], [" + DSH.SETTLEMENT_AMOUNT + "], [" + DSH.SETTLEMENT_STATUS + "], [" + DSH.SETTLEMENT_DATE + "]) VALUES (" + recid + "," + curbatchno + ",'RESET BATCH NUMBER', 0, 'Complete','" + DateTime.Now + "')";
                rtnstr = recordChange(sql);
            }

            return rtnstr;
        }

        /// <summary>
        /// Voids one settlement entry matched by sequence number, batch and transaction code. With
        /// disp true the row stays, but its BATCH_NO becomes 'VOID', which takes it out of its
        /// numbered batch. With disp false the row is deleted. Returns recordChange's result
        /// string.
        /// </summary>
        public string voidTransaction(int seqno, int batchno, string appcode, bool disp)
        {
            string rtnstr = "";

            string sql = "";
            
            // Sequence numbers are matched as text padded to at least three digits: 7 becomes
            // "007", 42 becomes "042", and 1234 stays "1234".
            string iseqno = seqno.ToString("000");
            
            // The int batch number is also compared as quoted text, and the approval code passes
            // through quoteText so an embedded quote cannot end the literal.
            if (disp) sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.BATCH_NO + "] = 'VOID' WHERE [" + DSD.SEQ_NO + "] = '" + iseqno + "' AND [" + DSD.BATCH_NO + "] = '" + batchno + "' AND [" + DSD.TXN_CODE + "] = '" + quoteText(appcode) + "'";
            else sql = "DELETE FROM [" + DSD.TABLE + "] WHERE [" + DSD.SEQ_NO + "] = '" + iseqno + "' AND [" + DSD.BATCH_NO + "] = '" + batchno + "' AND [" + DSD.TXN_CODE + "] = '" + quoteText(appcode) + "'";
            rtnstr = recordChange(sql);

            return rtnstr;
        }

        /// <summary>
        /// Marks the settlement rows with record number recno as void by overwriting their batch
        /// number with 'VOID'. The rows are kept, unlike voidTransaction with disp false.
        /// </summary>
        public string voidSettlements(int recno)
        {
            string rtnstr = "";

            string sql = "UPDATE [" + DSD.TABLE + "] SET [" + DSD.BATCH_NO + "] = 'VOID' WHERE [" + DSD.RECNO + "] = " + recno;
            rtnstr = recordChange(sql);

            return rtnstr;
        }

        /// <summary>
        /// Overload for the transactions table. It sets both BATCH_NO and STATUS to 'VOID' where
        /// the record-number column equals recno. This also drops those rows from the 'OPEN' filter
        /// used by resetBatchNo and restoreBatchNo.
        /// </summary>
        public string voidTransaction(int recno)
        {
            string rtnstr = "";

            string sql = "UPDATE [" + DTR.TABLE + "] SET [" + DTR.BATCH_NO + "] = 'VOID', [" + DTR.STATUS + "] = 'VOID' WHERE [" + DSD.RECNO + "] = " + recno;
            rtnstr = recordChange(sql);

            return rtnstr;
        }

        /// <summary>
        /// Appends a settlement history row built from sth, under the record number from getNextNo,
        /// and returns recordChange's result.
        /// </summary>
        public string addSettlementHistory(SettleHistory sth)
        {
            string rtnstr = "";
            DateTime dt = DateTime.Now;
            int recid = getNextNo(DSH.TABLE, DSH.RECNO);

            // Batch, response and status go through quoteText. The amount is inserted as the bare
            // text of its value. The settlement date always comes from dt, never from sth.
            string sql = "INSERT INTO [" + DSH.TABLE + "] ([" + DSH.RECNO + "], [" + DSH.BATCH_NO + "], [" + DSH.SETTLEMENT_RESP + "], [" + DSH.SETTLEMENT_DATE + "], [" + DSH.SETTLEMENT_STATUS + "], [" + DSH.SETTLEMENT_AMOUNT + "]) VALUES (" + recid + ",'" + quoteText(sth.BATCH_NO) + "','" + quoteText(sth.SETTLEMENT_RESP) + "','" + dt + "','" + quoteText(sth.SETTLEMENT_STATUS) + "'," + sth.SETTLEMENT_AMOUNT + ")";
            rtnstr = recordChange(sql);

            return rtnstr;
        }

        /// <summary>
        /// Same insert as the single-argument overload, plus LAST_CHANGED_DATE and LAST_CHANGED_BY.
        /// Both date columns receive the same dt, so the settlement date and the change date are
        /// identical.
        /// </summary>
        public string addSettlementHistory(SettleHistory sth, string usr)
        {
            string rtnstr = "";
            // An empty name falls back to the winusr field. A null usr throws
            // NullReferenceException here, because Equals is called on it.
            if (usr.Equals("")) usr = winusr;
            DateTime dt = DateTime.Now;
            int recid = getNextNo(DSH.TABLE, DSH.RECNO);

            string sql = "INSERT INTO [" + DSH.TABLE + "] ([" + DSH.RECNO + "], [" + DSH.BATCH_NO + "], [" + DSH.SETTLEMENT_RESP + "], [" + DSH.SETTLEMENT_DATE + "], [" + DSH.SETTLEMENT_STATUS + "], [" + DSH.SETTLEMENT_AMOUNT + "], [" + DSH.LAST_CHANGED_DATE + "], [" + DSH.LAST_CHANGED_BY + "]) VALUES (" + recid + ",'" + quoteText(sth.BATCH_NO) + "','" + quoteText(sth.SETTLEMENT_RESP) + "','" + dt + "','" + quoteText(sth.SETTLEMENT_STATUS) + "'," + sth.SETTLEMENT_AMOUNT + ",'" + dt + "','" + quoteText(usr) + "')";
            rtnstr = recordChange(sql);

            return rtnstr;
        }

        /// <summary>
        /// Looks up the card type whose BIN range contains the card number's first six digits and
        /// whose length equals the whole number's length. Returns "NO" when no row matches, when
        /// the value cannot be read as a string, or when the provider throws its database
        /// exception.
        /// </summary>
        public string validateCard(string cn)
        {
            string cardtype = "";

            // The first six characters must be digits: "4111111111111111" gives bin 411111 and len
            // 16. A number shorter than six characters makes Substring throw
            // ArgumentOutOfRangeException. A non-digit makes Convert.ToInt64 throw
            // FormatException. Both happen before the try blocks and reach the caller.
            Int64 bin = System.Convert.ToInt64(cn.Substring(0, 6));
            int len = cn.Length;

            // Both range ends are inclusive. A row with BINLO 400000 and BINHI 499999 matches bin
            // 411111, and also bin 499999 itself.
            string strcn = "SELECT [" + DBN.CARDTYPE + "] FROM [" + DBN.TABLE + "] WHERE [" + DBN.BINLO + "] <=" + bin ;
            strcn = strcn + " AND [" + DBN.BINHI + "] >= " + bin + " AND [" + DBN.LEN + "] = " + len;
            string conn = this.connstr;

            // isODBC selects the ODBC provider, otherwise SqlClient runs the same query. The two
            // branches differ only in provider types and in the exception type they catch.
            if (isODBC)
            {
                // A new connection is built from connstr on each call rather than shared with the
                // other methods.
                OdbcConnection cn1 = new OdbcConnection(conn);
                OdbcCommand cm1 = new OdbcCommand(strcn, cn1);
                OdbcDataReader rs1 = null;
                try
                {
                    if (cn1.State != ConnectionState.Closed)
                        cn1.Close();

                    cn1.Open();
                    rs1 = cm1.ExecuteReader();
                    if (rs1.HasRows)
                    {
                        // Every matching row is read and each one overwrites cardtype. With
                        // overlapping ranges the last row returned wins, and since the query has
                        // no ORDER BY, that order is left to the database.
                        while (rs1.Read())
                        {
                            try
                            {
                                cardtype = rs1.GetString(0);
                            }
                            catch
                            {
                                // A value GetString cannot return, such as a database null, sets
                                // "NO" for that row. A later readable row can still replace it.
                                cardtype = "NO";
                            }
                        }
                    }
                    else
                    {
                        // An empty result gives "NO", for example a 15-digit number when the
                        // matching range only lists length 16.
                        cardtype = "NO";
                    }
                    rs1.Close();
                }
                catch (OdbcException)
                {
                    cardtype = "NO";
                }
                if (cn1.State != ConnectionState.Closed)
                    cn1.Close();
                cn1 = null;
                cm1 = null;
                rs1 = null;
            }
            else
            {
                SqlConnection cn1 = new SqlConnection(conn);
                SqlCommand cm1 = new SqlCommand(strcn, cn1);
                SqlDataReader rs1 = null;
                try
                {
                    if (cn1.State != ConnectionState.Closed)
                        cn1.Close();

                    cn1.Open();
                    rs1 = cm1.ExecuteReader();
                    if (rs1.HasRows)
                    {
                        // Same row handling as the ODBC branch: the last readable row wins, and an
                        // unreadable value gives "NO".
                        while (rs1.Read())
                        {
                            try
                            {
                                cardtype = rs1.GetString(0);
                            }
                            catch
                            {
                                cardtype = "NO";
                            }
                        }
                    }
                    else
                    {
                        cardtype = "NO";
                    }
                    rs1.Close();
                }
                catch (SqlException)
                {
                    cardtype = "NO";
                }
                if (cn1.State != ConnectionState.Closed)
                    cn1.Close();
                cn1 = null;
                cm1 = null;
                rs1 = null;
            }

            return cardtype;
        }

        /// <summary>
        /// Variant that also reports, through Level2, whether any matching row's category is
        /// exactly "L2". A number shorter than six characters returns "XX" without querying, so
        /// this overload tolerates short input that makes the other one throw.
        /// </summary>
        public string validateCard(string cn, out bool Level2)
        {
            string cardtype = "";
            if (cn.Length < 6)
            {
                cardtype = "XX";
                Level2 = false;
                return cardtype;
            }
            // Non-digit characters among the first six still throw FormatException here, outside
            // the try blocks.
            Int64 bin = System.Convert.ToInt64(cn.Substring(0, 6));
            int len = cn.Length;

            string strcn = "SELECT [" + DBN.CARDTYPE + "], [" + DBN.CATEGORY + "] FROM [" + DBN.TABLE + "] WHERE [" + DBN.BINLO + "] <=" + bin;
            // The extra ENABLED = 1 test skips BIN rows that are switched off, which the
            // one-argument overload still returns.
            strcn = strcn + " AND [" + DBN.BINHI + "] >= " + bin + " AND [" + DBN.LEN + "] = " + len + " AND [" + DBN.ENABLED + "] = 1";
            string conn = this.connstr;

            // Assigned before any database work, so the out parameter has a value on every later
            // path, including "NO" results.
            Level2 = false;

            if (isODBC)
            {
                OdbcConnection cn1 = new OdbcConnection(conn);
                OdbcCommand cm1 = new OdbcCommand(strcn, cn1);
                OdbcDataReader rs1 = null;
                try
                {
                    if (cn1.State != ConnectionState.Closed)
                        cn1.Close();

                    cn1.Open();
                    rs1 = cm1.ExecuteReader();
                    if (rs1.HasRows)
                    {
                        while (rs1.Read())
                        {
                            try
                            {
                                // The category is read before the card type, and once any row sets
                                // Level2 to true it stays true for later rows. If column 1 cannot
                                // be read as a string, the catch sets "NO" without reading column
                                // 0, so a null category hides that row's card type.
                                if (rs1.GetString(1).Equals("L2")) Level2 = true;
                                cardtype = rs1.GetString(0);
                            }
                            catch
                            {
                                cardtype = "NO";
                            }
                        }
                    }
                    else
                    {
                        cardtype = "NO";
                    }
                    rs1.Close();
                }
                catch (OdbcException)
                {
                    // A provider error returns "NO" but keeps any Level2 value already set by rows
                    // read before the failure.
                    cardtype = "NO";
                }
                if (cn1.State != ConnectionState.Closed)
                    cn1.Close();
                cn1 = null;
                cm1 = null;
                rs1 = null;
            }
            else
            {
                SqlConnection cn1 = new SqlConnection(conn);
                SqlCommand cm1 = new SqlCommand(strcn, cn1);
                SqlDataReader rs1 = null;
                try
                {
                    if (cn1.State != ConnectionState.Closed)
                        cn1.Close();

                    cn1.Open();
                    rs1 = cm1.ExecuteReader();
                    if (rs1.HasRows)
                    {
                        while (rs1.Read())
                        {
                            // Same per-row logic as the ODBC branch: category first, then card
                            // type.
                            try
                            {
                                if (rs1.GetString(1).Equals("L2")) Level2 = true;
                                cardtype = rs1.GetString(0);
                            }
                            catch
                            {
                                cardtype = "NO";
                            }
                        }
                    }
                    else
                    {
                        cardtype = "NO";
                    }
                    rs1.Close();
                }
                catch (SqlException)
                {
                    cardtype = "NO";
                }
                if (cn1.State != ConnectionState.Closed)
                    cn1.Close();
                cn1 = null;
                cm1 = null;
                rs1 = null;
            }

            return cardtype;
        }

        // doubles single quotes so that a value can sit inside a quoted SQL literal
        private static string quoteText(object value)
        {
            // Convert.ToString turns a null argument into an empty string, so null yields an empty
            // literal. For example, "O'Neil" becomes "O''Neil".
            return System.Convert.ToString(value).Replace("'", "''");
        }
 
    }       


    /// <summary>
    /// AutoDual exposes a generated class interface, so COM clients can reach these properties.
    /// Each string setter stores "" in place of null. Fields that are never set still read back
    /// null, because the constructor initialises only DIALUP_SETTINGS.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    /// <summary>
    /// the Settings class is the structure representing Settings Table
    /// </summary>
    public class Settings
    {

        public Settings()
        {
            // From construction on, DIALUP_SETTINGS is non-null. Its setter keeps that true by
            // replacing null with a new DialUpSettings.
            DIALUP_SETTINGS = new DialUpSettings();
        }

        private String m_CLIENTNO;
        /// <summary>
        /// merchant's client number
        /// </summary>
        /// <returns>
        /// </returns>
        public String CLIENTNO
        {
            get
            {
                return m_CLIENTNO;
            }
            set
            {
                // Every string property in these classes follows this pattern: null becomes "",
                // and any other value, including whitespace, is stored unchanged.
                if (value == null)
                    m_CLIENTNO = "";
                else
                {
                    m_CLIENTNO = value;
                }
            }
        }
        private String m_DESTINATION;
        /// <summary>
        /// end point receive indicator; used to identify a busines
        /// unit or service bureau in Payment Server environment;
        /// </summary>
        /// <returns>
        /// </returns>
        public String DESTINATION
        {
            get
            {
                return m_DESTINATION;
            }
            set
            {
                if (value == null)
                    m_DESTINATION = "";
                else
                {
                    m_DESTINATION = value;
                }
            }
        }
        private String m_HOST_NO;
        /// <summary>
        /// host assigned identifier
        /// </summary>
        /// <returns>
        /// </returns>
        public String HOST_NO
        {
            get
            {
                return m_HOST_NO;
            }
            set
            {
                if (value == null)
                    m_HOST_NO = "";
                else
                {
                    m_HOST_NO = value;
                }
            }
        }
        private String m_HOST_PORT;
        /// <summary>
        /// TCP/IP host port number used to communication
        /// between POS server and Host
        /// </summary>
        /// <returns>
        /// </returns>
        public String HOST_PORT
        {
            get
            {
                return m_HOST_PORT;
            }
            set
            {
                if (value == null)
                    m_HOST_PORT = "";
                else
                {
                    m_HOST_PORT = value;
                }
            }
        }
        private String m_RESP_CODE;
        /// <summary>
        /// last transaction response code received from host
        /// </summary>
        /// <returns>
        /// </returns>
        public String RESP_CODE
        {
            get
            {
                return m_RESP_CODE;
            }
            set
            {
                if (value == null)
                    m_RESP_CODE = "";
                else
                {
                    m_RESP_CODE = value;
                }
            }
        }
        private String m_SOURCE;
        /// <summary>
        /// assigned source indicator used to identify the POS workstation,
        /// in a Payment Server environment
        /// </summary>
        /// <returns>
        /// </returns>
        public String SOURCE
        {
            get
            {
                return m_SOURCE;
            }
            set
            {
                if (value == null)
                    m_SOURCE = "";
                else
                {
                    m_SOURCE = value;
                }
            }
        }
        private String m_TXN_CODE_AUTH;
        /// <summary>
        /// assigned transaction code for Authorizations
        /// </summary>
        /// <returns>
        /// </returns>
        public String TXN_CODE_AUTH
        {
            get
            {
                return m_TXN_CODE_AUTH;
            }
            set
            {
                if (value == null)
                    m_TXN_CODE_AUTH = "";
                else
                {
                    m_TXN_CODE_AUTH = value;
                }
            }
        }
        private String m_TXN_CODE_SETTLE_HEADER;
        /// <summary>
        /// assigned transaction code for open batches header
        /// </summary>
        /// <returns>
        /// </returns>
        public String TXN_CODE_SETTLE_HEADER
        {
            get
            {
                return m_TXN_CODE_SETTLE_HEADER;
            }
            set
            {
                if (value == null)
                    m_TXN_CODE_SETTLE_HEADER = "";
                else
                {
                    m_TXN_CODE_SETTLE_HEADER = value;
                }
            }
        }
        private String m_TXN_CODE_SETTLE_PARAM;
        /// <summary>
        /// assigned transaction code for detail records of open batches
        /// </summary>
        /// <returns>
        /// </returns>
        public String TXN_CODE_SETTLE_PARAM
        {
            get
            {
                return m_TXN_CODE_SETTLE_PARAM;
            }
            set
            {
                if (value == null)
                    m_TXN_CODE_SETTLE_PARAM = "";
                else
                {
                    m_TXN_CODE_SETTLE_PARAM = value;
                }
            }
        }
        private String m_TXN_CODE_SETTLE_TRAILER;
        /// <summary>
        /// assigned transaction code for trailer of open batches
        /// </summary>
        /// <returns>
        /// </returns>
        public String TXN_CODE_SETTLE_TRAILER
        {
            get
            {
                return m_TXN_CODE_SETTLE_TRAILER;
            }
            set
            {
                if (value == null)
                    m_TXN_CODE_SETTLE_TRAILER = "";
                else
                {
                    m_TXN_CODE_SETTLE_TRAILER = value;
                }
            }
        }
        private String m_TXN_CODE_SETTLE_REFUND;
        /// <summary>
        /// assigned transaction code for detail refund of open batches
        /// </summary>
        /// <returns>
        /// </returns>
        public String TXN_CODE_SETTLE_REFUND
        {
            get
            {
                return m_TXN_CODE_SETTLE_REFUND;
            }
            set
            {
                if (value == null)
                    m_TXN_CODE_SETTLE_REFUND = "";
                else
                {
                    m_TXN_CODE_SETTLE_REFUND = value;
                }
            }
        }
        private String m_TXN_TYPE_REQUEST;
        /// <summary>
        /// assigned type of transaction (i.e, "01", "02" ... "16")
        /// </summary>
        /// <returns>
        /// </returns>
        public String TXN_TYPE_REQUEST
        {
            get
            {
                return m_TXN_TYPE_REQUEST;
            }
            set
            {
                if (value == null)
                    m_TXN_TYPE_REQUEST = "";
                else
                {
                    m_TXN_TYPE_REQUEST = value;
                }
            }
        }
        private String m_TYPE_ID;
        /// <summary>
        /// assigned terminal identifier   
        /// </summary>
        /// <returns>
        /// </returns>
        public String TYPE_ID
        {
            get
            {
                return m_TYPE_ID;
            }
            set
            {
                if (value == null)
                    m_TYPE_ID = "";
                else
                {
                    m_TYPE_ID = value;
                }
            }
        }
        private String m_VERSION;
        /// <summary>
        /// Payment Server version identifier
        /// </summary>
        /// <returns>
        /// </returns>
        public String VERSION
        {
            get
            {
                return m_VERSION;
            }
            set
            {
                if (value == null)
                    m_VERSION = "";
                else
                {
                    m_VERSION = value;
                }
            }
        }
        private String m_TXN_PURCH_CREDIT;
        /// <summary>
        /// transaction code of purchase credit used if merchant
        /// has pre-determined a fixed amount for purchase with cashback
        /// </summary>
        /// <returns>
        /// </returns>
        public String TXN_PURCH_CREDIT
        {
            get
            {
                return m_TXN_PURCH_CREDIT;
            }
            set
            {
                if (value == null)
                    m_TXN_PURCH_CREDIT = "";
                else
                {
                    m_TXN_PURCH_CREDIT = value;
                }
            }
        }
        /// <summary>
        /// Any int is stored as given, with no check against existing merchant records.
        /// </summary>
        private int m_MERCH_REC;
        public int MERCH_REC
        {
            get
            {
                return m_MERCH_REC;
            }
            set
            {
                m_MERCH_REC = value;
            }
        }
        private String m_PROXY_HOST;
        /// <summary>
        /// Proxy Gateway Server's host name
        /// </summary>
        /// <returns>
        /// </returns>
        public String PROXY_HOST
        {
            get
            {
                return m_PROXY_HOST;
            }
            set
            {
                if (value == null)
                    m_PROXY_HOST = "";
                else
                {
                    m_PROXY_HOST = value;
                }
            }
        }
        private String m_PROXY_PORT;
        /// <summary>
        /// assigned Gateway Server's port number
        /// </summary>
        /// <returns>
        /// </returns>
        public String PROXY_PORT
        {
            get
            {
                return m_PROXY_PORT;
            }
            set
            {
                if (value == null)
                    m_PROXY_PORT = "";
                else
                {
                    m_PROXY_PORT = value;
                }
            }
        }
        private String m_REMOTE_HOST_1;
        /// <summary>
        /// Host's Primary host name
        /// </summary>
        /// <returns>
        /// </returns>
        public String REMOTE_HOST_1
        {
            get
            {
                return m_REMOTE_HOST_1;
            }
            set
            {
                if (value == null)
                    m_REMOTE_HOST_1 = "";
                else
                {
                    m_REMOTE_HOST_1 = value;
                }
            }
        }
        private String m_REMOTE_HOST_2;
        /// <summary>
        /// Host's secondary host name
        /// </summary>
        /// <returns>
        /// </returns>
        public String REMOTE_HOST_2
        {
            get
            {
                return m_REMOTE_HOST_2;
            }
            set
            {
                if (value == null)
                    m_REMOTE_HOST_2 = "";
                else
                {
                    m_REMOTE_HOST_2 = value;
                }
            }
        }
        private String m_REMOTE_PORT;
        /// <summary>
        /// Host's port number
        /// </summary>
        public String REMOTE_PORT
        {
            get
            {
                return m_REMOTE_PORT;
            }
            set
            {
                if (value == null)
                    m_REMOTE_PORT = "";
                else
                {
                    m_REMOTE_PORT = value;
                }
            }
        }
        private String m_REMOTE_URL;
        /// <summary>
        /// https url used to route through https to remote host
        /// </summary>
        public String REMOTE_URL
        {
            get
            {
                return m_REMOTE_URL;
            }
            set
            {
                if (value == null)
                    m_REMOTE_URL = "";
                else
                {
                    m_REMOTE_URL = value;
                }
            }
        }
        private bool m_HTTP_ENABLED;
        /// <summary>
        /// indicates if HTTP process is available
        /// </summary>
        /// <returns>
        /// </returns>
        public bool HTTP_ENABLED
        {
            get
            {
                return m_HTTP_ENABLED;
            }
            set
            {
                if (value)
                    m_HTTP_ENABLED = true;
                else
                    m_HTTP_ENABLED = false;
            }
        }
        private bool m_HTTP_PRIMARY;
        public bool HTTP_PRIMARY
        {
            get
            {
                return m_HTTP_PRIMARY;
            }
            set
            {
                if (value)
                    m_HTTP_PRIMARY = true;
                else
                    m_HTTP_PRIMARY = false;
            }
        }
        private bool m_DIALUP_ENABLED;
        /// <summary>
        /// indicates if Dial up has been enabled by user
        /// </summary>
        public bool DIALUP_ENABLED
        {
            get
            {
                return m_DIALUP_ENABLED;
            }
            set
            {
                if (value)
                    m_DIALUP_ENABLED = true;
                else
                    m_DIALUP_ENABLED = false;
            }
        }
        private DialUpSettings m_DIALUP_SETTINGS;
        /// <summary>
        /// contains dial up settings information
        /// </summary>
        public DialUpSettings DIALUP_SETTINGS
        {
            get
            {
                return m_DIALUP_SETTINGS;
            }
            set
            {
                // Assigning null installs a fresh DialUpSettings. Its numbers read 0 and its
                // strings null until set, not the defaults its setters apply.
                if (value == null)
                    m_DIALUP_SETTINGS = new DialUpSettings();
                else
                {
                    m_DIALUP_SETTINGS = value;
                }
            }
        }
        // no methods
    }
    /// <summary>
    /// Holds dial-up parameters. Each numeric setter treats 0 as use the default: STOPBITS 1,
    /// DATABITS 7, BAUD_1 2400, BAUD_2 1200, DATA_TIMEOUT 10000, CARRIER_TIMEOUT 1200,
    /// DIAL_ATTEMPTS 2. The empty constructor applies none of these, so a new instance reads 0 and
    /// null until each property is assigned.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DialUpSettings
    {
        public DialUpSettings()
        {
        }
        private String m_PHONE_NUMBER_1;
        public String PHONE_NUMBER_1
        {
            get
            {
                return m_PHONE_NUMBER_1;
            }
            set
            {
                if (value == null)
                    m_PHONE_NUMBER_1 = "";
                else
                {
                    m_PHONE_NUMBER_1 = value;
                }
            }
        }
        private String m_PHONE_NUMBER_2;
        public String PHONE_NUMBER_2
        {
            get
            {
                return m_PHONE_NUMBER_2;
            }
            set
            {
                if (value == null)
                    m_PHONE_NUMBER_2 = "";
                else
                {
                    m_PHONE_NUMBER_2 = value;
                }
            }
        }
        private String m_PHONE_NUMBER_3;
        public String PHONE_NUMBER_3
        {
            get
            {
                return m_PHONE_NUMBER_3;
            }
            set
            {
                if (value == null)
                    m_PHONE_NUMBER_3 = "";
                else
                {
                    m_PHONE_NUMBER_3 = value;
                }
            }
        }
        private String m_PARITY;
        public String PARITY
        {
            get
            {
                return m_PARITY;
            }
            set
            {
                // Unlike the other string setters, null becomes "even" rather than "". An empty
                // string is stored as is.
                if (value == null)
                    m_PARITY = "even";
                else
                {
                    m_PARITY = value;
                }
            }
        }
        private int m_STOPBITS;
        public int STOPBITS
        {
            get
            {
                return m_STOPBITS;
            }
            set
            {
                // Only exactly 0 is replaced. Negative values such as -1 are stored unchanged,
                // here and in the other numeric setters.
                if (value == 0)
                    m_STOPBITS = 1;
                else
                {
                    m_STOPBITS = value;
                }
            }
        }
        private int m_DATABITS;
        public int DATABITS
        {
            get
            {
                return m_DATABITS;
            }
            set
            {
                if (value == 0)
                    m_DATABITS = 7;
                else
                {
                    m_DATABITS = value;
                }
            }
        }
        private int m_BAUD_1;
        public int BAUD_1
        {
            get
            {
                return m_BAUD_1;
            }
            set
            {
                if (value == 0)
                    m_BAUD_1 = 2400;
                else
                {
                    m_BAUD_1 = value;
                }
            }
        }
        private int m_BAUD_2;
        public int BAUD_2
        {
            get
            {
                return m_BAUD_2;
            }
            set
            {
                if (value == 0)
                    m_BAUD_2 = 1200;
                else
                {
                    m_BAUD_2 = value;
                }
            }
        }
        private int m_DATA_TIMEOUT;
        public int DATA_TIMEOUT
        {
            get
            {
                return m_DATA_TIMEOUT;
            }
            set
            {
                // 0 maps to 10000 here, while CARRIER_TIMEOUT maps 0 to 1200, so the two timeouts
                // have different fallbacks.
                if (value == 0)
                    m_DATA_TIMEOUT = 10000;
                else
                {
                    m_DATA_TIMEOUT = value;
                }
            }
        }
        private int m_CARRIER_TIMEOUT;
        public int CARRIER_TIMEOUT
        {
            get
            {
                return m_CARRIER_TIMEOUT;
            }
            set
            {
                if (value == 0)
                    m_CARRIER_TIMEOUT = 1200;
                else
                {
                    m_CARRIER_TIMEOUT = value;
                }
            }
        }
        private int m_DIAL_ATTEMPTS;
        public int DIAL_ATTEMPTS
        {
            get
            {
                return m_DIAL_ATTEMPTS;
            }
            set
            {
                // Assigning 0 stores 2, so zero dial attempts cannot be recorded through this
                // property.
                if (value == 0)
                    m_DIAL_ATTEMPTS = 2;
                else
                {
                    m_DIAL_ATTEMPTS = value;
                }
            }
        }
    }
    /// <summary>
    /// Holds one location row. The two int ids store any value, and the string setters turn null
    /// into "" as in Settings.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    /// <summary>
    /// The location class is the structure representing the Locations Table
    /// </summary>
    /// <remarks>this is a view only class, so methods are not required</remarks>
    public class MerchLocation
    {
        public MerchLocation()
        {

        }
        private int m_LOCATION_ID;
        public int LOCATION_ID
        {
            get
            {
                return m_LOCATION_ID;
            }
            set
            {
                m_LOCATION_ID = value;
            }
        }
        private int m_MERCH_RECNO;
        public int MERCH_RECNO
        {
            get
            {
                return m_MERCH_RECNO;
            }
            set
            {
                m_MERCH_RECNO = value;
            }
        }
        private String m_LOCATION;
        public String LOCATION
        {
            get
            {
                return m_LOCATION;
            }
            set
            {
                if (value == null)
                    m_LOCATION = "";
                else
                {
                    m_LOCATION = value;
                }
            }
        }
        private String m_ADDRESS;
        public String ADDRESS
        {
            get
            {
                return m_ADDRESS;
            }
            set
            {
                if (value == null)
                    m_ADDRESS = "";
                else
                {
                    m_ADDRESS = value;
                }
            }
        }
        private String m_CITY;
        public String CITY
        {
            get
            {
                return m_CITY;
            }
            set
            {
                if (value == null)
                    m_CITY = "";
                else
                {
                    m_CITY = value;
                }
            }
        }
        private String m_STATE;
        public String STATE
        {
            get
            {
                return m_STATE;
            }
            set
            {
                if (value == null)
                    m_STATE = "";
                else
                {
                    m_STATE = value;
                }
            }
        }
        private String m_ZIP;
        public String ZIP
        {
            get
            {
                return m_ZIP;
            }
            set
            {
                if (value == null)
                    m_ZIP = "";
                else
                {
                    m_ZIP = value;
                }
            }
        }
        private String m_PHONE;
        public String PHONE
        {
            get
            {
                return m_PHONE;
            }
            set
            {
                if (value == null)
                    m_PHONE = "";
                else
                {
                    m_PHONE = value;
                }
            }
        }
        private String m_EMAIL;
        public String EMAIL
        {
            get
            {
                return m_EMAIL;
            }
            set
            {
                if (value == null)
                    m_EMAIL = "";
                else
                {
                    m_EMAIL = value;
                }
            }
        }
    }
    /// <summary>
    /// Merchant identity record exposed to COM. MERCH_RECNO is stored as given. The four string
    /// properties read null until first set and never null afterwards.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MerchInfo
    {
        public MerchInfo()
        {
        }
        private int m_MERCH_RECNO;
        public int MERCH_RECNO
        {
            get
            {
                return m_MERCH_RECNO;
            }
            set
            {
                m_MERCH_RECNO = value;
            }
        }
        private String m_MERCH_NO;
        public String MERCH_NO
        {
            get
            {
                return m_MERCH_NO;
            }
            set
            {
                if (value == null)
                    m_MERCH_NO = "";
                else
                {
                    m_MERCH_NO = value;
                }
            }
        }
        private String m_CLIENT_NUM;
        public String CLIENT_NUM
        {
            get
            {
                return m_CLIENT_NUM;
            }
            set
            {
                if (value == null)
                    m_CLIENT_NUM = "";
                else
                {
                    m_CLIENT_NUM = value;
                }
            }
        }
        private String m_MERCH_DESCR;
        public String MERCH_DESCR
        {
            get
            {
                return m_MERCH_DESCR;
            }
            set
            {
                if (value == null)
                    m_MERCH_DESCR = "";
                else
                {
                    m_MERCH_DESCR = value;
                }
            }
        }
        private String m_REGKEY;
        public String REGKEY
        {
            get
            {
                return m_REGKEY;
            }
            set
            {
                if (value == null)
                    m_REGKEY = "";
                else
                {
                    m_REGKEY = value;
                }
            }
        }
    }
    /// <summary>
    /// Wraps a MerchInfo together with credential and terminal strings. MERCH_INFO is created in
    /// the constructor, and its setter replaces null with a new empty MerchInfo, so it is never
    /// null. The string properties read null until first set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    /// <summary>
    /// A MerchSettings class is the structure to represent the Merchant Settings Table
    /// </summary>
    /// <remarks>
    /// This class has no methods
    /// </remarks>
    public class MerchSettings
    {
        public MerchSettings()
        {
            MERCH_INFO = new MerchInfo();
        }
        private MerchInfo m_MERCH_INFO;
        public MerchInfo MERCH_INFO
        {
            get
            {
                return m_MERCH_INFO;
            }
            set
            {
                if (value == null)
                    m_MERCH_INFO = new MerchInfo();
                else
                {
                    m_MERCH_INFO = value;
                }
            }
        }
        private String m_USERNAME;
        public String USERNAME
        {
            get
            {
                return m_USERNAME;
            }
            set
            {
                if (value == null)
                    m_USERNAME = "";
                else
                {
                    m_USERNAME = value;
                }
            }
        }
        private String m_PASSWORD;
        public String PASSWORD
        {
            get
            {
                return m_PASSWORD;
            }
            set
            {
                if (value == null)
                    m_PASSWORD = "";
                else
                {
                    m_PASSWORD = value;
                }
            }
        }
        private String m_INDUSTRY_CODE;
        public String INDUSTRY_CODE
        {
            get
            {
                return m_INDUSTRY_CODE;
            }
            set
            {
                if (value == null)
                    m_INDUSTRY_CODE = "";
                else
                {
                    m_INDUSTRY_CODE = value;
                }
            }
        }
        private String m_TERMINAL_ID;
        public String TERMINAL_ID
        {
            get
            {
                return m_TERMINAL_ID;
            }
            set
            {
                if (value == null)
                    m_TERMINAL_ID = "";
                else
                {
                    m_TERMINAL_ID = value;
                }
            }
        }
    }
}
