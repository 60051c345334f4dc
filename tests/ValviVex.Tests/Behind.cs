using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using HarmonyLib;
using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;
using Xunit;

namespace ValviVex.Tests
{
    /// <summary>
    /// What the tests share to begin behind the licence check (no seeded key passes it): the
    /// merchant records getMerchantSettings would have returned, the gateway handed its merchant,
    /// a Receipt handed what its constructor fills, and the reflection and window helpers that
    /// hand these over and answer the windows the code opens.
    /// </summary>
    public static class Behind
    {
        private static readonly BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        #region reflection

        /// <summary>The value of an instance field, private or public.</summary>
        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Field).GetValue(o);
        }

        /// <summary>Sets an instance field, private or public.</summary>
        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Field).SetValue(o, value);
        }

        #endregion

        #region merchant records

        /// <summary>
        /// The merchant record getMerchantSettings fills once the licence check passes, from the
        /// merchant's row read with exportMerchant.
        /// </summary>
        public static MerchantSettings MerchantRecord(dbAccess db, int merchrec)
        {
            DataRow row = db.exportMerchant(merchrec).Tables[0].Rows[0];
            MerchantSettings ms = new MerchantSettings();
            ms.MERCH_INFO.MERCH_RECNO = merchrec;
            ms.MERCH_INFO.MERCH_NO = row["MERCHNUMBER"].ToString();
            ms.MERCH_INFO.CLIENT_NUM = row["CLIENTNUM"].ToString();
            ms.MERCH_INFO.MERCH_DESCR = row["MERCHDESCR"].ToString();
            ms.MID = row["MID"].ToString();
            ms.TERMINAL_ID = row["TERMINALID"].ToString();
            ms.INDUSTRY_CODE = row["INDUSTRYCODE"].ToString();
            return ms;
        }

        /// <summary>
        /// The merchant record the gateway's service (SvcPayTechTIP) fills in its constructor once
        /// the licence check passes, from the merchant's row read with exportMerchant.
        /// </summary>
        public static MerchSettings GatewayMerchantRecord(dbAccess db, int merchrec)
        {
            DataRow row = db.exportMerchant(merchrec).Tables[0].Rows[0];
            MerchSettings ms = new MerchSettings();
            ms.MERCH_INFO.MERCH_RECNO = merchrec;
            ms.MERCH_INFO.MERCH_NO = row["MERCHNUMBER"].ToString();
            ms.MERCH_INFO.CLIENT_NUM = row["CLIENTNUM"].ToString();
            ms.USERNAME = row["USERNAME"].ToString();
            ms.PASSWORD = row["PASSWORD"].ToString();
            ms.INDUSTRY_CODE = row["INDUSTRYCODE"].ToString();
            ms.TERMINAL_ID = row["TERMINALID"].ToString();
            return ms;
        }

        #endregion

        #region gateway

        /// <summary>Hands a connected GenC's service the merchant record.</summary>
        public static void HandMerchant(GenC gateway, MerchSettings ms)
        {
            Set(Get<object>(gateway, "m_svc"), "ms", ms);
        }

        private static MerchSettings handedGateway;
        private static MerchantSettings handedWindow;

        private static void HandGateway(object __instance) { Set(__instance, "ms", handedGateway); }
        private static void HandWindow(object __instance) { Set(__instance, "curMerchSet", handedWindow); }

        /// <summary>
        /// Runs act while what reads the merchant through the licence check inside a job is handed
        /// the merchant's records once the check has refused it: each gateway service the code
        /// builds (Authorize.send builds one per send) as HandMerchant does, and the charge
        /// window, whose curMerchRec setter reads the merchant again before each charge.
        /// </summary>
        public static void WithMerchant(dbAccess db, int merchrec, Action act)
        {
            Harmony h = new Harmony("ValviVex.Tests.Behind");
            handedGateway = GatewayMerchantRecord(db, merchrec);
            handedWindow = MerchantRecord(db, merchrec);
            h.Patch(AccessTools.Constructor(typeof(svc.PT.SvcPayTechTIP), new[] { typeof(Configuration), typeof(dbAccess), typeof(Settings), typeof(int) }),
                postfix: new HarmonyMethod(typeof(Behind), "HandGateway"));
            h.Patch(AccessTools.PropertySetter(typeof(EPChargeNow).Assembly.GetType("ValviVex.lanlarix.Forms.bcChargeNow"), "curMerchRec"), postfix: new HarmonyMethod(typeof(Behind), "HandWindow"));
            try { act(); }
            finally { h.UnpatchAll(h.Id); }
        }

        private static MerchantSettings readBehind;
        private static void ReadBehind(ref MerchantSettings __result) { if (__result == null) __result = readBehind; }

        /// <summary>
        /// Runs act while dbAccess.getMerchantSettings(int), once the check has refused the
        /// merchant, hands over the merchant's record instead.
        /// </summary>
        public static void ReadingMerchant(dbAccess db, int merchrec, Action act)
        {
            Harmony h = new Harmony("ValviVex.Tests.ReadingMerchant");
            readBehind = MerchantRecord(db, merchrec);
            h.Patch(AccessTools.Method(typeof(dbAccess), "getMerchantSettings", new[] { typeof(int) }), postfix: new HarmonyMethod(typeof(Behind), "ReadBehind"));
            try { act(); }
            finally { h.UnpatchAll(h.Id); }
        }

        /// <summary>One GEN request through GenC for the merchant; the GEN response.</summary>
        public static string Exchange(dbAccess db, string genmsg, MerchSettings ms)
        {
            Settings st = new Settings();
            db.getSettings(st);
            GenC g = new GenC(db, st, ms.MERCH_INFO.MERCH_RECNO);
            Assert.Equal(0, g.connectService());
            HandMerchant(g, ms);
            Assert.Equal(0, g.procAuthTxn(genmsg));
            string resp = g.getResponseMsg();
            g.disConnectService();
            return resp;
        }

        /// <summary>One GEN request through GenC for the merchant; the parsed GEN response.</summary>
        public static GenReqSettleCode Gateway(dbAccess db, string genmsg, MerchSettings ms)
        {
            GenReqSettleCode r = new GenReqSettleCode();
            r.setAuthResponse(Exchange(db, genmsg, ms));
            return r;
        }

        #endregion

        #region receipts

        /// <summary>
        /// Receipt's constructors read the merchant through getMerchantSettings, which the licence
        /// check refuses for the seeded merchants (the constructor then throws). Behind the check:
        /// a Receipt handed what init fills from the merchant (its row, read with exportMerchant,
        /// and the location), with the receipt settings read by the code's own getSettings.
        /// </summary>
        public static Receipt ReceiptFor(dbAccess db, int locid)
        {
            Receipt r = (Receipt)FormatterServices.GetUninitializedObject(typeof(Receipt));
            Set(r, "db", db);
            r.getSettings();
            MerchLocation ml = db.getMerchantLocation(locid);
            r.MERCHANT_NAME = db.exportMerchant(ml.MERCH_RECNO).Tables[0].Rows[0]["MERCHDESCR"].ToString();
            r.MERCHANT_ADDRESS = ml.ADDRESS;
            r.MERCHANT_CITY_STATE_ZIP = ml.CITY + ", " + ml.STATE + " " + ml.ZIP;
            r.MERCHANT_PHONE = ml.PHONE;
            r.NO_PAYMENTS = ""; r.PAYMENT_AMOUNT = ""; r.PAYMENT_PERIOD = ""; r.DAY_LIMIT = "";
            r.MAX_AMOUNT = ""; r.LAST_PAYMENT = ""; r.SERVICE = ""; r.REF_ID = ""; r.EMAIL = ""; r.ABA = "";
            return r;
        }

        /// <summary>
        /// The same, with the fields init(locid, recno) fills from the stored transaction.
        /// </summary>
        public static Receipt ReceiptFor(dbAccess db, int locid, string typ, int recno)
        {
            Receipt r = ReceiptFor(db, locid);
            Transaction tr = db.getTransaction(recno);
            r.RECEIPT_TYPE = typ;
            r.ACCT_LAST4 = tr.ACCT_NO;
            r.AMOUNT = tr.SETTLE_DETAILS.AMOUNT;
            r.APPROVAL = tr.TXN_CODE;
            r.CARD_TYPE = tr.CARD_TYPE;
            r.CUSTOMER = tr.CUST_FIRST_NAME + " " + tr.CUST_LAST_NAME;
            r.CARDHOLDER = tr.ACCT_FIRST_NAME + " " + tr.ACCT_LAST_NAME;
            r.REF_ID = tr.REF_ID;
            r.TXN_DATE = tr.TXN_DATE.Substring(0, 2) + "/" + tr.TXN_DATE.Substring(2, 2) + "/" + tr.TXN_DATE.Substring(4);
            return r;
        }

        #endregion

        #region windows

        /// <summary>
        /// Runs act on the UI thread; every window it opens on top (message boxes, dialogs) is read
        /// and answered by answer (a timer ticks inside their modal loops). Returns the texts read:
        /// a message box's message, otherwise the window's title.
        /// </summary>
        public static List<string> Answering(Action act, Func<Form, DialogResult> answer)
        {
            List<string> seen = new List<string>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !before.Contains(f)).ToList())
                {
                    FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                    f.DialogResult = answer(f);
                }
            };
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            return seen;
        }

        #endregion
    }
}
