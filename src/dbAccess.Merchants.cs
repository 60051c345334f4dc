/*
 * Reads and writes merchant rows and their location rows, and stores the currently selected
 * merchant's record number in a setting value. On each call the isODBC flag picks either an ODBC
 * or a SqlClient reader. Every statement is built as one string from the DMS and DML column names:
 * text values pass through sqlText and numbers are appended directly. Reads open a reader with
 * readData, take the first row by column position, then close the reader and the connection.
 * Writes go through recordChange, and the bool methods test its result for "OK". The registration
 * key is checked with RegKeyChecker.checkLicense before either addMerchant overload writes, and
 * again after getMerchantSettings reads.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Timers;
using ValviVex.lanlarix;
using ValviVex.dbscheme;

namespace ValviVex
{
	public partial class dbAccess
    {
        public MerchantSettings getMerchantSettings(int merchrecno)
        {
            // Returns null when no row matches or the registration key fails checkLicense. If the
            // ODBC read throws, the exception is passed on to the caller.
            MerchantSettings ms = new MerchantSettings();
            // The values are gathered in locals first, so ms is filled only after checkLicense has
            // accepted the key read from the row.
            string merchNo = "";
            string clientNum = "";
            string merchDescr = "";
            string username = "";
            string password = "";
            string indCode = "";
            string termId  = "";
            string bankId = "";
            string mid = "";
            string vcemidvimc = "";
            string vcemidds = "";
            string vcemidae = "";
            string regKey = "";
            bool doesAch = false;
            bool doesGift = false;
            string achUser = "";
            string achPass = "";
            string giftUser = "";
            string giftPass = "";
            int merchRecNo = 0;

            // The column order in this SELECT fixes the ordinals read below. Ordinal 0 is the
            // record number, 1 to 13 are text fields ending with the registration key, and 14 and
            // 17 are the two flags. Adding or moving a column means shifting every GetValue index
            // in both branches.
            string query = "SELECT [" + DMS.MERCH_REC + "], [" + DMS.MERCHNUMBER + "], [" + DMS.CLIENTNUM + "], [" +
                DMS.MERCHDESCR + "], [" + DMS.USERNAME + "], [" + DMS.PASSWORD + "], [" +
                DMS.INDUSTRYCODE + "], [" + DMS.TERMINALID + "], [" + DMS.BANKID + "], [" +
                DMS.MID + "], [" + DMS.MIDVIMC + "], [" + DMS.MIDDS + "], [" + DMS.MIDAE + "], [" +
                DMS.REGKEY + "], [" +
                DMS.DOES_ACH + "], [" + DMS.ACH_USERNAME + "], [" + DMS.ACH_PASSWORD + "], [" +
                DMS.DOES_GIFT + "], [" + DMS.GIFT_USERNAME + "], [" + DMS.GIFT_PASSWORD +
                "] FROM " + DMS.TABLE + " WHERE [" + DMS.MERCH_REC + "] = " + merchrecno;

            if (isODBC)
            {
                try
                {
                    // This ODBC branch sets ConnectionString on the connection and also hands
                    // connstr to readData. The SqlClient branch and the other read methods pass
                    // only connstr.
                    OdbcConnection db = new OdbcConnection();
                    db.ConnectionString = connstr;
                    dbODBCLayer dobj = new dbODBCLayer();
                    OdbcDataReader rs = dobj.readData(query, db, connstr);
                    // If several rows share the record number, only the first is read. If HasRows
                    // is true but Read returns false, ms stays non-null, and the licence check
                    // below then runs with empty strings.
                    if (rs.HasRows)
                    {
                        if (rs.Read())
                        {
                            merchNo = rs.GetValue(1).ToString().Trim();
                            clientNum = rs.GetValue(2).ToString().Trim();
                            merchDescr = rs.GetValue(3).ToString().Trim();
                            username = rs.GetValue(4).ToString().Trim();
                            password = rs.GetValue(5).ToString().Trim();
                            indCode = rs.GetValue(6).ToString().Trim();
                            termId = rs.GetValue(7).ToString().Trim();
                            bankId = rs.GetValue(8).ToString().Trim();
                            mid = rs.GetValue(9).ToString().Trim();
                            vcemidvimc = rs.GetValue(10).ToString().Trim();
                            vcemidds = rs.GetValue(11).ToString().Trim();
                            vcemidae = rs.GetValue(12).ToString().Trim();
                            regKey = rs.GetValue(13).ToString().Trim();
                            // Convert.ToBoolean accepts a bit or bool column value. A DBNull here
                            // throws, and the catch below passes it on.
                            doesAch = Convert.ToBoolean(rs.GetValue(14));
                            achUser = rs.GetValue(15).ToString().Trim();
                            achPass = rs.GetValue(16).ToString().Trim();
                            doesGift = Convert.ToBoolean(rs.GetValue(17));
                            giftUser = rs.GetValue(18).ToString().Trim();
                            giftPass = rs.GetValue(19).ToString().Trim();
                            // Convert.ToInt32 throws on DBNull, so a row without a record number
                            // fails the whole read.
                            merchRecNo = Convert.ToInt32(rs.GetValue(0));
                        }
                    }
                    else { ms = null; }
                    rs.Close();
                    db.Close();
                }
                catch (OdbcException)
                {
                    throw;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                // There is no try block here, so an exception from readData or from a conversion
                // reaches the caller directly.
                SqlConnection db = new SqlConnection();
                dbSqlLayer dSql = new dbSqlLayer();
                SqlDataReader rs = dSql.readData(query, db, connstr);
                if (rs.HasRows)
                {
                    if (rs.Read())
                    {
                        // In this branch columns 1 to 8 are taken without Trim, while the ODBC
                        // branch trims them. From the MID column on, both branches trim, so
                        // padding on the first eight values can differ between the two providers.
                        merchNo = rs.GetValue(1).ToString();
                        clientNum = rs.GetValue(2).ToString();
                        merchDescr = rs.GetValue(3).ToString();
                        username = rs.GetValue(4).ToString();
                        password = rs.GetValue(5).ToString();
                        indCode = rs.GetValue(6).ToString();
                        termId = rs.GetValue(7).ToString();
                        bankId = rs.GetValue(8).ToString();
                        mid = rs.GetValue(9).ToString().Trim();
                        vcemidvimc = rs.GetValue(10).ToString().Trim();
                        vcemidds = rs.GetValue(11).ToString().Trim();
                        vcemidae = rs.GetValue(12).ToString().Trim();
                        regKey = rs.GetValue(13).ToString().Trim();
                        doesAch = Convert.ToBoolean(rs.GetValue(14));
                        achUser = rs.GetValue(15).ToString().Trim();
                        achPass = rs.GetValue(16).ToString().Trim();
                        doesGift = Convert.ToBoolean(rs.GetValue(17));
                        giftUser = rs.GetValue(18).ToString().Trim();
                        giftPass = rs.GetValue(19).ToString().Trim();
                        merchRecNo = Convert.ToInt32(rs.GetValue(0));
                    }
                }
                else
                {
                    ms = null;
                }
                rs.Close();
                db.Close();
            }
            // ms is null only when the reader had no rows, and that null is returned without a
            // licence check.
            if (ms == null)
            {
                ms = null;
            }
            else
            {
                RegKeyChecker rc = new RegKeyChecker();
                // The key is checked against the merchant number read from this row. A stored row
                // whose key does not match that number is therefore reported as null, just like a
                // missing row.
                if (rc.checkLicense(merchNo, regKey))
                {
                    ms.MERCH_INFO.MERCH_NO = merchNo;
                    ms.MERCH_INFO.CLIENT_NUM = clientNum;
                    ms.MERCH_INFO.MERCH_DESCR = merchDescr;
                    ms.USERNAME = username;
                    ms.PASSWORD = password;
                    ms.INDUSTRY_CODE = indCode;
                    ms.TERMINAL_ID = termId;
                    ms.BANK_ID = bankId;
                    ms.MID = mid;
                    ms.VCEMIDVIMC = vcemidvimc;
                    ms.VCEMIDDS = vcemidds;
                    ms.VCEMIDAE = vcemidae;
                    // The record number comes from column 0 rather than the merchrecno argument,
                    // though the WHERE clause makes them equal.
                    ms.MERCH_INFO.MERCH_RECNO = merchRecNo;
                    ms.MERCH_INFO.REGKEY = regKey;
                    ms.DOES_ACH = doesAch;
                    ms.DOES_GIFT = doesGift;
                    ms.ACH_USERNAME = achUser;
                    ms.ACH_PASSWORD = achPass;
                    ms.GIFT_USERNAME = giftUser;
                    ms.GIFT_PASSWORD = giftPass;
                }
                else ms = null;
            }
            return ms;
        }
        /// <summary>
        /// Returns null when no row has this location id. Otherwise it returns a location built
        /// from the first row, with text fields trimmed in both branches.
        /// </summary>
        public MerchLocation getMerchantLocation(int locid)
        {
            MerchLocation ml = new MerchLocation();
            string query = "SELECT [" + DML.LOCATION_ID + "], [" + DML.MERCH_RECNO + "], [" + DML.LOCATION + "], [" +
                DML.ADDRESS + "], [" + DML.CITY + "], [" + DML.STATE + "], [" + DML.ZIP + "], [" +
                DML.PHONE + "], [" + DML.EMAIL + "] FROM " + DML.TABLE + " WHERE [" + DML.LOCATION_ID + "] = " + locid;

            if (isODBC)
            {
                // Unlike getMerchantSettings, the ODBC connection gets no connection string here;
                // connstr only reaches readData.
                OdbcConnection db = new OdbcConnection();
                dbODBCLayer dobj = new dbODBCLayer();
                OdbcDataReader rs = dobj.readData(query, db, connstr);
                if (rs.HasRows)
                {
                    if (rs.Read())
                    {
                        // Convert.ToInt32 throws on a DBNull location id or merchant number.
                        ml.LOCATION_ID = Convert.ToInt32(rs.GetValue(0));
                        ml.MERCH_RECNO = Convert.ToInt32(rs.GetValue(1));
                        ml.LOCATION = rs.GetValue(2).ToString().Trim();
                        ml.ADDRESS = rs.GetValue(3).ToString().Trim();
                        ml.CITY = rs.GetValue(4).ToString().Trim();
                        ml.STATE = rs.GetValue(5).ToString().Trim();
                        ml.ZIP = rs.GetValue(6).ToString().Trim();
                        ml.PHONE = rs.GetValue(7).ToString().Trim();
                        ml.EMAIL = rs.GetValue(8).ToString().Trim();
                    }
                }
                else { ml = null; }
                rs.Close();
                db.Close();
            }
            else
            {
                SqlConnection db = new SqlConnection();
                dbSqlLayer dSql = new dbSqlLayer();
                SqlDataReader rs = dSql.readData(query, db, connstr);
                if (rs.HasRows)
                {
                    if (rs.Read())
                    {
                        ml.LOCATION_ID = Convert.ToInt32(rs.GetValue(0));
                        ml.MERCH_RECNO = Convert.ToInt32(rs.GetValue(1));
                        ml.LOCATION = rs.GetValue(2).ToString().Trim();
                        ml.ADDRESS = rs.GetValue(3).ToString().Trim();
                        ml.CITY = rs.GetValue(4).ToString().Trim();
                        ml.STATE = rs.GetValue(5).ToString().Trim();
                        ml.ZIP = rs.GetValue(6).ToString().Trim();
                        ml.PHONE = rs.GetValue(7).ToString().Trim();
                        ml.EMAIL = rs.GetValue(8).ToString().Trim();
                    }
                }
                else
                {
                    ml = null;
                }
                rs.Close();
                db.Close();
            }

            return ml;
        }
        /// <summary>
        /// Returns 1 when nothing matches, so a caller cannot tell a real location 1 from a miss.
        /// </summary>
        public int getMerchLocID(int merchrec, string merchantloc)
        {
            int locid = 1;
            string query = "";
            // A null merchantloc throws NullReferenceException here. Only the empty string drops
            // the name filter, and then the first row the database returns wins, since there is no
            // ORDER BY. For example, merchrec 5 with "Joe's" ends in WHERE [...] = 5 AND [...] =
            // 'Joe''s'.
            if (merchantloc.Equals(""))
                query = "SELECT [" + DML.LOCATION_ID + "] FROM " + DML.TABLE + " WHERE [" + DML.MERCH_RECNO + "] = " + merchrec;
            else
                query = "SELECT [" + DML.LOCATION_ID + "] FROM " + DML.TABLE + " WHERE [" + DML.MERCH_RECNO + "] = " + merchrec + " AND [" +
                    DML.LOCATION + "] = '" + sqlText(merchantloc) + "'";

            if (isODBC)
            {
                OdbcConnection db = new OdbcConnection();
                dbODBCLayer dobj = new dbODBCLayer();
                OdbcDataReader rs = dobj.readData(query, db, connstr);
                if (rs.HasRows)
                {
                    if (rs.Read())
                    {
                        locid = Convert.ToInt32(rs.GetValue(0));
                    }
                }
                else
                {
                    locid = 1;
                }
                rs.Close();
                db.Close();
            }
            else
            {
                SqlConnection db = new SqlConnection();
                dbSqlLayer dSql = new dbSqlLayer();
                SqlDataReader rs = dSql.readData(query, db, connstr);
                if (rs.HasRows)
                {
                    if (rs.Read())
                    {
                        locid = Convert.ToInt32(rs.GetValue(0));
                    }
                }
                else
                {
                    locid = 1;
                }
                rs.Close();
                db.Close();
            }
            return locid;
        }
        /// <summary>
        /// This overload writes nine columns and finds an existing row by merchant number. Bank,
        /// MID, ACH and gift columns are left out of both statements.
        /// </summary>
        public string addMerchant(MerchSettings ms)
        {
            RegKeyChecker rc = new RegKeyChecker();
            if (rc.checkLicense(ms.MERCH_INFO.MERCH_NO, ms.MERCH_INFO.REGKEY))
            {
                // Because the lookup is by merchant number, the update below rewrites description,
                // client number, credentials, industry code, terminal id and key for that number.
                // It never changes the merchant number or the record number.
                string sql = "SELECT [" + DMS.MERCHNUMBER + "] FROM [" + DMS.TABLE + "] WHERE [" + DMS.MERCHNUMBER + "] = '" + sqlText(ms.MERCH_INFO.MERCH_NO) + "'";
                if (!isRecord(sql))
                {
                    // getNextNo picks the record number before the insert runs. The number is
                    // written into the caller's object even if recordChange later returns
                    // something other than OK.
                    int maxno = getNextNo(DMS.TABLE, DMS.MERCH_REC);
                    ms.MERCH_INFO.MERCH_RECNO = maxno;
                    sql = "INSERT INTO " + DMS.TABLE + " ([" + DMS.MERCH_REC + "],[" + DMS.MERCHNUMBER +
                        "],[" + DMS.CLIENTNUM + "],[" + DMS.MERCHDESCR + "],[" + DMS.USERNAME + "],[" +
                        DMS.PASSWORD + "],[" + DMS.INDUSTRYCODE + "],[" + DMS.TERMINALID + "],[" + DMS.REGKEY +
                        "]) VALUES (" + maxno + ",'" + sqlText(ms.MERCH_INFO.MERCH_NO) + "','" + sqlText(ms.MERCH_INFO.CLIENT_NUM) +
                        "','" + sqlText(ms.MERCH_INFO.MERCH_DESCR) + "','" + sqlText(ms.USERNAME) + "','" + sqlText(ms.PASSWORD) + "','" +
                        sqlText(ms.INDUSTRY_CODE) + "','" + sqlText(ms.TERMINAL_ID) + "','" + sqlText(ms.MERCH_INFO.REGKEY) + "')";
                }
                else
                {
                    sql = "UPDATE " + DMS.TABLE + " SET [" + DMS.MERCHDESCR + "] = '" + sqlText(ms.MERCH_INFO.MERCH_DESCR) + "',[" +
                        DMS.CLIENTNUM + "] = '" + sqlText(ms.MERCH_INFO.CLIENT_NUM) + "',[" +
                        DMS.USERNAME + "] = '" + sqlText(ms.USERNAME) + "',[" + DMS.PASSWORD +
                        "] = '" + sqlText(ms.PASSWORD) + "',[" + DMS.INDUSTRYCODE + "] = '" + sqlText(ms.INDUSTRY_CODE) +
                        "',[" + DMS.TERMINALID + "] = '" + sqlText(ms.TERMINAL_ID) + "',[" + DMS.REGKEY +
                        "] = '" + sqlText(ms.MERCH_INFO.REGKEY) + "' WHERE [" + DMS.MERCHNUMBER + "] = '" + sqlText(ms.MERCH_INFO.MERCH_NO) + "'";

                }
                // The recordChange text is returned unchanged; the other methods here treat "OK"
                // as success.
                string result = "";
                result = recordChange(sql);
                return result;
            }
            else return "Regkey doesn't match Merchant ID";
        }
        /// <summary>
        /// This overload finds the row by MERCH_RECNO rather than by merchant number and writes all
        /// twenty columns. When it inserts, it also creates a placeholder location for the new
        /// merchant.
        /// </summary>
        public string addMerchant(MerchantSettings ms)
        {
            RegKeyChecker rc = new RegKeyChecker();
            if (rc.checkLicense(ms.MERCH_INFO.MERCH_NO, ms.MERCH_INFO.REGKEY))
            {
                string sql = "SELECT [" + DMS.MERCHNUMBER + "] FROM [" + DMS.TABLE + "] WHERE [" + DMS.MERCH_REC + "] = " + ms.MERCH_INFO.MERCH_RECNO;
                string sql1 = "";
                // The flags go into the SQL as 0 or 1. For example, DOES_ACH true and DOES_GIFT
                // false put ",1,'" before the ACH user name and ",0,'" before the gift user name.
                int isACH = 0;
                int isGIFT = 0;
                if (ms.DOES_ACH)
                    isACH = 1;

                if (ms.DOES_GIFT)
                    isGIFT = 1;

                // Any record number with no matching row leads to an insert under a fresh number
                // from getNextNo. The value already on ms is overwritten before the insert runs.
                if (!isRecord(sql))
                {
                    int maxno = getNextNo(DMS.TABLE, DMS.MERCH_REC);
                    ms.MERCH_INFO.MERCH_RECNO = maxno;
                    sql = "INSERT INTO " + DMS.TABLE + " ([" + DMS.MERCH_REC + "],[" + DMS.MERCHNUMBER +
                        "],[" + DMS.CLIENTNUM + "],[" + DMS.MERCHDESCR + "],[" + DMS.USERNAME + "],[" +
                        DMS.PASSWORD + "],[" + DMS.INDUSTRYCODE + "],[" + DMS.TERMINALID + "],[" + DMS.BANKID + "],[" +
                        DMS.MID + "],[" + DMS.MIDVIMC + "],[" + DMS.MIDDS + "],[" + DMS.MIDAE + "],[" +
                        DMS.DOES_ACH + "],[" + DMS.ACH_USERNAME + "],[" + DMS.ACH_PASSWORD + "],[" +
                        DMS.DOES_GIFT + "],[" + DMS.GIFT_USERNAME + "],[" + DMS.GIFT_PASSWORD + "],[" +
                        DMS.REGKEY +
                        "]) VALUES (" + maxno + ",'" + sqlText(ms.MERCH_INFO.MERCH_NO) + "','" + sqlText(ms.MERCH_INFO.CLIENT_NUM) +
                        "','" + sqlText(ms.MERCH_INFO.MERCH_DESCR) + "','" + sqlText(ms.USERNAME) + "','" + sqlText(ms.PASSWORD) + "','" +
                        sqlText(ms.INDUSTRY_CODE) + "','" + sqlText(ms.TERMINAL_ID) + "','" + sqlText(ms.BANK_ID) + "','" + sqlText(ms.MID) + "','" +
                        sqlText(ms.VCEMIDVIMC) + "','" + sqlText(ms.VCEMIDDS) + "','" + sqlText(ms.VCEMIDAE) + "'," + isACH + ",'" + sqlText(ms.ACH_USERNAME) +
                        "','" + sqlText(ms.ACH_PASSWORD) + "'," + isGIFT + ",'" + sqlText(ms.GIFT_USERNAME) + "','" + sqlText(ms.GIFT_PASSWORD) +
                        "','" + sqlText(ms.MERCH_INFO.REGKEY) + "')";

                    // The placeholder location takes its own next number and links to the merchant
                    // through maxno. Its fields hold fixed literal text, with an empty email.
                    int maxlocno = getNextNo(DML.TABLE, DML.LOCATION_ID);
                    sql1 = "INSERT INTO " + DML.TABLE + " ([" + DML.LOCATION_ID + "],[" + DML.MERCH_RECNO + "],[" +
                        DML.LOCATION + "],[" + DML.ADDRESS + "],[" + DML.CITY + "],[" + DML.STATE + "],[" +
                        DML.ZIP + "],[" + DML.PHONE + "],[" + DML.EMAIL + "]) VALUES (" + maxlocno + "," + maxno + 
                        ",'location','address','city','st','zip','phone','')";
                }
                else
                {
                    // In this update the merchant number is itself a SET column. An existing
                    // record can therefore take a new merchant number, as long as the key checked
                    // above matches that new number.
                    sql = "UPDATE " + DMS.TABLE + " SET [" + DMS.MERCHDESCR + "] = '" + sqlText(ms.MERCH_INFO.MERCH_DESCR) + "',[" +
                        DMS.MERCHNUMBER + "] = '" + sqlText(ms.MERCH_INFO.MERCH_NO) + "',[" + DMS.CLIENTNUM + "] = '" + sqlText(ms.MERCH_INFO.CLIENT_NUM) + "',[" +
                        DMS.USERNAME + "] = '" + sqlText(ms.USERNAME) + "',[" + DMS.PASSWORD + "] = '" + sqlText(ms.PASSWORD) + "',[" +
                        DMS.INDUSTRYCODE + "] = '" + sqlText(ms.INDUSTRY_CODE) + "',[" + DMS.TERMINALID + "] = '" + sqlText(ms.TERMINAL_ID) + "',[" +
                        DMS.BANKID + "] = '" + sqlText(ms.BANK_ID) + "',[" +
                        DMS.MID + "] = '" + sqlText(ms.MID) + "',[" + DMS.MIDVIMC + "] = '" + sqlText(ms.VCEMIDVIMC) + "',[" +
                        DMS.MIDDS + "] = '" + sqlText(ms.VCEMIDDS) + "',[" + DMS.MIDAE + "] = '" + sqlText(ms.VCEMIDAE) + "',[" +
                        DMS.DOES_ACH + "] = " + isACH + ",[" + DMS.ACH_USERNAME + "] = '" + sqlText(ms.ACH_USERNAME) + "',[" +
                        DMS.ACH_PASSWORD + "] = '" + sqlText(ms.ACH_PASSWORD) + "',[" + DMS.DOES_GIFT + "] = " + isGIFT + ",[" +
                        DMS.GIFT_USERNAME + "] = '" + sqlText(ms.GIFT_USERNAME) + "',[" + DMS.GIFT_PASSWORD + "] = '" + sqlText(ms.GIFT_PASSWORD) + "',[" +
                        DMS.REGKEY + "] = '" + sqlText(ms.MERCH_INFO.REGKEY) + "' WHERE [" + DMS.MERCH_REC + "] = " + ms.MERCH_INFO.MERCH_RECNO;

                }
                string result = "";
                result = recordChange(sql);
                // sql1 is non-empty only after the insert branch, and the location insert runs
                // only when the merchant insert returned OK. If the location insert then fails,
                // its result is returned while the new merchant row stays in place.
                if ((result.Equals("OK")) && (!sql1.Equals(""))) result = recordChange(sql1);
                return result;
            }
            else return "Regkey doesn't match Merchant ID";
        }
        /// <summary>
        /// Returns true only when recordChange reports "OK".
        /// </summary>
        public bool addMerchLocation(MerchLocation ml)
        {
            string query = "SELECT [" + DML.LOCATION_ID + "] FROM [" + DML.TABLE + "] WHERE [" + DML.LOCATION_ID + "] = " + ml.LOCATION_ID;
            // The existence check uses ml.LOCATION_ID, but the insert below uses a fresh number
            // from getNextNo. That number is not written back to ml, so the caller must look it up
            // again, for example through getMerchLocID.
            if (!isRecord(query))
            {
                int maxlocno = getNextNo(DML.TABLE, DML.LOCATION_ID);
                query = "INSERT INTO " + DML.TABLE + " ([" + DML.LOCATION_ID + "],[" + DML.MERCH_RECNO + "],[" +
                    DML.LOCATION + "],[" + DML.ADDRESS + "],[" + DML.CITY + "],[" + DML.STATE + "],[" +
                    DML.ZIP + "],[" + DML.PHONE + "],[" + DML.EMAIL + "]) VALUES (" + maxlocno + "," + ml.MERCH_RECNO + 
                    ",'" + sqlText(ml.LOCATION) + "','" + sqlText(ml.ADDRESS) + "','" + sqlText(ml.CITY) + "','" + sqlText(ml.STATE) + "','" + 
                    sqlText(ml.ZIP) + "','" + sqlText(ml.PHONE) + "','" + sqlText(ml.EMAIL) + "')";
            }
            else
            {
                // MERCH_RECNO is in the SET list, so an update can move a location to another
                // merchant.
                query = "UPDATE " + DML.TABLE + " SET [" + DML.MERCH_RECNO + "] = " + ml.MERCH_RECNO + ",[" + 
                    DML.LOCATION + "] = '" + sqlText(ml.LOCATION) + "',[" + DML.ADDRESS + "] = '" + sqlText(ml.ADDRESS) + "',[" + 
                    DML.CITY + "] = '" + sqlText(ml.CITY) + "',[" + DML.STATE + "] = '" + sqlText(ml.STATE) + "',[" + 
                    DML.ZIP + "] = '" + sqlText(ml.ZIP) +"',[" + DML.PHONE + "] = '" + sqlText(ml.PHONE) + "',[" + 
                    DML.EMAIL + "] = '" + sqlText(ml.EMAIL) + "' WHERE [" + DML.LOCATION_ID + "] = " + ml.LOCATION_ID;
            }
            string result = "";
            result = recordChange(query);
            return result.Equals("OK");
        }
        /// <summary>
        /// Deletes only the merchant row; location rows with this record number are not touched by
        /// this statement. Returns the recordChange text as is.
        /// </summary>
        public string deleteMerchant(int recno)
        {
            string sql = "DELETE FROM " + DMS.TABLE + " WHERE [" + DMS.MERCH_REC + "] = " + recno;
            string result = "";
            result = recordChange(sql);
            return result;
        }
        /// <summary>
        /// Same single-statement delete as deleteMerchant, reduced to true only when recordChange
        /// reports "OK".
        /// </summary>
        public bool deleteMerchLocation(int locid)
        {
            string sql = "DELETE FROM " + DML.TABLE + " WHERE [" + DML.LOCATION_ID + "] = " + locid;
            string result = "";
            result = recordChange(sql);
            return result.Equals("OK");
        }
        /// <summary>
        /// Stores the record number as text under the MERCH_REC setting; the result of
        /// setSettingValue is not checked.
        /// </summary>
        public void setCurrentMerchant(int merchrec)
        {
            string result = setSettingValue(MERCH_REC, Convert.ToString(merchrec));
        }
        public void setCurrentMerchant(string mid)
        {
            // The record number is looked up by merchant number through getIntValue before it is
            // stored. What ends up stored for an unknown mid therefore depends on what getIntValue
            // returns for a miss.
            int merchrec = getIntValue(MSTBL, MERCH_REC, DMS.MERCHNUMBER, mid);
            string result = setSettingValue(MERCH_REC, Convert.ToString(merchrec));
        }
        public int getCurrentMerchant()
        {
            // A non-numeric setting value makes Convert.ToInt32 throw FormatException, and a null
            // value gives 0.
            int merchrec = Convert.ToInt32(getSettingValue(MERCH_REC));
            return merchrec;
        }
        /// <summary>
        /// Doubles every single quote so a value can sit inside the '...' literals built above; for
        /// example, O'Brien becomes O''Brien. A null value stays null, and string concatenation
        /// turns it into the empty literal ''.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
