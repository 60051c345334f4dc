/*
 * Exercises the program's database-only jobs and asserts on the strings, booleans and rows each
 * call returns. Each test makes its own dbAccess. Tests that add and later remove only their own
 * rows use the database a bare new dbAccess() opens. Tests that empty tables, rewrite settings or
 * build tables use a throwaway copy of the VALVIVEX_DB file, or a new file in the temp directory.
 * StoreTransaction is the shared seed: it inserts an open 10.00 transaction and returns its RECNO,
 * which the void, close-out, tip and reference-id tests look up afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using ValviVex.lanlarix;
using ValviVex.lanlarix.DataBase;
using ValviVex.Plugins;
using ValviVex.tlog;
using Xunit;

namespace ValviVex.Tests
{
    /// <summary>
    /// The jobs that need only the database: error codes, merchants and their locations, the
    /// merchant XML export and import, the BIN table, settings, versions, database maintenance,
    /// the tables of a new database, void, manual batch close-out, tip and reference id.
    /// </summary>
    public class DatabaseJobTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so this call runs before each
        /// one.
        /// </summary>
        public DatabaseJobTests() { Setup.Culture(); }

        [Fact]
        public void ProcessExplainsErrorCodesAndAsksForAVoiceAuthOnlyForCallCodes()
        {
            Process p = new Process(new dbAccess());
            ErrorCode ec = p.getErrorDetails("204");
            Assert.Equal("INVALID CARD NUMBER", ec.Message);
            Assert.StartsWith("The card number failed", ec.Explanation);
            Assert.False(ec.CallForAuth);
            Assert.True(p.getErrorDetails("602").CallForAuth);
            // A code with no entry still yields an ErrorCode with "?" as its message, so callers
            // read it without a null check.
            ErrorCode unknown = p.getErrorDetails("777");
            Assert.Equal("?", unknown.Message);
            Assert.Equal("Unknown error code.", unknown.Explanation);
        }

        [Fact]
        public void AddMerchantRefusesAKeyThatDoesNotMatchTheMerchantNumberAndSaysSo()
        {
            dbAccess db = new dbAccess();
            MerchantSettings ms = new MerchantSettings();
            ms.MERCH_INFO.MERCH_NO = "700000000099";
            ms.MERCH_INFO.MERCH_DESCR = "Refused Merchant";
            ms.MERCH_INFO.CLIENT_NUM = "0001";
            ms.MERCH_INFO.REGKEY = "ABCD-EFGH-IJKL-MNOP";
            // addMerchant reports a refusal as a message string rather than throwing, and stores
            // nothing.
            Assert.Equal("Regkey doesn't match Merchant ID", db.addMerchant(ms));

            // The overload taking the older MerchSettings type applies the same key check; since
            // 700000000001 already exists, the final assertion shows its description was not
            // renamed.
            MerchSettings old = new MerchSettings();
            old.MERCH_INFO.MERCH_NO = "700000000001";
            old.MERCH_INFO.MERCH_DESCR = "Renamed";
            old.MERCH_INFO.REGKEY = "NOT-A-VALID-KEY-01";
            Assert.Equal("Regkey doesn't match Merchant ID", db.addMerchant(old));

            MerchInfo[] merchs = db.listMerchants();
            Assert.DoesNotContain(merchs, m => m.MERCH_NO == "700000000099");
            Assert.Equal("Merchant One", merchs.Single(m => m.MERCH_NO == "700000000001").MERCH_DESCR);
        }

        [Fact]
        public void MerchantLocationIsAddedUpdatedAndDeletedForTheMerchantNamedInTheWindow()
        {
            dbAccess db = new dbAccess();
            // A random suffix keeps the name unique, so the Single lookups cannot trip over rows
            // left by earlier runs on the same database.
            string name = "Loc " + Guid.NewGuid().ToString("N").Substring(0, 8);
            MerchLocation loc = new MerchLocation();
            // With an id of 0 addMerchLocation inserts a row; handing it a location read back with
            // its real id updates that row instead, as the second call shows.
            loc.LOCATION_ID = 0;
            // The merchant is looked up by its description; the record number it resolves to is
            // asserted as 2 below.
            loc.MERCH_RECNO = db.getMerchantRec("Merchant Two");
            loc.LOCATION = name;
            loc.ADDRESS = "500 Test Road";
            loc.CITY = "Riverton";
            loc.STATE = "WY";
            loc.ZIP = "82501";
            loc.PHONE = "307-555-0199";
            loc.EMAIL = "test@mail.example";
            Assert.True(db.addMerchLocation(loc));

            MerchLocation added = db.listMerchantLocations("Merchant Two").Single(l => l.LOCATION == name);
            Assert.Equal(2, added.MERCH_RECNO);
            added.ADDRESS = "501 Test Road";
            Assert.True(db.addMerchLocation(added));
            Assert.Equal("501 Test Road", db.getMerchantLocation(added.LOCATION_ID).ADDRESS);
            // Single proves the second addMerchLocation changed the existing row rather than
            // inserting another.
            Assert.Single(db.listMerchantLocations(2), l => l.LOCATION == name);

            Assert.True(db.deleteMerchLocation(added.LOCATION_ID));
            Assert.DoesNotContain(db.listMerchantLocations(2), l => l.LOCATION == name);
        }

        [Fact]
        public void MerchantExportsToXmlAndItsImportMeetsTheLicenceCheck()
        {
            dbAccess db = new dbAccess();
            // The ImportExport class is loaded by name and driven through reflection, so arguments
            // go in as object arrays and the bool results are unboxed.
            Type t = typeof(dbAccess).Assembly.GetType("ValviVex.lanlarix.Forms.ImportExport");
            object ie = Activator.CreateInstance(t, db);
            string fn = Path.Combine(Path.GetTempPath(), "merchant-" + Guid.NewGuid().ToString("N") + ".xml");

            // The arguments are the output file, the table to export and record 1.
            Assert.True((bool)t.GetMethod("exportFile").Invoke(ie, new object[] { fn, "MERCHANT", 1 }));
            DataSet ds = new DataSet();
            // The export is plain DataSet XML, whose first table row carries the merchant's
            // columns, including its stored REGKEY.
            ds.ReadXml(fn);
            Assert.Equal("700000000001", ds.Tables[0].Rows[0]["MERCHNUMBER"]);
            Assert.Equal("NOT-A-VALID-KEY-01", ds.Tables[0].Rows[0]["REGKEY"]);

            int before = db.listMerchants().Length;
            // Importing the merchant whose stored key fails the check returns false and leaves the
            // merchant count unchanged.
            Assert.False((bool)t.GetMethod("importFile").Invoke(ie, new object[] { fn, "MERCHANT" }));
            Assert.Equal(before, db.listMerchants().Length);
        }

        [Fact]
        public void BinRangeIsAddedDisabledEnabledByTypeUpdatedAndDeleted()
        {
            dbAccess db = new dbAccess();
            BINTable bt = new BINTable();
            // The card below starts 990050, inside 990000..990099, so this range matches it.
            bt.BINLO = 990000; bt.BINHI = 990099; bt.CARDTYPE = "ZZ"; bt.CATEGORY = "L2"; bt.LENGTH = 16;
            Assert.True(db.updateBinTable(bt));
            BINTable row = db.listBinTable().Single(b => b.CARDTYPE == "ZZ");
            // A newly added range is stored disabled.
            Assert.False(row.ENABLED);

            bool level2;
            string card = "9900501234567890";
            // The one-argument validateCard returns the card type whether or not it is enabled,
            // while the overload with level2 answers "NO" for a disabled type.
            Assert.Equal("ZZ", db.validateCard(card));
            Assert.Equal("NO", db.validateCard(card, out level2));

            // Toggling works by card type, and the change shows in both getCardTypes and the
            // enabled-aware validateCard, which then sets level2 for this CATEGORY L2 range.
            Assert.True(db.toggleCardTypeEnabled("ZZ"));
            Assert.True(db.getCardTypes().Single(c => c.CARDTYPE == "ZZ").ENABLED);
            Assert.Equal("ZZ", db.validateCard(card, out level2));
            Assert.True(level2);

            // Narrowing the top to 990049 leaves the prefix 990050 outside every range, so even
            // the one-argument check returns "NO"; the update keeps ENABLED as it was.
            row.BINHI = 990049;
            Assert.True(db.updateBinTable(row));
            Assert.Equal("NO", db.validateCard(card));
            Assert.True(db.listBinTable().Single(b => b.CARDTYPE == "ZZ").ENABLED);

            // Rows are deleted by the RECNO assigned on insert.
            Assert.True(db.deleteBinTable(row.RECNO));
            Assert.DoesNotContain(db.listBinTable(), b => b.CARDTYPE == "ZZ");

            // A table of more than 200 ranges is listed whole.
            for (int i = db.listBinTable().Length; i <= 200; i++)
            {
                bt = new BINTable();
                // Each added range covers a single BIN, 980000 + i. If the table held 150 rows,
                // the loop adds i = 150 to 200, 51 rows, leaving 201 in all.
                bt.BINLO = 980000 + i; bt.BINHI = 980000 + i; bt.CARDTYPE = "ZY"; bt.CATEGORY = "L2"; bt.LENGTH = 16;
                Assert.True(db.updateBinTable(bt));
            }
            BINTable[] all = db.listBinTable();
            Assert.True(all.Length > 200);
            // Only the ZY filler rows are removed, so the table ends as it began.
            foreach (BINTable b in all.Where(b => b.CARDTYPE == "ZY")) Assert.True(db.deleteBinTable(b.RECNO));
        }

        [Fact]
        public void SettingsAndTheCurrentMerchantAreReadAndWritten()
        {
            dbAccess db = new dbAccess();
            // The previous values are saved so the finally block can restore them, because other
            // tests read this setting and the current merchant.
            string msg = db.getSettingValue("REPORT_OPT_MSG");
            int merch = db.getCurrentMerchant();
            try
            {
                Assert.Equal("OK", db.setSettingValue("REPORT_OPT_MSG", "See you soon"));
                Assert.Equal("See you soon", db.getSettingValue("REPORT_OPT_MSG"));
                Assert.Equal("See you soon", db.getAllSettings()["REPORT_OPT_MSG"]);
                // REPORT_OPT_MSG belongs to the RECEIPT group of settings.
                Assert.Contains("REPORT_OPT_MSG", db.getSettingsList("RECEIPT"));

                // setCurrentMerchant accepts either a record number or a merchant number;
                // "700000000001" resolves to record 1.
                db.setCurrentMerchant(2);
                Assert.Equal(2, db.getCurrentMerchant());
                db.setCurrentMerchant("700000000001");
                Assert.Equal(1, db.getCurrentMerchant());
            }
            finally
            {
                db.setSettingValue("REPORT_OPT_MSG", msg);
                db.setCurrentMerchant(merch);
            }
        }

        [Fact]
        public void InitializeDatabaseEmptiesTransactionsAndHistory()
        {
            // A copy is used because initializeDatabase empties tables that the other tests rely
            // on.
            dbAccess db = CopyOfDatabase();
            int recno = StoreTransaction(db, "5", "001", "A1");
            // Before initialising, the copy reports a last settlement batch other than "0";
            // afterwards it reports "0" and the stored transaction is gone.
            Assert.NotEqual("0", db.getLastSettlementBatch());

            Assert.Equal("OK", db.initializeDatabase());
            Assert.Null(db.getTransaction(recno));
            Assert.Equal("0", db.getLastSettlementBatch());
        }

        [Fact]
        public void UpdateDatabaseRunsEachLineAndReportsOnlyTheFailingOnes()
        {
            dbAccess db = CopyOfDatabase();
            string fn = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N") + ".sql");
            File.WriteAllLines(fn, new[] {
                "UPDATE CONNECTION_SETTINGS SET [VALUE] = '1.1' WHERE [PARAMETER] = 'DB_VERSION'",
                "",
                "UPDATE NO_SUCH_TABLE SET [VALUE] = '1'" });

            // The reply begins with the failing statement, so the blank line produced no entry,
            // and the successful UPDATE is not mentioned.
            string reply = db.updateDatabase(fn);
            Assert.StartsWith("Failed: UPDATE NO_SUCH_TABLE", reply);
            Assert.DoesNotContain("DB_VERSION", reply);
            // The earlier statement stays applied even though a later line failed.
            Assert.Equal("1.1", db.getSettingValue("DB_VERSION"));
        }

        [Fact]
        public void PurgeLogKeepsTodaysLinesAndDropsOldOnes()
        {
            dbAccess db = CopyOfDatabase();
            // A private log directory, set only on the copied database, keeps this test's file
            // apart from every other log.
            string dir = Path.Combine(Path.GetTempPath(), "vvlog" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            db.setSettingValue("DEBUG_LOGDIR", dir);
            TLog log = new TLog(db);
            log.logEvent("written today");
            log.close();
            // The file name comes from the DEBUG_LOGFILE setting and is joined to the directory
            // with a backslash.
            string path = dir + @"\" + db.getSettingValue("DEBUG_LOGFILE");
            // A line stamped far in the past is appended after the log is closed; purgeLog must
            // keep today's line and drop this one.
            File.AppendAllText(path, "01/02/2000 10:00:00: written long ago" + Environment.NewLine);

            db.purgeLog();
            string text = File.ReadAllText(path);
            Assert.Contains("written today", text);
            Assert.DoesNotContain("written long ago", text);
        }

        [Fact]
        public void VersionsReportTheDatabaseVersion()
        {
            // The prepared database must still report 1.0; the update test changes the version
            // only on its own copy.
            Assert.Equal("1.0", new Versions().getDBVersion());
        }

        [Fact]
        public void ProcessVoidsAStoredTransaction()
        {
            dbAccess db = new dbAccess();
            int recno = StoreTransaction(db, "77", "001", "A1");
            // Voiding by RECNO keeps the row and sets both STATUS and BATCH_NO to VOID.
            Assert.True(new Process(db).voidTransaction(recno));
            Transaction t = db.getTransaction(recno);
            Assert.Equal("VOID", t.STATUS);
            Assert.Equal("VOID", t.SETTLE_DETAILS.BATCH_NO);
        }

        [Fact]
        public void VoidBySequenceAndApprovalKeepsTheRowWhenShownAndDeletesItOtherwise()
        {
            dbAccess db = new dbAccess();
            int kept = StoreTransaction(db, "78", "007", "KEEP01");
            int gone = StoreTransaction(db, "78", "008", "GONE01");
            // The arguments are sequence 7, batch 78 and the approval code; "007" is stored as
            // text yet matches the number 7. The last flag decides the outcome: true keeps the row
            // marked VOID, and false deletes it.
            Assert.Equal("OK", db.voidTransaction(7, 78, "KEEP01", true));
            Assert.Equal("OK", db.voidTransaction(8, 78, "GONE01", false));
            Assert.Equal("VOID", db.getTransaction(kept).SETTLE_DETAILS.BATCH_NO);
            Assert.Null(db.getTransaction(gone));
        }

        [Fact]
        public void CloseOutBatchRecordsTheBatchAndMarksItsTransactionsSettled()
        {
            dbAccess db = new dbAccess();
            // Taking the next batch number puts the stored transaction in the batch about to be
            // closed.
            int batch = db.getNextBatchNumber();
            int recno = StoreTransaction(db, batch.ToString(), "001", "A1");
            Settle s = new Settle();
            // The 1 passed here is the same value as the MERCH_REC given to the stored
            // transaction.
            s.init(db, 1);
            s.Batch = batch;
            // Close-out marks the batch's transactions SETTLED with BATCH_NO as "S" plus the
            // batch, so batch 12 becomes "S12", and writes a Complete history row.
            Assert.Equal("Batch manually closed out.", s.CloseOutBatch());

            Transaction t = db.getTransaction(recno);
            Assert.Equal("SETTLED", t.STATUS);
            Assert.Equal("S" + batch, t.SETTLE_DETAILS.BATCH_NO);
            // listSettlementHistory fills the caller's array and returns how many entries it
            // wrote, so only the first n are read.
            SettleHistory[] sh = new SettleHistory[10];
            int n = db.listSettlementHistory(batch.ToString(), sh);
            Assert.Contains(sh.Take(n), h => h.SETTLEMENT_STATUS == "Complete" && h.SETTLEMENT_RESP == "1-Batch manually closed out.");
        }

        [Fact]
        public void CloseOutBatchWithDeleteHistoryRemovesTheBatchTransactions()
        {
            dbAccess db = new dbAccess();
            int batch = db.getNextBatchNumber();
            int recno = StoreTransaction(db, batch.ToString(), "001", "A1");
            Settle s = new Settle();
            s.init(db, 1);
            s.Batch = batch;
            // With History set to "D", close-out deletes the batch's transactions instead of
            // keeping them as SETTLED.
            s.History = "D";
            Assert.Equal("Batch manually closed out.", s.CloseOutBatch());
            Assert.Null(db.getTransaction(recno));
        }

        [Fact]
        public void ReferenceIdThroughProcessAndTipRewriteTheOpenTransaction()
        {
            dbAccess db = new dbAccess();
            int recno = StoreTransaction(db, "79", "001", "A1");
            Assert.True(new Process(db).setTransactionRefid(recno, "INV-1001"));
            // The tip is added to the 10.00 amount: field 40 of AUTH_MSG goes from 1000 to 1250,
            // and AMOUNT becomes "1250", both written without a decimal point.
            Assert.True(db.updateTip(recno, "2.50"));

            Transaction t = db.getTransaction(recno);
            Assert.Equal("INV-1001", t.REF_ID);
            Assert.Equal("2.50", t.TIP);
            // getCode reads the value tagged [40] out of the bracketed message.
            Assert.Equal("1250", ValviVex.evnerix.util.MsgUtil.getCode(t.SETTLE_DETAILS.AUTH_MSG, "40"));
            Assert.Equal("1250", t.SETTLE_DETAILS.AMOUNT);
        }

        // BuildDB's file DSNs name the Access driver (followed through the code); the
        // tables it builds and copies, in a new SQLite database opened by connection string.
        [Fact]
        public void DatabaseBuildReportsOkWhenEveryTableIsCreatedAndCopiesTheTables()
        {
            // Both databases are opened through full SQLite connection strings, the source being
            // the prepared file and the target a new temp file.
            string source = "DRIVER=SQLite3;Database=" + Environment.GetEnvironmentVariable("VALVIVEX_DB");
            string target = "DRIVER=SQLite3;Database=" + Path.Combine(Path.GetTempPath(), "build-" + Guid.NewGuid().ToString("N") + ".db");
            BuildAccess ba = new BuildAccess();
            // buildTables creates the empty tables, and initializeTables then copies the source
            // rows into them.
            Assert.Equal("OK", ba.buildTables(target, "DSN"));
            Assert.Equal("OK", ba.initializeTables(source, target, "DSN"));
            dbAccess o = new dbAccess(), i = new dbAccess();
            o.init(source, "DSN");
            i.init(target, "DSN");
            // Equal row counts for MERCHANT_LOCATIONS show the copy carried every row across.
            Assert.Equal(o.getTable("MERCHANT_LOCATIONS").Tables[0].Rows.Count, i.getTable("MERCHANT_LOCATIONS").Tables[0].Rows.Count);

            // The tables exist now: every CREATE fails and each failure is reported.
            string again = ba.buildTables(target, "DSN");
            // Splitting on the message and subtracting one counts its occurrences, so twelve
            // CREATE statements are expected to fail.
            Assert.Equal(12, again.Split(new[] { "ERROR: Unable to make record change" }, StringSplitOptions.None).Length - 1);
        }

        /// <summary>An open transaction for merchant 1 of 10.00, stored by the code's own insert.</summary>
        private static int StoreTransaction(dbAccess db, string batch, string seq, string appcode)
        {
            Transaction t = new Transaction();
            t.ACCT_FIRST_NAME = "Ann";
            t.ACCT_LAST_NAME = "Lee";
            t.ACCT_NO = "4111111111111111";
            t.EXP_DATE = "1230";
            t.CARD_TYPE = "VI";
            t.STATUS = "OPEN";
            t.MERCH_REC = 1;
            t.TXN_AUTH = appcode;
            t.SETTLE_DETAILS.BATCH_NO = batch;
            t.SETTLE_DETAILS.SEQ_NO = seq;
            t.SETTLE_DETAILS.AMOUNT = "10.00";
            // The tagged message holds the card in [30], the expiry in [31] and the amount in [40]
            // as 1000, which is 10.00 without its point.
            t.SETTLE_DETAILS.AUTH_MSG = "[30]4111111111111111[31]1230[40]1000";
            // The transaction goes by ref so addSettlementDetail can fill in the RECNO that the
            // method returns.
            Assert.Equal("OK", db.addSettlementDetail(ref t, "tests"));
            return t.RECNO;
        }

        /// <summary>
        /// A copy of the prepared database, opened through a full ODBC connection string, for the
        /// jobs that empty tables or change settings the other tests read.
        /// </summary>
        private static dbAccess CopyOfDatabase()
        {
            // Each call copies to a uniquely named temp file, so tests that change data never
            // share a copy.
            string copy = Path.Combine(Path.GetTempPath(), "tipnet-" + Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Environment.GetEnvironmentVariable("VALVIVEX_DB"), copy);
            dbAccess db = new dbAccess();
            // Passing a full connection string with "DSN" makes dbAccess open the copy instead of
            // its default database.
            db.init("DRIVER=SQLite3;Database=" + copy, "DSN");
            return db;
        }
    }
}
