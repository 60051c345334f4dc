using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVex.dbscheme;
using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;
using ValviVex.Plugins.FileMaker;
using Xunit;
using static ValviVex.Tests.Behind;

namespace ValviVex.Tests
{
    /// <summary>
    /// The card jobs through the processor stand-in. Every exchange with the processor passes the
    /// licence check twice: in the caller (Process, the forms) and in the gateway service's own
    /// constructor (SvcPayTechTIP calls getMerchantSettings). No seeded key passes, so the tests
    /// begin behind the check: the gateway's service is handed the merchant row, read through
    /// dbAccess.exportMerchant, that getMerchantSettings would have returned.
    /// </summary>
    public class CardJobTests
    {
        private readonly dbAccess db = new dbAccess();
        private readonly string exp = DateTime.Today.AddYears(2).ToString("MMyy");

        public CardJobTests() { Setup.Culture(); }

        private GenReqAuthCode Card(string pan, string expiry, string cents, string cvv)
        {
            GenReqAuthCode ac = new GenReqAuthCode();
            ac.AccountNumber = pan;
            ac.ExpirationDate = expiry;
            ac.Amount = cents;
            ac.CVV2 = cvv;
            ac.CardType = "VI";
            ac.FirstName = "Ann";
            ac.LastName = "Lee";
            ac.PTAVSAddress = "100 Main St";
            ac.PTAVSZip = "62701";
            return ac;
        }

        /// <summary>
        /// Authorize as Process runs it behind its check (init with the merchant record, Mode,
        /// set_ac, send); the transaction it stored.
        /// </summary>
        private Transaction Store(string mode, GenReqAuthCode ac, int merchrec = 1)
        {
            Authorize a = new Authorize();
            a.init(db, merchrec);
            a.Mode = mode;
            a.ac = ac;
            a.set_ac();
            Transaction tr = new Transaction();
            tr.MERCH_REC = merchrec;
            a.send(db.getNextBatchNumber(), tr);
            return db.getTransaction(a.TransactionRECNO);
        }

        [Fact]
        public void SaleAndAuthOnlyBuiltByAuthorizeAreApprovedForTheMerchantRecord()
        {
            foreach (string mode in new[] { "S", "A" })
            {
                Authorize a = new Authorize();
                a.init(db, 1);
                a.Mode = mode;
                string msg = a.set(Card("4111111111111111", exp, "1250", "123"));
                GenReqSettleCode r = Gateway(db, msg, GatewayMerchantRecord(db, 1));
                Assert.Equal("00", r.getCode(r.ResponseCode));
                Assert.Contains("APPROVED", r.getCode(r.ResponseMessage));
                Assert.Equal(6, r.getCode(r.ApprovalCode).Length);
                Assert.Equal("M", r.getCode(r.CVVResultCode));
            }
        }

        [Fact]
        public void DeclinesCarryAnErrorCodeTheErrorTableExplains()
        {
            Authorize a = new Authorize();
            a.init(db, 1);
            MerchSettings wrongPassword = GatewayMerchantRecord(db, 1);
            wrongPassword.PASSWORD = "pass2";
            string[][] cases = {
                new[] { "4111111111111112", exp, "1250", "123", "204" },
                new[] { "4111111111111111", "0120", "1250", "123", "205" },
                new[] { "4111111111111111", exp, "0", "123", "206" },
                new[] { "4111111111111111", exp, "1000001", "123", "207" },
                new[] { "4111111111111111", exp, "1250", "000", "208" } };
            foreach (string[] c in cases)
            {
                GenReqSettleCode r = Gateway(db, a.set(Card(c[0], c[1], c[2], c[3])), GatewayMerchantRecord(db, 1));
                Assert.Equal("PO", r.getCode(r.ResponseCode));
                Assert.Equal(c[4], r.getCode(r.ApprovalCode).Substring(0, 3));
                Assert.NotEqual("", new ErrorCode(c[4], db).Message);
            }
            GenReqSettleCode bad = Gateway(db, a.set(Card("4111111111111111", exp, "1250", "123")), wrongPassword);
            Assert.Equal("209", bad.getCode(bad.ApprovalCode).Substring(0, 3));
        }

        [Fact]
        public void ASaleTheGatewayRefusesForTheLicenceIsStoredAsFailedAndConvertsToAVoiceAuth()
        {
            Transaction stored = Store("S", Card("4111111111111111", exp, "1250", "123"));
            Transaction second = Store("S", Card("4111111111111111", exp, "1300", "123"));
            Assert.Equal("FAILED", stored.STATUS);
            Assert.Equal("ERROR", stored.SETTLE_DETAILS.BATCH_NO);
            Assert.Contains("ME", stored.SETTLE_DETAILS.AUTH_RESP.Substring(14, 2));

            // The code given over the phone: the sale is reopened in the next batch as a voice auth.
            Authorize a = new Authorize();
            a.init(db, 1);
            Assert.True(a.convertToVoiceAuth(stored.RECNO, "VC4321"));
            Assert.Null(db.getTransaction(stored.RECNO));
            Transaction voice = db.getTransaction(a.TransactionRECNO);
            Assert.Equal("OPEN", voice.STATUS);
            Assert.Equal(db.getNextBatchNumber().ToString(), voice.SETTLE_DETAILS.BATCH_NO);
            Assert.Contains("[220]03", voice.SETTLE_DETAILS.AUTH_MSG);
            Assert.Equal("VC4321", voice.TXN_CODE);

            // A second refused sale converted into the same batch gets that batch's next sequence
            // number, so the windows' read-back by sequence and batch finds each converted record.
            Assert.True(a.convertToVoiceAuth(second.RECNO, "VC8765"));
            foreach (Transaction t in new[] { voice, db.getTransaction(a.TransactionRECNO) })
                Assert.Equal(t.RECNO, db.getTransaction(1, t.SETTLE_DETAILS.SEQ_NO, t.SETTLE_DETAILS.BATCH_NO).RECNO);
        }

        [Fact]
        public void RefundAndForcedAuthByRecordSendTheStoredCardThatHasNoZip()
        {
            // Behind Process's check: its merchant record, and the stored transaction's fields as
            // Refund(recno) and ForcedAuth(recno) hand them to updateAuthInfo.
            GenReqAuthCode ac = Card("4111111111111111", exp, "1250", "");
            ac.VoiceAuthorization = "VC2468";
            ValviVex.Plugins.Process p = new ValviVex.Plugins.Process();
            p.init(db);
            Set(p, "m_ms", MerchantRecord(db, 1));
            Transaction t = p.getTransaction(Store("V", ac).RECNO);
            object[] args = { t.ACCT_FIRST_NAME, t.ACCT_LAST_NAME, "4111111111111111", t.EXP_DATE, "", "", "", "", "", "", t.ZIP, t.REF_ID, 12.5f };
            GenReqAuthCode sent = (GenReqAuthCode)typeof(ValviVex.Plugins.Process)
                .GetMethod("updateAuthInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, args);
            Assert.Equal("1250", sent.getValue(sent.Amount));
        }

        [Fact]
        public void TheChargeWindowRefundsAuthorizesOnlyAndTakesAVoiceAuthInTheModeTheHostSets()
        {
            string[][] modes = {
                new[] { "Refund", "PayNow - Refund", "OPEN", "[220]06" },
                new[] { "AuthOnly", "PayNow - Auth only", "AUTHONLY", "[220]02" },
                new[] { "VoiceAuth", "PayNow - Voice Auth", "OPEN", "[220]03" } };
            WithMerchant(db, 1, () =>
            {
                foreach (string[] m in modes)
                {
                    EPChargeNow f = new EPChargeNow();
                    f.init(1, 1);
                    // Its Load refuses the merchant's key; behind the check the window is handed
                    // the merchant record, then the host sets the mode.
                    Answering(() => f.Show(), w => DialogResult.OK);
                    Set(Get<object>(f, "bc"), "curMerchSet", MerchantRecord(db, 1));
                    f.CM = (EPChargeNow.CHARGEMODE)Enum.Parse(typeof(EPChargeNow.CHARGEMODE), m[0]);
                    f.InitializeForm();
                    Assert.Equal(m[1], f.Text);
                    f.setField("Card Number", "4111111111111111");
                    f.setField("Card Type", "VI");
                    f.setField("Expiration Date", exp);
                    f.setField("Amount", "21");
                    f.setField("First Name", "Ann");
                    f.setField("Last Name", "Lee");
                    Answering(() => ((Button)f.Controls.Find("btnfrmChargeAuthorize", true)[0]).PerformClick(), w =>
                    {
                        if (w is dlgVoiceAuth) { w.Controls.Find("txtApproval", true)[0].Text = "VC1357"; return DialogResult.OK; }
                        return DialogResult.No;
                    });
                    Transaction stored = db.getTransaction(LastRecno());
                    Assert.Equal(m[2], stored.STATUS);
                    Assert.Contains(m[3], stored.SETTLE_DETAILS.AUTH_MSG);
                    Assert.Contains("[40]2100", stored.SETTLE_DETAILS.AUTH_MSG);
                    f.Dispose();
                }
            });
        }

        /// <summary>
        /// Fills a charge or lodging window as the host does: Ann's keyed card, for 21.00.
        /// </summary>
        private void Fill(Form w, string last, string street, string zip)
        {
            dynamic d = w;
            d.setField("Card Number", "4111111111111111");
            d.setField("Card Type", "VI");
            d.setField("Expiration Date", exp);
            d.setField("Amount", "21");
            d.setField("First Name", "Ann");
            d.setField("Last Name", last);
            d.setField("Street Address", street);
            d.setField("Zip Code", zip);
        }

        /// <summary>
        /// With fatal AVS on, an approval whose address and ZIP both fail to match is voided: the
        /// charge window's auth-only and the lodging window's check-in, both stored under the batch
        /// AUTHONLY.
        /// </summary>
        [Fact]
        public void AFatalAvsMismatchVoidsTheAuthOnlyAndTheCheckIn()
        {
            FieldFlags fl = new FieldFlags();
            fl.isFullAVS = true;
            fl.isAVSFatal = true;
            WithMerchant(db, 1, () =>
            {
                EPChargeNow f = new EPChargeNow();
                f.init(1, 1);
                Answering(() => f.Show(), w => DialogResult.OK);
                Set(Get<object>(f, "bc"), "curMerchSet", MerchantRecord(db, 1));
                f.flg = fl;
                f.CM = EPChargeNow.CHARGEMODE.AuthOnly;
                f.InitializeForm();
                Lodging l = new Lodging(fl, "CI");
                Set(l, "curMerchSet", MerchantRecord(db, 1));
                l.Show();
                foreach (Form w in new Form[] { f, l })
                {
                    string guest = "Guest" + Guid.NewGuid().ToString("N").Substring(0, 6);
                    Fill(w, guest, "Main Street", "ABC");
                    Button send = (Button)w.Controls.Find(w == l ? "btnfrmChargeCheckIn" : "btnfrmChargeAuthorize", true)[0];
                    Assert.Contains(Answering(() => send.PerformClick(), x => DialogResult.No), m => m.Contains("Transaction voided"));
                    Assert.Equal("VOID", ConsentJobTests.Rows("SELECT STATUS FROM SETTLEMENT_DETAILS WHERE ACCT_LAST_NAME = ?", guest).Single()[0]);
                    w.Dispose();
                }
            });
        }

        /// <summary>
        /// A voice authorization the database refuses is shown as not approved, with no receipt
        /// offered, in the charge window and in the lodging window.
        /// </summary>
        [Fact]
        public void AVoiceAuthTheDatabaseRefusesOffersNoReceipt()
        {
            Func<Form, DialogResult> answer = w =>
            {
                if (w is dlgVoiceAuth) { w.Controls.Find("txtApproval", true)[0].Text = "VC2468"; return DialogResult.OK; }
                return DialogResult.No;
            };
            WithMerchant(db, 1, () =>
            {
                EPChargeNow f = new EPChargeNow();
                f.init(1, 1);
                Answering(() => f.Show(), w => DialogResult.OK);
                Set(Get<object>(f, "bc"), "curMerchSet", MerchantRecord(db, 1));
                f.CM = EPChargeNow.CHARGEMODE.VoiceAuth;
                f.InitializeForm();
                Lodging l = new Lodging(new FieldFlags(), "V");
                Set(l, "curMerchSet", MerchantRecord(db, 1));
                l.Show();
                foreach (Form w in new Form[] { f, l })
                {
                    Fill(w, "Lee", "1 Main St", "62701");
                    List<string> said = null;
                    ConsentJobTests.Refusing("SETTLEMENT_DETAILS", () =>
                        said = Answering(() => ((Button)w.Controls.Find("btnfrmChargeAuthorize", true)[0]).PerformClick(), answer));
                    Assert.Equal("Error: Unable to add transaction to database. ", said.Last().Substring(0, 46));
                    Assert.DoesNotContain("Print Receipt", said.Last());
                    w.Dispose();
                }
            });
        }

        /// <summary>
        /// Transaction lookup's credit marks the sale REFUNDED once the refund is stored; a refund
        /// the database refuses is shown, and the sale stays as it was.
        /// </summary>
        [Fact]
        public void LookupCreditMarksTheSaleRefundedOnlyOnceTheRefundIsStored()
        {
            Transaction sale = null;
            WithMerchant(db, 1, () => sale = Store("S", Card("4111111111111111", exp, "1250", "123")));
            // The amount offered, 12.50, is taken with OK.
            Func<Form, DialogResult> ok = f =>
            {
                if (f is dlgAuthorize) ((dlgAuthorize)f).OK_Button.PerformClick();
                return DialogResult.OK;
            };
            using (ListTransactions w = new ListTransactions())
            {
                w.init(db, 1, 1);
                Set(w, "curMerchSet", MerchantRecord(db, 1));
                ReadingMerchant(db, 1, () =>
                {
                    ConsentJobTests.Refusing("SETTLEMENT_DETAILS", () =>
                        Assert.StartsWith("Error: Unable to add transaction", Answering(() => w.issueCredit(sale.RECNO), ok).Last()));
                    Assert.Equal("OPEN", db.getTransaction(sale.RECNO).STATUS);
                    Assert.Equal("Credit Posted for settlement.", Answering(() => w.issueCredit(sale.RECNO), ok).Last());
                });
                Assert.Equal("REFUNDED", db.getTransaction(sale.RECNO).STATUS);
                Assert.Equal("-1250", db.getTransaction(LastRecno()).SETTLE_DETAILS.AMOUNT);
            }
        }

        [Fact]
        public void ForcedAuthIsPostedForSettlementWithItsApprovalCode()
        {
            GenReqAuthCode ac = Card("5454545454545454", exp, "4999", "");
            ac.VoiceAuthorization = "VC1234";
            Transaction stored = Store("V", ac);
            Assert.Equal("OPEN", stored.STATUS);
            Assert.Equal(db.getNextBatchNumber().ToString(), stored.SETTLE_DETAILS.BATCH_NO);
            Assert.Equal("VC1234", stored.TXN_CODE);
            Assert.Contains("[220]03", stored.SETTLE_DETAILS.AUTH_MSG);
            Assert.Contains("[1]VC1234", stored.SETTLE_DETAILS.AUTH_MSG);
        }

        [Fact]
        public void RefundIsPostedNegativeForSettlement()
        {
            Transaction stored = Store("R", Card("4111111111111111", exp, "500", ""));
            Assert.Equal("OPEN", stored.STATUS);
            Assert.Equal("-500", stored.SETTLE_DETAILS.AMOUNT);
            Assert.Contains("[220]06", stored.SETTLE_DETAILS.AUTH_MSG);

            // The transaction list's refund dialog gets the stored cents; an emptied box is
            // refused rather than closing with the cents taken as dollars.
            using (dlgAuthorize d = new dlgAuthorize(db))
            {
                d.creditmode = true;
                d.amount = 500f;
                d.Show();
                Assert.Equal("5.00", d.TextBox1.Text);
                d.TextBox1.Text = "";
                List<string> said = Answering(() => d.OK_Button.PerformClick(), f => DialogResult.OK);
                Assert.StartsWith("Improper format", said.Single());
                Assert.Equal(DialogResult.None, d.DialogResult);
            }
        }

        [Fact]
        public void PinDebitBuiltByDebitIsApprovedWithATraceNumberAndNeedsThePinBlock()
        {
            Debit d = new Debit();
            d.init(db, 1);
            GenDebitReqCode dc = new GenDebitReqCode();
            dc.AccountNumber = "6011000990139424";
            dc.ExpirationDate = exp;
            dc.Amount = "3150";
            dc.Track2 = "6011000990139424=" + exp.Substring(2) + exp.Substring(0, 2) + "101";
            dc.KSN = "FFFF9876543210E00001";
            dc.EncryptedPinBlock = "0123456789ABCDEF";
            dc.CashBack = "0.00";
            dc.TransactionSeqNumber = "009";
            GenDebitSettleCode r = new GenDebitSettleCode();
            r.setAuthResponse(Exchange(db, d.set(dc), GatewayMerchantRecord(db, 1)));
            Assert.Equal("00", r.getCode(r.ResponseCode));
            Assert.Equal(8, r.getCode(r.TraceNo).Length);

            // Without the PIN pad's PIN block the gateway builds no request: a field error.
            dc.EncryptedPinBlock = "";
            Assert.Equal("FI", Exchange(db, d.set(dc), GatewayMerchantRecord(db, 1)).Substring(14, 2));

            // Through its own gateway the service's licence check refuses the merchant.
            Transaction tr = new Transaction();
            Assert.StartsWith("ERROR", d.send(db.getNextBatchNumber(), tr));
            Assert.Equal("FAILED", db.getTransaction(tr.RECNO).STATUS);
        }

        [Fact]
        public void SettleByListKeepsOnlyTheListedTransactionInTheBatch()
        {
            GenReqAuthCode ac = Card("4111111111111111", exp, "700", "");
            ac.VoiceAuthorization = "VC0001";
            int r1 = Store("V", ac).RECNO;
            int r2 = Store("V", ac).RECNO;
            int r3 = Store("V", ac, 2).RECNO;
            int b = db.getNextBatchNumber();

            ValviVex.Plugins.Process p = new ValviVex.Plugins.Process();
            p.init(db);
            p.SettleByList(new[] { r1 }, 1, "clerk");
            Assert.Equal(b.ToString(), db.getTransaction(r1).SETTLE_DETAILS.BATCH_NO);
            Assert.Equal((b + 1).ToString(), db.getTransaction(r2).SETTLE_DETAILS.BATCH_NO);
            Assert.Equal((b + 1).ToString(), db.getTransaction(r3).SETTLE_DETAILS.BATCH_NO);
        }

        [Fact]
        public void StoreAndForwardSettlesASaleAndARefundOnceAndRefusesTheBatchAgain()
        {
            GenReqAuthCode ac = Card("5454545454545454", exp, "1250", "");
            ac.VoiceAuthorization = "VC5678";
            SettleDetails sale = db.getSettlement(Store("V", ac).RECNO);
            SettleDetails refund = db.getSettlement(Store("R", Card("4111111111111111", exp, "500", "")).RECNO);
            int batch = db.getNextBatchNumber();
            string cnn = "DRIVER=SQLite3;Database=" + Environment.GetEnvironmentVariable("VALVIVEX_DB");

            // The header prefix Settle builds once the licence check has passed (validateMerchant).
            FieldInfo hdr = typeof(Settle).GetField("TXN_HDR", BindingFlags.NonPublic | BindingFlags.Static);
            object before = hdr.GetValue(null);
            Settings st = new Settings();
            db.getSettings(st);
            hdr.SetValue(null, st.TYPE_ID + st.DESTINATION + st.SOURCE + st.VERSION + st.TXN_TYPE_REQUEST);
            try
            {
                string[] answers = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    Settle s = new Settle();
                    s.Batch = batch;
                    Assert.Equal("OK", s.init(new Schema(), cnn, "DSN", 1));
                    HandMerchant(Get<GenC>(s, "gencx"), GatewayMerchantRecord(db, 1));
                    Assert.Equal("OK", s.send(sale.AUTH_MSG, sale.AUTH_RESP, sale.AMOUNT));
                    Assert.Equal("OK", s.send(refund.AUTH_MSG, refund.AUTH_RESP, refund.AMOUNT));
                    answers[i] = s.closeout();
                }
                Assert.Equal("GB", answers[0]);
                Assert.StartsWith("Settlement Error: Response code: QD", answers[1]);
                Assert.Contains("[0]PO", answers[1]);
            }
            finally
            {
                hdr.SetValue(null, before);
            }
        }

        [Fact]
        public void FileMakerFieldsReachTheProcessParametersOfTheSameMeaning()
        {
            // An expired card: the answer comes back from the expiry check, before the merchant
            // record (refused by the licence check) is needed.
            fm_Plugin fm = new fm_Plugin();
            string card = "Ann Lee|100 Main St|62701|4111111111111111|0120|S|clerk|pw|";
            Assert.Equal("999 - Card is expired.", fm.Sale(card + "||12.50|0|1"));
            Assert.Equal("999 - Card is expired.", fm.AuthOnly(card + "||12.50|0|1"));
            Assert.Equal("999 - Card is expired.", fm.ForcedAuth(card + "|VC1234|12.50|0|1"));
            Assert.Equal("999 - Card is expired.", fm.Refund(card + "|5.00|0|1"));
        }

        /// <summary>
        /// Clicks a button of a shown form and closes every message box it raises (a timer on the
        /// UI thread ticks inside the modal loop); returns the message boxes' captions.
        /// </summary>
        private static string Click(Form f, string button)
        {
            string captions = "";
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (o, e) =>
            {
                foreach (Form x in new List<Form>(Application.OpenForms.Cast<Form>()))
                    if (x != f) { captions += x.Text + ";"; x.Close(); }
            };
            timer.Start();
            ((Button)f.Controls.Find(button, true)[0]).PerformClick();
            timer.Stop();
            return captions;
        }

        [Fact]
        public void LodgingPaysChecksInAndAddsAChargeInTheModeItWasOpenedIn()
        {
            string[][] modes = {
                new[] { "S", "Pay Now", "btnfrmChargeAuthorize", "[220]01" },
                new[] { "CI", "Lodging - Check In", "btnfrmChargeCheckIn", "[220]02" },
                new[] { "AC", "Lodging - Additional Charge", "btnfrmChargeAddCharge", "[220]08" } };
            MerchantSettings ms = MerchantRecord(db, 1);
            foreach (string[] m in modes)
            {
                Lodging f = new Lodging(new FieldFlags(), m[0]);
                Assert.Equal(m[1], f.Text);
                // The merchant record the form's getMerchantSettings call would have returned.
                Set(f, "curMerchSet", ms);
                f.setField("Card Number", "4111111111111111");
                f.setField("Card Type", "VI");
                f.setField("Expiration Date", exp);
                f.setField("Amount", "12.50");
                f.setField("First Name", "Ann");
                f.setField("Last Name", "Lee");
                f.Show();
                // The gateway's own licence check refuses the merchant: a decline.
                Assert.Equal("Disapproved!;", Click(f, m[2]));
                Assert.True(f.IsDisposed);
                Transaction stored = db.getTransaction(LastRecno());
                Assert.Contains(m[3], stored.SETTLE_DETAILS.AUTH_MSG);
                Assert.Equal("FAILED", stored.STATUS);
            }
        }

        private int LastRecno()
        {
            return Convert.ToInt32(ConsentJobTests.Rows("SELECT MAX(RECNO) FROM SETTLEMENT_DETAILS").Single()[0]);
        }
    }
}
