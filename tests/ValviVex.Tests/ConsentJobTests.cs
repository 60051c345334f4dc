/*
 * Runs the recurring-payment features end to end against one shared database. Consents are made
 * through the Consent plug-in or the charge window, read back through dbAccess or raw SQL in Rows,
 * and then charged, scheduled, held, cancelled or forecast. Each test tags its rows with a fresh
 * reference and a fresh Luhn-valid card, so it finds only its own rows among those left by other
 * tests. Where a step meets the licence check, the test first asserts the refusal, either a
 * message or a NullReferenceException. It then plants the merchant record into the object's
 * private fields with the statically imported Behind helpers and continues from there.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;
using ValviVex.Plugins;
using Xunit;
using static ValviVex.Tests.Behind;
using ForecastForm = ValviVex.lanlarix.Forms.Forecast;

namespace ValviVex.Tests
{
    /// <summary>
    /// Recurring payments: consents, their schedules, the payments due and the
    /// forecast, through the plug-in (Consent), the engine (GardaTro) and the windows. Every
    /// exchange with the processor meets the licence check in the gateway service's constructor,
    /// which no seeded key passes; the processor is reached behind it by handing the service the
    /// merchant row (read with exportMerchant) that getMerchantSettings would have returned.
    /// </summary>
    public class ConsentJobTests
    {
        /// <summary>
        /// Static so that every test instance draws from one sequence; xUnit builds a new instance
        /// of the class for each test.
        /// </summary>
        private static readonly Random rnd = new Random();
        private readonly dbAccess db = new dbAccess();
        /// <summary>
        /// MMyy is the four-character form that setCardinfo and the charge window's expiry box
        /// take. It lies two years ahead, so no card made here is expired during a run.
        /// </summary>
        private readonly string exp = DateTime.Today.AddYears(2).ToString("MMyy");
        /// <summary>
        /// Read once per instance, so every date a test builds and compares comes from the same
        /// day.
        /// </summary>
        private readonly DateTime today = DateTime.Today;

        /// <summary>
        /// Runs before each test. The strings compared below, such as ToString("d"), "c2" and
        /// "40.00", depend on the current culture.
        /// </summary>
        public ConsentJobTests() { Setup.Culture(); }

        #region helpers

        private static string NewRef()
        {
            // Gives "CJ" plus the first ten hex digits of a new GUID, upper-cased: twelve
            // characters. Tests query by this value through REFERENCE_ID or REF_ID to find only
            // their own rows.
            return "CJ" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
        }

        /// <summary>A Luhn-valid Visa number of its own, so that each consent has its own account.</summary>
        private static string NewCard()
        {
            int[] d = new int[16];
            // A leading 4 puts the number in the Visa range.
            d[0] = 4;
            // Positions 1 to 14 are random, which gives 10^14 possible numbers. The check digit is
            // computed below.
            for (int i = 1; i < 15; i++) d[i] = rnd.Next(10);
            int sum = 0;
            // The loop walks the fifteen digits from the right. i = 0 is d[14], the digit that
            // sits next to the check digit, so every even i is a digit the Luhn rule doubles.
            for (int i = 0; i < 15; i++)
            {
                int v = d[14 - i];
                // A doubled value above 9 loses 9, which equals adding its two digits. For
                // example, 7 doubles to 14 and counts as 5.
                if (i % 2 == 0) { v *= 2; if (v > 9) v -= 9; }
                sum += v;
            }
            // The check digit brings the total to a multiple of ten. A sum of 67 gives 3; a sum of
            // 70 gives 0, because the outer % 10 turns 10 into 0.
            d[15] = (10 - sum % 10) % 10;
            return string.Concat(d.Select(x => x.ToString()));
        }

        /// <summary>The plug-in as a host drives it: init, MerchRec, setCardinfo.</summary>
        private Consent Plugin(string card, string first, string last, string refid, int merchrec = 1)
        {
            // init comes first, then MerchRec, then setCardinfo, the order a host uses. The card
            // call reports "OK" or an error text, which the Assert shows when it fails.
            Consent c = new Consent();
            c.init();
            c.MerchRec = merchrec;
            // The two empty arguments after refid stay blank here. The fixed-consent test passes
            // an initial in the first of them.
            Assert.Equal("OK", c.setCardinfo(first, last, card, "1 Main St", "62701", exp, refid, "", "", "tester"));
            return c;
        }

        private EP_Schedule[] Schedule(int cnstid, int merchrec = 1)
        {
            // Starts empty and is filled through ref. A consent without schedule rows comes back
            // with Length 0, as the one-time consent's check expects.
            EP_Schedule[] sch = new EP_Schedule[0];
            db.getSchedule(cnstid, merchrec, ref sch);
            return sch;
        }

        /// <summary>A consent of merchant 1 starting today whose first payment is due now.</summary>
        private int DueConsent(string refid, string card, float total, int payments)
        {
            // The consent starts today, so its first monthly payment falls due at once. For
            // example, a total of 150 over 3 payments gives 50 due now, which appears as AMOUNT
            // "5000" in the settlement rows.
            Consent c = Plugin(card, "Dee", "Ue", refid);
            int id = c.createRecurringConsent(today, today.AddYears(1), total, payments, Consent.EP_PERIOD.MONTHLY, "dee@mail.example", "Rent");
            // On failure the plug-in returns a non-positive id, and getError supplies the reason
            // shown by the Assert.
            Assert.True(id > 0, c.getError());
            return id;
        }

        internal static List<string[]> Rows(string sql, params object[] args)
        {
            List<string[]> rows = new List<string[]>();
            // Each call opens its own connection through the file DSN, so rows the code under test
            // has committed are visible here.
            using (OdbcConnection cn = new OdbcConnection(@"FILEDSN=c:\Program Files\Common Files\ODBC\Data Sources\tipnet.dsn"))
            {
                cn.Open();
                OdbcCommand cmd = new OdbcCommand(sql, cn);
                // ODBC binds parameters by position to the "?" markers, so args must follow the
                // order of the markers; the empty names are not used.
                foreach (object a in args) cmd.Parameters.Add(new OdbcParameter("", a));
                using (OdbcDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string[] row = new string[r.FieldCount];
                        // Every column becomes a string. A NULL reads as an empty string, and
                        // numbers take the current culture's format, so callers convert numeric
                        // columns back where the format matters.
                        for (int i = 0; i < r.FieldCount; i++) row[i] = Convert.ToString(r.GetValue(i));
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>Runs act while the database refuses every insert into table.</summary>
        internal static void Refusing(string table, Action act)
        {
            // The trigger uses SQLite syntax and makes every INSERT into the table abort with
            // 'disk full', which tests then look for in getError. The table name is concatenated
            // because an identifier cannot be bound. The trigger name is fixed, so only one
            // Refusing can be in force at a time.
            Rows("CREATE TRIGGER refuse BEFORE INSERT ON " + table + " BEGIN SELECT RAISE(ABORT, 'disk full'); END");
            // The finally drops the trigger even when act fails an assert, so later tests can
            // insert again.
            try { act(); }
            finally { Rows("DROP TRIGGER refuse"); }
        }

        #endregion

        #region create consents through the plug-in

        [Fact]
        public void PluginCreatesOneTimeAnnualFixedAndVariableConsentsWithTheSchedulesTheyNeed()
        {
            // The consents start tomorrow. The fixed schedule is then start, one month on and two
            // months on, and the one-time consent's StartDate must equal start exactly.
            DateTime start = today.AddDays(1), end = today.AddYears(1);
            string r = NewRef();

            // Each consent gets a new plug-in and its own card but shares reference r, so the
            // per-reference checks below cover all four.
            Consent c = Plugin(NewCard(), "Ann", "Lee", r);
            int one = c.createOneTimeConsent(start, end, 50f, 30, "ann@mail.example", "Lessons");
            c = Plugin(NewCard(), "Ann", "Lee", r);
            int annual = c.createAnnualConsent(start, end, 500f, 365, "ann@mail.example", "Club");
            string card = NewCard();
            c = Plugin(card, "Ann", "Lee", r);
            // A total of 300 over 3 monthly payments is split into three payments of 100.
            int fixd = c.createRecurringConsent(start, end, 300f, 3, Consent.EP_PERIOD.MONTHLY, "ann@mail.example", "Rent");
            c = Plugin(NewCard(), "Ann", "Lee", r);
            // For the variable consent, 80 is the amount of each weekly payment and is not
            // divided. All four schedule rows carry 80.
            int vari = c.createVariableConsent(start, end, 80f, 4, Consent.EP_PERIOD.WEEKLY, "ann@mail.example", "Meals");

            EP_Consent o = db.getConsent(one), a = db.getConsent(annual), f = db.getConsent(fixd), v = db.getConsent(vari);
            // The stored type codes are O for one-time, A for annual, F for fixed recurring and V
            // for variable. Status A, checked next, is the Active state the details window shows.
            Assert.Equal(new[] { "O", "A", "F", "V" }, new[] { o.ConsentType, a.ConsentType, f.ConsentType, v.ConsentType });
            Assert.All(new[] { o, a, f, v }, x => Assert.Equal("A", x.Status));
            Assert.All(new[] { o, a, f, v }, x => Assert.Equal(r, x.ReferenceID));
            // LAST_CHANGED_BY holds the user passed as the last argument of setCardinfo.
            Assert.All(new[] { one, annual, fixd, vari }, id =>
                Assert.Equal("tester", Rows("SELECT LAST_CHANGED_BY FROM EP_CONSENT WHERE CONSENTID = ?", id).Single()[0]));
            Assert.Equal(50f, o.MaxAmount);
            Assert.Equal(30, o.Days);
            Assert.Equal(start, o.StartDate);
            Assert.Equal(500f, a.MaxAmount);
            Assert.Equal(365, a.Days);
            // A one-time consent gets no schedule rows; only the recurring kinds do.
            Assert.Equal(0, Schedule(one).Length);

            Assert.Equal(3, f.NoPayments);
            Assert.Equal((int)Consent.EP_PERIOD.MONTHLY, f.Period);
            EP_Schedule[] fs = Schedule(fixd);
            Assert.Equal(new[] { start, start.AddMonths(1), start.AddMonths(2) }, fs.Select(s => s.ScheduleDate));
            Assert.Equal(new[] { 100f, 100f, 100f }, fs.Select(s => s.Amount));
            // S is the state of a payment still scheduled; the processing tests keep refused
            // payments in this state.
            Assert.All(fs, s => Assert.Equal("S", s.Status));

            EP_Schedule[] vs = Schedule(vari);
            Assert.Equal(new[] { start, start.AddDays(7), start.AddDays(14), start.AddDays(21) }, vs.Select(s => s.ScheduleDate));
            Assert.All(vs, s => Assert.Equal(80f, s.Amount));

            // The stored card of the fixed consent under another holder, for a customer known by an initial
            c = new Consent();
            c.init();
            c.MerchRec = 1;
            // The same card, already stored for Ann Lee, is accepted under a new holder, and the
            // consent is saved without an email.
            Assert.Equal("OK", c.setCardinfo("Bea", "Roe", card, "1 Main St", "62701", exp, r, "J", "", "tester"));
            Assert.True(c.createOneTimeConsent(start, end, 40f, 30, "", "Lessons") > 0, c.getError());
        }

        [Fact]
        public void PluginKeepsTheConsentInTheDatabaseItWasGiven()
        {
            // The database that VALVIVEX_DB names is copied to a temp file, so the plug-in can be
            // pointed at a second, separate database.
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Environment.GetEnvironmentVariable("VALVIVEX_DB"), copy);
            dbAccess other = new dbAccess(new ValviVex.dbscheme.Schema(), new Settings(), "DRIVER=SQLite3;Database=" + copy, "DSN");
            string r = NewRef();
            Consent c = new Consent();
            // init(other) makes the plug-in use the given dbAccess in place of its own default.
            c.init(other);
            c.MerchRec = 1;
            Assert.Equal("OK", c.setCardinfo("Ann", "Lee", NewCard(), "1 Main St", "62701", exp, r, "", "", "tester"));
            int id = c.createOneTimeConsent(today.AddDays(1), today.AddYears(1), 50f, 30, "", "Lessons");
            Assert.Equal(r, other.getConsent(id).ReferenceID);
            // The shared DSN database has no row for r, which shows the consent went only to the
            // copy.
            Assert.Empty(Rows("SELECT CONSENTID FROM EP_CONSENT WHERE REFERENCE_ID = ?", r));
        }

        [Fact]
        public void RecurringConsentByPaymentAmountPutsTheRemainderInTheLastPayment()
        {
            DateTime start = today.AddDays(1);
            Consent c = Plugin(NewCard(), "Bo", "Ray", NewRef());
            // This overload takes the payment amount (30) in place of a count. 100 at 30 gives two
            // full payments of 30 and a last one of 100 - 60 = 40, so the 10 left over joins the
            // last payment and there is no fourth.
            int id = c.createRecurringConsent(start, start.AddYears(1), 100f, 30f, Consent.EP_PERIOD.QUARTERLY, "bo@mail.example", "Dues");
            Assert.True(id > 0, c.getError());
            EP_Schedule[] s = Schedule(id);
            Assert.Equal(new[] { 30f, 30f, 40f }, s.Select(x => x.Amount));
            // Quarterly spaces the payments three months apart.
            Assert.Equal(new[] { start, start.AddMonths(3), start.AddMonths(6) }, s.Select(x => x.ScheduleDate));
        }

        [Fact]
        public void CreatingAConsentRefusesBadCardsDatesAmountsAndCountsAndSavesNothing()
        {
            string r = NewRef();
            Consent c = new Consent();
            c.init();
            c.MerchRec = 1;
            // This number fails the Luhn check, so the card is refused before any consent call.
            Assert.Equal("Invalid Card Number", c.setCardinfo("Ann", "Lee", "4111111111111112", "", "", exp, r, "", "", "t"));
            // An expiry of last month is refused as expired.
            Assert.Equal("Card is expired", c.setCardinfo("Ann", "Lee", NewCard(), "", "", today.AddMonths(-1).ToString("MMyy"), r, "", "", "t"));

            c = Plugin(NewCard(), "Ann", "Lee", r);
            // An end date equal to the start date is refused; the end must be strictly later.
            Assert.Equal(-1, c.createOneTimeConsent(today, today, 50f, 30, "", ""));
            Assert.Equal("End date must be greater than the start date.", c.getError());
            // The limit must be at least 1.00, so 0.99 fails.
            Assert.Equal(-1, c.createAnnualConsent(today, today.AddDays(1), 0.99f, 30, "", ""));
            Assert.Equal("Consent limit must be $1.00 or greater.", c.getError());
            // A day count of 0 is refused as well; only the -1 is checked here.
            Assert.Equal(-1, c.createOneTimeConsent(today, today.AddDays(1), 50f, 0, "", ""));
            Assert.Equal(-1, c.createRecurringConsent(today, today.AddDays(1), 100f, 0, Consent.EP_PERIOD.MONTHLY, "", ""));
            Assert.Equal("Number of payments must be 1 or greater.", c.getError());
            // A variable payment amount below 1.00 is refused too.
            Assert.Equal(-1, c.createVariableConsent(today, today.AddDays(1), 0.5f, 2, Consent.EP_PERIOD.MONTHLY, "", ""));
            // A consent the database does not store is not reported as made.
            Refusing("EP_CONSENT", () =>
            {
                // The plug-in passes the database's error text on through getError.
                Assert.Equal(-1, c.createOneTimeConsent(today, today.AddDays(1), 50f, 30, "", ""));
                Assert.Contains("disk full", c.getError());
                Assert.Equal(-1, c.createAnnualConsent(today, today.AddDays(1), 500f, 365, "", ""));
            });
            // No attempt in this test, refused by validation or by the database, left a row under
            // r.
            Assert.Empty(Rows("SELECT CONSENTID FROM EP_CONSENT WHERE REFERENCE_ID = ?", r));
        }

        [Fact]
        public void GardaTroListsTheDatesAndAmountsOfARecurringPlanOnly()
        {
            // The engine is used here without a stored consent: the plan is set on its Recurring
            // fields and only the date and amount lists are computed.
            GardaTro ep = new GardaTro(db, 1);
            ep.Type = "F";
            // The start falls on a month's 31st day. Each date is counted from the start and not
            // from the previous date, so the result is the 28th in February and then the 31st and
            // 30th; counting step by step would have stuck at the 28th.
            ep.Recurring.StartDate = new DateTime(2031, 1, 31);
            ep.Recurring.NoPayments = 4;
            ep.Recurring.Period = (int)Consent.EP_PERIOD.MONTHLY;
            ep.Recurring.PaymentAmount = 25f;
            // LastPayment replaces the amount of the final payment only, giving 25, 25, 25, 30.
            ep.Recurring.LastPayment = 30f;
            DateTime[] dt = new DateTime[4];
            float[] amt = new float[4];
            // The caller's arrays are filled in place and must hold NoPayments entries.
            Assert.Equal("OK", ep.getSchedule(dt, amt));
            Assert.Equal(new[] { new DateTime(2031, 1, 31), new DateTime(2031, 2, 28), new DateTime(2031, 3, 31), new DateTime(2031, 4, 30) }, dt);
            Assert.Equal(new[] { 25f, 25f, 25f, 30f }, amt);

            ep.Type = "O";
            // For any other type, the method returns this message in place of "OK".
            Assert.Equal("Schedule can only be calculated for Recurring Payment.", ep.getSchedule(dt, amt));
        }

        #endregion

        #region create a consent in the charge window

        /// <summary>
        /// The charge window in a consent mode as a host opens it (full-page consent fields), shown.
        /// Its load meets the licence check; returns the message boxes it raised.
        /// </summary>
        private List<string> ShowChargeWindow(EPChargeNow w, EPChargeNow.PAYMENTMODE pm, bool initialPayment)
        {
            // The window is set up before Show: init, the flags, the user and the payment mode.
            // Its Load then runs with all of them in place.
            w.init(1, 1);
            FieldFlags fl = new FieldFlags();
            fl.isRetail = true;
            fl.isFullPageEP = true;
            fl.isAllowInitialPayment = initialPayment;
            w.flg = fl;
            w.User = "tester";
            w.PM = pm;
            // Show runs inside Answering, which returns the message texts raised during load; each
            // box is answered No.
            return Answering(() => w.Show(), f => DialogResult.No);
        }

        /// <summary>
        /// Behind the check: the window's code (bcChargeNow) handed the merchant record, and the
        /// form set up again.
        /// </summary>
        private static void BehindTheCheck(EPChargeNow w, MerchantSettings ms)
        {
            // bc is the window's private code object. Its curMerchSet must be set before
            // InitializeForm runs, so the form is rebuilt with a merchant present.
            Set(Get<object>(w, "bc"), "curMerchSet", ms);
            w.InitializeForm();
        }

        /// <summary>Runs the window's own handler of a control event.</summary>
        private static void Raise(Form w, string handler, EventArgs e)
        {
            // Invokes the private handler by name with a null sender and the given event args.
            w.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, new object[] { null, e });
        }

        private void FillCard(EPChargeNow w, string card, string refid)
        {
            Get<TextBox>(w, "txtfrmChargeCardNumber").Text = card;
            // VI is the card-type text entered in the type box, next to the generated number.
            Get<ComboBox>(w, "txtfrmChargeCardType").Text = "VI";
            Get<TextBox>(w, "txtfrmChargeExpDate").Text = exp;
            Get<TextBox>(w, "txtfrmChargeFirstName").Text = "Cy";
            Get<TextBox>(w, "txtfrmChargeLastName").Text = "Dow";
            Get<TextBox>(w, "txtfrmChargeZipCode").Text = "62701";
            Get<TextBox>(w, "txtfrmChargeRefNo").Text = refid;
        }

        [Fact]
        public void ChargeWindowSavesAOneTimeConsentBehindTheLicenceCheck()
        {
            string r = NewRef();
            using (EPChargeNow w = new EPChargeNow())
            {
                List<string> load = ShowChargeWindow(w, EPChargeNow.PAYMENTMODE.OneTime, false);
                // The load raised the registration-key message, and the SAVE button stays hidden
                // until a merchant record is present.
                Assert.Contains(load, m => m.Contains("does not have a valid registration key"));
                Button save = Get<Button>(w, "btnfrmChargeAuthorize");
                Assert.Equal("SAVE", save.Text);
                Assert.False(save.Visible);

                BehindTheCheck(w, MerchantRecord(db, 1));
                // After the record is planted and the form rebuilt, the same SAVE button becomes
                // visible.
                Assert.True(save.Visible);
                FillCard(w, NewCard(), r);
                // In one-time mode the window takes the limit as the amount and the days the
                // consent lasts.
                Get<TextBox>(w, "txtfrmChargeFromAmount").Text = "75.00";
                Get<TextBox>(w, "txtfrmChargeNoDays").Text = "30";
                List<string> said = Answering(() => save.PerformClick(), f => DialogResult.No);
                Assert.Contains(said, m => m.StartsWith("One Time consent successfully recorded."));
            }
            // Exactly one consent was saved for r, with type O, limit 75, 30 days and Active
            // status.
            List<string[]> rows = Rows("SELECT CONSENT_TYPE, MAX_AMOUNT, DAYS, STATUS FROM EP_CONSENT WHERE REFERENCE_ID = ?", r);
            Assert.Single(rows);
            Assert.Equal("O", rows[0][0]);
            // MAX_AMOUNT is compared as a number, because its text depends on how the column
            // stores it.
            Assert.Equal(75f, Convert.ToSingle(rows[0][1]));
            Assert.Equal("30", rows[0][2]);
            Assert.Equal("A", rows[0][3]);
        }

        [Fact]
        public void ChargeWindowSavesARecurringScheduleAndRefusesTheInitialPaymentAtTheLicenceCheck()
        {
            string r = NewRef();
            using (EPChargeNow w = new EPChargeNow())
            {
                ShowChargeWindow(w, EPChargeNow.PAYMENTMODE.Recurring, true);
                BehindTheCheck(w, MerchantRecord(db, 1));
                FillCard(w, NewCard(), r);
                Get<TextBox>(w, "txtfrmChargeTtlAmount").Text = "120.00";
                Get<TextBox>(w, "txtfrmChargeNoPayments").Text = "3";
                // With the last-payment box cleared, the Leave handler below splits the total
                // evenly: 120 / 3 shows 40.00.
                Get<CheckBox>(w, "ckfrmChargeLastPayment").Checked = false;
                Raise(w, "txtfrmChargeNoPayments_Leave", EventArgs.Empty);
                // Index 3 is the period saved as 4, with payments one month apart, as the checks
                // after the window closes show.
                Get<ComboBox>(w, "txtfrmChargePeriod").SelectedIndex = 3;
                Assert.Equal("40.00", Get<TextBox>(w, "txtfrmChargePaymentAmount").Text);
                // The grid previews the three scheduled payments before anything is saved.
                Assert.Equal(3, Get<DataGridView>(w, "grdfrmChargeSchedule").Rows.Count);
                Button save = Get<Button>(w, "btnfrmChargeAuthorize");
                Assert.True(save.Visible);

                // With an initial payment the window reloads the merchant through the licence
                // check before charging; refused, it stops before charging or saving.
                Raise(w, "lnkfrmChargePayment_LinkClicked", null);
                Get<TextBox>(w, "txtfrmChargeAmount").Text = "25.00";
                // With an initial payment, the click reloads the merchant, meets the licence check
                // and ends in a NullReferenceException.
                Assert.Throws<NullReferenceException>(() => Answering(() => save.PerformClick(), f => DialogResult.No));
                // Neither a settlement row nor a consent exists for r, so the refused click
                // charged nothing and saved nothing.
                Assert.Empty(Rows("SELECT RECNO FROM SETTLEMENT_DETAILS WHERE REF_ID = ?", r));
                Assert.Empty(Rows("SELECT CONSENTID FROM EP_CONSENT WHERE REFERENCE_ID = ?", r));

                // Without it the schedule is saved.
                BehindTheCheck(w, MerchantRecord(db, 1));
                Raise(w, "lnkfrmChargePayment_LinkClicked", null);
                List<string> said = Answering(() => save.PerformClick(), f => DialogResult.No);
                Assert.Contains(said, m => m.StartsWith("Recur Fixed consent successfully recorded."));
            }
            List<string[]> cn = Rows("SELECT CONSENTID, CONSENT_TYPE, NO_PAYMENTS, PERIOD FROM EP_CONSENT WHERE REFERENCE_ID = ?", r);
            Assert.Single(cn);
            // Skip(1) drops CONSENTID, leaving the type, the payment count and the period code.
            Assert.Equal(new[] { "F", "3", "4" }, cn[0].Skip(1));
            EP_Schedule[] s = Schedule(Convert.ToInt32(cn[0][0]));
            Assert.Equal(new[] { 40f, 40f, 40f }, s.Select(x => x.Amount));
            // The schedule starts today, the date the window used, and runs monthly.
            Assert.Equal(new[] { today, today.AddMonths(1), today.AddMonths(2) }, s.Select(x => x.ScheduleDate));
        }

        #endregion

        #region charge a one-time or annual consent

        [Fact]
        public void ConsentChargeWithinItsLimitGoesToTheSaleAndTheStoredCardIsApprovedBehindTheCheck()
        {
            string r = NewRef(), card = NewCard();
            Consent c = Plugin(card, "Eve", "Fox", r);
            // A one-time consent valid from today with a limit of 50; the amounts below test
            // against it.
            int id = c.createOneTimeConsent(today, today.AddDays(30), 50f, 30, "eve@mail.example", "Repair");

            // The sale meets the licence check in Process.Authorize: no merchant record, and the
            // sale stops before anything is sent.
            Assert.Throws<NullReferenceException>(() => c.processConsent(id, 20f, "tester"));
            // This overload, given true, also reaches the sale with 60, above the limit of 50, and
            // fails the same way.
            Assert.Throws<NullReferenceException>(() => c.processOneTimeConsent(id, 60f, "tester", true));

            // Behind the check: the card the charge reads from the consent, approved by the processor.
            GardaTro ep = new GardaTro(db, 1);
            // setGardaTro loads the consent's stored card into CardInfo, and the Assert shows it
            // is the number the consent was made with.
            Assert.True(ep.setGardaTro(id));
            Assert.Equal(card, ep.CardInfo.Account);
            GenReqAuthCode ac = new GenReqAuthCode();
            ac.AccountNumber = ep.CardInfo.Account;
            ac.ExpirationDate = ep.CardInfo.ExpDate;
            // Amounts go to the processor in cents: 20.00 is sent as "2000", the same scale the
            // settlement AMOUNT column uses.
            ac.Amount = "2000";
            ac.CardType = ep.CardInfo.CardType;
            ac.FirstName = ep.CardInfo.FirstName;
            ac.LastName = ep.CardInfo.LastName;
            ac.PTAVSZip = ep.CardInfo.ZIP;
            Authorize a = new Authorize();
            a.init(db, 1);
            // Authorize.set builds the request text. Gateway sends it with the gateway merchant
            // record, and code "00" is the approval the test name refers to.
            GenReqSettleCode resp = Gateway(db, a.set(ac), GatewayMerchantRecord(db, 1));
            Assert.Equal("00", resp.getCode(resp.ResponseCode));
        }

        [Fact]
        public void ConsentChargesAreRefusedOverTheLimitOutsideTheDatesAndForRecurringConsents()
        {
            Consent c = Plugin(NewCard(), "Gil", "Ho", NewRef());
            int one = c.createOneTimeConsent(today, today.AddDays(30), 50f, 30, "", "");
            c = Plugin(NewCard(), "Gil", "Ho", NewRef());
            // This annual consent starts two days from now. A charge made today is answered with
            // the consent's end date, as the expiry message below shows.
            int later = c.createAnnualConsent(today.AddDays(2), today.AddDays(30), 50f, 30, "", "");
            c = Plugin(NewCard(), "Gil", "Ho", NewRef());
            int rec = c.createRecurringConsent(today.AddDays(2), today.AddYears(1), 90f, 3, Consent.EP_PERIOD.MONTHLY, "", "");

            // The minimum charge is checked before anything else about the consent.
            Assert.Equal("Amount must be > $1.00", c.processConsent(one, 0.5f, "t"));
            // The limit is compared to the cent, and the message prints both figures with two
            // decimals.
            Assert.Equal("Amount 50.01 exceeds consent limit of 50.00", c.processOneTimeConsent(one, 50.01f, "t"));
            Assert.Equal("Consent expired " + today.AddDays(30).ToString("d"), c.processAnnualConsent(later, 10f, "t"));
            // Recurring consents cannot be charged through this path, only OneTime and Annual
            // ones.
            Assert.Equal("Consent not a OneTime or Annual Consent.", c.processConsent(rec, 10f, "t"));
            // An id with no consent row gets a message, not an exception.
            Assert.Equal("Consent does not exist for id = 999999", c.processConsent(999999, 10f, "t"));
        }

        #endregion

        #region process the payments that are due

        [Fact]
        public void DuePaymentsAreSentWithTheirConsentsCardAndAmountAndApprovedBehindTheCheck()
        {
            string r = NewRef(), card = NewCard();
            // A total of 150 over 3 payments puts 50 due today.
            int id = DueConsent(r, card, 150f, 3);

            Consent c = new Consent();
            c.init();
            c.MerchRec = 1;
            string summary = c.processRecurringConsentsDue("tester");
            // The summary counts every due payment in the database, not just this test's, so only
            // the approved count of 0 is fixed.
            Assert.Matches(@"^\d+ scheduled transactions processed\. 0 approved\. \d+ failed\.", summary);

            // The due payment went to the gateway, which refused it for the licence: it stays due.
            List<string[]> txn = Rows("SELECT RECNO, AMOUNT, STATUS FROM SETTLEMENT_DETAILS WHERE REF_ID = ?", r);
            Assert.Single(txn);
            // "5000" is 50.00 in cents.
            Assert.Equal("5000", txn[0][1]);
            Assert.Equal("FAILED", txn[0][2]);
            // A failed payment leaves every schedule row in S, so the next run sends it again.
            Assert.Equal(new[] { "S", "S", "S" }, Schedule(id).Select(s => s.Status));

            // Behind the check the request it sent is approved by the processor.
            Transaction t = db.getTransaction(Convert.ToInt32(txn[0][0]));
            // The stored request carries the consent's card right after the "[30]" marker.
            Assert.Contains("[30]" + card, t.SETTLE_DETAILS.AUTH_MSG);
            // The request text saved with the failed transaction is sent again, unchanged, with
            // the merchant record present.
            GenReqSettleCode resp = Gateway(db, t.SETTLE_DETAILS.AUTH_MSG, GatewayMerchantRecord(db, 1));
            Assert.Equal("00", resp.getCode(resp.ResponseCode));

            // Sent on its own, the refused payment stays due as well.
            new GardaTro(db, 1).authorizeScheduleItem(Schedule(id)[0].SchedRecNo);
            Assert.Equal(new[] { "S", "S", "S" }, Schedule(id).Select(s => s.Status));
        }

        /// <summary>
        /// Behind the check the due payment is approved, and the run's approved transactions are
        /// handed to the caller's array, whatever length it had.
        /// </summary>
        [Fact]
        public void DuePaymentsApprovedBehindTheCheckAreHandedToTheCaller()
        {
            string r = NewRef();
            int id = DueConsent(r, NewCard(), 90f, 3);
            // WithMerchant runs the block with merchant 1's record in place, so this run gets past
            // the check.
            WithMerchant(db, 1, () =>
            {
                GardaTro ep = new GardaTro(db, 1);
                ep.processScheduledItems(today);
                int[] list = new int[0];
                // getAuthorizedList replaces the empty array through ref with the run's approved
                // RECNO values.
                ep.getAuthorizedList(ref list);
                Assert.Contains(Convert.ToInt32(Rows("SELECT RECNO FROM SETTLEMENT_DETAILS WHERE REF_ID = ?", r).Single()[0]), list);
                // The array handed back holds the same values as the engine's AuthorizedList.
                Assert.Equal(ep.AuthorizedList, list);
            });

            // Listed as paid, it is offered no action: neither charged again nor made due again.
            using (ListTransactions w = ScheduleWindow(ListTransactions.EPMODE.Completed))
            {
                // The window's private flag curMerchGood is set true; even so, every menu item
                // must stay hidden for the paid row.
                Set(w, "curMerchGood", true);
                Select(w, Schedule(id)[0].SchedRecNo);
                ContextMenuStrip menu = Get<ContextMenuStrip>(w, "SchedActionMenu");
                menu.Show(Get<DataGridView>(w, "grdfrmSchedule"), System.Drawing.Point.Empty);
                Assert.All(menu.Items.Cast<ToolStripItem>(), i => Assert.False(i.Visible));
                menu.Close();
            }
        }

        /// <summary>
        /// A merchant's due payments are charged for that merchant, whichever merchant the
        /// settings name. Once the schedule window has paid the fixed ones, it lists the variable
        /// ones.
        /// </summary>
        [Fact]
        public void AnotherMerchantsDuePaymentsAreChargedForThatMerchant()
        {
            string r = NewRef();
            // Merchant 2 makes the consent, and each schedule read below passes 2 as well.
            int id = Plugin(NewCard(), "Kim", "Lo", r, 2).createVariableConsent(today, today.AddYears(1), 60f, 2, Consent.EP_PERIOD.MONTHLY, "", "");
            int due = Schedule(id, 2)[0].SchedRecNo;
            new GardaTro(db, 2).authorizeScheduleItem(due);
            // The settlement row is stored under merchant 2, the merchant the engine was built
            // for.
            Assert.Equal("2", Rows("SELECT MERCH_REC FROM SETTLEMENT_DETAILS WHERE REF_ID = ?", r).Single()[0]);

            int fixd = Plugin(NewCard(), "Kim", "Lo", NewRef(), 2).createRecurringConsent(today, today.AddYears(1), 90f, 3, Consent.EP_PERIOD.MONTHLY, "", "");
            WithMerchant(db, 2, () =>
            {
                // The pending view opens on fixed payments, so only this fixed consent's first
                // payment is listed, not the variable one made earlier.
                using (ListTransactions w = ScheduleWindow(ListTransactions.EPMODE.Pending, 2))
                {
                    Assert.Equal(new List<int> { Schedule(fixd, 2)[0].SchedRecNo }, Listed(w));
                    Answering(() => Get<Button>(w, "btnfrmScheduleAuthorize").PerformClick(), f => DialogResult.No);
                    // After Authorize the fixed payment is in state P.
                    Assert.Equal("P", Schedule(fixd, 2)[0].Status);
                    // After the fixed payment is paid, the grid lists the variable payment left
                    // due earlier.
                    Assert.Equal(new List<int> { due }, Listed(w));
                }
            });
        }

        [Fact]
        public void ScheduleWindowAuthorizeSendsTheListedDuePayments()
        {
            string r = NewRef();
            int id = DueConsent(r, NewCard(), 90f, 3);
            using (ListTransactions w = ScheduleWindow(ListTransactions.EPMODE.Pending))
            {
                Assert.Contains(Schedule(id)[0].SchedRecNo, Listed(w));
                List<string> said = Answering(() => Get<Button>(w, "btnfrmScheduleAuthorize").PerformClick(), f => DialogResult.No);
                // The back-reference \1 requires the failed count to equal the processed count.
                // Single() requires exactly one message box.
                Assert.Matches(@"^(\d+) scheduled transactions processed\. 0 approved\. \1 failed\.", said.Single());
            }
            // Sent through the gateway, which refused it for the licence: still due.
            List<string[]> txn = Rows("SELECT AMOUNT, STATUS FROM SETTLEMENT_DETAILS WHERE REF_ID = ?", r);
            // 90 over 3 is 30.00, stored in cents as "3000".
            Assert.Equal(new[] { "3000", "FAILED" }, txn.Single());
            Assert.Equal("S", Schedule(id)[0].Status);

            // The variable view selects cells: its menu's Authorize sends only the selected row.
            int v = Plugin(NewCard(), "Ida", "Jo", NewRef()).createVariableConsent(today, today.AddYears(1), 60f, 2, Consent.EP_PERIOD.MONTHLY, "", "");
            // A second variable consent is due as well, so the single-row check below means
            // something.
            Plugin(NewCard(), "Ida", "Jo", NewRef()).createVariableConsent(today, today.AddYears(1), 60f, 2, Consent.EP_PERIOD.MONTHLY, "", "");
            using (ListTransactions w = ScheduleWindow(ListTransactions.EPMODE.Pending))
            {
                Get<RadioButton>(w, "rdfrmScheduleVariable").Checked = true;
                DataGridView g = Get<DataGridView>(w, "grdfrmSchedule");
                g.ClearSelection();
                // Column 8 holds the SchedRecNo. Only the first cell of the row is selected, the
                // way the variable view selects.
                g.Rows.Cast<DataGridViewRow>().First(x => Convert.ToInt32(x.Cells[8].Value) == Schedule(v)[0].SchedRecNo).Cells[0].Selected = true;
                List<string> said = Answering(() => Get<ToolStripMenuItem>(w, "AuthSched").PerformClick(), f => DialogResult.No);
                // Of the two variable payments due, only the selected one was sent.
                Assert.StartsWith("1 scheduled transactions processed", said.Single());
            }
        }

        #endregion

        #region manage scheduled payments

        /// <summary>The schedule window of merchant 1 in the given mode, shown.</summary>
        private ListTransactions ScheduleWindow(ListTransactions.EPMODE mode, int merchrec = 1)
        {
            ListTransactions w = new ListTransactions();
            // The mode settings are made before Show, so the grid is loaded for the GardaTro
            // action mode, the chosen list and buttons on.
            w.init(db, merchrec, 1);
            w.AM = ListTransactions.ACTIONMODE.GardaTro;
            w.EP = mode;
            w.BTN = ListTransactions.BUTTONS.On;
            w.Show();
            return w;
        }

        /// <summary>Selects the grid row of the scheduled payment, as a click on it does.</summary>
        private static void Select(ListTransactions w, int schedrecno)
        {
            DataGridView g = Get<DataGridView>(w, "grdfrmSchedule");
            // First throws when the payment is not listed in the current view.
            DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().First(x => Convert.ToInt32(x.Cells[8].Value) == schedrecno);
            g.ClearSelection();
            // Both the current cell and the row's Selected flag are set; the menu actions below
            // find the payment that way.
            g.CurrentCell = row.Cells[0];
            row.Selected = true;
        }

        private static List<int> Listed(ListTransactions w)
        {
            // Gives the SchedRecNo of every grid row, in display order, from column 8.
            return Get<DataGridView>(w, "grdfrmSchedule").Rows.Cast<DataGridViewRow>().Select(x => Convert.ToInt32(x.Cells[8].Value)).ToList();
        }

        [Fact]
        public void ScheduleWindowHoldsResumesReschedulesAndCancelsAPayment()
        {
            // A total of 200 over 2 gives two payments of 100, the first due today.
            int id = DueConsent(NewRef(), NewCard(), 200f, 2);
            int due = Schedule(id)[0].SchedRecNo;

            using (ListTransactions w = ScheduleWindow(ListTransactions.EPMODE.Pending))
            {
                Assert.Contains(due, Listed(w));
                Select(w, due);
                Get<ToolStripMenuItem>(w, "HoldSched").PerformClick();
                Assert.Equal("H", Schedule(id)[0].Status);
                // The held payment disappears from the pending list, which was reloaded after the
                // action.
                Assert.DoesNotContain(due, Listed(w));

                w.EP = ListTransactions.EPMODE.OnHold;
                // A changed mode takes effect only after InitializeForm rebuilds the grid.
                w.InitializeForm();
                Select(w, due);
                Get<ToolStripMenuItem>(w, "ResumeSched").PerformClick();
                Assert.Equal("S", Schedule(id)[0].Status);

                // Rescheduling reads the consent and shows the merchant: behind the check.
                w.EP = ListTransactions.EPMODE.Pending;
                w.InitializeForm();
                // Rescheduling needs the merchant record, so it is planted in the window's
                // curMerchSet.
                Set(w, "curMerchSet", MerchantRecord(db, 1));
                Select(w, due);
                DateTime next = today.AddDays(3);
                List<string> said = Answering(() => Get<ToolStripMenuItem>(w, "RescheduleSched").PerformClick(),
                    f => { ((dlgReschedule)f).Thedate = next; return DialogResult.OK; });
                Assert.Equal("Reschedule Payment Date", said.Single());
                Assert.Equal(next, Schedule(id)[0].ScheduleDate);
            }

            Consent c = new Consent();
            c.init();
            c.MerchRec = 1;
            // The plug-in moves the payment back to today and reports true.
            Assert.True(c.rescheduleRecurringPayment(due, today, "tester"));
            Assert.Equal(today, Schedule(id)[0].ScheduleDate);
            using (ListTransactions w = ScheduleWindow(ListTransactions.EPMODE.Pending))
            {
                Select(w, due);
                Get<ToolStripMenuItem>(w, "CancelSched").PerformClick();
            }
            // Cancelling changes only the selected payment; the second one stays scheduled.
            Assert.Equal(new[] { "C", "S" }, Schedule(id).Select(s => s.Status));
        }

        /// <summary>
        /// The schedule window's amount edit in Variable mode (grdfrmSchedule_CellValueChanged)
        /// writes the formatted amount back into its own cell; Mono raises CellValueChanged again
        /// for that write (.NET does not for an unchanged value), so under Mono the edit recurses
        /// until the stack overflows. This runs the calls the edit makes, in its order.
        /// </summary>
        [Fact]
        public void VariableAmountAboveTheConsentMaximumIsStoredOnceTheMaximumIsRaised()
        {
            Consent c = Plugin(NewCard(), "Ida", "Jo", NewRef());
            int id = c.createVariableConsent(today, today.AddYears(1), 60f, 2, Consent.EP_PERIOD.MONTHLY, "", "");
            EP_Schedule first = Schedule(id)[0];
            GardaTro epay = new GardaTro(db, 1);

            // A variable payment's maximum starts at the consent's maximum, here 60.
            Assert.Equal(60f, epay.getMaxAllowed(first.SchedRecNo));
            // A change within the maximum affects only the chosen payment; the second stays at 60.
            Assert.Equal("OK", epay.updateRecurringAmount(first.SchedRecNo, 45f, first.ScheduleDate));
            Assert.Equal(new[] { 45f, 60f }, Schedule(id).Select(x => x.Amount));

            // The maximum is raised first; 75 is then accepted as the payment amount.
            Assert.Equal("OK", epay.updateMaxAllowed(first.SchedRecNo, 75f));
            Assert.Equal("OK", epay.updateRecurringAmount(first.SchedRecNo, 75f, first.ScheduleDate));
            Assert.Equal(75f, epay.getMaxAllowed(first.SchedRecNo));
            Assert.Equal(new[] { 75f, 60f }, Schedule(id).Select(x => x.Amount));
            // Raising one payment's maximum also updates the consent's MaxAmount.
            Assert.Equal(75f, db.getConsent(id).MaxAmount);

            // Typed into the variable view of the schedule window, an amount is written back once
            // and stored.
            using (ListTransactions w = ScheduleWindow(ListTransactions.EPMODE.Pending))
            {
                Get<RadioButton>(w, "rdfrmScheduleVariable").Checked = true;
                DataGridView g = Get<DataGridView>(w, "grdfrmSchedule");
                DataGridViewCell cell = g.Rows.Cast<DataGridViewRow>().First(x => Convert.ToInt32(x.Cells[8].Value) == first.SchedRecNo).Cells[3];
                g.CurrentCell = cell;
                cell.Value = "50";
                // The typed "50" is written back to the cell as "50.00" and stored as 50.
                Assert.Equal("50.00", cell.Value);
            }
            Assert.Equal(50f, Schedule(id)[0].Amount);
        }

        #endregion

        #region change a consent's status

        [Fact]
        public void ConsentStatusChangesStoreTheCodesThatDecideWhichPaymentsAreDue()
        {
            int id = DueConsent(NewRef(), NewCard(), 100f, 2);
            int due = Schedule(id)[0].SchedRecNo;
            Consent c = new Consent();
            c.init();
            c.MerchRec = 1;
            GardaTro ep = new GardaTro(db, 1);
            Func<bool> isDue = () =>
            {
                // getScheduleDue fills up to the buffer's 500 entries and returns how many it
                // filled, so only the first n are read.
                ScheduledDue[] sd = new ScheduledDue[500];
                // F and S restrict the search to scheduled payments of fixed consents.
                int n = ep.getScheduleDue(DateTime.Now, "F", "S", sd);
                return sd.Take(n).Any(x => x.SchedRecNo == due);
            };

            Assert.True(isDue());
            Assert.True(c.consentPutOnHold(id, "tester"));
            Assert.Equal("H", db.getConsent(id).Status);
            // While its consent is on hold (H), the payment is no longer due.
            Assert.False(isDue());
            Assert.True(c.consentResume(id, "tester"));
            Assert.Equal("A", db.getConsent(id).Status);
            Assert.True(isDue());
            Assert.True(c.consentInactivate(id, "tester"));
            Assert.Equal("I", db.getConsent(id).Status);
            // Reactivating an inactivated consent makes its payment due again.
            Assert.True(c.consentReactivate(id, "tester"));
            Assert.True(isDue());
            Assert.True(c.consentCancel(id, "tester"));
            Assert.Equal("C", db.getConsent(id).Status);
            // Cancelling (C) takes the payment out of the due list.
            Assert.False(isDue());
            // An unknown consent id reports false, not an exception.
            Assert.False(c.consentCancel(999999, "tester"));
        }

        #endregion

        #region search consents, details, payment history

        [Fact]
        public void ConsentSearchFindsByReferenceCardAndNameAndShowsDetailsAndPaymentHistory()
        {
            string r = NewRef(), card = NewCard();
            // The last name contains r, so a name search can match only this consent.
            Consent c = Plugin(card, "Kim", "Zyx" + r, r);
            int id = c.createRecurringConsent(today.AddDays(1), today.AddYears(1), 90f, 3, Consent.EP_PERIOD.MONTHLY, "kim@mail.example", "Gym");
            DateTime from = today.AddDays(-1), to = today.AddDays(2);

            EP_GardaTro[] byRef = c.getConsents(Consent.SEARCH_OPTIONS.REFID, r, "", "", from, to);
            Assert.Equal(id, byRef.Single().ConsentID);
            Assert.Equal("F", byRef[0].ConsentType);
            // The account is shown masked: "x" plus the last four digits of the 16-digit card.
            Assert.Equal("x" + card.Substring(12), byRef[0].AcctNo);
            // The type and status filters F and A still keep this consent.
            Assert.Contains(c.getConsents(Consent.SEARCH_OPTIONS.ACCTNO, card, "F", "A", from, to), x => x.ConsentID == id);
            Assert.Contains(c.getConsents(Consent.SEARCH_OPTIONS.PURCHNAME, "Kim Zyx" + r, "", "", from, to), x => x.ConsentID == id);
            // Entries are null-checked before use, so null slots in the result do not fail the
            // check.
            Assert.DoesNotContain(c.getConsents(Consent.SEARCH_OPTIONS.PURCHNAME, "Nobody Here", "", "", from, to), x => x != null && x.ConsentID == id);
            // A status filter of C excludes the consent, which is still Active.
            Assert.DoesNotContain(c.getConsents(Consent.SEARCH_OPTIONS.REFID, r, "", "C", from, to), x => x != null && x.ConsentID == id);

            FieldFlags fl = new FieldFlags();
            // isEmail adds the Email row to the details list.
            fl.isEmail = true;
            using (GardaTroDetails d = new GardaTroDetails(id, 1, fl, db))
            {
                d.Show();
                // The key is each item's first column and the value its second.
                Dictionary<string, string> rows = d.lvDetails.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal("Recur Fixed", rows["Consent Type"]);
                Assert.Equal("Active", rows["Status"]);
                Assert.Equal(r, rows["Reference ID"]);
                Assert.Equal("90.00", rows["Total Amount"]);
                Assert.Equal("MONTHLY", rows["Frequency"]);
                Assert.Equal("kim@mail.example", rows["Email"]);
            }
            using (PaymentHistory h = new PaymentHistory(id, 1, db))
            {
                h.Show();
                List<string[]> grid = h.grdPaymentHistory.Rows.Cast<DataGridViewRow>()
                    .Select(x => x.Cells.Cast<DataGridViewCell>().Select(y => Convert.ToString(y.Value)).ToArray()).ToList();
                Assert.Equal(3, grid.Count);
                // The first payment is number 1, dated tomorrow, with an empty third column, 30.00
                // (a third of 90) and status Scheduled.
                Assert.Equal(new[] { "1", today.AddDays(1).ToString("d"), "", "30.00", "Scheduled" }, grid[0]);
            }
            using (GardaTroDetails d = new GardaTroDetails(999999, 1, fl, db))
                Assert.Contains("GardaTro Consent not found in database.", Answering(() => d.Show(), f => DialogResult.No));
        }

        #endregion

        #region forecast

        private static double Total(ForecastForm f)
        {
            string t = Get<Label>(f, "lblfrmForecastTotal").Text;
            // The text after '$' is parsed with Currency styles, so a thousands separator is
            // accepted: "$1,234.50" gives 1234.5.
            return double.Parse(t.Substring(t.IndexOf('$') + 1), System.Globalization.NumberStyles.Currency);
        }

        private ForecastForm ForecastWindow(ForecastForm.RTYPES rt)
        {
            ForecastForm f = new ForecastForm();
            // init, RT and Show come in that order, so the first total is computed for the chosen
            // type.
            f.init(db, 1, 1);
            f.RT = rt;
            f.Show();
            return f;
        }

        [Fact]
        public void ForecastWindowTotalsTheScheduledPaymentsOfTheTypesItWasOpenedFor()
        {
            double[] before = new double[3];
            foreach (ForecastForm.RTYPES rt in new[] { ForecastForm.RTYPES.FixedOnly, ForecastForm.RTYPES.VariableOnly, ForecastForm.RTYPES.Both })
                using (ForecastForm f = ForecastWindow(rt)) before[(int)rt] = Total(f);

            DateTime start = today.AddDays(5);
            Consent c = Plugin(NewCard(), "Lu", "Ma", NewRef());
            // 240 over 4 monthly payments gives 60 each, from five days out.
            c.createRecurringConsent(start, start.AddYears(1), 240f, 4, Consent.EP_PERIOD.MONTHLY, "", "");
            c = Plugin(NewCard(), "Lu", "Ma", NewRef());
            c.createVariableConsent(start, start.AddYears(1), 35f, 2, Consent.EP_PERIOD.WEEKLY, "", "");

            // Within 90 days: three of the fixed payments of 60, both variable payments of 35.
            using (ForecastForm f = ForecastWindow(ForecastForm.RTYPES.FixedOnly))
                Assert.Equal(before[0] + 180, Total(f), 2);
            using (ForecastForm f = ForecastWindow(ForecastForm.RTYPES.VariableOnly))
                Assert.Equal(before[1] + 70, Total(f), 2);
            // Shown with no init call, it initialises itself on Load for the current merchant.
            using (ForecastForm f = new ForecastForm())
            {
                f.Show();
                // With the variable box cleared, Both counts the fixed payments only: the baseline
                // plus 180.
                Assert.Equal(before[2] + 180, Total(f), 2);
            }
            using (ForecastForm f = ForecastWindow(ForecastForm.RTYPES.Both))
            {
                Assert.Equal(before[2] + 180, Total(f), 2);
                Get<CheckBox>(f, "chkfrmForecastVariable").Checked = true;
                // Checking the variable box adds the variable totals: the two baselines plus 180 +
                // 70 = 250.
                Assert.Equal(before[0] + before[1] + 250, Total(f), 2);
                Get<RadioButton>(f, "rdfrmForecast30").PerformClick();
                // The 30-day range leaves out fixed payments that fall later, so the total drops.
                Assert.True(Total(f) < before[0] + before[1] + 250);

                // REPORT builds its Receipt through the licence check, which refuses it.
                Assert.Throws<NullReferenceException>(() => Get<Button>(f, "btnfrmForecastReport").PerformClick());
                // Behind the check: the report of the forecast shown, as REPORT makes it.
                string total = Get<double>(f, "fcttl").ToString("c2");
                List<ForecastReport> rep = new ForecastReport().LoadReport(Get<List<ValviVex.lanlarix.Forecast>>(f, "fclist"));
                string shown = null;
                Answering(() => ReceiptFor(db, 1).ListReport(rep, "30 Day Fixed and Variable Forecast Report", total),
                    w => { shown = ((Report)w).rpv1.RenderedText; return DialogResult.OK; });
                Assert.Contains("30 Day Fixed and Variable Forecast Report", shown);
                Assert.Contains(total, shown);
                // The report shows the title, the total in c2 form and at least the first week's
                // total.
                Assert.Contains(rep[0].WeekTotal, shown);
            }
        }

        #endregion

        #region a variable consent saved in the charge window

        [Fact]
        public void ChargeWindowSavesAVariableScheduleWhoseLastPaymentIsThePaymentAmount()
        {
            string r = NewRef();
            using (EPChargeNow w = new EPChargeNow())
            {
                ShowChargeWindow(w, EPChargeNow.PAYMENTMODE.Variable, false);
                BehindTheCheck(w, MerchantRecord(db, 1));
                FillCard(w, NewCard(), r);
                // In variable mode, 45 is the amount of each of the 3 payments; it is not divided.
                Get<TextBox>(w, "txtfrmChargeTtlAmount").Text = "45.00";
                Get<TextBox>(w, "txtfrmChargeNoPayments").Text = "3";
                Get<CheckBox>(w, "ckfrmChargeLastPayment").Checked = false;
                Raise(w, "txtfrmChargeNoPayments_Leave", EventArgs.Empty);
                Get<ComboBox>(w, "txtfrmChargePeriod").SelectedIndex = 3;
                List<string> said = Answering(() => Get<Button>(w, "btnfrmChargeAuthorize").PerformClick(), f => DialogResult.No);
                Assert.Contains(said, m => m.StartsWith("Recur Variable consent successfully recorded."));
            }
            List<string[]> cn = Rows("SELECT CONSENTID, CONSENT_TYPE, LAST_PAYMENT FROM EP_CONSENT WHERE REFERENCE_ID = ?", r);
            Assert.Equal("V", cn.Single()[1]);
            // LAST_PAYMENT holds the payment amount, 45, and every scheduled payment is 45.
            Assert.Equal(45f, Convert.ToSingle(cn[0][2]));
            Assert.Equal(new[] { 45f, 45f, 45f }, Schedule(Convert.ToInt32(cn[0][0])).Select(x => x.Amount));
        }

        #endregion
    }
}
