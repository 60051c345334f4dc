/*
 * Reads and writes person and consent rows by building SQL text through string concatenation. The
 * shared isODBC flag chooses between the ODBC layer and the SqlClient layer, and both use the
 * shared connstr. The two update methods follow one pattern: an existence SELECT passed to
 * isRecord picks UPDATE or INSERT, and the insert path first takes a new key from getNextNo and
 * writes it back onto the passed object. The finished statement then goes to recordChange, whose
 * string is returned. The read methods fill an object from the first reader row by column
 * position, so SELECT lists and reader indexes must stay in step. Name, type, reference,
 * description, status and changed-by values pass through quoteSql before being placed between
 * single quotes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace ValviVex
{
	/// <summary>
	/// ValviVex dbAccess Data Access Layer
	/// </summary>
	public partial class dbAccess
	{
		/// <summary>
		/// Doubles each single quote so the value can sit inside a single-quoted SQL literal, for
		/// example O'Neil becomes O''Neil. A null is returned as null, which the following string
		/// concatenation treats as empty.
		/// </summary>
		private static string quoteSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Saves a person by updating the matching row or inserting a new one, then returns
		/// whatever recordChange reports for the statement it ran.
		/// </summary>
		public string updatePerson(EP_People ppl)
		{
			// test if rec exists
			string sqlstr = "SELECT ["+ DPL.PERSONID +"] FROM "+DPL.TABLE+" WHERE";
			// The existence test matches on account, MerchRec, card holder and both names, so a change of
			// name makes the person look new and sends this call down the insert path.
			sqlstr += " ["+DPL.ACCOUNTID+"] = "+ppl.AccountID;
			sqlstr += " AND ["+DPL.MERCHREC + "] = " + ppl.MerchRec;
			sqlstr += " AND ["+DPL.CARD_HOLDER + "] = " + ppl.CardHolder;
			sqlstr += " AND ["+DPL.FIRST_NAME + "] = '" + quoteSql(ppl.FirstName)+"'";
			sqlstr += " AND ["+DPL.LAST_NAME + "] = '" + quoteSql(ppl.LastName) + "'";
			string ret="";

			// isRecord receives the existence SELECT and its answer picks the branch. The same
			// sqlstr variable is then overwritten with the chosen UPDATE or INSERT text.
			if(isRecord(sqlstr))
			{
				sqlstr = "UPDATE "+DPL.TABLE;
					sqlstr +=" SET ["+DPL.FIRST_NAME+ "] = '" + quoteSql(ppl.FirstName) + "'";
					sqlstr += ", [" +DPL.LAST_NAME + "] = '" + quoteSql(ppl.LastName) + "'";
					sqlstr += ", [" + DPL.CARD_HOLDER + "] = " + ppl.CardHolder;
					// DateTime.Today is embedded through its default string form, which follows
					// the current culture and includes a midnight time part. The database must
					// accept that text as a date.
					sqlstr += ", [" + DPL.DATE_LAST_CHANGED + "] = '" + DateTime.Today + "'";
					sqlstr += ", [" + DPL.LAST_CHANGED_BY + "] = '" + quoteSql(ppl.LastChangedBy) + "'";
					// The UPDATE targets ppl.PersonID rather than the names, and the existence
					// SELECT's PersonID is never read back. The caller's object must therefore
					// already carry the stored PersonID for this to hit the intended row.
					sqlstr += " WHERE [" + DPL.PERSONID + "] = " + ppl.PersonID;
					sqlstr += " AND [" + DPL.ACCOUNTID + "] = " + ppl.AccountID;
					sqlstr += " AND [" + DPL.MERCHREC + "] = " + ppl.MerchRec;
			}
				
			else // create record
			{
				
				// The key is fetched before the INSERT text is built because the statement embeds
				// it. It stays on ppl whatever recordChange later returns.
				ppl.PersonID = getNextNo(DPL.TABLE,DPL.PERSONID);
				sqlstr = "INSERT INTO "+DPL.TABLE+"(";
					sqlstr += "["+DPL.PERSONID+"]";
					sqlstr +=", ["+DPL.ACCOUNTID+"]";
					sqlstr +=", ["+DPL.MERCHREC+"]";
					sqlstr +=", ["+DPL.FIRST_NAME+"]";
					sqlstr +=", ["+DPL.LAST_NAME+"]";
					sqlstr +=", ["+DPL.CARD_HOLDER+"]";
					sqlstr +=", ["+DPL.CREATE_DATE+"]";
					sqlstr +=", ["+DPL.DATE_LAST_CHANGED+"]";
					sqlstr +=", ["+DPL.LAST_CHANGED_BY+"]) VALUES (";
					sqlstr += ppl.PersonID;
					sqlstr += ", " + ppl.AccountID;
					sqlstr += ", " + ppl.MerchRec;
					sqlstr += ", '" + quoteSql(ppl.FirstName) + "'";
					sqlstr += ", '" + quoteSql(ppl.LastName) + "'";
					sqlstr += ", " + ppl.CardHolder;
					// CREATE_DATE and DATE_LAST_CHANGED both start as today on insert, while the
					// update path only refreshes DATE_LAST_CHANGED.
					sqlstr += ", '" + DateTime.Today + "'";
					sqlstr += ", '" + DateTime.Today + "'";
					sqlstr += ", '" + quoteSql(ppl.LastChangedBy) + "')";
			}
			ret = recordChange(sqlstr);
			return  ret;
		}

		/// <summary>
		/// Looks up a person by both names, account, card holder and MerchRec. When a row exists it
		/// returns true and copies PersonID, the trimmed names and the card holder from the first
		/// row into ppl. Otherwise it returns false and leaves ppl untouched.
		/// </summary>
		public bool getPerson(EP_People ppl)
		{
			bool ret=false;
			string sqlstr = "SELECT [" + DPL.PERSONID + "]";
			sqlstr += ", [" + DPL.FIRST_NAME + "]";
			sqlstr += ", [" + DPL.LAST_NAME + "]";
			sqlstr += ", [" + DPL.CARD_HOLDER + "]";
			sqlstr += " FROM " + DPL.TABLE;
			sqlstr += " WHERE [" + DPL.FIRST_NAME + "] = '" + quoteSql(ppl.FirstName) + "'";
			sqlstr += " AND [" + DPL.LAST_NAME + "] = '" + quoteSql(ppl.LastName) + "'";
			sqlstr += " AND [" + DPL.ACCOUNTID + "] = " + ppl.AccountID;
			sqlstr += " AND [" + DPL.CARD_HOLDER + "] = " + ppl.CardHolder;
			sqlstr += " AND [" + DPL.MERCHREC + "] = " + ppl.MerchRec;
			
			// Both provider branches run the same SQL and read the same column positions, so a
			// change to the SELECT list has to be mirrored in each.
			if(isODBC)
			{
				OdbcConnection myODBCConn = new OdbcConnection();
				dbODBCLayer pDB = new dbODBCLayer();
				// readData is handed a freshly created connection object together with connstr.
				// The reader is closed first and the connection after it.
				OdbcDataReader myRdr = pDB.readData(sqlstr,myODBCConn,connstr);
				if(myRdr.HasRows)
				{
					ret = true;
					if(myRdr.Read())
					{
						// Indexes follow the SELECT order: 0 PersonID, 1 first name, 2 last name,
						// 3 card holder. The card holder goes through Convert.ToInt32 so any
						// numeric column type maps onto the int.
						ppl.PersonID = myRdr.GetInt32(0);
						ppl.FirstName = myRdr.GetString(1).Trim();
						ppl.LastName = myRdr.GetString(2).Trim();
						ppl.CardHolder = Convert.ToInt32(myRdr.GetValue(3));
					}
				}
				else
					ret = false;
				myRdr.Close();
				myODBCConn.Close();
			}
			else
			{
				// Same read as the ODBC branch, using dbSqlLayer and the SqlClient types.
				SqlConnection myConn = new SqlConnection();
				dbSqlLayer pDB = new dbSqlLayer();	
				SqlDataReader myRdr = pDB.readData(sqlstr,myConn,connstr);
				if(myRdr.HasRows)
				{
					ret = true;
					if(myRdr.Read())
					{
						ppl.PersonID = myRdr.GetInt32(0);
						ppl.FirstName = myRdr.GetString(1).Trim();
						ppl.LastName = myRdr.GetString(2).Trim();
						ppl.CardHolder = Convert.ToInt32(myRdr.GetValue(3));
					}
				}
				else
					ret = false;
				myRdr.Close();
				myConn.Close();
			}
			return ret;
		}

		/// <summary>
		/// Saves a consent. The existence test includes ConsentID alongside merchant, account,
		/// person and type. A consent whose ConsentID matches no stored row with those four values
		/// therefore takes the insert path and receives a fresh ConsentID from getNextNo.
		/// </summary>
		public string updateConsent(EP_Consent cnst)
		{
			string sqlstr = "SELECT ["+ DCO.CONSENTID +"] FROM "+DCO.TABLE;
				sqlstr += " WHERE [" + DCO.MERCHREC + "] = " + cnst.MerchRec;
					sqlstr += " AND [" + DCO.ACCOUNTID + "] = " + cnst.AccountID;
					sqlstr += " AND [" + DCO.PERSONID + "] = " + cnst.PersonID;
					sqlstr += " AND [" + DCO.CONSENT_TYPE + "] = '" + quoteSql(cnst.ConsentType) + "'";
					sqlstr += " AND [" + DCO.CONSENTID + "] = " + cnst.ConsentID;

			string ret="";


			if(isRecord(sqlstr))
			{
				sqlstr = "UPDATE "+DCO.TABLE;
				sqlstr +=" SET ["+DCO.REFERENCE_ID+ "] = '" + quoteSql(cnst.ReferenceID) + "'";
				sqlstr +=", [" +DCO.CONSENT_TYPE+ "] = '" + quoteSql(cnst.ConsentType) + "'";
				sqlstr +=", [" +DCO.MIN_AMOUNT+ "] = " + cnst.MinAmount;
				sqlstr +=", [" +DCO.MAX_AMOUNT+ "] = " + cnst.MaxAmount;
				sqlstr +=", [" +DCO.DAYS+ "] = " + cnst.Days;
				// Start and end dates are written as quoted text in their default string form,
				// like the change dates.
				sqlstr +=", [" +DCO.START_DATE+ "] = '" + cnst.StartDate+"'";
				sqlstr +=", [" +DCO.END_DATE+ "] = '" + cnst.EndDate + "'";
				sqlstr +=", [" +DCO.SERVICE_DESC+ "] = '" + quoteSql(cnst.ServiceDesc) + "'";
				// Status is taken from the caller on update, whereas the insert path writes a
				// fixed 'A'.
				sqlstr +=", [" +DCO.STATUS+ "] = '" + quoteSql(cnst.Status) + "'";
				sqlstr +=", [" +DCO.TOTAL_AMOUNT+ "] = " + cnst.TotalAmount;
				sqlstr +=", [" +DCO.NO_PAYMENTS+ "] = " + cnst.NoPayments;
				sqlstr +=", [" +DCO.PERIOD+ "] = " + cnst.Period;
				sqlstr +=", [" +DCO.PAYMENT_AMOUNT+ "] = " + cnst.PaymentAmount;
				sqlstr +=", [" +DCO.LAST_PAYMENT +"] = " + cnst.LastPayment;
				sqlstr += ", [" + DCO.DATE_LAST_CHANGED + "] = '" + DateTime.Today + "'";
				sqlstr += ", [" + DCO.LAST_CHANGED_BY + "] = '" + quoteSql(cnst.LastChangedBy) + "'";
				sqlstr += " WHERE [" + DCO.CONSENTID + "] = " + cnst.ConsentID;
				sqlstr += " AND [" + DCO.ACCOUNTID + "] = " + cnst.AccountID;
				sqlstr += " AND [" + DCO.PERSONID + "] = " + cnst.PersonID;
				sqlstr += " AND [" + DCO.MERCHREC + "] = " + cnst.MerchRec;
				// ConsentType appears both in SET and in this filter with the same value, so an
				// update rewrites the type to itself and cannot move a consent to another type.
				sqlstr += " AND [" + DCO.CONSENT_TYPE + "] = '" + quoteSql(cnst.ConsentType) + "'";

					
			}
			else
			{
				
				// The new ConsentID is placed on cnst before the INSERT is built and remains there
				// whatever recordChange returns.
				cnst.ConsentID = getNextNo(DCO.TABLE,DCO.CONSENTID);
				sqlstr = "INSERT INTO "+DCO.TABLE+"(";
				sqlstr +="["+DCO.CONSENTID+"]";
				sqlstr +=", ["+DCO.ACCOUNTID+"]";
				sqlstr +=", ["+DCO.PERSONID+"]";
				sqlstr +=", ["+DCO.MERCHREC+"]";
				sqlstr +=", ["+DCO.REFERENCE_ID+"]";
				sqlstr +=", ["+DCO.CONSENT_TYPE+"]";
				sqlstr +=", ["+DCO.MIN_AMOUNT+"]";
				sqlstr +=", ["+DCO.MAX_AMOUNT+"]";
				sqlstr +=", ["+DCO.DAYS+"]";
				sqlstr +=", ["+DCO.START_DATE+"]";
				sqlstr +=", ["+DCO.END_DATE+"]";
				sqlstr +=", ["+DCO.SERVICE_DESC+"]";
				sqlstr +=", ["+DCO.STATUS+"]";
				sqlstr +=", ["+DCO.TOTAL_AMOUNT+"]";
				sqlstr +=", ["+DCO.NO_PAYMENTS+"]";
				sqlstr +=", ["+DCO.PERIOD+"]";
				sqlstr +=", ["+DCO.PAYMENT_AMOUNT+"]";
				sqlstr +=", ["+DCO.LAST_PAYMENT+"]";
				sqlstr += ", [" + DCO.CREATE_DATE + "]";
				sqlstr += ", [" + DCO.DATE_LAST_CHANGED + "]";
				sqlstr += ", [" + DCO.LAST_CHANGED_BY + "]) VALUES (";
				sqlstr += cnst.ConsentID;
				sqlstr += ", " + cnst.AccountID;
				sqlstr += ", " +  cnst.PersonID;
				sqlstr += ", " +  cnst.MerchRec;
				sqlstr += ", '" +quoteSql(cnst.ReferenceID) +"'";
				sqlstr += ", '" + quoteSql(cnst.ConsentType)+"'";
				sqlstr += ", " +cnst.MinAmount;
				sqlstr += ", " +cnst.MaxAmount;
				sqlstr += ", " +cnst.Days;
				sqlstr += ", '" +cnst.StartDate+"'";
				sqlstr += ", '" +cnst.EndDate+"'";
				sqlstr +=  ", '" +quoteSql(cnst.ServiceDesc)+"'";
				// A new consent starts with status 'A' regardless of cnst.Status.
				// getConsentCountByRefID counts only rows with this status.
				sqlstr += ", 'A'";
				sqlstr +=", " +cnst.TotalAmount;
				sqlstr +=", " +cnst.NoPayments;
				sqlstr +=", " +cnst.Period;
				sqlstr +=", " +cnst.PaymentAmount;
				sqlstr +=", " +cnst.LastPayment;
				sqlstr += ", '" + DateTime.Today + "'";
				sqlstr += ", '" + DateTime.Today + "'";
				sqlstr += ", '" + quoteSql(cnst.LastChangedBy) + "')";
			}
			ret = recordChange(sqlstr);
			return  ret;
		}

		/// <summary>
		/// Finds a consent by person, merchant, account and consent type, without ConsentID in the
		/// filter. When found, it fills cnst from the first row, including its ConsentID, and
		/// returns true. With no row it returns false and cnst keeps its values; if several rows
		/// match, only the first one read is used.
		/// </summary>
		public bool getConsent(EP_Consent cnst)
		{
			string sqlstr = "SELECT [" + DCO.CONSENTID + "]";
			sqlstr += ", [" + DCO.REFERENCE_ID + "]";
			sqlstr += ", [" + DCO.CONSENT_TYPE + "]";
			sqlstr += ", [" + DCO.MIN_AMOUNT + "]";
			sqlstr += ", [" + DCO.MAX_AMOUNT + "]";
			sqlstr += ", [" + DCO.DAYS + "]";
			sqlstr += ", [" + DCO.START_DATE + "]";
			sqlstr += ", [" + DCO.END_DATE + "]";
			sqlstr += ", [" + DCO.SERVICE_DESC + "]";
			sqlstr += ", [" + DCO.STATUS + "]";
			sqlstr += ", [" + DCO.TOTAL_AMOUNT + "]";
			sqlstr += ", [" + DCO.NO_PAYMENTS + "]";
			sqlstr += ", [" + DCO.PERIOD + "]";
			sqlstr += ", [" + DCO.PAYMENT_AMOUNT + "]";
			sqlstr += ", [" + DCO.LAST_PAYMENT + "]" ;
			sqlstr += " FROM " + DCO.TABLE;
			sqlstr += " WHERE [" + DCO.PERSONID + "] = " + cnst.PersonID;
			sqlstr += " AND [" + DCO.MERCHREC + "] = " + cnst.MerchRec;
			sqlstr += " AND [" + DCO.ACCOUNTID + "] = " + cnst.AccountID;
			sqlstr += " AND [" + DCO.CONSENT_TYPE + "] = '" + quoteSql(cnst.ConsentType) + "'";

			bool ret = false;

			if(isODBC)
			{
				OdbcConnection myODBCConn = new OdbcConnection();
				dbODBCLayer pDB = new dbODBCLayer();
				OdbcDataReader myRdr = pDB.readData(sqlstr, myODBCConn,connstr);	
				if(myRdr.HasRows)
				{
					ret = true;
					if(myRdr.Read())
					{
						// Positions 0 to 14 follow the SELECT list. Numeric values go through
						// Convert so integer or decimal column types map onto the int and float
						// properties.
						cnst.ConsentID= Convert.ToInt32(myRdr.GetValue(0));
						cnst.ReferenceID = myRdr.GetString(1).Trim();
						cnst.ConsentType = myRdr.GetString(2).Trim();
						cnst.MinAmount = Convert.ToSingle(myRdr.GetValue(3));
						cnst.MaxAmount = Convert.ToSingle(myRdr.GetValue(4));
						cnst.Days = Convert.ToInt32(myRdr.GetValue(5));
						cnst.StartDate = Convert.ToDateTime(myRdr.GetValue(6));
						cnst.EndDate = Convert.ToDateTime(myRdr.GetValue(7));
						cnst.ServiceDesc = myRdr.GetString(8).Trim();
						cnst.Status = myRdr.GetString(9).Trim();
						cnst.TotalAmount = Convert.ToSingle(myRdr.GetValue(10));
						cnst.NoPayments = Convert.ToInt32(myRdr.GetValue(11));
						cnst.Period = Convert.ToInt32(myRdr.GetValue(12));
						cnst.PaymentAmount = Convert.ToSingle(myRdr.GetValue(13));
						cnst.LastPayment = Convert.ToSingle(myRdr.GetValue(14));
					}
				}
				myRdr.Close();
				myODBCConn.Close();	
			}
			else
			{
				SqlConnection myConn = new SqlConnection();
				dbSqlLayer pDB = new dbSqlLayer();	
				SqlDataReader myRdr = pDB.readData(sqlstr, myConn,connstr);
				if(myRdr.HasRows)
				{
					ret = true;
					if(myRdr.Read())
					{
						cnst.ConsentID= Convert.ToInt32(myRdr.GetValue(0));
						cnst.ReferenceID = myRdr.GetString(1).Trim();
						cnst.ConsentType = myRdr.GetString(2).Trim();
						cnst.MinAmount = Convert.ToSingle(myRdr.GetValue(3));
						cnst.MaxAmount = Convert.ToSingle(myRdr.GetValue(4));
						cnst.Days = Convert.ToInt32(myRdr.GetValue(5));
						cnst.StartDate = Convert.ToDateTime(myRdr.GetValue(6));
						cnst.EndDate = Convert.ToDateTime(myRdr.GetValue(7));
						cnst.ServiceDesc = myRdr.GetString(8).Trim();
						cnst.Status = myRdr.GetString(9).Trim();
						cnst.TotalAmount = Convert.ToSingle(myRdr.GetValue(10));
						cnst.NoPayments = Convert.ToInt32(myRdr.GetValue(11));
						cnst.Period = Convert.ToInt32(myRdr.GetValue(12));
						cnst.PaymentAmount = Convert.ToSingle(myRdr.GetValue(13));
						cnst.LastPayment = Convert.ToSingle(myRdr.GetValue(14));
					}
				}
				myRdr.Close();
				myConn.Close();
			}
			return ret;
		}

		/// <summary>
		/// Loads one consent by ConsentID into a new EP_Consent, also reading the person, account
		/// and merchant keys that the other overload does not read. Returns null when no row has
		/// that ID.
		/// </summary>
		public EP_Consent getConsent(int cnstid)
		{
			EP_Consent cnst = new EP_Consent();
			EP_Consent ret = null;
			string sqlstr = "SELECT [" + DCO.CONSENTID + "]";
			sqlstr += ", [" + DCO.PERSONID + "]";
			sqlstr += ", [" + DCO.ACCOUNTID + "]";
			sqlstr += ", [" + DCO.MERCHREC + "]";
			sqlstr += ", [" + DCO.REFERENCE_ID + "]";
			sqlstr += ", [" + DCO.CONSENT_TYPE + "]";
			sqlstr += ", [" + DCO.MIN_AMOUNT + "]";
			sqlstr += ", [" + DCO.MAX_AMOUNT + "]";
			sqlstr += ", [" + DCO.DAYS + "]";
			sqlstr += ", [" + DCO.START_DATE + "]";
			sqlstr += ", [" + DCO.END_DATE + "]";
			sqlstr += ", [" + DCO.SERVICE_DESC + "]";
			sqlstr += ", [" + DCO.STATUS + "]";
			sqlstr += ", [" + DCO.TOTAL_AMOUNT + "]";
			sqlstr += ", [" + DCO.NO_PAYMENTS + "]";
			sqlstr += ", [" + DCO.PERIOD + "]";
			sqlstr += ", [" + DCO.PAYMENT_AMOUNT + "]";
			sqlstr += ", [" + DCO.LAST_PAYMENT + "]"; 
			sqlstr += " FROM " + DCO.TABLE;
			sqlstr += " WHERE [" + DCO.CONSENTID + "] = " + cnstid;

			
			if(isODBC)
			{
				OdbcConnection myODBCConn = new OdbcConnection();
				dbODBCLayer pDB = new dbODBCLayer();
				OdbcDataReader myRdr = pDB.readData(sqlstr, myODBCConn,connstr);	
				if(myRdr.HasRows)
				{
					if(myRdr.Read())
					{
						// Indexes are shifted by three relative to the other overload because
						// PersonID, AccountID and MerchRec occupy positions 1 to 3.
						cnst.ConsentID= Convert.ToInt32(myRdr.GetValue(0));
						cnst.PersonID = Convert.ToInt32(myRdr.GetValue(1));
						cnst.AccountID = Convert.ToInt32(myRdr.GetValue(2));
						cnst.MerchRec = Convert.ToInt32(myRdr.GetValue(3));
						cnst.ReferenceID = myRdr.GetString(4).Trim();
						cnst.ConsentType = myRdr.GetString(5).Trim();
						cnst.MinAmount = Convert.ToSingle(myRdr.GetValue(6));
						cnst.MaxAmount = Convert.ToSingle(myRdr.GetValue(7));
						cnst.Days = Convert.ToInt32(myRdr.GetValue(8));
						cnst.StartDate = Convert.ToDateTime(myRdr.GetValue(9));
						cnst.EndDate = Convert.ToDateTime(myRdr.GetValue(10));
						cnst.ServiceDesc = myRdr.GetString(11).Trim();
						cnst.Status = myRdr.GetString(12).Trim();
						cnst.TotalAmount = Convert.ToSingle(myRdr.GetValue(13));
						cnst.NoPayments = Convert.ToInt32(myRdr.GetValue(14));
						cnst.Period = Convert.ToInt32(myRdr.GetValue(15));
						cnst.PaymentAmount = Convert.ToSingle(myRdr.GetValue(16));
						cnst.LastPayment = Convert.ToSingle(myRdr.GetValue(17));
					}
					// ret is set only inside the HasRows branch, which is what makes an unknown ID
					// yield null.
					ret = cnst;
				}
				myRdr.Close();
				myODBCConn.Close();	
			}
			else
			{
				SqlConnection myConn = new SqlConnection();
				dbSqlLayer pDB = new dbSqlLayer();	
				SqlDataReader myRdr = pDB.readData(sqlstr, myConn,connstr);
				if(myRdr.HasRows)
				{
					if(myRdr.Read())
					{
						cnst.ConsentID= Convert.ToInt32(myRdr.GetValue(0));
						cnst.PersonID = Convert.ToInt32(myRdr.GetValue(1));
						cnst.AccountID = Convert.ToInt32(myRdr.GetValue(2));
						cnst.MerchRec = Convert.ToInt32(myRdr.GetValue(3));
						cnst.ReferenceID = myRdr.GetString(4).Trim();
						cnst.ConsentType = myRdr.GetString(5).Trim();
						cnst.MinAmount = Convert.ToSingle(myRdr.GetValue(6));
						cnst.MaxAmount = Convert.ToSingle(myRdr.GetValue(7));
						cnst.Days = Convert.ToInt32(myRdr.GetValue(8));
						cnst.StartDate = Convert.ToDateTime(myRdr.GetValue(9));
						cnst.EndDate = Convert.ToDateTime(myRdr.GetValue(10));
						cnst.ServiceDesc = myRdr.GetString(11).Trim();
						cnst.Status = myRdr.GetString(12).Trim();
						cnst.TotalAmount = Convert.ToSingle(myRdr.GetValue(13));
						cnst.NoPayments = Convert.ToInt32(myRdr.GetValue(14));
						cnst.Period = Convert.ToInt32(myRdr.GetValue(15));
						cnst.PaymentAmount = Convert.ToSingle(myRdr.GetValue(16));
						cnst.LastPayment = Convert.ToSingle(myRdr.GetValue(17));
					}
					ret = cnst;
				}
				myRdr.Close();
				myConn.Close();
			}
			return ret;
		}

		/// <summary>
		/// Counts consents of type A or O with status A that belong to one merchant and carry the
		/// given reference ID. The value comes from getIntValue, and anything not positive is
		/// returned as 0, so a result of -1 would come back as 0.
		/// </summary>
		public int getConsentCountByRefID(string refid, int merchrec)
		{
			int count=0;
			DataSet dsNo = new DataSet();
            string sqlin = "SELECT COUNT(*)";
				sqlin += " FROM [" + DCO.TABLE + "]";
				// Only types 'A' and 'O' are counted; rows of any other consent type with the same
				// reference are ignored.
				sqlin += " WHERE [" + DCO.CONSENT_TYPE + "] IN ('A','O')";
				sqlin += " AND [" + DCO.STATUS + "] = 'A'";
				sqlin +=" AND [" + DCO.MERCHREC + "] = " + merchrec;
				sqlin += " AND [" + DCO.REFERENCE_ID + "] = '" + quoteSql(refid) + "'";

			count = getIntValue(sqlin);
			
			if(count > 0) 
				return count;
			else 
				return 0;
		}
		
		/// <summary>
		/// Reads the ConsentID stored on the DSC.TABLE row for schedrecno. Returns 0 when no row
		/// matches, and the first row's value if several do.
		/// </summary>
		public int getConsentIDbySchedule(int schedrecno)
		{
			int ret = 0;
			string sqlstr = "SELECT [" + DCO.CONSENTID + "] FROM " + DSC.TABLE;
			sqlstr += " WHERE [" + DSC.SCHEDRECNO + "] = " + schedrecno;
			
			if(isODBC)
			{
				OdbcConnection myODBCConn = new OdbcConnection();
				dbODBCLayer pDB = new dbODBCLayer();
				OdbcDataReader myRdr = pDB.readData(sqlstr, myODBCConn,connstr);	
				if(myRdr.HasRows)
				{
					// Read's result is not checked because HasRows has already shown that a row is
					// there.
					myRdr.Read();
					ret = Convert.ToInt32(myRdr.GetValue(0));
				}	
				myRdr.Close();
				myODBCConn.Close();	
			}
			else
			{
				// Same lookup as the ODBC branch through dbSqlLayer; the reader is closed before
				// its connection.
				SqlConnection myConn = new SqlConnection();
				dbSqlLayer pDB = new dbSqlLayer();	
				SqlDataReader myRdr = pDB.readData(sqlstr, myConn,connstr);
				if(myRdr.HasRows)
				{
					myRdr.Read();
					ret = Convert.ToInt32(myRdr.GetValue(0));
				}	
				myRdr.Close();
				myConn.Close();
			}
			return ret;
		}

    }
}
