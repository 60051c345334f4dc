/*
 * Looks up consent records for recurring billing and for searches, and writes a transaction's
 * account link back. Each reader method builds a bracket-quoted SQL string from the column-name
 * constants of the DSC, DCO, DPL and DAC tables. It then takes the ODBC or SqlClient path
 * depending on isODBC, opening a reader through dbODBCLayer or dbSqlLayer with the shared connstr.
 * Columns are read back by position, so the SELECT list and the reader indices must always change
 * together. getGardaTro_s wraps getGardaTro and flattens its result objects into a string grid.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;

namespace ValviVex
{
    public partial class dbAccess
    {
		/// <summary>
		/// Fills ep with payment, card and name data for schedule record schedrec and returns true,
		/// or returns false and leaves ep unchanged when no row matches; only the first matching
		/// row is used.
		/// </summary>
		public bool getRecurringGardaTroDue(int schedrec, lanlarix.GardaTro ep)
		{
			// Reader positions: 0 MERCHREC, 1 AMOUNT, 2 REFERENCE_ID, 3 SERVICE_DESC, 4 to 11 the
			// DAC columns, 12/13 the DPL names, 14/15 the P2 names, 16 PAYMENT_TYPE.
			string qry1 = "SELECT ["+DSC.TABLE+"].["+DSC.MERCHREC+
				"]";
			qry1 += ", ["+DSC.TABLE+"].["+DSC.AMOUNT+
				"]";
			qry1 += ", ["+DCO.TABLE+"].["+DCO.REFERENCE_ID+
				"]";
			qry1 += ", ["+DCO.TABLE+"].["+DCO.SERVICE_DESC+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.EXP_DATE+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.ADDRESS+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.ZIP+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.ACCT_NO+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.ACCOUNT+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.IV+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.ACCOUNTID+
				"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.EMAIL+
				"]";
			qry1 += ", ["+DPL.TABLE+"].["+DPL.FIRST_NAME+
				"]";
			qry1 += ", ["+DPL.TABLE+"].["+DPL.LAST_NAME+
				"]";
			// P2 is the second copy of the person table, joined below; its names are the ones
			// stored as the card names.
			qry1 += ", [P2].["+DPL.FIRST_NAME+"]";
			qry1 += ", [P2].["+DPL.LAST_NAME+"]";
			qry1 += ", ["+DAC.TABLE+"].["+DAC.PAYMENT_TYPE+
				"]";

			// Access-style SQL needs each extra join nested in parentheses, which is why the FROM
			// clause opens with three.
			qry1 += " FROM ((("+DCO.TABLE+" INNER JOIN "+DSC.TABLE+
				" ON ["+DCO.TABLE+"].["+DCO.CONSENTID+"] = ["+DSC.TABLE+"].["+DSC.CONSENTID+"])";
			qry1 += " INNER JOIN "+DPL.TABLE+
				" ON ["+DCO.TABLE+"].["+DCO.PERSONID+"] = ["+DPL.TABLE+"].["+DPL.PERSONID+"])";
			// Joins the person row to the person its CARD_HOLDER value points to, and the next
			// join takes the card account from that P2 row's ACCOUNTID.
			qry1 += " INNER JOIN "+DPL.TABLE+
				" AS P2 ON ["+DPL.TABLE+"].["+DPL.CARD_HOLDER+"] = [P2].["+DPL.PERSONID+"])";
			qry1 += " INNER JOIN " + DAC.TABLE + " ON P2.["+DPL.ACCOUNTID+"] = ["+
				DAC.TABLE+"].["+DAC.ACCOUNTID+"]";
			// schedrec is an int, so it is concatenated straight into the SQL without quoting.
			qry1 += " WHERE ["+DSC.TABLE+"].["+DSC.SCHEDRECNO+"] = "+schedrec;
			// Keeps only rows where the referenced P2 person has CARD_HOLDER = 0.
			qry1 += " AND [P2].["+DPL.CARD_HOLDER+"] = 0";

			bool ret = false;
			// Used only to decrypt the ACCOUNT column with the IV read from the same row.
			lanlarix.Cypher enc = new lanlarix.Cypher();
			if(isODBC)
			{
				OdbcConnection conn = new OdbcConnection();
				dbODBCLayer dbo = new dbODBCLayer();
				System.Data.Odbc.OdbcDataReader odr = dbo.readData(qry1, conn, connstr);
				if (odr.HasRows)
				{
					// HasRows was already checked, so this first Read succeeds; any further
					// matching rows are ignored.
					odr.Read();
					ep.Merchrec =  odr.GetInt32(0);
					ep.Recurring.PaymentAmount = odr.GetFloat(1);
					ep.CardInfo.ReferenceID = odr.GetValue(2).ToString().Trim();
					ep.Recurring.ServiceDesc = odr.GetValue(3).ToString().Trim();
					ep.CardInfo.ExpDate = odr.GetValue(4).ToString().Trim();
					ep.CardInfo.Address = odr.GetValue(5).ToString().Trim();
					ep.CardInfo.ZIP = odr.GetValue(6).ToString().Trim();
					ep.CardInfo.AcctNo = odr.GetValue(7).ToString().Trim();
                    // Column 8 is the encrypted account and column 9 its IV; unlike the
                    // neighbouring fields, the result is not trimmed.
                    ep.CardInfo.Account = enc.Decrypt(odr.GetValue(8).ToString(), odr.GetValue(9).ToString());
					ep.AccountID = odr.GetInt32(10);
					ep.Recurring.Email = odr.GetValue(11).ToString().Trim();
					// Indices 14/15 (P2, the referenced person) fill the card names, while 12/13
					// (the joined DPL person) fill the customer names below, so the order here
					// differs from the column order.
					ep.CardInfo.FirstName = odr.GetValue(14).ToString().Trim();
					ep.CardInfo.LastName = odr.GetValue(15).ToString().Trim();
					ep.CardInfo.CustFirstName = odr.GetValue(12).ToString().Trim();
					ep.CardInfo.CustLastName = odr.GetValue(13).ToString().Trim();
					ep.PaymentType = odr.GetValue(16).ToString().Trim();
					ret = true;
				}
				else
				{
					ret = false;
				}
				// The reader is closed before the connection it was opened on.
				odr.Close();
				conn.Close();
			}
			else
			{
				// Same query and the same column mapping as the ODBC branch, run through
				// SqlClient.
				SqlConnection conn = new SqlConnection();
				dbSqlLayer sql = new dbSqlLayer();
				SqlDataReader sdr = sql.readData(qry1, conn, connstr);
				if (sdr.HasRows)
				{
					sdr.Read();
					ep.Merchrec =  sdr.GetInt32(0);
					ep.Recurring.PaymentAmount = sdr.GetFloat(1);
					ep.CardInfo.ReferenceID = sdr.GetValue(2).ToString().Trim();
					ep.Recurring.ServiceDesc = sdr.GetValue(3).ToString().Trim();
					ep.CardInfo.ExpDate = sdr.GetValue(4).ToString().Trim();
					ep.CardInfo.Address = sdr.GetValue(5).ToString().Trim();
					ep.CardInfo.ZIP = sdr.GetValue(6).ToString().Trim();
					ep.CardInfo.AcctNo = sdr.GetValue(7).ToString().Trim();
                    ep.CardInfo.Account = enc.Decrypt(sdr.GetValue(8).ToString(), sdr.GetValue(9).ToString());
					ep.AccountID = sdr.GetInt32(10);
					ep.Recurring.Email = sdr.GetValue(11).ToString().Trim();
					ep.CardInfo.FirstName = sdr.GetValue(14).ToString().Trim();
					ep.CardInfo.LastName = sdr.GetValue(15).ToString().Trim();
					ep.CardInfo.CustFirstName = sdr.GetValue(12).ToString().Trim();
					ep.CardInfo.CustLastName = sdr.GetValue(13).ToString().Trim();
					ep.PaymentType = sdr.GetValue(16).ToString().Trim();
					ret = true;
				}
				else
				{
					ret = false;
				}
				sdr.Close();
				conn.Close();
			}
			return ret;
		}//getRecurringGardaTroDue

        /// <summary>
        /// Runs getGardaTro with the same filters and copies each result into a row of eps, in the
        /// column order written below, with every value converted by ToString.
        /// </summary>
        public void getGardaTro_s(DateTime fdate, DateTime tdate, string fname, string lname, string cardno
            , string refid, string type, string stat, bool custnamesok, bool cardnamesok, 
            ref string[,] eps)
        {
            EP_GardaTro[] ep = new EP_GardaTro[1];
            ep = getGardaTro(fdate, tdate, fname, lname, cardno, refid, type, stat, custnamesok, cardnamesok);
            // One row per array entry with 15 fixed columns; index 14 holds ConsentID.
            eps = new string[ep.Length, 15];
            // Relies on getGardaTro returning a single null entry for no matches; that case leaves
            // eps as one row of nulls instead of zero rows.
            if (ep[0] != null )
            {
                for (int i = 0; i < ep.Length; i++)
                {
                    eps[i, 0] = ep[i].FirstName.ToString();
                    eps[i, 1] = ep[i].LastName.ToString();
                    eps[i, 2] = ep[i].ReferenceID.ToString();
                    eps[i, 3] = ep[i].ConsentType.ToString();
                    eps[i, 4] = ep[i].Status.ToString();
                    eps[i, 5] = ep[i].StartDate.ToString();
                    eps[i, 6] = ep[i].EndDate.ToString();
                    eps[i, 7] = ep[i].TotalAmount.ToString();
                    eps[i, 8] = ep[i].Days.ToString();
                    eps[i, 9] = ep[i].NoPayments.ToString();
                    eps[i, 10] = ep[i].AcctNo.ToString();
                    eps[i, 11] = ep[i].AcctFirstName.ToString();
                    eps[i, 12] = ep[i].AcctLastName.ToString();
                    eps[i, 13] = ep[i].ServiceDesc.ToString();
                    eps[i, 14] = ep[i].ConsentID.ToString();
                }
            }
        }
        /// <summary>
        /// Searches consents whose START_DATE lies in [fdate, tdate], inclusive at both ends,
        /// narrowed by whichever optional filters are given. refid, cardno, type and stat must not
        /// be null; an empty string leaves that filter out.
        /// </summary>
        public EP_GardaTro[] getGardaTro(DateTime fdate, DateTime tdate, string fname, string lname, string cardno
            , string refid, string type, string stat, bool custnamesok, bool cardnamesok)
        {
           

            // Starts with one null slot, so when no row matches, the caller gets a one-element
            // array holding null.
            EP_GardaTro[] ep = new EP_GardaTro[1];
            string qry2 = "";
            // Access takes date literals between # signs; other back ends get them as quoted
            // strings. Both use DateTime's default ToString format.
            if (isACCESS)
            {
                qry2 += " WHERE [" + DCO.TABLE + "].[" + DCO.START_DATE + "] >= #" + fdate + "#";
                qry2 += " AND [" + DCO.TABLE + "].[" + DCO.START_DATE + "] <= #" + tdate + "#";
            }
            else
            {
                qry2 += " WHERE [" + DCO.TABLE + "].[" + DCO.START_DATE + "] >= '" + fdate + "'";
                qry2 += " AND [" + DCO.TABLE + "].[" + DCO.START_DATE + "] <= '" + tdate + "'";
            }
            if (refid.Length > 0)
            {
                // Contains match: refid "123" matches "A1234".
                qry2 += " AND [" + DCO.TABLE + "].[" + DCO.REFERENCE_ID + "] LIKE '%" + sqlText(refid) + "%'";
            }
            if (cardno.Length > 0)
            {
                // Only a leading wildcard, so this is an ends-with match: cardno "4321" matches an
                // ACCT_NO ending in 4321.
                qry2 += " AND [" + DAC.TABLE + "].[" + DAC.ACCT_NO + "] LIKE '%" + sqlText(cardno) + "'";
            }
            if (type.Length > 0)
            {
                qry2 += " AND [" + DCO.TABLE + "].[" + DCO.CONSENT_TYPE + "] = '" + sqlText(type) + "'";
            }
            if (stat.Length > 0)
            {
                qry2 += " AND [" + DCO.TABLE + "].[" + DCO.STATUS + "] = '" + sqlText(stat) + "'";
            }
            // Matches on the consent's own person when either the first or the last name contains
            // the text, but only where CARD_HOLDER > 0.
            if (custnamesok)
            {
                qry2 += " AND ([" + DPL.TABLE + "].[" + DPL.FIRST_NAME + "] LIKE '%" + sqlText(fname) + "%'";
                qry2 += " OR [" + DPL.TABLE + "].[" + DPL.LAST_NAME + "] LIKE '%" + sqlText(lname) + "%')";
                qry2 += " AND [" + DPL.TABLE + "].[" + DPL.CARD_HOLDER + "] > 0";
            }
            // Same name match, limited to persons with CARD_HOLDER = 0; if both flags are true,
            // the two CARD_HOLDER tests together exclude every row.
            if (cardnamesok)
            {
                qry2 += " AND ([" + DPL.TABLE + "].[" + DPL.FIRST_NAME + "] LIKE '%" + sqlText(fname) + "%'";
                qry2 += " OR [" + DPL.TABLE + "].[" + DPL.LAST_NAME + "] LIKE '%" + sqlText(lname) + "%')";
                qry2 += " AND [" + DPL.TABLE + "].[" + DPL.CARD_HOLDER + "] = 0";
            }

            // DISTINCT collapses rows the joins would otherwise repeat with identical values in
            // all 16 columns.
            string qry1 = "SELECT DISTINCT [" + DPL.TABLE + "].[" + DPL.FIRST_NAME + "]";
            qry1 += ", [" + DPL.TABLE + "].[" + DPL.LAST_NAME + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.REFERENCE_ID + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.CONSENT_TYPE + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.STATUS + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.START_DATE + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.END_DATE + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.TOTAL_AMOUNT + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.DAYS + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.NO_PAYMENTS + "]";
            qry1 += ", [" + DAC.TABLE + "].[" + DAC.ACCT_NO + "]";
            qry1 += ", [P2].[" + DPL.FIRST_NAME + "]";
            qry1 += ", [P2].[" + DPL.LAST_NAME + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.SERVICE_DESC + "]";
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.CONSENTID + "]";
            // Index 15; read in place of TOTAL_AMOUNT for some consent types below.
            qry1 += ", [" + DCO.TABLE + "].[" + DCO.MAX_AMOUNT + "]";

            qry1 += " FROM ((" + DCO.TABLE + " INNER JOIN " + DPL.TABLE + " ON [" + DCO.TABLE + "].[" + DCO.PERSONID + "] = [" + DPL.TABLE + "].[" + DPL.PERSONID + "])";
            // Same self-join as in getRecurringGardaTroDue: the card account comes from the person
            // that CARD_HOLDER refers to.
            qry1 += " INNER JOIN " + DPL.TABLE+" AS P2 ON [" + DPL.TABLE + "].[" + DPL.CARD_HOLDER + "] = [P2].[" + DPL.PERSONID + "])";
            qry1 += " INNER JOIN " + DAC.TABLE + " ON P2.[" + DPL.ACCOUNTID + "] = [" + DAC.TABLE + "].[" + DAC.ACCOUNTID + "]";
            qry1 += qry2;

            if (isODBC)
            {
                OdbcConnection conn = new OdbcConnection();
                dbODBCLayer dbo = new dbODBCLayer();
                System.Data.Odbc.OdbcDataReader odr = dbo.readData(qry1, conn, connstr);
                if (odr.HasRows)
                {
                    int ctr1 = 0;
                    while (odr.Read())
                    {
                        // Grows the array by one per row: the first Read keeps length 1 and fills
                        // the null slot, then 3 rows give lengths 1, 2, 3.
                        Array.Resize(ref ep, ctr1 + 1);
                        ep[ctr1] = new EP_GardaTro();
                        ep[ctr1].FirstName = odr.GetString(0).Trim();
                        ep[ctr1].LastName = odr.GetString(1).Trim();
                        ep[ctr1].ReferenceID = odr.GetString(2).Trim();
                        ep[ctr1].ConsentType = odr.GetString(3).Trim();
                        ep[ctr1].Status = odr.GetString(4).Trim();
                        // The dates are read with GetString and parsed, so the provider must
                        // return START_DATE and END_DATE in a form Convert.ToDateTime accepts.
                        ep[ctr1].StartDate = Convert.ToDateTime(odr.GetString(5));
                        ep[ctr1].EndDate = Convert.ToDateTime(odr.GetString(6));
                        // A type starting with "A" or "O" takes its amount from MAX_AMOUNT (index
                        // 15); every other type uses TOTAL_AMOUNT (index 7). For example, "O..."
                        // reads column 15.
                        if (ep[ctr1].ConsentType.StartsWith("A") || ep[ctr1].ConsentType.StartsWith("O"))
                            ep[ctr1].TotalAmount = Convert.ToSingle(odr.GetString(15));
                        else
                            ep[ctr1].TotalAmount = Convert.ToSingle(odr.GetString(7));
                        ep[ctr1].Days = Convert.ToInt32(odr.GetValue(8));
                        ep[ctr1].NoPayments = Convert.ToInt32(odr.GetValue(9));
                        // In this branch, the account number goes through MsgUtil.cardLast4 before
                        // it is stored.
                        ep[ctr1].AcctNo = evnerix.util.MsgUtil.cardLast4(odr.GetString(10).Trim());
                        ep[ctr1].AcctFirstName = odr.GetString(11).Trim();
                        ep[ctr1].AcctLastName = odr.GetString(12).Trim();
                        ep[ctr1].ServiceDesc = odr.GetString(13).Trim();
                        ep[ctr1].ConsentID = odr.GetInt32(14);
                        ctr1++;
                    }
                }
                odr.Close();
                conn.Close();
            }
            else
            {
                SqlConnection conn = new SqlConnection();
                dbSqlLayer sql = new dbSqlLayer();
                System.Data.SqlClient.SqlDataReader sdr = sql.readData(qry1, conn, connstr);
                // The mapping repeats the ODBC branch index for index.
                if (sdr.HasRows)
                {
                    int ctr1 = 0;
                    while (sdr.Read())
                    {
                        Array.Resize(ref ep, ctr1 + 1);
                        ep[ctr1] = new EP_GardaTro();
                        ep[ctr1].FirstName = sdr.GetString(0).Trim();
                        ep[ctr1].LastName = sdr.GetString(1).Trim();
                        ep[ctr1].ReferenceID = sdr.GetString(2).Trim();
                        ep[ctr1].ConsentType = sdr.GetString(3).Trim();
                        ep[ctr1].Status = sdr.GetString(4).Trim();
                        ep[ctr1].StartDate = Convert.ToDateTime(sdr.GetString(5));
                        ep[ctr1].EndDate = Convert.ToDateTime(sdr.GetString(6));
                        if (ep[ctr1].ConsentType.StartsWith("A") || ep[ctr1].ConsentType.StartsWith("O"))
                            ep[ctr1].TotalAmount = Convert.ToSingle(sdr.GetString(15));
                        else
                            ep[ctr1].TotalAmount = Convert.ToSingle(sdr.GetString(7));
                        ep[ctr1].Days = Convert.ToInt32(sdr.GetValue(8));
                        ep[ctr1].NoPayments = Convert.ToInt32(sdr.GetValue(9));
                        ep[ctr1].AcctNo = sdr.GetString(10).Trim();
                        ep[ctr1].AcctFirstName = sdr.GetString(11).Trim();
                        ep[ctr1].AcctLastName = sdr.GetString(12).Trim();
                        ep[ctr1].ServiceDesc = sdr.GetString(13).Trim();
                        ep[ctr1].ConsentID = sdr.GetInt32(14);
                        ctr1++;
                    }
                }
                sdr.Close();
                conn.Close();
            }
            // Never returns an empty array; see the initial single null slot above.
            return ep;
        }
        /// <summary>
        /// Writes tr.ACCOUNTID onto the transaction row whose RECNO matches tr.RECNO, and returns
        /// whatever recordChange reports.
        /// </summary>
        public string setTransactionAccountID(Transaction tr)
		{
            string ret = "";
            // A null transaction skips the update and returns the empty string.
            if (tr != null)
            {
                // Both values go straight into the SQL text without quotes, so they must be
                // numeric.
                string qry = "UPDATE [" + DTR.TABLE + "] SET [" + DTR.TABLE + "].[" + DTR.ACCOUNTID + "] = " + tr.ACCOUNTID;
                qry += " WHERE [" + DTR.TABLE + "].[" + DTR.RECNO + "] = " + tr.RECNO;
                ret = this.recordChange(qry);
            }
            return ret;
        }
    }
}
