using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;
using ValviVex.Plugins;
using Xunit;
using static ValviVex.Tests.Behind;

namespace ValviVex.Tests
{
    /// <summary>
    /// The charge window's consent lookup (PM = EPLookup and PM = Process): the list, search fields
    /// and action menu EPChargeNow hands to bcChargeNow. The
    /// window's load meets the licence check; behind it, its code is handed the merchant record.
    /// </summary>
    public class ChargeWindowTests
    {
        private static readonly Random rnd = new Random();
        private readonly dbAccess db = new dbAccess();
        private readonly DateTime today = DateTime.Today;

        public ChargeWindowTests() { Setup.Culture(); }

        #region Helpers
        /// <summary>A consent of merchant 1 made through the plug-in, on a Luhn-valid card of its own.</summary>
        private static int NewConsent(string refid, Func<Consent, int> create)
        {
            string card = "4" + string.Concat(Enumerable.Range(0, 14).Select(i => rnd.Next(10)));
            int sum = card.Reverse().Select((d, i) => (d - '0') * (i % 2 == 0 ? 2 : 1)).Sum(v => v > 9 ? v - 9 : v);
            Consent c = new Consent();
            c.init();
            c.MerchRec = 1;
            Assert.Equal("OK", c.setCardinfo("Ann", "Lee", card + (10 - sum % 10) % 10, "1 Main St", "62701", DateTime.Today.AddYears(2).ToString("MMyy"), refid, "Bob", "Ray", "tester"));
            int id = create(c);
            Assert.True(id > 0, c.getError());
            return id;
        }

        /// <summary>
        /// The window in the modes, shown as a host shows it (user and fields set before it loads),
        /// then set up again behind the licence check its load meets.
        /// </summary>
        private EPChargeNow Window(EPChargeNow.PAYMENTMODE pm, EPChargeNow.EPLOOKUPMODE epl = 0, params string[] fields)
        {
            EPChargeNow w = new EPChargeNow();
            w.init(1, 1);
            w.User = "clerk";
            w.PM = pm;
            w.EPL = epl;
            for (int i = 0; i < fields.Length; i += 2)
                w.setField(fields[i], fields[i + 1], true);
            Assert.Contains(Answering(() => w.Show(), f => DialogResult.OK), m => m.Contains("does not have a valid registration key"));
            Set(Get<object>(w, "bc"), "curMerchSet", MerchantRecord(db, 1));
            w.InitializeForm();
            return w;
        }

        /// <summary>The consent ids listed (column 14).</summary>
        private static List<int> Listed(EPChargeNow w)
        {
            return Get<ListView>(w, "lvfrmGardaTro").Items.Cast<ListViewItem>().Select(i => Convert.ToInt32(i.SubItems[14].Text)).ToList();
        }

        /// <summary>Selects the consent's row, opens the list's menu and tells whether it offers the item.</summary>
        private static bool Offered(EPChargeNow w, int cnstid, string item)
        {
            ListView lv = Get<ListView>(w, "lvfrmGardaTro");
            foreach (ListViewItem i in lv.Items) i.Selected = i.SubItems[14].Text == cnstid.ToString();
            lv.ContextMenuStrip.Show(lv, new Point(20, 40));
            bool offered = lv.ContextMenuStrip.Items[item].Available;
            lv.ContextMenuStrip.Close();
            return offered;
        }

        /// <summary>
        /// Clicks the item on the consent's row, which the menu must offer; the windows it opens are
        /// answered by answer. Returns the texts they showed.
        /// </summary>
        private static List<string> Menu(EPChargeNow w, int cnstid, string item, Func<Form, DialogResult> answer = null)
        {
            Assert.True(Offered(w, cnstid, item), item + " offered");
            return Answering(() => Get<ListView>(w, "lvfrmGardaTro").ContextMenuStrip.Items[item].PerformClick(), answer ?? (f => DialogResult.OK));
        }
        #endregion

        [Fact]
        public void LookupListsSearchesAndActsOnConsentsFromItsMenu()
        {
            string r = "CW" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
            int one = NewConsent(r, c => c.createOneTimeConsent(today, today.AddDays(30), 50f, 30, "", "Repair"));
            int fixd = NewConsent(r, c => c.createRecurringConsent(today, today.AddYears(1), 90f, 3, Consent.EP_PERIOD.MONTHLY, "", "Gym"));
            int other = NewConsent("CX" + r.Substring(2), c => c.createAnnualConsent(today, today.AddYears(1), 500f, 365, "", "Club"));

            using (EPChargeNow w = Window(EPChargeNow.PAYMENTMODE.EPLookup))
            {
                // With no lookup mode the host chose, the list fills on SEARCH and every action is offered.
                Button search = Get<Button>(w, "btnfrmGardaTroSearch");
                search.PerformClick();
                Assert.Empty(new[] { one, fixd, other }.Except(Listed(w)));
                // Listed as "Canceled", a cancelled consent is read back as one: it can't be charged.
                Menu(w, other, "CancelItem");
                Assert.Equal("C", db.getConsent(other).Status);
                Assert.False(Offered(w, other, "AuthorizeItem"));
                Get<ComboBox>(w, "txtfrmGardaTroSearchBy").Text = db.getSettingValue("REFERENCE_TEXT");
                Get<TextBox>(w, "txtfrmGardaTroSearchValue").Text = r;
                search.PerformClick();
                Assert.Equal(new[] { one, fixd }, Listed(w).OrderBy(x => x));

                Menu(w, fixd, "HoldItem");
                Assert.False(Get<ContextMenuStrip>(w, "EPActionMenu").Items["ResumeItem"].Available);
                Assert.Equal("H", db.getConsent(fixd).Status);
                Assert.Equal("clerk", ConsentJobTests.Rows("SELECT LAST_CHANGED_BY FROM EP_CONSENT WHERE CONSENTID = ?", fixd).Single()[0]);
                Menu(w, fixd, "ResumeItem");
                Assert.Equal("A", db.getConsent(fixd).Status);

                Menu(w, fixd, "DetailItem");
                using (GardaTroDetails d = Application.OpenForms.OfType<GardaTroDetails>().Single())
                    Assert.Contains(d.lvDetails.Items.Cast<ListViewItem>(), i => i.Text == "Reference ID" && i.SubItems[1].Text == r);
                int payments = 0;
                Assert.Equal("Payment History", Menu(w, fixd, "PaymentHistory", f => { payments = ((PaymentHistory)f).grdPaymentHistory.Rows.Count; return DialogResult.OK; }).Single());
                Assert.Equal(3, payments);

                // The charge goes to the gateway, whose own licence check refuses the merchant.
                List<string> said = Menu(w, one, "AuthorizeItem", f => { if (f is dlgAuthorize) { ((dlgAuthorize)f).amount = 20f; return DialogResult.OK; } return DialogResult.No; });
                Assert.Equal("Authorize One Time Charge", said[0]);
                Assert.Contains("Explain?", said[1]);
            }
            Assert.Equal(new[] { "2000", "FAILED", "ERROR" }, ConsentJobTests.Rows("SELECT AMOUNT, STATUS, BATCH_NO FROM SETTLEMENT_DETAILS WHERE REF_ID = ?", r).Single());

            // Process, as the ADKAD window's Existing button opens it: that reference's active consents.
            using (EPChargeNow w = Window(EPChargeNow.PAYMENTMODE.Process, 0, "Search By", db.getSettingValue("REFERENCE_TEXT"), "Search Value", r))
                Assert.Equal(new[] { one, fixd }, Listed(w).OrderBy(x => x));
        }

        [Fact]
        public void TheLookupModeTheHostSetsListsThoseConsentsReadOnly()
        {
            int held = NewConsent("CH" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper(), c => c.createRecurringConsent(today, today.AddYears(1), 90f, 3, Consent.EP_PERIOD.MONTHLY, "", "Gym"));
            Assert.True(new GardaTro(db, 1).setStatus(held, "H"));
            using (EPChargeNow w = Window(EPChargeNow.PAYMENTMODE.EPLookup, EPChargeNow.EPLOOKUPMODE.OnHold))
            {
                Assert.Equal("GardaTros Onhold", Get<Label>(w, "lblfrmGardaTroTitle").Text);
                Assert.Equal(db.getMinGardaTroStartDate(), Get<DateTimePicker>(w, "txtfrmGardaTroFromDate").Value);
                Assert.Contains(held, Listed(w));
                Assert.True(Offered(w, held, "DetailGardaTroReport"));
                Assert.False(Offered(w, held, "ResumeItem"));
            }
        }
    }
}
