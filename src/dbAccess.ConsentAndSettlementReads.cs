/*
 * Reads consent and settlement records from the database into caller-supplied or newly built
 * objects. Each method builds a SQL string, then runs it through either the ODBC layer or the SQL
 * Server layer depending on isODBC, and both branches read the same column ordinals. Any change to
 * a SELECT list must therefore be mirrored in both reader blocks. Encrypted values (the account
 * number and the authorization message) are passed with their stored IV to
 * lanlarix.Cypher.Decrypt. getLastSettlement finds the highest recno and then reads that row,
 * while getSettlement and getSettlements read one or all detail rows for a recno the caller gives.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;

namespace ValviVex
{
    public partial class dbAccess
    {
        #region Methods

        /// <summary>
        /// Loads the consent identified by cnstid into ep and returns true if the joined query
        /// produced a row, false otherwise. Fields are assigned straight into ep.Annual,
        /// ep.OneTime, ep.Recurring and ep.CardInfo, so those objects must already exist or a
        /// NullReferenceException follows. Only the sub-object matching the consent type is filled;
        /// the others keep whatever they held.
        /// </summary>
        public bool setGardaTro(int cnstid, lanlarix.GardaTro ep)
        {
            // The SELECT order fixes the ordinals read below: 0–20 are consent columns, 21–27
            // account columns, 28–29 the consent person's name, 30–32 account data and payment
            // type, and 33–34 the P2 name appended afterwards. Inserting a column anywhere shifts
            // every later ordinal in both branches.
            string sqlstr = "SELECT [" + DCO.TABLE + "].[" + DCO.CONSENTID + "]" +      // get person consentid from db
                        ", [" + DCO.TABLE + "].[" + DCO.ACCOUNTID + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.PERSONID + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.MERCHREC + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.REFERENCE_ID + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.CONSENT_TYPE + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.MIN_AMOUNT + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.MAX_AMOUNT + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.DAYS + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.START_DATE + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.END_DATE + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.SERVICE_DESC + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.STATUS + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.TOTAL_AMOUNT + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.NO_PAYMENTS + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.PERIOD + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.PAYMENT_AMOUNT + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.LAST_PAYMENT + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.DATE_LAST_CHANGED + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.CREATE_DATE + "]" +
                        ", [" + DCO.TABLE + "].[" + DCO.LAST_CHANGED_BY + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.EXP_DATE + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.ADDRESS + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.ZIP + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.ACCT_NO + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.EMAIL + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.PHONE + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.ACCOUNTID + "]" +
                        ", [" + DPL.TABLE + "].[" + DPL.FIRST_NAME + "]" +
                        ", [" + DPL.TABLE + "].[" + DPL.LAST_NAME + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.ACCOUNT + "]" +
                        ", [" + DAC.TABLE + "].[" + DAC.IV + "]" + 
                        ", [" + DAC.TABLE + "].[" + DAC.PAYMENT_TYPE + "]";
            // P2 is a second alias of the person table, added after the main list so its first and
            // last name land at ordinals 33 and 34.
            sqlstr = sqlstr + ", [P2].[" + DPL.FIRST_NAME + "]";
            sqlstr = sqlstr + ", [P2].[" + DPL.LAST_NAME + "]";
            // The joins run from the consent to its person via PERSONID, then from that person to
            // P2 where the person's CARD_HOLDER equals P2's PERSONID, then to the account through
            // P2's ACCOUNTID. The account data therefore belongs to P2. Because every join is
            // inner, a missing P2 or account row yields no result and the method returns false.
            sqlstr = sqlstr + " FROM ((" + DCO.TABLE + " INNER JOIN "
                                        + DPL.TABLE + " ON [" + DCO.TABLE + "].[" + DCO.PERSONID + "] = [" + DPL.TABLE + "].[" + DPL.PERSONID + "])"
                                       + " INNER JOIN "
                                        + DPL.TABLE + " AS P2 ON [" + DPL.TABLE + "].[" + DPL.CARD_HOLDER + "] = [P2].[" + DPL.PERSONID + "])" 
                                       + " INNER JOIN "
                                        + DAC.TABLE + " ON P2.[" + DPL.ACCOUNTID + "] = [" + DAC.TABLE + "].[" + DAC.ACCOUNTID + "]";

            // P2 is limited to person rows whose own CARD_HOLDER is 0. cnstid is an int and is
            // appended as a literal, so 57 gives "... = 57".
            sqlstr += " WHERE P2.[" + DPL.CARD_HOLDER + "] = 0 AND [" + DCO.TABLE + "].[" + DCO.CONSENTID + "] = " + cnstid;
            bool res = false;
            // Stays "" when no row is found; it is only assigned after a successful Read.
            string consentType = "";
            lanlarix.Cypher ccyph = new lanlarix.Cypher();

            if (isODBC)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer dbo = new dbODBCLayer();
                OdbcDataReader dr = dbo.readData(sqlstr, cn, connstr);

                if (dr.HasRows)
                {
                    // Only the first row is read; any further rows produced by the joins are
                    // ignored.
                    dr.Read();
                    
                    ep.ConsentID = dr.GetInt32(0);
                    ep.AccountID = dr.GetInt32(1);
                    ep.PersonID = dr.GetInt32(2);
                    ep.PaymentType = dr.GetValue(32).ToString(); // new
                    ep.Merchrec = dr.GetInt32(3);
                    // ConsentStatus and Type are set in both the ODBC and the SQL Server
                    // branch.
                    ep.ConsentStatus = dr.GetValue(12).ToString();
                    // GetString throws if CONSENT_TYPE is NULL. A value other than A, O, F or V
                    // skips all three type blocks, but CardInfo is still filled and res still
                    // becomes true.
                    consentType = dr.GetString(5);
                    ep.Type = consentType;
                    if (consentType.Equals("A"))
                    {
                        ep.Annual.MinAmount = dr.GetFloat(6);
                        ep.Annual.MaxAmount = dr.GetFloat(7);
                        ep.Annual.Days = dr.GetInt32(8);
                        // OdbcDataReader.GetDate returns a DateTime; the SQL Server branch uses
                        // GetDateTime for the same ordinals.
                        ep.Annual.StartDate = dr.GetDate(9);
                        ep.Annual.EndDate = dr.GetDate(10);
                        ep.Annual.ServiceDesc = dr.GetValue(11).ToString();
                        ep.Annual.Email = dr.GetValue(25).ToString();
                        ep.Annual.Phone = dr.GetValue(26).ToString();
                    }
                    else if(consentType.Equals("O"))
                    {
                        ep.OneTime.MinAmount = dr.GetFloat(6);
                        ep.OneTime.MaxAmount = dr.GetFloat(7);
                        ep.OneTime.Days = dr.GetInt32(8);
                        ep.OneTime.StartDate = dr.GetDate(9);
                        ep.OneTime.EndDate = dr.GetDate(10);
                        ep.OneTime.ServiceDesc = dr.GetValue(11).ToString();
                        ep.OneTime.Email = dr.GetValue(25).ToString();
                        ep.OneTime.Phone = dr.GetValue(26).ToString();
                    }
                    else if (consentType.Equals("F") || consentType.Equals("V"))
                    {
                        // F and V share this block and differ only in AllowVariablePayments, set
                        // below.
                        ep.Recurring.TotalAmount = dr.GetFloat(13);
                        ep.OneTime.MaxAmount = dr.GetFloat(7);
                        ep.Recurring.NoPayments = dr.GetInt32(14);
                        ep.Recurring.Period = dr.GetInt32(15);
                        ep.Recurring.PaymentAmount = dr.GetFloat(16);
                        ep.Recurring.LastPayment = dr.GetFloat(17);
                        ep.Recurring.StartDate = dr.GetDate(9);
                        ep.Recurring.EndDate = dr.GetDate(10);
                        ep.Recurring.ServiceDesc = dr.GetValue(11).ToString();
                        ep.Recurring.Email = dr.GetValue(25).ToString();
                        ep.Recurring.Phone = dr.GetValue(26).ToString();

                        // The flag is set explicitly in both cases so that a value left in ep by
                        // an earlier call cannot survive: V gives true, F gives false.
                        if (consentType.Equals("V"))
                            ep.Recurring.AllowVariablePayments = true;
                        else
                            ep.Recurring.AllowVariablePayments = false;
                    }

                    // Here 33/34 (P2, the card holder) go to FirstName/LastName and 28/29 (the
                    // consent person) go to CustFirstName/CustLastName. The SQL Server branch
                    // assigns them the same way, and both branches must be kept in step by
                    // hand.
                    ep.CardInfo.FirstName = dr.GetValue(33).ToString().Trim(); // new name from checking or card
                    ep.CardInfo.LastName = dr.GetValue(34).ToString().Trim();
                    ep.CardInfo.CustFirstName = dr.GetValue(28).ToString().Trim();
                    ep.CardInfo.CustLastName = dr.GetValue(29).ToString().Trim();

                    // AcctNo comes from column 24 and drives the card-type choice next.
                    ep.CardInfo.AcctNo = dr.GetValue(24).ToString().Trim();
                    // Only PaymentType "C" is classified from the number; any other value,
                    // including "" from a NULL column, becomes "CK". The first four digits are
                    // kept and the rest is zero-filled to the full length. For example,
                    // "5500123412341234" (length 16) becomes "5500000000000000" before being
                    // passed to validateCard. An AcctNo shorter than four characters makes
                    // Substring throw ArgumentOutOfRangeException.
                    if(ep.PaymentType.Equals("C"))
                        ep.CardInfo.CardType = validateCard(ep.CardInfo.AcctNo.Substring(0, 4).PadRight(ep.CardInfo.AcctNo.Length, '0'));
                    else
                        ep.CardInfo.CardType = "CK";
                    // The stored account value (column 30) is decrypted with its IV (column 31),
                    // both trimmed first.
                    ep.CardInfo.Account = ccyph.Decrypt(dr.GetValue(30).ToString().Trim(), dr.GetValue(31).ToString().Trim());
                    ep.CardInfo.ExpDate = dr.GetValue(21).ToString().Trim();
                    ep.CardInfo.Address = dr.GetValue(22).ToString().Trim();
                    ep.CardInfo.ZIP = dr.GetValue(23).ToString().Trim();
                    ep.CardInfo.ReferenceID = dr.GetValue(4).ToString().Trim();
                    // res becomes true only after every field above has been assigned, so any
                    // exception while reading leaves the method without a return value.
                    res = true;
                }
                else
                {
                    res = false;
                }
                // The reader is closed before the connection it reads from.
                dr.Close();
                cn.Close();
            }
            else
            {
                // This branch always uses connstr; unlike the settlement methods, it does not
                // consult isRemote.
                SqlConnection cn = new SqlConnection();
                dbSqlLayer dbs = new dbSqlLayer();
                SqlDataReader dr = dbs.readData(sqlstr, cn, connstr);

                if (dr.HasRows)
                {
                    // As in the ODBC branch, only the first row of the join is used.
                    dr.Read();
                    ep.ConsentID = dr.GetInt32(0);
                    ep.AccountID = dr.GetInt32(1);
                    ep.PersonID = dr.GetInt32(2);       

                    // GetValue().ToString() turns a NULL payment type into "", which then selects
                    // the "CK" card type below.
                    ep.PaymentType = dr.GetValue(32).ToString(); // new
                    ep.Merchrec = dr.GetInt32(3);
                    ep.ConsentStatus = dr.GetValue(12).ToString();
                    consentType = dr.GetString(5);
                    ep.Type = consentType;
                    if(consentType.Equals("A"))
                    {
                        ep.Annual.MinAmount = dr.GetFloat(6);
                        ep.Annual.MaxAmount = dr.GetFloat(7);
                        ep.Annual.Days = dr.GetInt32(8);
                        // SqlDataReader.GetDateTime throws on NULL, so START_DATE and END_DATE
                        // must be present for A, O, F and V consents.
                        ep.Annual.StartDate = dr.GetDateTime(9);
                        ep.Annual.EndDate = dr.GetDateTime(10);
                        ep.Annual.ServiceDesc = dr.GetValue(11).ToString();
                        ep.Annual.Email = dr.GetValue(25).ToString();
                        ep.Annual.Phone = dr.GetValue(26).ToString();
                    }
                    else if(consentType.Equals("O"))
                    {
                        ep.OneTime.MinAmount = dr.GetFloat(6);
                        ep.OneTime.MaxAmount = dr.GetFloat(7);
                        ep.OneTime.Days = dr.GetInt32(8);
                        ep.OneTime.StartDate = dr.GetDateTime(9);
                        ep.OneTime.EndDate = dr.GetDateTime(10);
                        ep.OneTime.ServiceDesc = dr.GetValue(11).ToString();
                        ep.OneTime.Email = dr.GetValue(25).ToString();
                        ep.OneTime.Phone = dr.GetValue(26).ToString();
                    }
                    else if (consentType.Equals("F") || consentType.Equals("V"))
                    {
                        // GetFloat reads the column as a single-precision value, so these amount
                        // columns must hold a real-typed value rather than one needing conversion.
                        ep.Recurring.TotalAmount = dr.GetFloat(13);
                        ep.Recurring.NoPayments = dr.GetInt32(14);
                        ep.Recurring.Period = dr.GetInt32(15);
                        ep.Recurring.PaymentAmount = dr.GetFloat(16);
                        ep.Recurring.LastPayment = dr.GetFloat(17);
                        ep.Recurring.StartDate = dr.GetDateTime(9);
                        ep.Recurring.EndDate = dr.GetDateTime(10);
                        ep.Recurring.ServiceDesc = dr.GetValue(11).ToString();
                        ep.Recurring.Email = dr.GetValue(25).ToString();
                        ep.Recurring.Phone = dr.GetValue(26).ToString();
                        if (consentType.Equals("V"))
                            ep.Recurring.AllowVariablePayments = true;
                        else
                            ep.Recurring.AllowVariablePayments = false;
                    }

                    // Here 33/34 go to FirstName and 28/29 go to CustFirstName, as in the
                    // ODBC branch. GetString throws on a NULL column, whereas
                    // GetValue().ToString() used in the ODBC branch yields "".
                    ep.CardInfo.FirstName = dr.GetString(33).Trim();
                    ep.CardInfo.LastName = dr.GetString(34).Trim();

                    ep.CardInfo.CustFirstName = dr.GetString(28).Trim();
                    ep.CardInfo.CustLastName = dr.GetString(29).Trim();
                    ep.CardInfo.AcctNo = dr.GetString(24).Trim();
                    if(ep.PaymentType.Equals("C"))
                        ep.CardInfo.CardType = validateCard(ep.CardInfo.AcctNo.Substring(0, 4).PadRight(ep.CardInfo.AcctNo.Length, '0'));
                    else
                        ep.CardInfo.CardType = "CK";
                    // Uses the same Decrypt call as the ODBC branch: column 30 is the value and
                    // column 31 its IV.
                    ep.CardInfo.Account = ccyph.Decrypt(dr.GetValue(30).ToString().Trim(), dr.GetValue(31).ToString().Trim());
                    ep.CardInfo.ExpDate = dr.GetValue(21).ToString().Trim();
                    ep.CardInfo.Address = dr.GetValue(22).ToString().Trim();
                    ep.CardInfo.ZIP = dr.GetValue(23).ToString().Trim();
                    ep.CardInfo.ReferenceID = dr.GetValue(4).ToString().Trim();
                    res = true;
                }
                else
                {
                    res = false;
                }
                dr.Close();
                cn.Close();
            }
            ccyph = null;
            return res;
        }
               
        /// <summary>
        /// Two queries are run: first MAX(RECNO), then the detail row for that recno. If the table
        /// is empty, MAX returns NULL and rn stays 0, so the second query looks for
        /// recno 0 and si is returned with only its defaults.
        /// </summary>
        public SettleInfo getLastSettlement()
        {
			// si is returned even when nothing matches; RECNO is set only once a detail row is
			// actually read.
			SettleInfo si = new SettleInfo();
            int rn = 0;
			// First get max recno
			string sqlstr = "SELECT MAX([" + DSD.RECNO + "]) FROM [" + DSD.TABLE + "]";
			// The first query returns one aggregate row, so the read loop below runs once.
			if (isODBC)
			{
				OdbcConnection cn = new OdbcConnection();
				dbODBCLayer dbo = new dbODBCLayer();

				OdbcDataReader dr = dbo.readData(sqlstr, cn, connstr);
				if (dr.HasRows)
				{
					while (dr.Read())
					{
						// Convert.ToInt32 accepts whatever numeric type the provider returns for
						// MAX; for example, a MAX of 1042 gives rn = 1042.
						rn = dr.IsDBNull(0) ? 0 : Convert.ToInt32(dr.GetValue(0));
					}
				}
				dr.Close();
				cn.Close();
			}
			else
			{
				SqlConnection cn = new SqlConnection();
                dbSqlLayer dbs = new dbSqlLayer();
                string consn = "";
                // In the SQL Server branch isRemote selects rmt_connstr, and both queries of this
                // method use the same choice. The ODBC branch always uses connstr.
                if (isRemote) consn = rmt_connstr; else consn = connstr;
                SqlDataReader dr = dbs.readData(sqlstr, cn, consn);
				if (dr.HasRows)
				{
					while (dr.Read())
					{
						rn = dr.IsDBNull(0) ? 0 : Convert.ToInt32(dr.GetValue(0));
					}
				}
				dr.Close();
				cn.Close();
			}
			// Using max recno, read settlement_details
			sqlstr = "SELECT [" + DSD.BATCH_NO + "],[" + DSD.AUTH_MSG + "],[" + DSD.AUTH_RESP +
                "],[" + DSD.AMOUNT+"],[" + DSD.SEQ_NO+ "], [" + DSD.TXN_DATE+ "],[" + DSD.TXN_TIME+
                "], [" + DSD.CARD_TYPE+ "],[" + DSD.SALE_TAX+ "],[" + DSD.SURCHARGE+ "],[" + DSD.TXN_CODE+ 
                "],[" + DSD.CASHBACK +
                "] FROM [" + DSD.TABLE + "] WHERE [" + DSD.RECNO + "] = " + rn;
			// rn is an int appended as a literal. Columns 0–4 go into SETTLE_DETAILS and columns
			// 5–11 onto si itself.
			if (isODBC)
			{
				OdbcConnection cn = new OdbcConnection();
				dbODBCLayer dbo = new dbODBCLayer();
 
				OdbcDataReader dr = dbo.readData(sqlstr, cn, connstr);
                
				if (dr.HasRows)
				{
					// This branch loops, so if several rows share the recno the last one wins; the
					// SQL Server branch reads only the first.
					while (dr.Read())
					{
						si.RECNO = rn;
                        // GetString expects each column to be a non-NULL string; a NULL or
                        // non-string column throws instead of yielding "".
                        si.SETTLE_DETAILS.BATCH_NO = dr.GetString(0);
                        si.SETTLE_DETAILS.AUTH_MSG = dr.GetString(1);
                        si.SETTLE_DETAILS.AUTH_RESP = dr.GetString(2);
                        si.SETTLE_DETAILS.AMOUNT = dr.GetString(3);
                        si.SETTLE_DETAILS.SEQ_NO = dr.GetString(4);
                        si.TXN_DATE = dr.GetString(5);
						si.TXN_TIME = dr.GetString(6);
						si.CARD_TYPE = dr.GetString(7);
						si.SALE_TAX = dr.GetString(8);
						si.SURCHARGE = dr.GetString(9);
                        si.TXN_CODE = dr.GetString(10);
                        si.CASHBACK = dr.GetString(11);

					}
				}
				dr.Close();
				cn.Close();
			}
			else
			{
				SqlConnection cn = new SqlConnection();
                dbSqlLayer dbs = new dbSqlLayer();
                string consn = "";
                if (isRemote) consn = rmt_connstr; else consn = connstr;
                SqlDataReader dr = dbs.readData(sqlstr, cn, consn);
                
				if (dr.HasRows)
				{
                    // A single Read is enough because only the first row is used.
                    dr.Read();
                    si.RECNO = rn;
                    si.SETTLE_DETAILS.BATCH_NO = dr.GetString(0);
                    si.SETTLE_DETAILS.AUTH_MSG = dr.GetString(1);
                    si.SETTLE_DETAILS.AUTH_RESP = dr.GetString(2);
                    si.SETTLE_DETAILS.AMOUNT = dr.GetString(3);
                    si.SETTLE_DETAILS.SEQ_NO = dr.GetString(4);
                    si.TXN_DATE = dr.GetString(5);
                    si.TXN_TIME = dr.GetString(6);
                    si.CARD_TYPE = dr.GetString(7);
                    si.SALE_TAX = dr.GetString(8);
                    si.SURCHARGE = dr.GetString(9);
                    si.TXN_CODE = dr.GetString(10);
                    si.CASHBACK = dr.GetString(11);
				}
				dr.Close();
				cn.Close();
			}
			return si;
		}

        /// <summary>
        /// Returns the detail row for recno. The result is null only when readData hands back a
        /// null reader; a valid reader with no rows returns a fresh SettleDetails holding its
        /// default field values.
        /// </summary>
        public SettleDetails getSettlement(
            int recno
        )
        {
            SettleDetails sd = new SettleDetails();
            // Column 5 is the IV used to decrypt AUTH_MSG; its name comes from DTR.IV but it is
            // selected from the DSD table.
            string sqlstr = "SELECT [" + DSD.BATCH_NO + "], [" + DSD.AUTH_MSG + "], [" + DSD.AUTH_RESP +
                "], [" + DSD.AMOUNT + "], [" + DSD.SEQ_NO + 
                "], [" + DTR.IV + "] FROM [" + DSD.TABLE + "] WHERE [" + DSD.RECNO + "] = " + recno;
            // One Cypher instance serves the single decryption this method may need.
            lanlarix.Cypher ccyph = new lanlarix.Cypher();
            if (isODBC)
            {
				OdbcConnection cn = new OdbcConnection();
				dbODBCLayer dbo = new dbODBCLayer();
				OdbcDataReader dr = dbo.readData(sqlstr, cn, connstr);
				if (dr != null)
				{
					if (dr.HasRows)
					{
						dr.Read();
                        sd.BATCH_NO = dr.GetValue(0).ToString();
                        // A NULL column comes back as DBNull, whose ToString is "", so both NULL
                        // and empty IVs store AUTH_MSG unchanged. Any other IV decrypts AUTH_MSG
                        // with it.
                        if (dr.GetValue(5).ToString().Equals("") || dr.GetValue(5) == null)
                            sd.AUTH_MSG = dr.GetValue(1).ToString();
                        else
                            sd.AUTH_MSG = ccyph.Decrypt(dr.GetValue(1).ToString(), dr.GetValue(5).ToString());
                        sd.AUTH_RESP = dr.GetValue(2).ToString();
                        sd.AMOUNT = dr.GetValue(3).ToString();
                        sd.SEQ_NO = dr.GetValue(4).ToString();
					}
					// Close is called only inside the non-null branch; with a null reader there is
					// nothing to close.
					dr.Close();
					cn.Close();
				}
				else
					sd = null;
			}
			else
			{
				SqlConnection cn = new SqlConnection();
                dbSqlLayer dbs = new dbSqlLayer();
                string consn = "";
                // isRemote selects the remote connection string here, just as in
                // getLastSettlement.
                if (isRemote) consn = rmt_connstr; else consn = connstr;
                SqlDataReader dr = dbs.readData(sqlstr, cn, consn);
                
				if (dr != null)
				{
					if (dr.HasRows)
					{
						dr.Read();
                        sd.BATCH_NO = dr.GetValue(0).ToString();
                        // The same IV rule applies: a NULL or empty IV keeps the raw message, and
                        // otherwise the message is decrypted.
                        if (dr.GetValue(5).ToString().Equals("") || dr.GetValue(5) == null)
                            sd.AUTH_MSG = dr.GetValue(1).ToString();
                        else
                            sd.AUTH_MSG = ccyph.Decrypt(dr.GetValue(1).ToString(), dr.GetValue(5).ToString());
                        sd.AUTH_RESP = dr.GetValue(2).ToString();
                        sd.AMOUNT = dr.GetValue(3).ToString();
                        sd.SEQ_NO = dr.GetValue(4).ToString();
					}
					dr.Close();
					cn.Close();
				}
				else
					sd = null;
			}
            ccyph = null;
            return sd;
        }

        /// <summary>
        /// Fills details from index 0 in reader order and returns how many rows were written. The
        /// caller sizes the array: more rows than its length throws IndexOutOfRangeException, and a
        /// null array throws on the first row. For example, 3 rows and an array of 5 fill
        /// details[0..2], return 3, and leave details[3..4] untouched.
        /// </summary>
        public int getSettlements(
            int recno,
            SettleDetails[] details
        )
        {
            // i is both the next free slot and the running count that is returned.
            int i = 0;
            string sqlstr = "SELECT [" + DSD.BATCH_NO + "], [" + DSD.AUTH_MSG + "], [" + DSD.AUTH_RESP +
                "], [" + DSD.AMOUNT + "], [" + DSD.SEQ_NO +
                "], [" + DTR.IV + "] FROM [" + DSD.TABLE + "] WHERE [" + DSD.RECNO + "] = " + recno;
            lanlarix.Cypher ccyph = new lanlarix.Cypher();
            if (isODBC)
            {
                OdbcConnection cn = new OdbcConnection();
                dbODBCLayer dbo = new dbODBCLayer();

                OdbcDataReader dr = dbo.readData(sqlstr, cn, connstr);
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Each slot gets a new SettleDetails, so entries already in the array at
                        // those positions are replaced rather than updated.
                        details[i] = new SettleDetails();
                        details[i].BATCH_NO = dr.GetValue(0).ToString();
                        // The IV rule is the same as in getSettlement: a NULL or empty column 5
                        // keeps AUTH_MSG as stored.
                        if (dr.GetValue(5).ToString().Equals("") || dr.GetValue(5) == null)
                            details[i].AUTH_MSG = dr.GetValue(1).ToString();
                        else
                            details[i].AUTH_MSG = ccyph.Decrypt(dr.GetValue(1).ToString(), dr.GetValue(5).ToString());
                        details[i].AUTH_RESP = dr.GetValue(2).ToString();
                        details[i].AMOUNT = dr.GetValue(3).ToString();
                        details[i].SEQ_NO = dr.GetValue(4).ToString();
                        // Incremented only after a row is fully copied, so the return value counts
                        // complete entries.
                        i++;
                    }
                }
                dr.Close();
                cn.Close();
            }
			else
			{
				SqlConnection cn = new SqlConnection();
                dbSqlLayer dbs = new dbSqlLayer();
                string consn = "";
                if (isRemote) consn = rmt_connstr; else consn = connstr;
                // With isRemote set, rows come from the remote database via rmt_connstr.
                SqlDataReader dr = dbs.readData(sqlstr, cn, consn);
				if (dr.HasRows)
				{
					while (dr.Read())
					{
                        details[i] = new SettleDetails();
                        details[i].BATCH_NO = dr.GetValue(0).ToString();
                        // Each row is decrypted with its own IV, so rows with and without an IV
                        // can be mixed in one result.
                        if (dr.GetValue(5).ToString().Equals("") || dr.GetValue(5) == null)
                            details[i].AUTH_MSG = dr.GetValue(1).ToString();
                        else
                            details[i].AUTH_MSG = ccyph.Decrypt(dr.GetValue(1).ToString(), dr.GetValue(5).ToString());
                        details[i].AUTH_RESP = dr.GetValue(2).ToString();
                        details[i].AMOUNT = dr.GetValue(3).ToString();
                        details[i].SEQ_NO = dr.GetValue(4).ToString();
                        i++;

					}
				}
				dr.Close();
				cn.Close();
            }
            ccyph = null;
            // Zero means no rows matched recno and the array was left unchanged.
            return i;
        }
        #endregion

    }
}
