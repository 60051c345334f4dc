using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;
using ValviVex.TELEDRAFT_PROD;
using Xunit;
using static ValviVex.Tests.Behind;

namespace ValviVex.Tests
{
    /// <summary>
    /// The ACH jobs against the AchNow (127.0.0.1:8081) and Teledraft (127.0.0.1:8082)
    /// stand-ins, which App.config names. The seeded merchants' keys do not pass the licence
    /// check, so VanGuard and Teledraft are handed, behind it, the merchant record their init
    /// would have loaded.
    /// </summary>
    public class AchJobTests
    {
        private readonly dbAccess db;

        public AchJobTests()
        {
            Setup.Culture();
            StandIns();
            db = new dbAccess();
        }

        /// <summary>
        /// Mono's settings provider reads application settings from the entry assembly's config
        /// file, and xunit's test AppDomain has no entry assembly, so the proxies' URLs from this
        /// AppDomain's config (App.config, the same as the host's) are handed to
        /// Properties.Settings here, as .NET Framework's provider would read them.
        /// </summary>
        private static void StandIns()
        {
            XmlDocument cfg = new XmlDocument();
            cfg.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            SettingsBase settings = (SettingsBase)typeof(dbAccess).Assembly.GetType("ValviVex.Properties.Settings").GetProperty("Default").GetValue(null);
            foreach (XmlElement s in cfg.SelectNodes("/configuration/applicationSettings/ValviVex.Properties.Settings/setting"))
                settings[s.GetAttribute("name")] = s.SelectSingleNode("value").InnerText;
        }

        [Fact]
        public void ChargeWindowDebitGoesToTheProviderOfTheSetting()
        {
            Transaction tr;
            Assert.Equal("Success", SendAsTheWindow(WindowCheck(NewRef(), "12.50"), out tr));
            Transaction t = db.getTransaction(tr.RECNO);
            Assert.Equal("ACHOPEN", t.STATUS);
            Assert.Equal("ACH", t.SETTLE_DETAILS.BATCH_NO);
            Assert.Equal("1250", t.SETTLE_DETAILS.AMOUNT);
            Assert.True(Convert.ToInt32(t.TXN_CODE) > 100000);

            string was = db.getSettingValue("ACH_PROVIDER");
            db.setSettingValue("ACH_PROVIDER", "TELEDRAFT");
            try
            {
                Assert.Equal("Success", SendAsTheWindow(WindowCheck(NewRef(), "12.50"), out tr));
            }
            finally
            {
                db.setSettingValue("ACH_PROVIDER", was);
            }
            t = db.getTransaction(tr.RECNO);
            Assert.Equal("ACHSETTLED", t.STATUS);
            Assert.Equal("0000 - Approved", t.SETTLE_DETAILS.AUTH_RESP);
            Assert.Equal("C%123456789%011000015", t.SETTLE_DETAILS.AUTH_MSG);
        }

        /// <summary>
        /// The charge window refuses the merchant when it opens; handed the merchant record, its
        /// SUBMIT meets the check again in VanGuard.init and stops before anything is sent.
        /// </summary>
        [Fact]
        public void ChargeWindowAchIsRefusedAtTheLicenceCheck()
        {
            string r = NewRef();
            using (EPChargeNow w = new EPChargeNow())
            {
                w.init(1, 1);
                w.flg = new FieldFlags();
                Assert.Contains("Merchant RECNO: 1 does not have a valid registration key.", Answering(() => w.Show(), f => DialogResult.OK));
                Button submit = Get<Button>(w, "btnfrmChargeAuthorize");
                Assert.False(submit.Visible);

                object bc = Get<object>(w, "bc");
                Set(bc, "curMerchSet", Merchant(1));
                Get<CheckBox>(w, "chkACH").Checked = true;
                Assert.True(submit.Visible);
                Assert.Equal("SUBMIT", submit.Text);
                Get<TextBox>(w, "txtACHFirstName").Text = "Ann";
                Get<TextBox>(w, "txtACHLastName").Text = "Lee";
                Get<TextBox>(w, "txtACHABA").Text = "011000015";
                Get<TextBox>(w, "txtACHAccountNumber").Text = "123456789";
                Get<TextBox>(w, "txtACHReference").Text = r;
                Get<TextBox>(w, "txtACHAmount").Text = "12.50";
                Assert.Throws<NullReferenceException>(() => Answering(() => submit.PerformClick(), f => DialogResult.OK));
            }
            Assert.Empty(List(r, "ACHOPEN"));
        }

        [Fact]
        public void ChecksTheProcessorRefusesAreStoredAsFailed()
        {
            ACH ac = WindowCheck(NewRef(), "12.50");
            ac.AccountNumber = "12AB5678";
            VanGuard v = Behind(new VanGuard(), 1);
            Assert.Equal("ACH Failed.\n\nReason: ERROR Invalid account number.", v.send(ac));
            Transaction t = db.getTransaction(v.TRN.RECNO);
            Assert.Equal("ACHFAILED", t.STATUS);
            Assert.Equal("ACHERROR", t.SETTLE_DETAILS.BATCH_NO);

            Teledraft td = Behind(new Teledraft(), 1);
            Assert.Equal("ACH Failed.\n\nReason: 1102 Invalid account number", td.send(ac));
            t = db.getTransaction(td.TRN.RECNO);
            Assert.Equal("ACHFAILED", t.STATUS);
            Assert.Equal("ACHERROR", t.SETTLE_DETAILS.BATCH_NO);
        }

        /// <summary>A send disposes what the instance holds; init after it makes it ready again.</summary>
        [Fact]
        public void TeledraftSendsAgainOnceInitHasRunAfterASend()
        {
            Teledraft td = Behind(new Teledraft(), 1);
            Assert.Equal("Success", td.send(WindowCheck(NewRef(), "11.00")));
            td.init(db, 1);
            Assert.Equal("Success", Behind(td, 1).send(WindowCheck(NewRef(), "12.00")));
            Assert.Equal("1200", db.getTransaction(td.TRN.RECNO).SETTLE_DETAILS.AMOUNT);
        }

        [Fact]
        public void TeledraftAccountBoxesOfTheChargeWindowClearEachOther()
        {
            EPChargeNow frm = new EPChargeNow();
            CheckBox checking = Get<CheckBox>(frm, "chkACHChecking"), savings = Get<CheckBox>(frm, "chkACHSavings");
            CheckBox consumer = Get<CheckBox>(frm, "chkACHConsumer"), business = Get<CheckBox>(frm, "chkACHBusiness");
            checking.Checked = true;
            consumer.Checked = true;
            savings.Checked = true;
            business.Checked = true;
            Assert.False(checking.Checked);
            Assert.False(consumer.Checked);
            checking.Checked = true;
            Assert.False(savings.Checked);
            frm.Dispose();
        }

        [Fact]
        public void PluginAchSendIsRefusedAtTheLicenceCheck()
        {
            string reference = NewRef();
            ValviVex.Plugins.FileMaker.fm_Plugin fm = new ValviVex.Plugins.FileMaker.fm_Plugin();
            string parms = "Ann|Lee|123456789|{0}|Business|Savings|" + reference + "|2175550101|1 Main Street|Springfield|IL|62701|D123|IL|12.50|1|1";
            Assert.Equal("Invalid routing (ABA) number.", fm.ACH_Send(string.Format(parms, "011000016")));
            Assert.Throws<NullReferenceException>(() => fm.ACH_Send(string.Format(parms, "011000015")));
            Assert.Empty(Behind(new Teledraft(), 1).getTransactions(reference));
        }

        [Fact]
        public void SettleSubmitsTheOpenAchBatch()
        {
            string reference = NewRef();
            VanGuard v = Behind(new VanGuard(), 1);
            Assert.Equal("Success", v.send(WindowCheck(reference, "30.00")));
            Assert.Single(List(reference, "ACHOPEN"));

            Assert.Equal("Success", Behind(new VanGuard(), 1).settle());
            Assert.Equal("ACHSETTLED", db.getTransaction(v.TRN.RECNO).STATUS);
            DataRow h = LastHistory();
            Assert.Equal("ACH", h["BATCH_NO"]);
            Assert.Equal("ACHCOMPLETE", h["SETTLEMENT_STATUS"]);
            Assert.Contains("processed in transmittal", h["SETTLEMENT_RESP"].ToString());
        }

        [Fact]
        public void BatchTheProcessorRefusesStaysOpen()
        {
            VanGuard v = Behind(new VanGuard(), 1);
            Assert.Equal("Success", v.send(WindowCheck(NewRef(), "30.00")));
            MerchantSettings ms = Merchant(1);
            ms.ACH_PASSWORD = "wrong";
            Assert.Equal("ACH failed to process. \n\nInvalid UserId or Password.", Behind(new VanGuard(), ms).settle());
            Assert.Equal("ACHOPEN", db.getTransaction(v.TRN.RECNO).STATUS);
            Assert.Equal("ACHFAILED", LastHistory()["SETTLEMENT_STATUS"]);
        }

        [Fact]
        public void AchNowItemIsDeletedUntilItIsSubmitted()
        {
            VanGuard v = Behind(new VanGuard(), 1);
            Assert.Equal("Success", v.send(WindowCheck(NewRef(), "40.00")));
            Assert.Equal("Success", Behind(new VanGuard(), 1).delete(v.TRN.RECNO));
            Assert.Equal("ACHDELETED", db.getTransaction(v.TRN.RECNO).STATUS);

            v = Behind(new VanGuard(), 1);
            Assert.Equal("Success", v.send(WindowCheck(NewRef(), "40.00")));
            Assert.Equal("Success", Behind(new VanGuard(), 1).settle());
            Assert.StartsWith("Unable to delete ACH transaction at processor.", Behind(new VanGuard(), 1).delete(v.TRN.RECNO));
            Assert.Equal("ACHSETTLED", db.getTransaction(v.TRN.RECNO).STATUS);
        }

        /// <summary>
        /// deleteCheck loads the merchant itself and is refused there; behind the check it sends
        /// the item's TransactionID from the stored row and marks the row deleted.
        /// </summary>
        [Fact]
        public void TeledraftItemIsCancelled()
        {
            Teledraft td = Behind(new Teledraft(), 1);
            Assert.Equal("Success", td.send(WindowCheck(NewRef(), "40.00")));
            int recno = td.TRN.RECNO;
            td = Behind(new Teledraft(), 1);
            Assert.Throws<NullReferenceException>(() => td.deleteCheck(recno));

            Transaction t = db.getTransaction(recno);
            CancelTransactionInput cti = new CancelTransactionInput();
            cti.Credentials.username = Merchant(1).ACH_USERNAME;
            cti.Credentials.password = Merchant(1).ACH_PASSWORD;
            cti.TransactionID = t.TXN_CODE;
            Assert.Equal("0", ((CancelTransactionResponse)Call(new Teledraft(), "cancelTransaction", cti)).Code.Trim());
            Assert.True(db.deleteACHTransaction(recno));
            Assert.Equal("ACHDELETED", db.getTransaction(recno).STATUS);
        }

        [Fact]
        public void TeledraftLooksUpTheItemsOfAReference()
        {
            string reference = NewRef();
            Teledraft td = Behind(new Teledraft(), 1);
            Assert.Equal("Success", td.send(WindowCheck(reference, "16.00")));
            Transaction t = db.getTransaction(td.TRN.RECNO);
            Assert.Equal(new string[] { t.TXN_CODE }, Behind(new Teledraft(), 1).getTransactions(reference));
            Assert.Throws<NullReferenceException>(() => Behind(new Teledraft(), 1).getTransaction(t.RECNO));

            GetTransactionInput gti = new GetTransactionInput();
            gti.Credentials.username = Merchant(1).ACH_USERNAME;
            gti.Credentials.password = Merchant(1).ACH_PASSWORD;
            gti.TransactionID = t.TXN_CODE;
            GetTransactionResponse gtr = (GetTransactionResponse)Call(new Teledraft(), "getTransaction", gti);
            Assert.Equal("Pending", gtr.StatusCD);
            Assert.Equal("0000", gtr.ResponseCD);
            Assert.Equal(reference, gtr.MerchantTransactionID);
            Assert.Equal(16.00m, gtr.CheckAmount);
        }

        [Fact]
        public void AchLookupListsOpenSettledAndCancelledItems()
        {
            string stem = NewRef();
            VanGuard a = Behind(new VanGuard(), 1);
            a.send(WindowCheck(stem + "A", "17.00"));
            VanGuard b = Behind(new VanGuard(), 1);
            b.send(WindowCheck(stem + "B", "17.00"));
            Behind(new VanGuard(), 1).delete(b.TRN.RECNO);
            Behind(new VanGuard(), 1).settle();
            VanGuard c = Behind(new VanGuard(), 1);
            c.send(WindowCheck(stem + "C", "17.00"));

            Assert.Equal(new int[] { c.TRN.RECNO }, Array.ConvertAll(List(stem, "ACHOPEN"), x => x.RECNO));
            Assert.Equal(new int[] { a.TRN.RECNO }, Array.ConvertAll(List(stem, "ACHSETTLED"), x => x.RECNO));
            Assert.Equal(new int[] { b.TRN.RECNO }, Array.ConvertAll(List(stem, "ACHDELETED"), x => x.RECNO));
            Assert.Equal("1700", List(stem, "ACHSETTLED")[0].SETTLE_DETAILS.AMOUNT);
        }

        /// <summary>
        /// The ACH settlement window, handed its merchant behind the check, lists the open items;
        /// with Teledraft as provider a right-click offers the item's status. Its click reads the
        /// merchant again in Teledraft.getTransaction and is refused there, as deleteCheck is.
        /// </summary>
        [Fact]
        public void AchSettlementMenuOffersTheTeledraftStatusOfAnOpenItem()
        {
            VanGuard v = Behind(new VanGuard(), 1);
            Assert.Equal("Success", v.send(WindowCheck(NewRef(), "16.00")));
            string was = db.getSettingValue("ACH_PROVIDER");
            db.setSettingValue("ACH_PROVIDER", "TELEDRAFT");
            try
            {
                using (ListTransactions w = new ListTransactions())
                {
                    ContextMenuStrip menu = SettlementMenu(w, ListTransactions.ACTIONMODE.ACHSettlement, v.TRN.RECNO);
                    Assert.True(menu.Items["checkstatus"].Visible);
                    Assert.True(menu.Items["ACHdelete"].Visible);
                    Assert.False(menu.Items["Void"].Visible);
                    Assert.Throws<NullReferenceException>(() => menu.Items["checkstatus"].PerformClick());
                    menu.Close();
                }
                // A card transaction of the settlement window is offered no ACH status.
                Transaction card = WindowJobTests.AddTransaction(db, "OPEN", db.getNextBatchNumber().ToString(), "A1B2C3");
                using (ListTransactions w = new ListTransactions())
                {
                    ContextMenuStrip menu = SettlementMenu(w, ListTransactions.ACTIONMODE.Settlement, card.RECNO);
                    Assert.True(menu.Items["Settle"].Visible);
                    Assert.False(menu.Items["checkstatus"].Visible);
                    menu.Close();
                }
            }
            finally
            {
                db.setSettingValue("ACH_PROVIDER", was);
            }
        }

        #region Helpers
        /// <summary>
        /// The settlement window in mode am, handed merchant 1 behind the check, with the item of
        /// recno selected: its menu, opened on the list.
        /// </summary>
        private ContextMenuStrip SettlementMenu(ListTransactions w, ListTransactions.ACTIONMODE am, int recno)
        {
            w.init(db, 1, 1);
            w.AM = am;
            w.Show();
            Set(w, "curMerchSet", Merchant(1));
            Set(w, "curMerchGood", true);
            typeof(ListTransactions).GetMethod("loadList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, new object[] { "" });
            ListView lv = Get<ListView>(w, "lvfrmTransactions");
            lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[11].Text == recno.ToString()).Selected = true;
            ContextMenuStrip menu = Get<ContextMenuStrip>(w, "TrnActionMenu");
            menu.Show(lv, Point.Empty);
            return menu;
        }

        private static string NewRef()
        {
            return "R" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>
        /// The charge window's SUBMIT after its merchant is loaded (bcChargeNow.cs): the provider
        /// from ACH_PROVIDER, then VanGuard or Teledraft, with init's merchant handed over.
        /// </summary>
        private string SendAsTheWindow(ACH ac, out Transaction tr)
        {
            string rtn = "No ACH Provider available.";
            tr = new Transaction();
            string ap = db.getSettingValue("ACH_PROVIDER").ToUpper().Trim();
            if (ap.Equals("ACHNOW"))
            {
                VanGuard v = Behind(new VanGuard(), 1);
                rtn = v.send(ac);
                tr = v.TRN;
            }
            else if (ap.Equals("TELEDRAFT"))
            {
                Teledraft t = Behind(new Teledraft(), 1);
                rtn = t.send(ac);
                tr = t.TRN;
            }
            return rtn;
        }

        /// <summary>
        /// The rows the ACH windows of ListTransactions list for a status, searched by reference.
        /// </summary>
        private Transaction[] List(string reference, string status)
        {
            Transaction[] si = new Transaction[500];
            GardaTro epay = new GardaTro(db, 1);
            int cnt = epay.searchTransactions(db.getSettingValue("REFERENCE_TEXT"), reference, status, DateTime.Today, DateTime.Today, ref si);
            Array.Resize(ref si, cnt);
            return si;
        }

        private DataRow LastHistory()
        {
            DataRow[] rows = db.getTable("SETTLEMENT_HISTORY").Tables[0].Select("", "RECNO DESC");
            return rows[0];
        }

        /// <summary>
        /// A Teledraft web method through the proxy the Teledraft instance holds.
        /// </summary>
        private static object Call(Teledraft td, string method, object input)
        {
            object svc = Get<object>(td, "m_svc");
            return svc.GetType().GetMethod(method).Invoke(svc, new object[] { input });
        }

        /// <summary>
        /// An ACH debit as the charge window's SUBMIT builds it (bcChargeNow.cs), consumer checking,
        /// with the address and phone it adds for Teledraft.
        /// </summary>
        private ACH WindowCheck(string reference, string amount)
        {
            ACH ac = new ACH();
            ac.FirstName = "Ann";
            ac.LastName = "Lee";
            ac.CheckDate = DateTime.Now;
            ac.ABA = "011000015";
            ac.Reference = reference;
            ac.AccountNumber = "123456789";
            ac.CheckNumber = "101";
            ac.MerchantTransactionID = Merchant(1).MID;
            ac.flgs = new FieldFlags();
            ac.AccountType = ACH.ACCOUNT_TYPE.Consumer_Checking;
            ac.CheckAmount = Convert.ToSingle(amount);
            ac.Address1 = "1 Main Street";
            ac.City = "Springfield";
            ac.State = "IL";
            ac.Zip = "62701";
            ac.HomePhone = "2175550101";
            return ac;
        }

        /// <summary>
        /// The merchant record getMerchantSettings would return for a licensed merchant, from the
        /// seeded MERCHANT_SETTINGS row.
        /// </summary>
        private MerchantSettings Merchant(int merchrec)
        {
            DataRow r = db.getTable("MERCHANT_SETTINGS").Tables[0].Select("MERCH_REC = " + merchrec)[0];
            MerchantSettings ms = new MerchantSettings();
            ms.MERCH_INFO.MERCH_RECNO = merchrec;
            ms.MERCH_INFO.MERCH_NO = r["MERCHNUMBER"].ToString();
            ms.MID = r["MID"].ToString();
            ms.DOES_ACH = Convert.ToBoolean(r["DOES_ACH"]);
            ms.ACH_USERNAME = r["ACH_USERNAME"].ToString();
            ms.ACH_PASSWORD = r["ACH_PASSWORD"].ToString();
            return ms;
        }

        /// <summary>
        /// What init(dbx, merchrec) leaves in VanGuard or Teledraft once the licence check passes.
        /// </summary>
        private T Behind<T>(T engine, int merchrec)
        {
            return Behind(engine, Merchant(merchrec));
        }

        private T Behind<T>(T engine, MerchantSettings ms)
        {
            Set(engine, "m_db", db);
            Set(engine, "m_ms", ms);
            Set(engine, "m_curMerchRec", ms.MERCH_INFO.MERCH_RECNO);
            return engine;
        }
        #endregion
    }
}
