/*
 * Changes status values on consent and transaction records and reads due payments, consent
 * listings and card totals. Writes build an UPDATE statement and pass it to recordChange, and a
 * write counts as done only when that call returns "OK". Reads build a SELECT and, depending on
 * isODBC, run it through the ODBC layer or the SQL Server layer, copying each row into a
 * caller-supplied array and returning the row count. Table and column names come from the DTR,
 * DCO, DPL, DAC, DSC and DSD name holders, and sqlEscape is applied to the string values placed in
 * the SQL text.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace ValviVex
{
    public partial class dbAccess
    {        
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'Brien becomes O''Brien. A null input comes back as null, and concatenating null into a
        /// string adds nothing, so the literal becomes ''.
        /// </summary>
        private static string sqlEscape(string value)
        {
            if (value == null)
                return (value);
            return (value.Replace("'", "''"));
        }
        /// <summary>
        /// Stamps the consent with the new status, today's date and the given user, then saves it
        /// through updateConsent. The passed object keeps these changes even when the save fails.
        /// Returns true only when updateConsent returns "OK".
        /// </summary>
        public bool statusConsent(EP_Consent cnst, string stat, string user)
        {
            bool ret = false;
            try
            {
                cnst.Status = stat;
                cnst.DateLastChanged = DateTime.Today;
                cnst.LastChangedBy = user;
                if (updateConsent(cnst).Equals("OK"))
                    ret = true;
                else
                    ret = false;
            }
            catch (SystemException e)
            {
                // Only SystemException-derived errors are caught here; other exception types pass
                // to the caller.
                ret = false;
            }
            return (ret);
        }
        /// <summary>
        /// Sets the status on every transaction row that has the given batch number, so one call
        /// may change many rows or none.
        /// </summary>
        public bool statusTransactions(string batchno, string stat)
        {
            bool ret = false;
            try
            {
                string sql;
                sql = "UPDATE [" + DTR.TABLE + "]" +
                    " SET [" + DTR.STATUS + "] = '" + sqlEscape(stat) + "'" +
                    " WHERE [" + DTR.BATCH_NO + "] = '" + sqlEscape(batchno) + "'";
                // recordChange runs the statement, and any reply other than "OK" leaves the result
                // false.
                string flag = recordChange(sql);
                if (flag.Equals("OK"))
                    ret = true;
            }
            catch (SystemException e)
            {
                ret = false;
            }
            return (ret);
        }
        /// <summary>
        /// Overload keyed on the single record number, so at most the rows with that RECNO change;
        /// recno is an int and goes into the SQL unquoted.
        /// </summary>
        public bool statusTransactions(int recno, string stat)
        {
            bool ret = false;
            try
            {
                string sql;
                sql = "UPDATE [" + DTR.TABLE + "]" +
                    " SET [" + DTR.STATUS + "] = '" + sqlEscape(stat) + "'" +
                    " WHERE [" + DTR.RECNO + "] = " + recno;
                string flag = recordChange(sql);
                ret = (flag.Equals("OK"));
            }
            catch (SystemException e)
            {
                ret = false;
            }
            return (ret);
        }
        /// <summary>
        /// Moves all of one merchant's transactions from oldstat to newstat in a single statement.
        /// Rows with any other status, or belonging to another merchant, are left as they are.
        /// </summary>
        public bool statusACHTransactions(string oldstat, string newstat, int merchrec)
        {
            bool ret = false;
            try
            {
                string sql;
                sql = "UPDATE [" + DTR.TABLE + "]" +
                    " SET [" + DTR.STATUS + "] = '" + sqlEscape(newstat) + "'" +
                    " WHERE [" + DTR.STATUS + "] = '" + sqlEscape(oldstat) + "'" +
                    " AND [" + DTR.MERCH_REC + "] = " + merchrec;
                string flag = recordChange(sql);
                ret = (flag.Equals("OK"));
            }
            catch (SystemException e)
            {
                ret = false;
            }
            return (ret);
        }
        /// <summary>
        /// Marks the row with status ACHDELETED instead of removing it, so the record stays in the
        /// table and can still be queried by that status.
        /// </summary>
        public bool deleteACHTransaction(int recno)
        {
            bool ret = false;
            try
            {
                string sql;
                sql = "UPDATE [" + DTR.TABLE + "]" +
                    " SET [" + DTR.STATUS + "] = 'ACHDELETED'" +
                    " WHERE [" + DTR.RECNO + "] = " + recno;
                string flag = recordChange(sql);
                ret = (flag.Equals("OK"));
            }
            catch (SystemException e)
            {
                ret = false;
            }
            return (ret);
        }
        /// <summary>
        /// Returns the next payment date after dt for a period code from 1 to 8. Any other code
        /// returns dt unchanged. AddMonths clamps to the month end, so monthly from Jan 31 gives
        /// the last day of February.
        /// </summary>
        private DateTime getPaymentDate(int period, DateTime dt)
        {
            DateTime retDate;
            switch (period)
            {
                case 1:
                    retDate = dt.AddDays(7);           // Weekly
                    break;
                case 2:
                    retDate = dt.AddDays(14);           // Bi-Weekly
                    break;
                case 3:
                    // Semi-monthly steps 14 days in February and 15 otherwise; for example Feb 1
                    // gives Feb 15 and Mar 1 gives Mar 16.
                    if (dt.Month == 2)                  // SemiMonthly
                        retDate = dt.AddDays(14);
                    else
                        retDate = dt.AddDays(15);
                    break;
                case 4:
                    retDate = dt.AddMonths(1);          // Monthly
                    break;
                case 5:
                    retDate = dt.AddMonths(2);          // BiMonthly
                    break;
                case 6:
                    retDate = dt.AddMonths(3);          // Quarterly
                    break;
                case 7:
                    retDate = dt.AddMonths(6);          // Semiannually
                    break;
                case 8:
                    retDate = dt.AddYears(1);           // Annually
                    break;
                default:
                    retDate = dt;                       // One Time or other
                    break;
            }
            return (retDate);
        }
        /// <summary>
        /// Asks getGardaTro_s for records with the given status over the 100 days up to today. It
        /// passes empty strings for the five text filters and false for both flags, and results
        /// come back through eps.
        /// </summary>
        public void getGardaTroByStatus_s(string stat, ref string[,] eps)
        {
            EP_GardaTro[] ep = new EP_GardaTro[100];
            DateTime dt = DateTime.Today.AddDays(-100);
            DateTime tdt = DateTime.Today;
            getGardaTro_s(dt, tdt, "", "", "", "", "", stat, false, false, ref eps);
        }
        /// <summary>
        /// Lists consents with the given status, adding the consent person's name and the name of
        /// the linked card holder (P2) whose account row exists. Returns the number of rows read
        /// into ep.
        /// </summary>
        public int getGardaTro(string stat, EP_GardaTro[] ep)
        {
            string sql;
            int numrec;

            // The chain of joins goes from consent to person, from that person's CARD_HOLDER value
            // to a second person row P2, and from P2's account to the account table. Only P2 rows
            // whose own CARD_HOLDER is 0 are kept. DISTINCT drops duplicate rows. The selected
            // column positions 0 to 14 are the indexes read below.
            sql = "SELECT DISTINCT [" + DPL.TABLE + "].[" + DPL.FIRST_NAME + "], [" + DPL.TABLE + "].[" + DPL.LAST_NAME + "]" +
                ", [" + DCO.TABLE + "].[" + DCO.REFERENCE_ID + "], [" + DCO.TABLE + "].[" + DCO.CONSENT_TYPE + "], [" + DCO.TABLE + "].[" + DCO.STATUS + "]" +
                ", [" + DCO.TABLE + "].[" + DCO.START_DATE + "], [" + DCO.TABLE + "].[" + DCO.END_DATE + "], [" + DCO.TABLE + "].[" + DCO.TOTAL_AMOUNT + "]" +
                ", [" + DCO.TABLE + "].[" + DCO.DAYS + "], [" + DCO.TABLE + "].[" + DCO.NO_PAYMENTS + "], [P2].[" + DPL.FIRST_NAME + "], [P2].[" + DPL.LAST_NAME + "]" +
                ", [" + DCO.TABLE + "].[" + DCO.SERVICE_DESC + "], [" + DCO.TABLE + "].[" + DCO.CONSENTID + "], [" + DCO.TABLE + "].[" + DCO.MAX_AMOUNT + "]"+
                " FROM (("+DCO.TABLE+" INNER JOIN " + DPL.TABLE+" ON [" + DCO.TABLE + "].[" + DCO.PERSONID + "]" +
                " = [" + DPL.TABLE + "].[" + DPL.PERSONID + "])" +
                " INNER JOIN " + DPL.TABLE + " AS P2 ON [" + DPL.TABLE + "].[" + DPL.CARD_HOLDER + "]" +
                " = [P2].[" + DPL.PERSONID + "])" +
                " INNER JOIN " + DAC.TABLE + " ON P2.[" + DPL.ACCOUNTID + "]" +
                " = [" + DAC.TABLE + "].[" + DAC.ACCOUNTID + "]" +
                " WHERE P2.[" + DPL.CARD_HOLDER + "] = 0 AND [" + DCO.TABLE + "].[" + DCO.STATUS + "] = '" + sqlEscape(stat) + "'";
            numrec = 0;
            if (isODBC)
            {
                OdbcConnection dbconn = new OdbcConnection();
                dbODBCLayer db = new dbODBCLayer();
                OdbcDataReader dbreader;
                dbreader = db.readData(sql, dbconn, connstr);
                if (dbreader.HasRows)
                {
                    int count = 0;
                    while (dbreader.Read())
                    {
                        // Array.Resize replaces the parameter's reference with a new array one
                        // element longer. On null or full input, each extra row therefore causes
                        // its own copy.
                        if (ep == null || count >= ep.Length)
                            Array.Resize(ref ep, count + 1);
                        ep[count] = new EP_GardaTro();
                        ep[count].FirstName = dbreader.GetString(0).Trim();
                        ep[count].LastName = dbreader.GetString(1).Trim();
                        ep[count].ReferenceID = dbreader.GetString(2).Trim();
                        ep[count].ConsentType = dbreader.GetString(3).Trim();
                        ep[count].Status = dbreader.GetString(4).Trim();
                        // Both dates are read as strings and parsed by Convert.ToDateTime, so the
                        // column text must be in a date form the current culture accepts.
                        ep[count].StartDate = Convert.ToDateTime(dbreader.GetString(5));
                        ep[count].EndDate = Convert.ToDateTime(dbreader.GetString(6));
                        // Consent types O and A take their amount from column 14 (MAX_AMOUNT), and
                        // all other types take it from column 7 (TOTAL_AMOUNT). This path needs an
                        // exact match.
                        if (ep[count].ConsentType.Equals("O") || ep[count].ConsentType.Equals("A"))
                            ep[count].TotalAmount = Convert.ToSingle(dbreader.GetValue(14));
                        else
                            ep[count].TotalAmount = Convert.ToSingle(dbreader.GetValue(7));
                        ep[count].Days = Convert.ToInt32(dbreader.GetValue(8));
                        ep[count].NoPayments = Convert.ToInt32(dbreader.GetValue(9));
                        ep[count].AcctFirstName = dbreader.GetString(10).Trim();
                        ep[count].AcctLastName = dbreader.GetString(11).Trim();
                        ep[count].ServiceDesc = dbreader.GetString(12).Trim();
                        ep[count].ConsentID = dbreader.GetInt32(13);
                        count++;
                    }
                    numrec = count;
                }
                else
                {
                    numrec = 0;
                }
                // The reader is closed before the connection.
                dbreader.Close();
                dbconn.Close();
            }
            else
            {
                SqlConnection dbconn = new SqlConnection();
                dbSqlLayer db = new dbSqlLayer();
                SqlDataReader dbreader;
                dbreader = db.readData(sql, dbconn, connstr);
                if (dbreader.HasRows)
                {
                    int count = 0;
                    while (dbreader.Read())
                    {
                        if (ep == null || count >= ep.Length)
                            Array.Resize(ref ep, count + 1);
                        ep[count] = new EP_GardaTro();
                        ep[count].FirstName = dbreader.GetString(0).Trim();
                        ep[count].LastName = dbreader.GetString(1).Trim();
                        ep[count].ReferenceID = dbreader.GetString(2).Trim();
                        ep[count].ConsentType = dbreader.GetString(3).Trim();
                        ep[count].Status = dbreader.GetString(4).Trim();
                        ep[count].StartDate = Convert.ToDateTime(dbreader.GetString(5));
                        ep[count].EndDate = Convert.ToDateTime(dbreader.GetString(6));
                        // The SQL Server path tests with StartsWith, so any type beginning with O
                        // or A also uses column 14. It reads the amounts as strings before
                        // converting them.
                        if (ep[count].ConsentType.StartsWith("O") || ep[count].ConsentType.StartsWith("A"))
                            ep[count].TotalAmount = Convert.ToSingle(dbreader.GetString(14));
                        else
                            ep[count].TotalAmount = Convert.ToSingle(dbreader.GetString(7));
                        ep[count].Days = Convert.ToInt32(dbreader.GetValue(8));
                        ep[count].NoPayments = Convert.ToInt32(dbreader.GetValue(9));
                        ep[count].AcctFirstName = dbreader.GetString(10).Trim();
                        ep[count].AcctLastName = dbreader.GetString(11).Trim();
                        ep[count].ServiceDesc = dbreader.GetString(12).Trim();
                        ep[count].ConsentID = dbreader.GetInt32(13);

                        count++;
                    }
                    numrec = count;
                }
                else
                {
                    numrec = 0;
                }
                dbreader.Close();
                dbconn.Close();
            };
            return (numrec);
        }
        /// <summary>
        /// Collects the schedule record numbers for one merchant that are due on or before dt, have
        /// schedule status stat and belong to a consent whose status is A. schedrec is not resized,
        /// so it must have room for every matching row.
        /// </summary>
        public int getScheduleDue(int merchrec, DateTime dt, string stat, int[] schedrec)
        {
            string sql;
            int numrec;

            sql = "SELECT [" + DSC.TABLE + "].[" + DSC.SCHEDRECNO + "]" +
               " FROM " + DSC.TABLE + " INNER JOIN " + DCO.TABLE +
               " ON [" + DSC.TABLE + "].[" + DSC.CONSENTID + "] = [" + DCO.TABLE + "].[" + DCO.CONSENTID + "]" +
               " WHERE [" + DSC.TABLE + "].[" + DSC.MERCHREC + "] = " + merchrec;
            // Access needs #...# around date literals, while other databases get a quoted string.
            // Both use dt's default string form.
            if ( isACCESS)
                sql = sql + " AND [" + DSC.TABLE + "].[" + DSC.SCHEDULE_DATE + "] <= #" + dt + "#";
            else
                sql = sql + " AND [" + DSC.TABLE + "].[" + DSC.SCHEDULE_DATE + "] <= '" + dt + "'";
            sql = sql + " AND [" + DSC.TABLE + "].[" + DSC.STATUS + "] = '" + sqlEscape(stat) + "' AND [" + DCO.TABLE + "].[" + DCO.STATUS + "] = 'A'";
            numrec = 0;
            if (isODBC)
            {
                OdbcConnection dbconn = new OdbcConnection();
                dbODBCLayer db = new dbODBCLayer();
                OdbcDataReader dbreader;
                dbreader = db.readData(sql, dbconn, connstr);
                if (dbreader.HasRows)
                {
                    int count = 0;
                    while (dbreader.Read())
                    {
                        // Each row's single column is the schedule record number, stored in row
                        // order.
                        schedrec[count] = dbreader.GetInt32(0);
                        count++;
                    }
                    numrec = count;
                }
                else
                {
                    numrec = 0;
                }
                dbreader.Close();
                dbconn.Close();
            }
            else
            {
                SqlConnection dbconn = new SqlConnection();
                dbSqlLayer db = new dbSqlLayer();
                SqlDataReader dbreader;
                dbreader = db.readData(sql, dbconn, connstr);
                if (dbreader.HasRows)
                {
                    int count = 0;
                    while (dbreader.Read())
                    {
                        schedrec[count] = dbreader.GetInt32(0);
                        count++;
                    }
                    numrec = count;
                }
                else
                {
                    numrec = 0;
                }
                dbreader.Close();
                dbconn.Close();
            };
            return (numrec);
        }
        /// <summary>
        /// Like the overload above, but it fills full ScheduledDue entries and also filters on
        /// consent type and on a P2 card holder whose CARD_HOLDER is 0. schedrec must already be
        /// large enough, because entries are written by index.
        /// </summary>
        public int getScheduleDue(int merchrec, DateTime dt, string typ, string stat, lanlarix.ScheduledDue[] schedrec)
        {
            string sql;
            int numrec;

            sql = "SELECT [" + DSC.TABLE + "].[" + DSC.SCHEDULE_DATE + "], [" + DSC.TABLE + "].[" + DSC.PAYMENT_NO + "]" +
                ", [" + DSC.TABLE + "].[" + DSC.AMOUNT + "], [" + DSC.TABLE + "].[" + DSC.STATUS + "], [" + DSC.TABLE + "].[" + DSC.SCHEDRECNO + "]" +
                ", [" + DAC.TABLE + "].[" + DAC.ACCT_NO + "], [" + DCO.TABLE + "].[" + DCO.REFERENCE_ID + "], [" + DPL.TABLE + "].[" + DPL.FIRST_NAME + "]" +
                ", [" + DPL.TABLE + "].[" + DPL.LAST_NAME + "]" +
                ", P2.[" + DPL.FIRST_NAME + "], P2.[" + DPL.LAST_NAME + "]" +
                " FROM ((("+DCO.TABLE+" INNER JOIN " + DSC.TABLE + " ON [" + DCO.TABLE + "].[" + DCO.CONSENTID + "] = [" + DSC.TABLE + "].[" + DSC.CONSENTID + "])" +
                " INNER JOIN " + DPL.TABLE + " ON [" + DCO.TABLE + "].[" + DCO.PERSONID + "] = [" + DPL.TABLE + "].[" + DPL.PERSONID + "])" +
                " INNER JOIN " + DPL.TABLE + " AS P2 ON [" + DPL.TABLE + "].[" + DPL.CARD_HOLDER + "] = [P2].[" + DPL.PERSONID + "])" +
                " INNER JOIN " + DAC.TABLE + " ON P2.[" + DPL.ACCOUNTID + "] = [" + DAC.TABLE + "].[" + DAC.ACCOUNTID + "]"; 
            if ( isACCESS)
                sql = sql + " WHERE [" + DSC.TABLE + "].[" + DSC.SCHEDULE_DATE + "] <= #" + dt + "#";
            else
                sql = sql + " WHERE [" + DSC.TABLE + "].[" + DSC.SCHEDULE_DATE + "] <= '" + dt + "'";
            // typ is matched with LIKE, so a pattern such as a trailing % selects every consent
            // type with that prefix, while a plain value matches exactly.
            sql = sql + " AND [" + DSC.TABLE + "].[" + DSC.STATUS + "] = '" + sqlEscape(stat) + "' " +
                "  AND [" + DCO.TABLE + "].[" + DCO.STATUS + "] = 'A' " +
                "  AND [" + DCO.TABLE + "].[" + DCO.CONSENT_TYPE + "] LIKE '" + sqlEscape(typ) + "'" +
                "  AND [P2].[" + DPL.CARD_HOLDER + "] = 0 AND [" + DSC.TABLE + "].[" + DSC.MERCHREC + "] = " + merchrec;
            numrec = 0;
            if (isODBC)
            {
                OdbcConnection dbconn = new OdbcConnection();
                dbODBCLayer db = new dbODBCLayer();
                OdbcDataReader dbreader;
                dbreader = db.readData(sql, dbconn, connstr);
                // When the layer returns no reader, the method reports zero rows before touching
                // the result.
                if (dbreader == null) return (0);
                if (dbreader.HasRows)
                {
                    int count = 0;
                    while (dbreader.Read())
                    {
                        schedrec[count] = new lanlarix.ScheduledDue();
                        // The ODBC path parses the date and amount from their string forms, while
                        // the SQL Server path below converts the raw values.
                        schedrec[count].ScheduleDate = Convert.ToDateTime(dbreader.GetString(0));
                        schedrec[count].PaymentNo = Convert.ToInt32(dbreader.GetValue(1));
                        schedrec[count].PaymentAmount = Convert.ToSingle(dbreader.GetString(2));
                        schedrec[count].Status = dbreader.GetString(3).Trim();
                        schedrec[count].SchedRecNo = dbreader.GetInt32(4);
                        schedrec[count].AcctNo = dbreader.GetString(5).Trim();
                        schedrec[count].ReferenceID = dbreader.GetString(6).Trim();
                        // Columns 9 and 10 (P2, the account holder) fill FirstName/LastName and
                        // columns 7 and 8 (the consent person) fill CustFirstName/CustLastName,
                        // the same as the SQL Server path below.
                        schedrec[count].FirstName = dbreader.GetString(9).Trim();
                        schedrec[count].LastName = dbreader.GetString(10).Trim();
                        schedrec[count].CustFirstName = dbreader.GetString(7).Trim();
                        schedrec[count].CustLastName = dbreader.GetString(8).Trim();
                        count++;
                    }
                    numrec = count;
                }
                else
                {
                    numrec = 0;
                }
                dbreader.Close();
                dbconn.Close();
            }
            else
            {
                SqlConnection dbconn = new SqlConnection();
                dbSqlLayer db = new dbSqlLayer();
                SqlDataReader dbreader;
                dbreader = db.readData(sql, dbconn, connstr);
                // Same null-reader guard as the ODBC path; nothing is written to schedrec in that
                // case.
                if (dbreader == null) return (0);
                if (dbreader.HasRows)
                {
                    int count = 0;
                    while (dbreader.Read())
                    {
                        schedrec[count] = new lanlarix.ScheduledDue();
                        schedrec[count].ScheduleDate = Convert.ToDateTime(dbreader.GetValue(0));
                        schedrec[count].PaymentNo = Convert.ToInt32(dbreader.GetValue(1));
                        schedrec[count].PaymentAmount = Convert.ToSingle(dbreader.GetValue(2));
                        schedrec[count].Status = dbreader.GetString(3).Trim();
                        schedrec[count].SchedRecNo = dbreader.GetInt32(4);
                        schedrec[count].AcctNo = dbreader.GetString(5).Trim();
                        schedrec[count].ReferenceID = dbreader.GetString(6).Trim();
                        schedrec[count].FirstName = dbreader.GetString(9).Trim();
                        schedrec[count].LastName = dbreader.GetString(10).Trim();
                        schedrec[count].CustFirstName = dbreader.GetString(7).Trim();
                        schedrec[count].CustLastName = dbreader.GetString(8).Trim();
                        count++;
                    }
                    numrec = count;
                }
                else
                {
                    numrec = 0;
                }
                dbreader.Close();
                dbconn.Close();
            };
            return (numrec);
        }
        /// <summary>
        /// Sums the amounts for one card type within one batch. The stored batch numbers carry an S
        /// prefix that the caller leaves off, so batchno 123 matches S123.
        /// </summary>
        public int getReconileTotalbyCard(string cardtype, string batchno)
        {
            string sql;
            int total;

            sql = "SELECT SUM([" + DSD.TABLE + "].[" + DSD.AMOUNT + "])"+
                ", [" + DSD.TABLE + "].[" + DSD.CARD_TYPE + "]" +
                ", [" + DSD.TABLE + "].[" + DSD.BATCH_NO + "]";
            sql = sql + " FROM [" + DSD.TABLE + "]";
            sql = sql + " GROUP BY [" + DSD.TABLE + "].[" + DSD.CARD_TYPE + "]" +
                ", [" + DSD.TABLE + "].[" + DSD.BATCH_NO + "]";
            // Filtering through HAVING on the grouped columns leaves at most one group, card type
            // plus batch, and its SUM is the first selected column.
            sql = sql + " HAVING [" + DSD.TABLE + "].[" + DSD.CARD_TYPE + "]" +
                " = '" + sqlEscape(cardtype) + "'";
            sql = sql + " AND [" + DSD.TABLE + "].[" + DSD.BATCH_NO + "]" +
                " = 'S" + sqlEscape(batchno) + "'";

            // The total goes through getIntValue as an int, so this method returns whole units
            // only.
            total = getIntValue(sql);
            return (total);
        }
    }
}
