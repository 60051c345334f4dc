/*
 * Creates and seeds a Microsoft Access database through ODBC. The constructor fills twelve CREATE
 * TABLE statements and a file DSN template. buildDSN fills that template for a given .mdb path and
 * writes it to disk, and buildTables runs every statement against a DSN. initializeTables copies
 * configuration and lookup tables from a source DSN into a target and adds a starting
 * SETTLEMENT_HISTORY row. A new database therefore needs buildDSN, then buildTables, then
 * initializeTables, because the inserts need the target tables to exist.
 */
using System;
using System.Data;
using System.IO;

using ValviVex.lanlarix;

namespace ValviVex.lanlarix.DataBase
{
	/// <summary>
	/// Summary description for BuildAccess.
	/// </summary>
	
	public class BuildAccess
	{
		public string dsnBase;
		/// <summary>
		/// Indexes 0 to 11 are all filled in the constructor. buildTables runs them in index order,
		/// so MERCHANT_SETTINGS at index 0 is created first and BINTEST at 8 comes before
		/// MODEM_SETTINGS at 9. Adding a table means enlarging this array, and any slot left null
		/// would be passed to recordChange as is.
		/// </summary>
		private string [] sqlBuildTables=new string[12];
		public string sqlInitialize;
		public BuildAccess()
		{
			// The statements use Access/Jet SQL types such as single, Number, Bit and MEMO,
			// together with bracketed names, so they suit the Access ODBC driver named in dsnBase.
			sqlBuildTables[1] = "CREATE TABLE CONNECTION_SETTINGS([PARAMETER] varchar(50) not null constraint PK_CONNECTION_SETTINGS primary key, [VALUE] varchar(50), [OPTIONS] varchar(50), [DESCRIPTION] varchar(255))";
			sqlBuildTables[2] = "create table EP_ACCOUNTS(ACCOUNTID int not null constraint PK_EP_ACCOUNTS primary key, PERSONID int, MERCHREC int, EXP_DATE varchar(5), ADDRESS varchar(30), ZIP varchar(10), ACCT_NO varchar(16), ACCOUNT varchar(255), IV varchar(255), EMAIL varchar(60), PHONE varchar(12), CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50), PAYMENT_TYPE varchar(1))";
			sqlBuildTables[3] = "create table EP_CONSENT(CONSENTID int not null constraint PK_EP_CONSENT primary key, ACCOUNTID int, PERSONID int, MERCHREC int, REFERENCE_ID varchar(36), CONSENT_TYPE varchar(1), MIN_AMOUNT single, MAX_AMOUNT single, DAYS int, START_DATE datetime, END_DATE datetime, SERVICE_DESC varchar(255), STATUS varchar(1), TOTAL_AMOUNT single, NO_PAYMENTS int, PERIOD int, PAYMENT_AMOUNT single, LAST_PAYMENT single, CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50))";
			sqlBuildTables[4] = "create table EP_PEOPLE(PERSONID int not null constraint PK_EP_PEOPLE primary key,ACCOUNTID int,MERCHREC int, FIRST_NAME varchar(50), LAST_NAME varchar(50),CARD_HOLDER int, CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50))";
			sqlBuildTables[5] = "create table EP_SCHEDULE(SCHEDRECNO int not null constraint PK_EP_SCHEDULE primary key,SCHEDID int,CONSENTID int, MERCHREC int, PAYMENT_NO int, SCHEDULE_DATE datetime, PAYMENT_DATE datetime, AMOUNT single, STATUS varchar(1), CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50))";
			sqlBuildTables[6] = "create table ERROR_CODES(ERROR_CODE varchar(3) not null constraint PK_ERROR_CODES primary key, MESSAGE varchar(100), EXPLANATION varchar(255))";
			sqlBuildTables[7] = "create table MERCHANT_LOCATIONS(LOCATION_ID int not null constraint PK_MERCHANT_LOCATIONS primary key, MERCH_REC int, LOCATION varchar(30), ADDRESS varchar(30), CITY varchar(20), STATE varchar(2), ZIP varchar(9), PHONE varchar(15), EMAIL varchar(60))";
			sqlBuildTables[8] = "CREATE TABLE BINTEST(RECNO INT NOT NULL CONSTRAINT PK_BINTEST PRIMARY KEY, BINLO Number, BINHI Number, CARDTYPE varchar(2), LEN Number, CATEGORY varchar(16), ENABLED Bit)";
			// Each appended fragment ends with a comma except the last, which closes the column
			// list. A new column must go before the last fragment or bring its own comma.
			sqlBuildTables[0] = " CREATE TABLE[MERCHANT_SETTINGS](" +
				" [MERCH_REC] int not null constraint PK_MERCHANT_SETTINGS PRIMARY KEY, [CLIENTNUM] varchar(6), [MERCHNUMBER] varchar(12),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [MERCHDESCR] varchar(50),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [USERNAME] varchar(16),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [PASSWORD] varchar(16),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [INDUSTRYCODE] varchar(1),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [TERMINALID] varchar(6),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [REGKEY] varchar(19),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [MID] varchar(12),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [MIDVIMC] varchar(15),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [MIDDS] varchar(15),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [MIDAE] varchar(15),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [BANKID] varchar(12),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [DOES_ACH] bit,";
				sqlBuildTables[0]=sqlBuildTables[0]+" [ACH_USERNAME] varchar(20),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [ACH_PASSWORD] varchar(20),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [DOES_GIFT] bit,";
				sqlBuildTables[0]=sqlBuildTables[0]+" [GIFT_USERNAME] varchar(20),";
				sqlBuildTables[0]=sqlBuildTables[0]+" [GIFT_PASSWORD] varchar(20))";
			sqlBuildTables[9] = " CREATE TABLE [MODEM_SETTINGS](";
				sqlBuildTables[9]=sqlBuildTables[9]+" [NAME]varchar(50) NOT NULL Constraint PK_MODEM_SETTINGS PRIMARY KEY,";
				sqlBuildTables[9]=sqlBuildTables[9]+" [PORT] varchar(50),";
				sqlBuildTables[9]=sqlBuildTables[9]+" [BAUDRATE]varchar(50),";
				sqlBuildTables[9]=sqlBuildTables[9]+" [NEWLINE] varchar(50),";
				sqlBuildTables[9]=sqlBuildTables[9]+" [INITIALIZE] varchar(50),";
				sqlBuildTables[9]=sqlBuildTables[9]+" [DIAL] varchar(50),";
				sqlBuildTables[9]=sqlBuildTables[9]+" [HANGUP] varchar(50),";
				
				sqlBuildTables[9]=sqlBuildTables[9]+" [RESET] varchar(50))";
			sqlBuildTables[10] = " CREATE TABLE [SETTLEMENT_DETAILS](";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [RECNO] int not null constraint PK_SETTLEMENT_DETAILS PRIMARY KEY,";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [SEQ_NO]varchar(50),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [ACCT_LAST_NAME] varchar(50),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [ACCT_FIRST_NAME] varchar(50),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [ACCT_NO] varchar(16),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [EXP_DATE] varchar(5),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [AMOUNT] varchar(10),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [TXN_DATE] varchar(6),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [TXN_TIME] varchar(6),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [TXN_CODE] varchar(50),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [AUTH_RESP] MEMO,";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [AUTH_MSG] MEMO,";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [BATCH_NO] varchar(10),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [CARD_TYPE] varchar(2),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [SALE_TAX] varchar(9),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [SURCHARGE] varchar(8),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [CASHBACK] varchar(9),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [CUST_LAST_NAME] varchar(50),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [CUST_FIRST_NAME] varchar(50),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [STATUS] varchar(10),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [REF_ID] varchar(20),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [MERCH_REC] int,";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [ACCOUNTID] int,";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [SERVER] varchar(6),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [TIP] varchar(9),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [IV] varchar(255),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [PAYMENT_TYPE] varchar(1),";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [DATE_LAST_CHANGED] DateTime,";
			sqlBuildTables[10]=sqlBuildTables[10]+ " [LAST_CHANGED_BY] varchar(50))";
			sqlBuildTables[11] = " CREATE TABLE [SETTLEMENT_HISTORY](";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [RECNO] int not null constraint PK_SETTLEMENT_HISTORY PRIMARY KEY,";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [BATCH_NO] varchar(10)  NULL,";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [SETTLEMENT_RESP] MEMO NULL,";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [SETTLEMENT_DATE] datetime NULL,";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [SETTLEMENT_STATUS] varchar(20)  NULL,";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [SETTLEMENT_AMOUNT] Single NULL,";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [LAST_CHANGED_DATE] datetime NULL,";
			sqlBuildTables[11]=sqlBuildTables[11]+ " [LAST_CHANGED_BY] varchar(50)  NULL)";
			
			// dsnBase is the text of an ODBC file DSN in INI form. dirxxx and dbxxx are
			// placeholders that buildDSN replaces with the folder and the full path of the
			// database file.
			dsnBase = "[ODBC]\n";
			dsnBase = dsnBase+ "DRIVER=Microsoft Access Driver (*.mdb)\n";
			dsnBase = dsnBase+ "UID=admin\n";
			dsnBase = dsnBase+ "UserCommitSync=Yes\n";
			dsnBase = dsnBase+ "Threads=3\n";
			dsnBase = dsnBase+ "SafeTransactions=0\n";
			dsnBase = dsnBase+ "PageTimeout=5\n";
			dsnBase = dsnBase+ "MaxScanRows=8\n";
			dsnBase = dsnBase+ "MaxBufferSize=2048\n";
			dsnBase = dsnBase+ "FIL=MS Access\n";
			dsnBase = dsnBase+ "DriverId=25\n";
			dsnBase = dsnBase+ "DefaultDir=dirxxx\n";
			dsnBase = dsnBase+ "DBQ=dbxxx\n";
		}
		
		/// <summary>
		/// Fills the template, writes it to the file named dsnname (replacing any existing file)
		/// and returns the same text. For dbpath C:\data\pay.mdb, DefaultDir becomes C:\data and
		/// DBQ becomes the full path.
		/// </summary>
		public string buildDSN(string dbpath,string dsnname)
		{
			string DSN;
			
			string wPath=dbpath;
			// dbpath must contain a backslash. With none, LastIndexOf gives -1 and Substring
			// throws ArgumentOutOfRangeException.
			int i=wPath.LastIndexOf("\\");
			wPath= wPath.Substring(0, i);

			DSN=dsnBase.Replace("dirxxx",wPath);
			DSN=DSN.Replace("dbxxx",dbpath);

			File.WriteAllText(dsnname,DSN);

			return DSN;

		}
 
		/// <summary>
		/// Opens one dbAccess on the given DSN name and runs every statement through it, whether or
		/// not earlier ones failed.
		/// </summary>
		public string buildTables(string dsn,string dsnpath)
		{
            string result = "OK";
            string r;
			dbAccess db=new dbAccess();
            db.init(dsn, dsnpath);
            // Only the failures are added, so the result is "OK" when every table was created.
            foreach(string sqlBuild in sqlBuildTables)
            {
                r = db.recordChange(sqlBuild);
                // Failure messages are appended straight after the leading "OK". For example, one
                // failure with message M yields "OKM", so callers must test for equality with
                // "OK", not for a prefix.
                if (!r.Equals("OK")) result+=r;
            }

            return result;
		}
		/// <summary>
		/// Copies six configuration and lookup tables from sourcedsn to targetdsn, leaving the EP_
		/// tables and SETTLEMENT_DETAILS empty, then inserts the first SETTLEMENT_HISTORY row.
		/// dsnpath is passed to every dbAccess.init alongside the DSN name.
		/// </summary>
		public string initializeTables(string sourcedsn, string targetdsn, string dsnpath)
		{
			string result="";
			// DateTime.Now is turned into text in the current culture's format and embedded in the
			// SQL literal, so that text depends on regional settings. RECNO 1 is the primary key,
			// so this insert needs SETTLEMENT_HISTORY to have no row 1.
			string sqlInitialize="INSERT INTO SETTLEMENT_HISTORY (RECNO, BATCH_NO, SETTLEMENT_RESP, SETTLEMENT_AMOUNT, SETTLEMENT_STATUS, SETTLEMENT_DATE) VALUES (1,1,'RESET BATCH NUMBER',0,'Complete','"+DateTime.Now+"')";
			DataSet ds;

			dbAccess o=new dbAccess();
			o.init(sourcedsn,dsnpath);
			dbAccess i=new dbAccess();
			i.init(targetdsn,dsnpath);
			// Each insertTable result overwrites result, and so does the final recordChange, so
			// only the status of the SETTLEMENT_HISTORY insert is returned.
			ds=o.getTable("CONNECTION_SETTINGS");
			result=i.insertTable(ds,"CONNECTION_SETTINGS");
			ds=o.getTable("BINTEST");
			result=i.insertTable(ds,"BINTEST");
			ds=o.getTable("ERROR_CODES");
			result=i.insertTable(ds,"ERROR_CODES");
			ds=o.getTable("MERCHANT_LOCATIONS");
			result=i.insertTable(ds,"MERCHANT_LOCATIONS");
			ds=o.getTable("MERCHANT_SETTINGS");
			result=i.insertTable(ds,"MERCHANT_SETTINGS");
			ds=o.getTable("MODEM_SETTINGS");
			result=i.insertTable(ds,"MODEM_SETTINGS");
			dbAccess qry=new dbAccess();
			qry.init(targetdsn,dsnpath);
			result=qry.recordChange(sqlInitialize);
			
			return result;
		}
}
}
