/*
 * Drives the application's windows and its Receipt class through reports, receipts, consent forms,
 * e-mail, launched programs, the explain script, card swipes and merchant setup, all against the
 * database reached through dbAccess. Report windows open with ShowDialog, which blocks the calling
 * code. So the Dialogs helper runs a WinForms timer on the same thread: it keeps ticking inside
 * the modal message loop, reads each visible window and closes it, and the blocked call can then
 * go on. Several tests change the APP_ROOT or MERCH_APP settings, environment variables or PATH,
 * and put them back in finally blocks, because the settings persist in the database for later
 * tests. Mail and launched programs are checked through the files they leave in folders named by
 * environment variables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HarmonyLib;
using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;
using Xunit;
using static ValviVex.Tests.Behind;

namespace ValviVex.Tests
{
    /// <summary>
    /// Reports, receipts, e-mail, launched programs, the explain script and the card swipe,
    /// through the code the windows and Receipt run. Reports are shown with ShowDialog: each
    /// Report window is read and closed as soon as it is up.
    /// </summary>
    public class WindowJobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Setup.Culture runs before every test; the
        /// expected amount and date texts below depend on the culture it sets.
        /// </summary>
        public WindowJobTests() { Setup.Culture(); }

        #region Helpers
        /// <summary>
        /// Runs show, which opens windows of type T with ShowDialog; each is closed as soon as it
        /// is up, after read has taken what it shows. Returns what was read, in order.
        /// </summary>
        private static List<string> Dialogs<T>(Action show, Func<T, string> read) where T : Form
        {
            // Collects one entry per window read; ticks append to it in the order the windows came
            // up.
            List<string> seen = new List<string>();
            // A WinForms timer raises Tick through the message loop of the thread that made it.
            // ShowDialog pumps its own loop, so ticks keep firing while show is blocked inside a
            // modal window.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            // Every 50 ms is short enough that a test does not wait long for each window, and long
            // enough that the window has painted its viewer.
            t.Interval = 50;
            t.Tick += delegate
            {
                // ToList copies the matching forms before any is closed, because Close removes a
                // form from Application.OpenForms and would change the collection during
                // enumeration. The Visible filter skips forms that exist but are not shown.
                foreach (T f in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                {
                    // read runs before Close, while the window's controls still hold what it
                    // displayed.
                    seen.Add(read(f));
                    // Closing a modal form ends its ShowDialog, so show goes on to its next window
                    // or returns. A merchant copy followed by a customer copy is caught on two
                    // ticks and lands in seen in that order.
                    f.Close();
                }
            };
            t.Start();
            // The finally stops and disposes the timer even when show throws, for example on an
            // Assert inside it. Otherwise the timer would go on closing the windows of later
            // tests.
            try { show(); }
            finally { t.Stop(); t.Dispose(); }
            // When show opens no window of type T, the list is empty; the consent and preview
            // tests assert exactly that.
            return seen;
        }

        /// <summary>What the Report windows' viewers showed (report name, parameters, rows).</summary>
        private static List<string> Reports(Action show)
        {
            // The asserts show what RenderedText holds: the report name first, then "key: value"
            // lines and data rows joined with " | ".
            return Dialogs<Report>(show, r => r.rpv1.RenderedText);
        }

        /// <summary>Stores a card transaction of merchant 1 as an authorization does.</summary>
        internal static Transaction AddTransaction(dbAccess db, string status, string batch, string code)
        {
            Transaction tr = new Transaction();
            tr.ACCT_FIRST_NAME = "Ann"; tr.ACCT_LAST_NAME = "Lee";
            tr.CUST_FIRST_NAME = "Bob"; tr.CUST_LAST_NAME = "Lee";
            // Fixed card data; later asserts expect the masked form keeping the first and last
            // four digits, and "x" plus the last four.
            tr.ACCT_NO = "4111111111111111"; tr.EXP_DATE = "1229"; tr.CARD_TYPE = "VI";
            // AMOUNT is text in cents: "1250" appears as 12.50 on receipts and e-mail, but as 1250
            // in list report rows.
            tr.SETTLE_DETAILS.AMOUNT = "1250";
            tr.SETTLE_DETAILS.BATCH_NO = batch;
            tr.SETTLE_DETAILS.SEQ_NO = "001";
            tr.SETTLE_DETAILS.AUTH_MSG = "[30]4111111111111111[40]1250";
            // Date and time come from the clock as MMddyy and HHmmss, so searches bounded by
            // today's date find the row. The e-mail subject test reads the month from the first
            // two characters.
            tr.TXN_DATE = DateTime.Now.ToString("MMddyy");
            tr.TXN_TIME = DateTime.Now.ToString("HHmmss");
            // The same value goes into both codes. The failed-transaction test passes "204" and
            // expects that code's explanation in the detail report.
            tr.TXN_AUTH = code;
            tr.TXN_CODE = code;
            tr.STATUS = status;
            // "R" plus ten hex characters makes the reference unique. Tests can then pick their
            // own row even though rows of earlier runs stay in the database.
            tr.REF_ID = "R" + Guid.NewGuid().ToString("N").Substring(0, 10);
            tr.MERCH_REC = 1;
            // addSettlementDetail takes the transaction by ref; callers read tr.RECNO afterwards,
            // so the stored record number comes back through it. Asserting "OK" stops the test
            // here if the insert fails.
            Assert.Equal("OK", db.addSettlementDetail(ref tr, "tester"));
            return tr;
        }

        /// <summary>The stand-in SMTP server's stored message for this recipient.</summary>
        private static string MailTo(string to)
        {
            // VALVIVEX_MAIL names the folder where each received message is written as a .eml
            // file.
            string dir = Environment.GetEnvironmentVariable("VALVIVEX_MAIL");
            // Single throws when no message, or more than one, contains the text. That is why
            // every recipient is made unique with a reference ID or a guid fragment. The match is
            // a substring test, so a prefix such as "a" plus the id is enough.
            return Directory.GetFiles(dir, "*.eml").Select(File.ReadAllText).Single(m => m.Contains(to));
        }

        /// <summary>The first line a launched stand-in appended to the log (it runs on its own).</summary>
        private static string LaunchLine(string log)
        {
            // The launched process writes the log on its own schedule. Polling up to 100 times at
            // 50 ms gives it about five seconds.
            for (int i = 0; i < 100 && !File.Exists(log); i++)
                Thread.Sleep(50);
            // A log that never appears gives null, so the caller's equality assertion fails
            // instead of the test hanging.
            return File.Exists(log) ? File.ReadAllLines(log).FirstOrDefault() : null;
        }

        /// <summary>A new folder to stand as APP_ROOT.</summary>
        private static string NewFolder()
        {
            // The temp folder is named "vvx-" plus eight hex characters, so each call gets a
            // fresh, empty folder; it is not deleted afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "vvx-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs a with PATH left without the stand-ins' folder, so launched programs are not found.</summary>
        private static void WithoutStandIns(Action a)
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // Splits PATH on ':' and drops every entry whose folder holds the reader executable,
            // so starting that program by name cannot find it.
            Environment.SetEnvironmentVariable("PATH", string.Join(":", path.Split(':').Where(p => !File.Exists(Path.Combine(p, "AcroRd32.exe")))));
            try { a(); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }
        #endregion

        [Fact]
        public void ExplainScriptShowsAndSavesTheScript()
        {
            dbAccess db = new dbAccess();
            string root = NewFolder();
            // The script file sits in a Docs folder under the new root and holds a sentence with
            // no trailing space.
            Directory.CreateDirectory(Path.Combine(root, "Docs"));
            string file = Path.Combine(root, "Docs", "ExplainScript.txt");
            File.WriteAllText(file, "Explain the schedule.");
            string appRoot = db.getSettingValue("APP_ROOT");
            // APP_ROOT points at the new folder only while the two windows are built; it is
            // restored right after. The windows therefore take the file path at construction.
            db.setSettingValue("APP_ROOT", root);
            ExplainScript view, edit;
            try { view = new ExplainScript(); edit = new ExplainScript(); }
            finally { db.setSettingValue("APP_ROOT", appRoot); }

            // the charge window's Explain button shows it read-only
            view.EDIT = ExplainScript.EDITMODE.Off;
            view.Show();
            TextBox text = (TextBox)view.Controls.Find("txtExplain", true)[0];
            Assert.Equal("Magic Script", view.Text);
            Assert.True(text.ReadOnly);
            // The text box shows the file's text with one space appended. The read-only close at
            // 134 leaves the file exactly as written.
            Assert.Equal("Explain the schedule. ", text.Text);
            view.Close();
            Assert.Equal("Explain the schedule.", File.ReadAllText(file));

            // in edit mode the script is saved, trimmed, when the window closes
            edit.EDIT = ExplainScript.EDITMODE.On;
            edit.Show();
            text = (TextBox)edit.Controls.Find("txtExplain", true)[0];
            Assert.False(text.ReadOnly);
            // Two trailing spaces are typed; the file written on Close holds the text without
            // them.
            text.Text = "Read the schedule aloud.  ";
            edit.Close();
            Assert.Equal("Read the schedule aloud.", File.ReadAllText(file));
        }

        [Fact]
        public void TransactionLookupListReportDetailReport()
        {
            dbAccess db = new dbAccess();
            Transaction tr = AddTransaction(db, "OPEN", "1", "A12345");

            // SEARCH and REPORT of the transaction window run after its licence check (curMerchGood)
            Transaction[] found = new Transaction[500];
            // Searching by "Reference ID" with this run's unique reference, status OPEN and
            // today's range must find exactly the one row just stored.
            int n = new GardaTro(db, 1).searchTransactions("Reference ID", tr.REF_ID, "OPEN", DateTime.Today, DateTime.Today, ref found);
            Assert.Equal(1, n);
            Assert.Equal(tr.RECNO, found[0].RECNO);

            // The DataSet overload runs the same search for the report.
            DataSet ds = new GardaTro(db, 1).searchTransactions("Reference ID", tr.REF_ID, "OPEN", DateTime.Today, DateTime.Today);
            // The report reads a data set named DataSet1 with a table SETTLEMENT_DETAILS, so the
            // search result is renamed first; the batch summary at 242 does the same.
            ds.Namespace = "DataSet1";
            ds.Tables[0].TableName = "SETTLEMENT_DETAILS";
            ds.DataSetName = "DataSet1";
            List<string> shown = Reports(() => ReceiptFor(db, 1).ListReport(ds, "OPEN Transactions Report", "T"));
            Assert.Single(shown);
            Assert.StartsWith("Transactions", shown[0]);
            Assert.Contains("title: OPEN Transactions Report", shown[0]);
            // Row order: record number, date, time, reference, customer first and last name,
            // account first and last name, the masked card number, card type, and the amount in
            // cents.
            Assert.Contains(tr.RECNO + " | " + tr.TXN_DATE + " | " + tr.TXN_TIME + " | " + tr.REF_ID + " | Bob | Lee | Ann | Lee | 4111XXXXXXXX1111 | VI | 1250", shown[0]);

            // Trans Detail Report, filled as the window's menu item fills it
            Transaction t2 = db.getTransaction(tr.RECNO);
            Receipt rcpt = ReceiptFor(db, 1);
            rcpt.CARDHOLDER = t2.ACCT_FIRST_NAME + " " + t2.ACCT_LAST_NAME;
            rcpt.ACCT_LAST4 = "x" + t2.ACCT_NO.Substring(t2.ACCT_NO.Length - 4);
            rcpt.CARD_TYPE = t2.CARD_TYPE;
            rcpt.CUSTOMER = t2.CUST_FIRST_NAME + " " + t2.CUST_LAST_NAME;
            shown = Reports(() => rcpt.TransDetail("Transaction Details", t2, MerchantRecord(db, 1)));
            Assert.Single(shown);
            Assert.StartsWith("TransactionDetail", shown[0]);
            // An OPEN transaction with an auth code is shown as APPROVED; midx carries merchant
            // 1's merchant number.
            Assert.Contains("rspmsg: APPROVED", shown[0]);
            Assert.Contains("cardholder: Ann Lee", shown[0]);
            Assert.Contains("midx: 700000000001", shown[0]);
            Assert.Contains("recno: " + tr.RECNO, shown[0]);
        }

        /// <summary>
        /// A receipt made as a debit receipt, while the TYPE_RECEIPT setting is CHARGE, totals the
        /// surcharge and cash back it prints. Its merchant is read behind the licence check.
        /// </summary>
        [Fact]
        public void DebitReceiptTotalsTheSurchargeAndCashBackItPrints()
        {
            dbAccess db = new dbAccess();
            Transaction tr = new Transaction();
            // Amount 1250 cents is 12.50. Adding surcharge 1.50 and cash back 20.00 gives 12.50 +
            // 1.50 + 20.00 = 34.00, the m_TOTAL expected at 197.
            tr.ACCT_NO = "4111111111111111"; tr.CARD_TYPE = "DB"; tr.SETTLE_DETAILS.AMOUNT = "1250";
            tr.SURCHARGE = "1.50"; tr.CASHBACK = "20.00"; tr.TXN_DATE = "121726"; tr.TXN_TIME = "101500";
            tr.STATUS = "OPEN"; tr.MERCH_REC = 1;
            Assert.Equal("OK", db.addSettlementDetail(ref tr, "tester"));
            // The Receipt is built with type DEBIT for the stored record; m_TOTAL is read straight
            // from its private field.
            ReadingMerchant(db, 1, () => Assert.Equal("34.00", Get<string>(new Receipt(db, "DEBIT", 1, tr.RECNO), "m_TOTAL")));
        }

        [Fact]
        public void TransDetailExplainsAFailedTransactionFromItsErrorCode()
        {
            dbAccess db = new dbAccess();
            // Status FAILED with code "204" is stored, then read back so the report gets the
            // stored record.
            Transaction t = db.getTransaction(AddTransaction(db, "FAILED", "ERROR", "204").RECNO);
            List<string> shown = Reports(() => ReceiptFor(db, 1).TransDetail("Transaction Details", t, MerchantRecord(db, 1)));
            // rspmsg joins the numeric code with its text and the longer explanation.
            Assert.Contains("rspmsg: 204 INVALID CARD NUMBER - The card number failed the check digit", shown.Single());
        }

        [Fact]
        public void SettlementHistoryBatchAndReconciliationReports()
        {
            dbAccess db = new dbAccess();
            // A fresh batch number keeps this run's batch "S" + batch apart from earlier runs.
            int batch = db.getNextBatchNumber();
            Transaction tr = AddTransaction(db, "SETTLED", "S" + batch, "A777");
            SettleHistory h = new SettleHistory();
            h.BATCH_NO = batch.ToString();
            // The response starts with "1-" for merchant 1 and ends with the unique reference, so
            // the list row can be found by it.
            h.SETTLEMENT_RESP = "1-OK " + tr.REF_ID;
            h.SETTLEMENT_STATUS = "Complete";
            // 12.5 appears as "12.50" in the window's list but as "12.5" in the history report.
            h.SETTLEMENT_AMOUNT = 12.5;
            Assert.Equal("OK", db.addSettlementHistory(h, "tester"));

            // The window lists the merchant's completed batches (its search meets no licence check)
            SettlementHistory w = new SettlementHistory();
            // init hands the window the database and merchant 1 before Show fills the list.
            w.init(db, 1);
            w.Show();
            ListView lv = (ListView)w.Controls.Find("lvfrmSettleHistory", true)[0];
            // List columns used here: 0 batch, 2 status, 3 amount, 4 response text.
            ListViewItem item = lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[4].Text == h.SETTLEMENT_RESP);
            w.Close();
            Assert.Equal(batch.ToString(), item.SubItems[0].Text);
            Assert.Equal("Complete", item.SubItems[2].Text);
            Assert.Equal("12.50", item.SubItems[3].Text);

            // REPORT: the history list report
            List<SettleHistory> listsh = db.getSettleHistory().Where(s => s.SETTLEMENT_RESP == h.SETTLEMENT_RESP).ToList();
            List<string> shown = Reports(() => ReceiptFor(db, 1).ListReport(listsh, "Complete Settlement History"));
            Assert.StartsWith("SettlementHistory", shown.Single());
            Assert.Contains(" | " + batch + " | ", shown[0]);
            Assert.Contains(" | Complete | 12.5 | " + h.SETTLEMENT_RESP, shown[0]);

            // Settlement report (batch summary) of the selected batch
            DataSet tds = db.getTransactions("S" + batch);
            tds.Namespace = "DataSet1";
            tds.Tables[0].TableName = "SETTLEMENT_DETAILS";
            tds.DataSetName = "DataSet1";
            shown = Reports(() => ReceiptFor(db, 1).ListReport(tds, "Batch " + batch + " Summary Report", "T"));
            Assert.Contains("title: Batch " + batch + " Summary Report", shown.Single());
            Assert.Contains(tr.REF_ID + " | Bob | Lee", shown[0]);

            // Reconcile report: per-card totals of the settled batch (Visa: the batch's Visa amounts)
            // (summed as numbers, as the database sums the text column)
            int visa = (int)tds.Tables[0].Rows.Cast<DataRow>().Where(r => r["CARD_TYPE"].ToString() == "VI").Sum(r => Convert.ToDouble(r["AMOUNT"]));
            Assert.True(visa >= 1250);
            // The reconciliation is built for the plain batch number, without the "S" prefix.
            List<Reconcilliation> rl = new List<Reconcilliation> { new Reconcilliation(db, batch.ToString()) };
            shown = Reports(() => ReceiptFor(db, 1).ListReport(rl, " Batch Reconcilliation Report"));
            Assert.StartsWith("Reconcilliation", shown.Single());
            // Takes the report line that starts with the batch number and splits it on " | ";
            // field 2 is the Visa total.
            string[] row = shown[0].Split('\n').Single(l => l.StartsWith(batch + " | ")).Split(new[] { " | " }, StringSplitOptions.None);
            Assert.Equal(visa.ToString(), row[2]);
        }

        [Fact]
        public void ACheckInIsListedAsAReservationAndChecksOutFromIt()
        {
            dbAccess db = new dbAccess();
            // A unique last name lets the reservation list row be found among earlier runs' rows.
            string guest = "Guest" + Guid.NewGuid().ToString("N").Substring(0, 6);
            WithMerchant(db, 1, () =>
            {
                // Behind the windows' own check, each is handed the merchant record.
                Lodging checkin = new Lodging(new FieldFlags(), "CI");
                // curMerchSet is set directly, so the window works with merchant 1's record
                // without its own lookup.
                Set(checkin, "curMerchSet", MerchantRecord(db, 1));
                checkin.setField("Card Number", "4111111111111111");
                checkin.setField("Card Type", "VI");
                // An expiry two years ahead, in MMyy form, keeps the card unexpired.
                checkin.setField("Expiration Date", DateTime.Today.AddYears(2).ToString("MMyy"));
                checkin.setField("Amount", "150");
                checkin.setField("First Name", "Ann");
                checkin.setField("Last Name", guest);
                checkin.Show();
                // Answering clicks the check-in button and answers every message box with No. The
                // single message it collected must contain APPROV in any case, and the transaction
                // is then held as a reservation (RES).
                Assert.Contains("APPROV", Answering(() => ((Button)checkin.Controls.Find("btnfrmChargeCheckIn", true)[0]).PerformClick(), w => DialogResult.No).Single().ToUpper());
                Assert.Equal("RES", checkin.transaction.STATUS);

                Lodging checkout = new Lodging(new FieldFlags(), "CI");
                Set(checkout, "curMerchSet", MerchantRecord(db, 1));
                using (Reservations w = new Reservations())
                {
                    // chgform is the window that the reservation list's menu items act on, so the
                    // check-out goes into checkout.
                    w.chgform = checkout;
                    w.Show();
                    ListView lv = (ListView)w.Controls.Find("lvfrmTransactions", true)[0];
                    ListViewItem item = lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == guest);
                    // Column 6 holds the status and column 5 the amount, 150 shown as "150.00".
                    Assert.Equal("RES", item.SubItems[6].Text);
                    Assert.Equal("150.00", item.SubItems[5].Text);
                    item.Selected = true;
                    // The row must be selected first; Add Charges, then Check Out, load the
                    // reservation into checkout.
                    lv.ContextMenuStrip.Items["addChargesToolStripMenuItem"].PerformClick();
                    lv.ContextMenuStrip.Items["checkOutToolStripMenuItem"].PerformClick();
                }
                // The final amount 180.00 is stored in cents, "18000" at 299, and the status moves
                // from RES to OPEN.
                checkout.setField("Amount", "180.00");
                checkout.Show();
                Assert.Contains("APPROV", Answering(() => ((Button)checkout.Controls.Find("btnfrmChargeCheckOut", true)[0]).PerformClick(), w => DialogResult.No).Single().ToUpper());
                Assert.Equal(guest, checkout.transaction.CUST_LAST_NAME);
                Assert.Equal("OPEN", checkout.transaction.STATUS);
                Assert.Equal("18000", checkout.transaction.SETTLE_DETAILS.AMOUNT);
            });
        }

        [Fact]
        public void BlankAndFilledConsentForms()
        {
            dbAccess db = new dbAccess();
            // Blank Form button of the charge window in one-time mode: printConsent(e, false, true)
            List<string> shown = Reports(() => Assert.True(ReceiptFor(db, 1).consent("O", "C", 1, true)));
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("OneTimeBlank", shown[0]);
            Assert.Contains("merchname: Merchant One", shown[0]);
            Assert.Contains("copyfor: Merchant Copy", shown[0]);
            Assert.Contains("copyfor: Customer Copy", shown[1]);
            // On the blank form the purchaser is the generic word Customer, since no customer is
            // filled in.
            Assert.Contains("purchaser: Customer", shown[0]);

            // A saved fixed recurring consent, filled as getGardaTroReportInfo fills it
            Receipt r = ReceiptFor(db, 1);
            r.CARDHOLDER = "Ann Lee";
            r.ACCT_LAST4 = "x1111";
            r.CARD_TYPE = "VI";
            r.CUSTOMER = "Bob Lee";
            r.PAYMENT_PERIOD = "Monthly";
            // The start date is given in year-month-day form; the report prints it in the
            // culture's short date form.
            r.START_DATE = "2027-01-15";
            r.NO_PAYMENTS = "3";
            r.MAX_AMOUNT = "75";
            // PAYMENT_AMOUNT is in whole units: "25" prints as 25.00, unlike a transaction's
            // AMOUNT, which is in cents.
            r.PAYMENT_AMOUNT = "25";
            r.EMAIL = "bob@mail.example";
            // false asks for the filled form, built from the fields set above.
            shown = Reports(() => Assert.True(r.consent("F", "C", 1, false)));
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("FixedConsent", shown[0]);
            Assert.Contains("npmts: 3", shown[0]);
            Assert.Contains("pmt: 25.00", shown[0]);
            Assert.Contains("startdate: 1/15/2027", shown[0]);
            Assert.Contains("cardholder: Ann Lee", shown[0]);
            // The e-mail consent sentence names the merchant and the EMAIL field.
            Assert.Contains("message: I authorize Merchant One to email my transaction receipts to bob@mail.example", shown[0]);
        }

        [Fact]
        public void ConsentFormFollowsTypePaymentAndBusiness()
        {
            dbAccess db = new dbAccess();
            Receipt r = ReceiptFor(db, 1);
            // Type and payment "A" choose the annual ACH blank form.
            Assert.StartsWith("ACHBlankAnnualConsent", Reports(() => r.consent("A", "A", 1, true))[0]);
            // the combined fixed-and-annual form has no blank variant
            Assert.StartsWith("ComboFixedAnnual", Reports(() => r.consent("X", "C", 1, true))[0]);
            // isMedical switches the business type text to Health.
            r.flgs.isMedical = true;
            Assert.Contains("BusinessType: Health", Reports(() => r.consent("V", "C", 1, true))[0]);
            bool ret = true;
            // Type "Z" matches no form: no window opens and consent returns false.
            Assert.Empty(Reports(() => ret = r.consent("Z", "C", 1, true)));
            Assert.False(ret);
        }

        [Fact]
        public void PrintReceiptFallsBackToTheReportViewer()
        {
            dbAccess db = new dbAccess();
            Transaction tr = AddTransaction(db, "OPEN", "1", "A54321");
            // The duplicate receipt of the transaction window builds its Receipt through the
            // licence check, which refuses the seeded merchant (the constructor throws).
            Assert.Throws<NullReferenceException>(() => new Receipt(db, "CHARGE", 1, tr.RECNO));
            // The rest of the test uses this receipt for the same record.
            Receipt r = ReceiptFor(db, 1, "CHARGE", tr.RECNO);

            // RECEIPT_PTR is False: no serial printer; no installed printer is named PRINTER_NAME,
            // so the viewer shows the merchant and the customer copy.
            bool ret = true;
            // print returns false when it falls back to the report viewer.
            List<string> shown = Reports(() => ret = r.print());
            Assert.False(ret);
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("RetailReceipt", shown[0]);
            // 1250 cents prints as 12.50; the card number shows its last four digits only.
            Assert.Contains("amount: 12.50", shown[0]);
            Assert.Contains("cardholder: Ann Lee", shown[0]);
            Assert.Contains("cardnumber: 1111", shown[0]);
            Assert.Contains("approvalcode: A54321", shown[0]);
            Assert.Contains("refid: Reference ID: " + tr.REF_ID, shown[0]);
            Assert.Contains("message: Thank you", shown[0]);
            Assert.Contains("copyfor: Merchant Copy", shown[0]);
            Assert.Contains("copyfor: Customer Copy", shown[1]);
        }

        [Fact]
        public void ReceiptPreviewDependsOnTheReceiptType()
        {
            dbAccess db = new dbAccess();
            int recno = AddTransaction(db, "ACHOPEN", "ACH", "T1").RECNO;
            Receipt r = ReceiptFor(db, 1, "ACH", recno);
            // ABA is set after construction and appears on the ACH receipt as given.
            r.ABA = "011000015";
            List<string> shown = Reports(() => r.print());
            Assert.StartsWith("ACHReceipt", shown[0]);
            Assert.Contains("aba: 011000015", shown[0]);
            // tip receipts have no preview
            r.RECEIPT_TYPE = "RESTAURANT";
            Assert.Empty(Reports(() => r.print()));
        }

        [Fact]
        public void EmailReceipt()
        {
            dbAccess db = new dbAccess();
            Transaction tr = AddTransaction(db, "OPEN", "1", "A24680");
            // The reference ID in the address keeps MailTo's single match unique.
            string to = "j31-" + tr.REF_ID + "@mail.example";
            Assert.Equal("Mail Sent", ReceiptFor(db, 1, "CHARGE", tr.RECNO).sendEmail(to));

            string eml = MailTo(to);
            Assert.Contains("X-Envelope-From: sender@mail.example", eml);
            // The subject begins with the month, which is the first two characters of the MMddyy
            // date.
            Assert.Contains("Subject: GardaTro receipt for transaction of  " + tr.TXN_DATE.Substring(0, 2) + "/", eml);
            Assert.Contains("Cardholder:    Ann Lee", eml);
            Assert.Contains("Approval:    A24680", eml);
            // The 1250-cent amount is written as "$ 12.50".
            Assert.Contains("Amount:    $ 12.50", eml);
            Assert.Contains("Ref ID:    " + tr.REF_ID, eml);
        }

        [Fact]
        public void EmailSplitsRecipientsAndRefusesBadOnes()
        {
            Receipt r = ReceiptFor(new dbAccess(), 1);
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two addresses separated by "; " arrive as one message whose envelope lists them
            // joined by ", ".
            Assert.Equal("Mail Sent", r.sendEmail("a" + id + "@mail.example; b" + id + "@mail.example"));
            Assert.Contains("X-Envelope-To: a" + id + "@mail.example, b" + id + "@mail.example", MailTo("a" + id));

            // An address of only whitespace is refused with a message, before any sending.
            Assert.Equal("Mail To address must be provided", r.sendEmail(" "));
            // a trailing separator leaves an empty address, and nothing is sent
            Assert.StartsWith("Error occured trying to send mail: ", r.sendEmail("c" + id + "@mail.example;"));
            // No stored message mentions the third address, so nothing was delivered.
            Assert.Empty(Directory.GetFiles(Environment.GetEnvironmentVariable("VALVIVEX_MAIL"), "*.eml").Where(f => File.ReadAllText(f).Contains("c" + id)));
        }

        [Fact]
        public void MerchantApplicationOpensInTheReader()
        {
            dbAccess db = new dbAccess();
            string root = NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "docs"));
            // The file only needs the right name and a .pdf extension; its content is a bare
            // header.
            File.WriteAllText(Path.Combine(root, "docs", "MerchantApp.pdf"), "%PDF-1.4");
            string log = Path.Combine(root, "launch.log");
            string appRoot = db.getSettingValue("APP_ROOT");
            db.setSettingValue("APP_ROOT", root);
            MerchantApp app;
            // MerchantApp takes its file path from APP_ROOT when it is built, so the setting can
            // be restored before Display.
            try { app = new MerchantApp(db); }
            finally { db.setSettingValue("APP_ROOT", appRoot); }

            // The launched program writes its line to the file named by VALVIVEX_LAUNCH_LOG; it is
            // cleared afterwards so later launches log nowhere.
            Environment.SetEnvironmentVariable("VALVIVEX_LAUNCH_LOG", log);
            try { Assert.Equal("OK", app.Display()); }
            finally { Environment.SetEnvironmentVariable("VALVIVEX_LAUNCH_LOG", null); }
            // The line names the reader, the verb "open" and the path built with backslashes from
            // the root.
            Assert.Equal("AcroRd32.exe open: " + root + "\\docs\\MerchantApp.pdf", LaunchLine(log));
        }

        [Fact]
        public void MerchantApplicationMustBeAnExistingPdf()
        {
            dbAccess db = new dbAccess();
            string appRoot = db.getSettingValue("APP_ROOT");
            string merchApp = db.getSettingValue("MERCH_APP");
            MerchantApp missing, notPdf;
            // The new folder is empty, so the default application file is missing for the first
            // instance.
            db.setSettingValue("APP_ROOT", NewFolder());
            try
            {
                missing = new MerchantApp(db);
                // The second instance is built with a .doc name, while the root is still the empty
                // folder.
                db.setSettingValue("MERCH_APP", "MerchantApp.doc");
                notPdf = new MerchantApp(db);
            }
            finally
            {
                db.setSettingValue("APP_ROOT", appRoot);
                db.setSettingValue("MERCH_APP", merchApp);
            }
            // Display runs after the settings are restored, so each instance's result comes from
            // what it read when built.
            Assert.StartsWith("Merchant applcation file is missing: ", missing.Display());
            Assert.Equal("Merchant application must be a pdf file.", notPdf.Display());
        }

        [Fact]
        public void ActivateGardaTroStartsTheProgram()
        {
            string log = Path.Combine(NewFolder(), "launch.log");
            Environment.SetEnvironmentVariable("VALVIVEX_LAUNCH_LOG", log);
            try { Assert.Equal("OK", new ActivateGardaTro().Start()); }
            finally { Environment.SetEnvironmentVariable("VALVIVEX_LAUNCH_LOG", null); }
            // The program is started with an empty argument string.
            Assert.Equal("GardaTro.Net.exe started, arguments: ", LaunchLine(log));
        }

        [Fact]
        public void LaunchersTellWhenTheProgramCannotStart()
        {
            dbAccess db = new dbAccess();
            string root = NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "docs"));
            File.WriteAllText(Path.Combine(root, "docs", "MerchantApp.pdf"), "%PDF-1.4");
            string appRoot = db.getSettingValue("APP_ROOT");
            db.setSettingValue("APP_ROOT", root);
            MerchantApp app;
            try { app = new MerchantApp(db); }
            finally { db.setSettingValue("APP_ROOT", appRoot); }

            WithoutStandIns(() =>
            {
                string ret = null;
                // The reader can't start: the dialog that tells how to get it is shown.
                Assert.Single(Dialogs<LoadAdobe>(() => ret = app.Display(), f => f.Name));
                Assert.Equal("OK", ret);
                // Starting the program fails, and the result is an error text rather than "OK" or
                // "NO".
                string msg = new ActivateGardaTro().Start();
                Assert.NotEqual("OK", msg);
                Assert.NotEqual("NO", msg);
            });
        }

        /// <summary>The keyboard-wedge reader types track 1 and track 2 into the card number box.</summary>
        private static void Swipe(TextBox card, string tracks)
        {
            // OnKeyPress is protected, so reflection is used to raise KeyPress as a real key
            // would.
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in tracks)
            {
                // The handler runs before the character is appended, as with a real key press, so
                // it sees the text typed so far.
                keyPress.Invoke(card, new object[] { new KeyPressEventArgs(c) });
                // Raising KeyPress inserts nothing, so the character is added by hand.
                card.AppendText(c.ToString());
            }
        }

        [Fact]
        public void CardSwipeFillsTheChargeWindow()
        {
            EPChargeNow f = new EPChargeNow();
            f.init();
            TextBox card = (TextBox)f.Controls.Find("txtfrmChargeCardNumber", true)[0];
            // Track 1 starts "%B" and holds the number, "LAST/FIRST" and, after the next '^',
            // YYMM. "2912" gives "12/29". Track 2 follows ';'. The card type VI is set for this
            // number.
            Swipe(card, "%B4111111111111111^LEE/ANN^2912101000000?;4111111111111111=29121010000?");
            Assert.Equal("4111111111111111", card.Text);
            Assert.Equal("12/29", f.Controls.Find("txtfrmChargeExpDate", true)[0].Text);
            Assert.Equal("ANN", f.Controls.Find("txtfrmChargeFirstName", true)[0].Text);
            Assert.Equal("LEE", f.Controls.Find("txtfrmChargeLastName", true)[0].Text);
            Assert.Equal("VI", f.Controls.Find("txtfrmChargeCardType", true)[0].Text);

            // A later swipe that yields no card number clears the window instead of keeping the
            // last cardholder.
            Swipe(card, "%B5500000000000004?;5500000000000004=2501101?");
            Assert.Equal("", f.Controls.Find("txtfrmChargeLastName", true)[0].Text);
            Assert.DoesNotContain("4111", card.Text);
            f.Dispose();
        }

        /// <summary>CLEAR in the lodging window forgets the card swiped before it.</summary>
        [Fact]
        public void LodgingClearForgetsTheSwipedCard()
        {
            Lodging l = new Lodging(new FieldFlags(), "S");
            Set(l, "curMerchSet", MerchantRecord(new dbAccess(), 1));
            l.Show();
            Swipe((TextBox)l.Controls.Find("txtfrmChargeCardNumber", true)[0], "%B4111111111111111^LEE/ANN^2912101000000?;4111111111111111=29121010000?");
            ((Button)l.Controls.Find("btnfrmChargeClear", true)[0]).PerformClick();
            l.setField("Card Number", "5500000000000004");
            // updateAuthInfo is private; it builds the authorization request from the window's
            // fields.
            GenReqAuthCode sent = (GenReqAuthCode)typeof(Lodging).GetMethod("updateAuthInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l, null);
            // After Clear, the request carries only the typed number and empty track 1 and track
            // 2.
            Assert.Equal("5500000000000004", sent.getValue(sent.AccountNumber));
            Assert.Equal("", sent.getValue(sent.Track1) + sent.getValue(sent.Track2));
            l.Dispose();
        }

        /// <summary>
        /// The transaction window opens on the merchant the host gives it, also when another
        /// merchant's record number begins with the same digit.
        /// </summary>
        [Fact]
        public void TransactionWindowOpensOnTheMerchantItIsGiven()
        {
            dbAccess db = new dbAccess();
            // Merchant 12 is copied from merchant 2's client number and key; its record number
            // begins with '1' like merchant 1's.
            ConsentJobTests.Rows("INSERT INTO MERCHANT_SETTINGS ([MERCH_REC],[CLIENTNUM],[MERCHNUMBER],[MERCHDESCR],[REGKEY]) SELECT 12, [CLIENTNUM], '700000000012', 'Merchant Twelve', [REGKEY] FROM MERCHANT_SETTINGS WHERE [MERCH_REC] = 2");
            try
            {
                // Opening on 2 and then on 1 must leave curMerchRec equal to the number given, not
                // merchant 12.
                foreach (int m in new[] { 2, 1 })
                    using (ListTransactions w = new ListTransactions())
                    {
                        w.init(db, m, 1);
                        Assert.Equal(m, w.curMerchRec);
                    }
            }
            finally
            {
                // The extra merchant is deleted even if an assert fails, so other tests see the
                // usual merchants.
                ConsentJobTests.Rows("DELETE FROM MERCHANT_SETTINGS WHERE MERCH_REC = 12");
            }
        }

        [Fact]
        public void CardSwipeWaitsForTrack2AndTakesANameWithoutFirstName()
        {
            CardSwipe cs = new CardSwipe();
            foreach (char c in "%B5500000000000004^SMITH^2501101?")
                Assert.False(cs.readCard(c.ToString(), null));
            bool done = false;
            foreach (char c in ";5500000000000004=2501101?")
                done = cs.readCard(c.ToString(), null);
            Assert.True(done);
            Assert.Equal("5500000000000004", cs.AccountNo);
            Assert.Equal("SMITH", cs.LastName);
            // A name without '/' goes whole into LastName and leaves FirstName empty.
            Assert.Equal("", cs.FirstName);
            // YYMM "2501" becomes "01/25"; the stored tracks drop their start and end sentinels.
            Assert.Equal("01/25", cs.ExpirationDate);
            Assert.Equal("B5500000000000004^SMITH^2501101", cs.Track1);
            Assert.Equal("5500000000000004=2501101", cs.Track2);
        }

        /// <summary>
        /// The merchant window in Locations mode fills the boxes from the selected location, and
        /// UPDATE stores them back as they stand.
        /// </summary>
        [Fact]
        public void MerchantLocationSelectedIsStoredBackWithItsState()
        {
            dbAccess db = new dbAccess();
            using (MerchantSetup w = new MerchantSetup())
            {
                w.init(db);
                w.MOPT = MerchantSetup.MOPTION.Locations;
                w.Show();
                ListView lv = (ListView)w.Controls.Find("lvfrmMerchant", true)[0];
                // Selecting the location with record 2 in column 0 fills the boxes; its state is
                // IL.
                lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[0].Text == "2").Selected = true;
                Assert.Equal("IL", w.Controls.Find("txtfrmMerchLocState", true)[0].Text);
                Button update = (Button)w.Controls.Find("btnfrmMerchLocUpdate", true)[0];
                // UPDATE's only message is the success text, answered with OK.
                Assert.Equal("Merchant Location updated successfully", Answering(() => update.PerformClick(), f => DialogResult.OK).Single());
            }
            // Read after the window is disposed, the stored location still has the state shown in
            // the box.
            Assert.Equal("IL", db.getMerchantLocation(2).STATE);
        }

        /// <summary>
        /// In Settings mode a merchant the licence check refuses is not stored and offers no
        /// DELETE, and EXPORT writes a stored merchant only.
        /// </summary>
        [Fact]
        public void MerchantSettingsExportAStoredMerchantOnly()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            using (MerchantSetup w = new MerchantSetup())
            {
                w.init(new dbAccess());
                w.MOPT = MerchantSetup.MOPTION.Settings;
                w.Show();
                // 9999 is a merchant ID the licence check refuses, so UPDATE fails and DELETE
                // stays hidden.
                w.Controls.Find("txtfrmMerchantMerchID", true)[0].Text = "700000009999";
                Button add = (Button)w.Controls.Find("btnfrmMerchantUpdate", true)[0];
                Assert.StartsWith("Error modifying merchant table", Answering(() => add.PerformClick(), f => DialogResult.OK).Single());
                Assert.False(w.Controls.Find("btnfrmMerchantDelete", true)[0].Visible);
                Button export = (Button)w.Controls.Find("btnfrmMerchantExport", true)[0];
                // With no merchant selected, EXPORT only shows a message, which is answered with
                // Cancel.
                Assert.Equal("Please select a merchant to export.", Answering(() => export.PerformClick(), f => DialogResult.Cancel).Single());

                // Selecting a merchant reads it through the licence check; behind it, the record
                // number shown.
                w.Controls.Find("lblfrmMerchantRecNo", true)[0].Text = "1";
                // This click shows a dialog that is cancelled; the chosen file is then set and the
                // dialog's handler is called directly.
                Answering(() => export.PerformClick(), f => DialogResult.Cancel);
                // The file the user picks in the save dialog
                Get<SaveFileDialog>(w, "dlgSaveFile").FileName = file;
                MethodInfo fileOk = typeof(MerchantSetup).GetMethod("dlgSaveFile_FileOk", BindingFlags.NonPublic | BindingFlags.Instance);
                // FileOk is invoked with null sender and arguments; it writes the export and
                // reports the file name.
                Assert.Equal("Data has been exported to " + file, Answering(() => fileOk.Invoke(w, new object[] { null, null }), f => DialogResult.OK).Single());
                Assert.Contains("Merchant One", File.ReadAllText(file));
            }
        }

        /// <summary>
        /// The Failed and Complete buttons run InitializeForm, which a host may also call before
        /// the window is shown: the From date is then blank and starts at the first settlement,
        /// as it does when the window opens.
        /// </summary>
        [Fact]
        public void SettlementHistoryListsFromTheFirstSettlement()
        {
            dbAccess db = new dbAccess();
            SettleHistory h = new SettleHistory();
            h.BATCH_NO = db.getNextBatchNumber().ToString();
            // A Failed history row for merchant 1 with a unique response.
            h.SETTLEMENT_RESP = "1-DECLINED " + Guid.NewGuid().ToString("N").Substring(0, 8);
            h.SETTLEMENT_STATUS = "Failed";
            Assert.Equal("OK", db.addSettlementHistory(h, "tester"));
            // Merchant 12's batch, and enough history to pass 500 rows
            SettleHistory other = new SettleHistory();
            other.BATCH_NO = h.BATCH_NO;
            other.SETTLEMENT_RESP = "12-DECLINED " + Guid.NewGuid().ToString("N").Substring(0, 8);
            other.SETTLEMENT_STATUS = "Failed";
            // Adds merchant 12 rows from the current count through 500. A count of 480, for
            // example, adds 21 rows and reaches 501, so at least one row is always added.
            for (int n = db.getSettleHistory().Count; n <= 500; n++) Assert.Equal("OK", db.addSettlementHistory(other, "tester"));
            using (SettlementHistory w = new SettlementHistory())
            {
                w.init(db, 1);
                w.SM = SettlementHistory.SETTLEMODE.Failed;
                // InitializeForm runs without Show; the From date still starts at the earliest
                // settlement.
                w.InitializeForm();
                Assert.Equal(db.getMinSettlementDate(), ((DateTimePicker)w.Controls.Find("txtfrmHistoryFromDate", true)[0]).Value);
                ListView lv = (ListView)w.Controls.Find("lvfrmSettleHistory", true)[0];
                Assert.Equal("Failed", lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[4].Text == h.SETTLEMENT_RESP).SubItems[2].Text);
                // Merchant 12's rows do not appear in merchant 1's list.
                Assert.DoesNotContain(lv.Items.Cast<ListViewItem>(), i => i.SubItems[4].Text == other.SETTLEMENT_RESP);
            }
            // Opened as a user opens it, it starts at the first settlement as well.
            using (SettlementHistory w = new SettlementHistory())
            {
                w.init(db, 1);
                // Opening with Show gives the same From date as the direct InitializeForm call
                // above.
                w.Show();
                Assert.Equal(db.getMinSettlementDate(), ((DateTimePicker)w.Controls.Find("txtfrmHistoryFromDate", true)[0]).Value);
            }
        }
    }
}
