/*
 * Reads and writes payment schedule rows, plus some consent and transaction fields, by building
 * SQL text. Writes go through recordChange, and queries go through a dbODBCLayer or dbSqlLayer
 * reader, with the branch chosen by isODBC. Date literals are wrapped in # when isACCESS is set
 * and in single quotes otherwise. updateSchedule is the write path for whole schedule rows: it
 * updates an existing SCHEDRECNO or else inserts a new row. buildSchedule, reschedulePayment and
 * statusSchedulePayment each change an EP_Schedule in memory and then pass it to updateSchedule.
 * Success is signalled by recordChange returning exactly "OK".
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ValviVex
{
	public partial class dbAccess
	{
		/**
		Turns a comma separated list of codes, quoted or not, into a list of quoted SQL literals.
		*/
		private static string quoteSqlList(string list)
		{
			// A null list yields an empty string, so the caller's IN clause gets nothing between
			// its parentheses.
			if (list==null)
				return "";
			string[] items=list.Split(',');
			for (int i=0; i<items.Length; i++)
			{
				string item=items[i].Trim();
				// Each item is unwrapped first and then quoted once. For example, " 'F', V" splits
				// into "'F'" and " V", and both become quoted literals, giving "'F','V'". The
				// length check keeps a lone "'" from being treated as an empty quoted item.
				// Doubled quotes inside a quoted item are collapsed before escapeSql is applied to
				// the bare value.
				if (item.Length>=2 && item.StartsWith("'") && item.EndsWith("'"))
					item=item.Substring(1,item.Length-2).Replace("''","'");
				// An empty item, as between the commas of "F,,V", becomes a quoted empty literal
				// rather than being dropped.
				items[i]="'"+escapeSql(item)+"'";
			}
			return string.Join(",",items);
		}

		/**
		This function is used to update the payment amount of the schedule entries
		of the consent that fall on the date passed.
		*/
		public string updateRecurringAmount(float amt, int consentid, DateTime dt)
		{
			string emsg=""; //see if the consent id exists
			string srecs="SELECT ["+DSC.SCHEDID+"] FROM "+DSC.TABLE+" WHERE ["+
				DSC.CONSENTID+"] = "+consentid;

			// isRecord is used only as an existence test on the consent; it does not check that
			// any row has the given schedule date.
			if (isRecord(srecs))
			{
				string schq="UPDATE "+DSC.TABLE+" SET ["+DSC.AMOUNT+"] = "+amt+", ["+
					DSC.DATE_LAST_CHANGED+"] = '"+DateTime.Now+"'"+
					", ["+DSC.LAST_CHANGED_BY	+"] = '"+escapeSql(winusr)+"'";

				// Access SQL needs # delimiters around date literals; other back ends get a quoted
				// string.
				if (isACCESS)
					schq+=" WHERE ["+DSC.SCHEDULE_DATE+"] = "+"#"+dt+"#";
				else
					schq+=" WHERE ["+DSC.SCHEDULE_DATE+"] = "+"'"+dt+"'";

				// Adding the consent condition limits the change to that consent's entries on that
				// date, not every schedule due that day.
				schq+=" AND ["+DSC.CONSENTID+"] = "+consentid;

				emsg=recordChange(schq);

			}
			else
				emsg+="ERROR: Schedule not found in database.";

			return emsg;
		}

		/// <summary>
		/// Works like the overload above, but targets a single schedule row by SCHEDRECNO instead
		/// of consent and date.
		/// </summary>
		public string updateRecurringAmount(float amt, int schedrecno)
		{
			string emsg=""; //see if the schedule exists
			string srecs="SELECT ["+DSC.SCHEDID+"] FROM "+DSC.TABLE+" WHERE ["+
				DSC.SCHEDRECNO+"] = "+schedrecno;

			if (isRecord(srecs))
			{
				string schq="UPDATE "+DSC.TABLE+" SET ["+DSC.AMOUNT+"] = "+amt+", ["+
					DSC.DATE_LAST_CHANGED+"] = '"+DateTime.Now+"'"+
					", ["+DSC.LAST_CHANGED_BY	+"] = '"+escapeSql(winusr)+"'";
				schq+=" WHERE ["+DSC.SCHEDRECNO+"] = "+schedrecno;

				emsg=recordChange(schq);

			}
			else
				emsg+="ERROR: Schedule not found in database.";

			return emsg;
		}

		/**
		This function updates the maximum amount allowed for the consent passed.
		*/
		public string updateMaxAllowed(float amt, int consentid)
		{
			string emsg=""; //see if the consent id exists
			string srecs="SELECT ["+DCO.CONSENTID+"] FROM "+DCO.TABLE+" WHERE ["+
				DCO.CONSENTID+"] = "+consentid;

			// The consent is checked for existence first; if it is missing, no UPDATE is sent and
			// an error text is returned instead of recordChange's result.
			if (isRecord(srecs))
			{
				string schq="UPDATE "+DCO.TABLE+" SET ["+DCO.MAX_AMOUNT+"] = "+amt+", ["+
					DSC.DATE_LAST_CHANGED+"] = '"+DateTime.Now+"'"+
					", ["+DSC.LAST_CHANGED_BY	+"] = '"+escapeSql(winusr)+"'";
				schq+=" WHERE ["+DCO.CONSENTID+"] = "+consentid;

				emsg=recordChange(schq);

			}
			else
				emsg+="ERROR: Consent not found in database.";

			return emsg;

		}

		/**
		This function will update the one schedule state based on the primary keys.
		*/
		public string updateSchedule(EP_Schedule sch)
		{
			string sqstr, emsg;

			string csqstr="SELECT ["+DSC.SCHEDID+"] FROM "+DSC.TABLE+" WHERE ["+
				DSC.SCHEDRECNO+"] = "+sch.SchedRecNo;

			// The row is matched by SCHEDRECNO alone when choosing between update and insert.
			if (isRecord(csqstr))
			{
				sqstr="UPDATE "+DSC.TABLE+" SET ["+DSC.PAYMENT_NO+"] = "+sch.PaymentNo;
				
				sqstr+=", ["+DSC.SCHEDULE_DATE+"] = '"+sch.ScheduleDate+"'";

				sqstr+=", ["+DSC.PAYMENT_DATE+"] = '"+sch.PaymentDate+"'";

				sqstr+=", ["+DSC.AMOUNT+"] = "+sch.Amount;

				sqstr+=", ["+DSC.STATUS+"] = '"+escapeSql(sch.Status)+"'";

				sqstr+=", ["+DSC.DATE_LAST_CHANGED+"] = '"+DateTime.Now+"'"+
					", ["+DSC.LAST_CHANGED_BY	+"] = '"+escapeSql(sch.LastChangedBy)+"'";

				// The UPDATE also requires SCHEDID, CONSENTID and MERCHREC to match. An
				// EP_Schedule whose key fields differ from the stored row therefore changes
				// nothing, even though it took the update branch.
				sqstr+=" WHERE ["+DSC.SCHEDRECNO+"] = "+sch.SchedRecNo;
				sqstr+=" AND ["+DSC.SCHEDID+"] = "+sch.SchedID;
				sqstr+=" AND ["+DSC.CONSENTID+"] = "+sch.ConsentID;
				sqstr+=" AND ["+DSC.MERCHREC+"] = "+sch.MerchRec;

			}
			else
			{
				// On insert a fresh SCHEDRECNO is taken from getNextNo and written back into sch,
				// so the caller's object carries the stored number afterwards.
				sch.SchedRecNo=getNextNo(DSC.TABLE, DSC.SCHEDRECNO);

				sqstr="INSERT INTO "+DSC.TABLE+"(["+DSC.SCHEDRECNO+"]";
				sqstr+=", ["+DSC.SCHEDID+"]";
				sqstr+=", ["+DSC.CONSENTID+"]";
				sqstr+=", ["+DSC.MERCHREC+"]";
				sqstr+=", ["+DSC.PAYMENT_NO+"]";
				sqstr+=", ["+DSC.SCHEDULE_DATE+"]";
				sqstr+=", ["+DSC.PAYMENT_DATE+"]";
				sqstr+=", ["+DSC.AMOUNT+"]";
				sqstr+=", ["+DSC.STATUS+"]";
				sqstr+=", ["+DSC.CREATE_DATE+"]";
				sqstr+=", ["+DSC.DATE_LAST_CHANGED+"]";
				sqstr+=", ["+DSC.LAST_CHANGED_BY+"]) VALUES (";
				sqstr+=sch.SchedRecNo;
				sqstr+=", "+sch.SchedID;
				sqstr+=", "+sch.ConsentID;
				sqstr+=", "+sch.MerchRec;
				sqstr+=", "+sch.PaymentNo;
				sqstr+=", '"+sch.ScheduleDate+"'";
				sqstr+=", '"+sch.PaymentDate+"'";
				sqstr+=", "+sch.Amount;
				// New rows are always inserted with status 'S', whatever sch.Status holds. The
				// create and last-changed columns are stamped with the current time rather than
				// the object's own dates.
				sqstr+=", 'S'";
				sqstr+=", '"+DateTime.Now+"'";
				sqstr+=", '"+DateTime.Now+"'";
				sqstr+=", '"+escapeSql(sch.LastChangedBy)+"')";
			}

			// Both branches send their statement through the same call, and its message is
			// returned unchanged to the caller.
			emsg=recordChange(sqstr);

			return emsg;
		}

		/// <summary>
		///This method writes the passed in refid to the transaction.
		///The server assigned refid needs to be provided as a dashed
		///guid.
		/// </summary>
		/// <param name="recno"></param>
		/// <param name="refid"></param>
		/// <returns></returns>
		public bool updateReferenceID(int recno, string refid) 
		{

			string sqstr = "UPDATE ["+DTR.TABLE+"] SET [" +
				DTR.REF_ID + "] = '" + escapeSql(refid)  +
				"' WHERE ["+DTR.RECNO+"] = "+recno;

			string emsg = recordChange(sqstr);

			// The result is true only when recordChange returns exactly "OK".
			return emsg.Equals("OK") ;
		}

		/// <summary>
		/// Save the tip amount requested. Also update the authmsg field and the amount.
		/// Only applicable to SEND.
		/// </summary>
		public bool updateTip(int recno, string tip)
		{
			bool successful=false;

			string sqstr = "UPDATE ["+DTR.TABLE+"] SET [" +
				DTR.TIP + "] = '" + escapeSql(tip)  +
				"' WHERE ["+DTR.RECNO+"] = "+recno;

			// The tip column is written first. The stored authorisation message and amount are
			// changed only if this first write succeeds.
			string emsg = recordChange(sqstr);

			// update the auth msg amount to include the tip.
			// Note: this must be encrypted.
			if (emsg.Equals("OK")) 
			{
				string msg=getAuthMsg(recno);
				// Code 40 in the message holds the amount as a whole number, and the tip arrives
				// as a decimal string scaled by 100. For example, [40]1250 with tip "2.50" gives
				// 1250 + 250 = 1500. A non-numeric tip throws here; nothing in this method catches
				// it.
				double trxamt = Convert.ToDouble(evnerix.util.MsgUtil.getCode(msg,"40"));
				double tipamt = Convert.ToDouble(tip)*100;
				trxamt+=tipamt;
				// The old code 40 is stripped before the new total is appended, so the message
				// keeps a single amount entry.
				msg = evnerix.util.MsgUtil.stripCode(msg,"40");
				msg+="[40]"+trxamt.ToString("f0");
				// The rebuilt message is encrypted before storage. The cipher text and its IV are
				// saved together, since both come from the same Encrypt call.
				lanlarix.Cypher cy = new lanlarix.Cypher();
				cy.Encrypt(msg);
				sqstr="UPDATE ["+DTR.TABLE+"] SET [";
				sqstr+=DTR.AUTH_MSG+"] = '"+cy.msg.scipher+"'";
				sqstr+=", ["+DTR.IV+"] = '"+cy.msg.siv+"'";
				sqstr+=", ["+DTR.AMOUNT+"] = '"+trxamt.ToString("f0")+"'";
				sqstr+=" WHERE ["+DTR.RECNO+"] = "+recno;

				emsg = recordChange(sqstr);
				// A failure here leaves the tip column already updated from the first statement,
				// and the method returns false.
				successful = emsg.Equals("OK") ;

			}

			return successful;
		}

		/**
		This function checks whether any scheduled payment of an active fixed or
		variable consent is due now or overdue.
		*/
		public bool isScheduleDueNow()
		{
			bool hasdue=false;
			DateTime cdt=DateTime.Now;

			//Go thru the schedules
			String isqstr="SELECT ["+DSC.SCHEDRECNO+"], ["+DSC.SCHEDID+"] FROM ["+DSC.TABLE+"]";

			isqstr+=" INNER JOIN "+DCO.TABLE+" ON ["+DCO.TABLE+"].["+DCO.CONSENTID+"] = ["+
				DSC.TABLE+"].["+DSC.CONSENTID+"]";

			// Only schedule rows in status 'S' count, and only when their consent is in status 'A'
			// with type F or V.
			isqstr+=" WHERE ["+DSC.TABLE+"].["+DSC.STATUS+"] = 'S' AND ["+
				DCO.TABLE+"].["+DCO.CONSENT_TYPE+"] IN ('F','V') AND ["+
				DCO.TABLE+"].["+DCO.STATUS+"] = 'A'";

			// The comparison uses the current moment, so entries dated earlier today or in the
			// past both count as due.
			if (isACCESS)
				isqstr+=" AND ["+DSC.TABLE+"].["+DSC.SCHEDULE_DATE+"] <= #"+cdt+"#";
			else
				isqstr+=" AND ["+DSC.TABLE+"].["+DSC.SCHEDULE_DATE+"] <= '"+cdt+"'";

			if (isODBC) 
			{
				OdbcConnection mysqlcn  = new OdbcConnection();
				dbODBCLayer schdal = new dbODBCLayer();

				OdbcDataReader myodbcdr=schdal.readData(isqstr,mysqlcn,connstr);

				// Only row presence matters; none of the selected columns are read.
				if (myodbcdr.HasRows)
					hasdue=true;
				else 
					hasdue=false;
				
				myodbcdr.Close();
				mysqlcn.Close();
			}
			else
			{
				SqlConnection mysqlcn  = new SqlConnection();
				dbSqlLayer schqal = new dbSqlLayer();

				SqlDataReader mysqldr=schqal.readData(isqstr,mysqlcn,connstr);

				if (mysqldr.HasRows)
					hasdue=true;
				else 
					hasdue=false;
				
				mysqldr.Close();
				mysqlcn.Close();
			}

			return hasdue;

		}

		/**
		For the passed consent and MERCHREC, this function will return a list of schedules
		*/
		public int getSchedule(int consentid, int merch, ref EP_Schedule[] sch)
		{
			/*
			This query reads the schedules for the passed consentid and merchrec,
			ordered by payment number.
			*/
			string sqstr="SELECT ["+DSC.SCHEDRECNO+"], ["+DSC.SCHEDID+"], ["+DSC.CONSENTID+"], ["+DSC.MERCHREC+"]"+
				", ["+DSC.PAYMENT_NO+"], ["+DSC.SCHEDULE_DATE+"], ["+DSC.PAYMENT_DATE+"]"+
				", ["+DSC.AMOUNT+"], ["+DSC.STATUS+"] FROM "+DSC.TABLE+" WHERE ["+
				DSC.CONSENTID+"] = "+consentid+" AND ["+DSC.MERCHREC+"] = "+merch+
				" ORDER BY ["+DSC.PAYMENT_NO+"]";

			// Returns the number of rows read. When nothing matches, sch is left exactly as the
			// caller passed it.
			int rec=0;

			if (isODBC) 
			{
				OdbcConnection mysqlcn  = new OdbcConnection();
				dbODBCLayer schdal = new dbODBCLayer();

				OdbcDataReader myodbcdr=schdal.readData(sqstr,mysqlcn,connstr);

				if (myodbcdr.HasRows)
				{
					int c=0;
					while (myodbcdr.Read())
					{
						// The array grows by one slot per row, so after the loop its length equals
						// the row count.
						Array.Resize(ref sch,c+1);
						sch[c]=new EP_Schedule();
						sch[c].SchedRecNo=Convert.ToInt32(myodbcdr.GetValue(0));
						sch[c].SchedID=Convert.ToInt32(myodbcdr.GetValue(1));
						sch[c].ConsentID=Convert.ToInt32(myodbcdr.GetValue(2));
						sch[c].MerchRec=Convert.ToInt32(myodbcdr.GetValue(3));
						sch[c].PaymentNo=Convert.ToInt32(myodbcdr.GetValue(4));
						// The ODBC branch reads dates and amounts as strings and then converts
						// them, while the SqlClient branch converts the raw values.
						sch[c].ScheduleDate=Convert.ToDateTime(myodbcdr.GetString(5));
						sch[c].PaymentDate=Convert.ToDateTime(myodbcdr.GetString(6));
						sch[c].Amount=Convert.ToSingle(myodbcdr.GetString(7));
						sch[c].Status=myodbcdr.GetString(8).Trim();
						c++;
					}
					rec=c;
				}
				else 
					rec=0;
				
				myodbcdr.Close();
				mysqlcn.Close();
			}
			else
			{
				SqlConnection mysqlcn  = new SqlConnection();
				dbSqlLayer schqal = new dbSqlLayer();

				SqlDataReader mysqldr=schqal.readData(sqstr,mysqlcn,connstr);

				if (mysqldr.HasRows)
				{
					int c=0;
					while (mysqldr.Read())
					{
						Array.Resize(ref sch,c+1);
						sch[c]=new EP_Schedule();
						sch[c].SchedRecNo=Convert.ToInt32(mysqldr.GetValue(0));
						sch[c].SchedID=Convert.ToInt32(mysqldr.GetValue(1));
						sch[c].ConsentID=Convert.ToInt32(mysqldr.GetValue(2));
						sch[c].MerchRec=Convert.ToInt32(mysqldr.GetValue(3));
						sch[c].PaymentNo=Convert.ToInt32(mysqldr.GetValue(4));
						sch[c].ScheduleDate=Convert.ToDateTime(mysqldr.GetValue(5));
						sch[c].PaymentDate=Convert.ToDateTime(mysqldr.GetValue(6));
						sch[c].Amount=Convert.ToSingle(mysqldr.GetValue(7));
						sch[c].Status=mysqldr.GetString(8).Trim();
						c++;
					}
					rec=c;
				}
				else 
					rec=0;
				
				mysqldr.Close();
				mysqlcn.Close();
			}

			return rec;

		}

		/// <summary>
		///Reads the schedule with the SCHEDRECNO of the passed schedule into it.
		/// </summary>
		/// <param name="sch"></param>
		/// <returns></returns>
		public bool getSchedule(EP_Schedule sch)
		{
			/*
			This query reads the schedules for the passed argument
			*/
			string sqstr="SELECT ["+DSC.SCHEDRECNO+"], ["+DSC.SCHEDID+"], ["+DSC.CONSENTID+"], ["+DSC.MERCHREC+"]"+
				", ["+DSC.PAYMENT_NO+"], ["+DSC.SCHEDULE_DATE+"], ["+DSC.PAYMENT_DATE+"]"+
				", ["+DSC.AMOUNT+"], ["+DSC.STATUS+"] FROM "+DSC.TABLE+" WHERE ["+
				DSC.SCHEDRECNO+"] = "+sch.SchedRecNo;

			bool found=false;

			if (isODBC) 
			{
				OdbcConnection mysqlcn  = new OdbcConnection();
				dbODBCLayer schdal = new dbODBCLayer();

				OdbcDataReader myodbcdr=schdal.readData(sqstr,mysqlcn,connstr);

				if (myodbcdr.HasRows)
				{
					// HasRows has already been confirmed, so this Read positions on the single
					// expected row.
					myodbcdr.Read();
					sch.SchedID=Convert.ToInt32(myodbcdr.GetValue(1));
					sch.ConsentID=Convert.ToInt32(myodbcdr.GetValue(2));
					sch.MerchRec=Convert.ToInt32(myodbcdr.GetValue(3));
					sch.PaymentNo=Convert.ToInt32(myodbcdr.GetValue(4));
					sch.ScheduleDate=Convert.ToDateTime(myodbcdr.GetString(5));
					sch.PaymentDate=Convert.ToDateTime(myodbcdr.GetString(6));
					sch.Amount=Convert.ToSingle(myodbcdr.GetString(7));
					sch.Status=myodbcdr.GetString(8).Trim();
					found=true;
				}
				else 
					found=false;
				
				myodbcdr.Close();
				mysqlcn.Close();
			}
			else
			{
				SqlConnection mysqlcn  = new SqlConnection();
				dbSqlLayer schqal = new dbSqlLayer();

				SqlDataReader mysqldr=schqal.readData(sqstr,mysqlcn,connstr);

				if (mysqldr.HasRows)
				{
					mysqldr.Read();
					sch.SchedID=Convert.ToInt32(mysqldr.GetValue(1));
					sch.ConsentID=Convert.ToInt32(mysqldr.GetValue(2));
					sch.MerchRec=Convert.ToInt32(mysqldr.GetValue(3));
					sch.PaymentNo=Convert.ToInt32(mysqldr.GetValue(4));
					sch.ScheduleDate=Convert.ToDateTime(mysqldr.GetValue(5));
					sch.PaymentDate=Convert.ToDateTime(mysqldr.GetValue(6));
					sch.Amount=Convert.ToSingle(mysqldr.GetValue(7));
					sch.Status=mysqldr.GetString(8).Trim();
					found=true;
				}
				else
					found=false;
				
				mysqldr.Close();
				mysqlcn.Close();
			}

			return found;

		}


		/// <summary>
		/// Returns a list of summed amounts per schedule date between fdate and ldate, both
		/// inclusive. The list is empty, never null, when nothing matches.
		/// </summary>
		public List<lanlarix.Schedule> getForecastSchedule(string consenttype, int merchrec, DateTime fdate, DateTime ldate)
		{
			List<lanlarix.Schedule> sched;

			lanlarix.Schedule msched=new lanlarix.Schedule();

			String sqstr="SELECT Sum(["+DSC.AMOUNT+"]), ["+DSC.SCHEDULE_DATE+"]";
			sqstr+=" FROM ["+DSC.TABLE+"] INNER JOIN ["+DCO.TABLE+"] ON ["+
			DSC.TABLE+"].["+DSC.CONSENTID+"]=["+DCO.TABLE+"].["+
			DCO.CONSENTID+"]";

			// Groups also include status, consent type and MERCHREC. When consenttype lists
			// several types, one date can therefore appear once per type, each row with its own
			// sum.
			sqstr+=" GROUP BY ["+DSC.SCHEDULE_DATE+"], ["+DSC.TABLE+"].["+DSC.STATUS+"],["+
				DCO.TABLE+"].["+DCO.STATUS+"],["+DCO.TABLE+"].["+DCO.CONSENT_TYPE+"],"+
				" ["+DSC.TABLE+"].["+DSC.MERCHREC+"]";
			if (isACCESS)
				sqstr+=" HAVING ["+		DSC.SCHEDULE_DATE+"] >= #"+fdate+"# And ["+DSC.SCHEDULE_DATE+"] <= #"+ldate+"#";
			else
				sqstr+=" HAVING ["+		DSC.SCHEDULE_DATE+"] >= '"+fdate+"' And ["+DSC.SCHEDULE_DATE+"] <= '"+ldate+"'";

			// These conditions sit in the HAVING clause because the filtered columns are all
			// grouping columns. consenttype is rebuilt into quoted literals by quoteSqlList.
			sqstr+=" AND ["+DSC.TABLE+"].["+DSC.STATUS+"]='S' AND ["+DCO.TABLE+"].["+
			DCO.CONSENT_TYPE+"] IN ("+
			quoteSqlList(consenttype)+") AND ["+DCO.TABLE+"].["+DCO.STATUS+"]='A' AND  ["+
			DSC.TABLE+"].["+DSC.MERCHREC+"]="+merchrec;
			
			sqstr+=" ORDER BY ["+DSC.SCHEDULE_DATE+"]";

			sched = new List<lanlarix.Schedule>();

			if (isODBC) 
			{
				OdbcConnection mysqlcn  = new OdbcConnection();
				dbODBCLayer schdal = new dbODBCLayer();

				OdbcDataReader myodbcdr=schdal.readData(sqstr,mysqlcn,connstr);

				if (myodbcdr.HasRows)
				{
					while (myodbcdr.Read())
					{
						msched=new lanlarix.Schedule();
						// Column 1 is the schedule date and column 0 the summed amount, matching
						// the SELECT order.
						msched.PayDate=Convert.ToDateTime(myodbcdr.GetValue(1));
						msched.PayAmount=Convert.ToSingle(myodbcdr.GetValue(0));
						sched.Add(msched);
					}
				}
				
				myodbcdr.Close();
				mysqlcn.Close();
			}
			else
			{
				SqlConnection mysqlcn  = new SqlConnection();
				dbSqlLayer schqal = new dbSqlLayer();

				SqlDataReader mysqldr=schqal.readData(sqstr,mysqlcn,connstr);

				if (mysqldr.HasRows)
				{
					while (mysqldr.Read())
					{
						msched=new lanlarix.Schedule();
						msched.PayDate=Convert.ToDateTime(mysqldr.GetValue(1));
						msched.PayAmount=Convert.ToSingle(mysqldr.GetValue(0));
						sched.Add(msched);
					}
				}
				
				mysqldr.Close();
				mysqlcn.Close();
			}

			return sched;
		}


		/**
		Ideally, the consent id will exist at the point when this function is called.
		It works by reading the consent record and based on the number of payments, start
		date, amounts, period, etc... build a schedule. The schedule builder is normally
		used as an internal db one.
		*/
		public bool buildSchedule(EP_Consent cnst, EP_Schedule[] sch, string user)
		{
			bool built=false;

			// Every row built in this call shares one SCHEDID, taken once before the loop.
			int schedid=getNextNo(DSC.TABLE,DSC.SCHEDID);

			try
			{
				built=true;
				// sch must have at least NoPayments slots. A shorter array throws
				// IndexOutOfRangeException, which is caught below as a SystemException, and rows
				// already written stay written.
				for (int i=0; i<cnst.NoPayments; i++)
				{
					sch[i]=new EP_Schedule();
					sch[i].ConsentID=cnst.ConsentID;
					sch[i].MerchRec=cnst.MerchRec;
					sch[i].SchedRecNo=getNextNo(DSC.TABLE,DSC.SCHEDRECNO);
					sch[i].SchedID=schedid;
					sch[i].PaymentNo=(i+1);
					// Each date after the first is derived from the previous entry's date through
					// getPaymentDate and the consent's period, so the dates chain from StartDate.
					if (i==0)
						sch[i].ScheduleDate=cnst.StartDate;
					else
						sch[i].ScheduleDate=getPaymentDate(cnst.Period, sch[i-1].ScheduleDate);

					// For NoPayments = 3 the amounts are PaymentAmount, PaymentAmount,
					// LastPayment. With a single payment, only LastPayment is used.
					if (i<(cnst.NoPayments-1))
						sch[i].Amount=cnst.PaymentAmount;
					else
						sch[i].Amount=cnst.LastPayment;

					sch[i].Status="S";
					sch[i].CreateDate=System.DateTime.Today;
					sch[i].DateLastChanged=System.DateTime.Today;

					sch[i].LastChangedBy=user;

					// A failed write clears the flag, but the loop goes on and builds the
					// remaining entries.
					if (!updateSchedule(sch[i]).Equals("OK"))
						built=false;
				}
			}
			catch (SystemException)
			{
				built=false;
			}

			return built;
		}

		/**
		This function will change the scheduled date to the date passed as
		an argument.
		*/
		public bool reschedulePayment(EP_Schedule sch, DateTime dt, String user)
		{
			bool resc=false;

			try
			{
				// sch is changed in memory before the write, so it keeps the new date even when
				// the update fails.
				sch.ScheduleDate=dt;
				sch.DateLastChanged=System.DateTime.Today;
				sch.LastChangedBy=user;
				
				if (updateSchedule(sch).Equals("OK"))
					resc=true;
				else
					resc=false;
			}
			catch (SystemException)
			{
				resc=false;
			}

			return resc;
		}

		/**
		This function will set the payment status to requested.
		*/
		public bool statusSchedulePayment(EP_Schedule sch, string stat, String user)
		{
			bool resc=false;

			try
			{
				//if we are unconditionally updating, the payment date changes to current.
				switch (stat)
				{
					// Only status "P" also stamps the payment date with today. Any other code just
					// replaces the status.
					case "P":
						sch.PaymentDate=System.DateTime.Today;
						sch.Status="P";
						break;
					default:
						sch.Status=stat;
						break;
				}
				

				sch.DateLastChanged=System.DateTime.Today;
				sch.LastChangedBy=user;
				
				// updateSchedule may insert instead of update when SCHEDRECNO is not stored. On
				// insert, the status is always written as 'S', whatever value was set here.
				if (updateSchedule(sch).Equals("OK"))
					resc=true;
				else
					resc=false;
			}
			catch (SystemException)
			{
				resc=false;
			}

			return resc;
		}

	}
}
