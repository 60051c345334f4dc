/*
 * Data classes for one-time, annual and recurring payment setups, card details, scheduled payments
 * and batch reconciliation. Most of these classes are exposed to COM, and their string properties
 * turn null into an empty string. Forecast.Load reads Schedule rows for a date range from
 * dbAccess. It moves each pay date to the weekday it is processed and adds the amount into
 * Monday-to-Friday slots, producing one Forecast per week. ForecastReport.LoadReport turns that
 * list into display strings, one row per week. Reconcilliation fills per-card totals for a batch
 * from dbAccess.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// AutoDual makes COM generate a dual class interface from the public members, so COM clients
    /// can bind by name or through the vtable; adding, removing or reordering public members
    /// changes that interface for those clients.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class OneTime
    {
        #region Class Members
        private float m_MinAmount;
        private float m_MaxAmount;
        private int m_Days;
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private string m_ServiceDesc;
        private string m_Email;
        private string m_Phone;
        #endregion
        #region Class Properties
        public float MinAmount { get { return m_MinAmount; } set { m_MinAmount = value; } }
        public float MaxAmount { get { return m_MaxAmount; } set { m_MaxAmount = value; } }
        public int Days { get { return m_Days; } set { m_Days = value; } }
        public DateTime StartDate { get { return m_StartDate; } set { m_StartDate = value; } }
        public DateTime EndDate { get { return m_EndDate; } set { m_EndDate = value; } }
        /// <summary>
        /// Null is stored as an empty string, so readers never get null back; every string setter
        /// with this check in the file keeps the same rule.
        /// </summary>
        public string ServiceDesc { get { return m_ServiceDesc; } set { if (value == null) m_ServiceDesc = ""; else { m_ServiceDesc = value; } } }
        public string Email { get { return m_Email; } set { if (value == null) m_Email = ""; else { m_Email = value; } } }
        public string Phone { get { return m_Phone; } set { if (value == null) m_Phone = ""; else { m_Phone = value; } } }
        #endregion
        /// <summary>
        /// Starts with zero amounts and days, and with both dates set to today.
        /// </summary>
        public OneTime()
        {
            this.MinAmount = 0;
            this.MaxAmount = 0;
            this.StartDate = DateTime.Today;
            this.EndDate = DateTime.Today;
            this.Days = 0;
            this.Phone = "";
            this.Email = "";
            this.ServiceDesc = "";
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Annual
    {
        #region Class Members
        private float m_MinAmount;
        private float m_MaxAmount;
        private int m_Days;
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private string m_ServiceDesc;
        private string m_Email;
        private string m_Phone;
        #endregion
        #region Class Properties
        public float MinAmount { get { return m_MinAmount; } set { m_MinAmount = value; } }
        public float MaxAmount { get { return m_MaxAmount; } set { m_MaxAmount = value; } }
        public int Days { get { return m_Days; } set { m_Days = value; } }
        public DateTime StartDate { get { return m_StartDate; } set { m_StartDate = value; } }
        public DateTime EndDate { get { return m_EndDate; } set { m_EndDate = value; } }
        public string ServiceDesc { get { return m_ServiceDesc; } set { if (value == null) m_ServiceDesc = ""; else { m_ServiceDesc = value; } } }
        public string Email { get { return m_Email; } set { if (value == null) m_Email = ""; else { m_Email = value; } } }
        public string Phone { get { return m_Phone; } set { if (value == null) m_Phone = ""; else { m_Phone = value; } } }
        #endregion
        public Annual()
        {
            this.MinAmount = 0;
            this.MaxAmount = 0;
            this.StartDate = DateTime.Today;
            // The end date defaults to one year after today, whereas OneTime starts with both
            // dates on today.
            this.EndDate = DateTime.Today.AddYears(1);
            this.Days = 0;
            this.Phone = "";
            this.Email = "";
            this.ServiceDesc = "";
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Recurring
    {
        #region Class Members
        private float m_TotalAmount;
        private int m_NoPayments;
        private int m_Period;
        private float m_PaymentAmount;
        private float m_LastPayment;
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private string m_ServiceDesc;
        private string m_Email;
        private string m_Phone;
        private Boolean m_AdjustLastPayment;
        private bool m_AllowVariablePayments;
        #endregion
        #region Class Properties
        public float TotalAmount { get { return m_TotalAmount; } set { m_TotalAmount = value; } }
        public int NoPayments { get { return m_NoPayments; } set { m_NoPayments = value; } }
        public int Period { get { return m_Period; } set { m_Period = value; } }
        public float PaymentAmount { get { return m_PaymentAmount; } set { m_PaymentAmount = value; } }
        public float LastPayment { get { return m_LastPayment; } set { m_LastPayment = value; } }
        public DateTime StartDate { get { return m_StartDate; } set { m_StartDate = value; } }
        public DateTime EndDate { get { return m_EndDate; } set { m_EndDate = value; } }
        public string ServiceDesc { get { return m_ServiceDesc; } set { if (value == null) m_ServiceDesc = ""; else { m_ServiceDesc = value; } } }
        public string Email { get { return m_Email; } set { if (value == null) m_Email = ""; else { m_Email = value; } } }
        public string Phone { get { return m_Phone; } set { if (value == null) m_Phone = ""; else { m_Phone = value; } } }
        public bool AdjustLastPayment { get { return m_AdjustLastPayment; } set { m_AdjustLastPayment = value; } }
        public bool AllowVariablePayments { get { return m_AllowVariablePayments; } set { m_AllowVariablePayments = value; } }
        #endregion
        public Recurring()
        {
            this.TotalAmount = 0;
            this.NoPayments = 0;
            this.Period = 0;
            this.PaymentAmount = 0;
            this.LastPayment = 0;
            // AdjustLastPayment starts true and AllowVariablePayments starts false; every number
            // is zero and both dates are today.
            this.AdjustLastPayment = true;
            this.AllowVariablePayments = false;
            this.StartDate = DateTime.Today;
            this.EndDate = DateTime.Today;
            this.Phone = "";
            this.Email = "";
            this.ServiceDesc = "";
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class CardInfo
    {
        #region Class Members
        private string m_AcctNo;
        private string m_Account;
        private string m_CardType;
        private string m_ExpDate;
        private string m_FirstName;
        private string m_LastName;
        private string m_Address;
        private string m_ZIP;
        private string m_CustFirstName;
        private string m_CustLastName;
        private string m_ReferenceID;
        #endregion
        #region Class Properties
        public string AcctNo { get { return m_AcctNo; } set { if (value == null) m_AcctNo = ""; else { m_AcctNo = value; } } }
        public string Account { get { return m_Account; } set { if (value == null) m_Account = ""; else { m_Account = value; } } }
        public string CardType { get { return m_CardType; } set { if (value == null) m_CardType = ""; else { m_CardType = value; } } }
        public string ExpDate { get { return m_ExpDate; } set { if (value == null) m_ExpDate = ""; else { m_ExpDate = value; } } }
        public string FirstName { get { return m_FirstName; } set { if (value == null) m_FirstName = ""; else { m_FirstName = value; } } }
        public string LastName { get { return m_LastName; } set { if (value == null) m_LastName = ""; else { m_LastName = value; } } }
        public string Address { get { return m_Address; } set { if (value == null) m_Address = ""; else { m_Address = value; } } }
        public string ZIP { get { return m_ZIP; } set { if (value == null) m_ZIP = ""; else { m_ZIP = value; } } }
        public string CustFirstName { get { return m_CustFirstName; } set { if (value == null) m_CustFirstName = ""; else { m_CustFirstName = value; } } }
        public string CustLastName { get { return m_CustLastName; } set { if (value == null) m_CustLastName = ""; else { m_CustLastName = value; } } }
        public string ReferenceID { get { return m_ReferenceID; } set { if (value == null) m_ReferenceID = ""; else { m_ReferenceID = value; } } }
        #endregion
        /// <summary>
        /// Every string starts empty, and because the setters turn null into an empty string, no
        /// property of a CardInfo ever returns null.
        /// </summary>
        public CardInfo()
        {
            this.AcctNo = "";
            this.Account = "";
            this.CardType = "";
            this.ExpDate = "";
            this.FirstName = "";
            this.LastName = "";
            this.Address = "";
            this.ZIP = "";
            this.CustFirstName = "";
            this.CustLastName = "";
            this.ReferenceID = "";
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Schedule
    {
        #region Class Members
        private DateTime m_PAYDATE;
        private Single m_PAYAMOUNT;
        #endregion
        #region Class Properties
        public DateTime PayDate { get { return m_PAYDATE; } set { m_PAYDATE = value; } }
        public Single PayAmount { get { return m_PAYAMOUNT; } set { m_PAYAMOUNT = value; } }
        #endregion
        public Schedule()
        {
            // new DateTime() is DateTime.MinValue. Forecast leaves unused weekday slots at this
            // date with a zero amount, and ForecastReport.LoadReport skips those slots because it
            // only formats amounts above zero.
            m_PAYDATE = new DateTime();
            m_PAYAMOUNT = 0;
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class ScheduledDue
    {
        #region Class Members
        private DateTime m_ScheduleDate;
        private int m_PaymentNo;
        private Single m_PaymentAmount;
        private string m_Status;
        private string m_AcctNo;
        private string m_ReferenceID;
        private string m_FirstName;
        private string m_LastName;
        private string m_CustFirstName;
        private string m_CustLastName;
        private int m_SchedRecNo;
        #endregion
        #region Class Properties
        public DateTime ScheduleDate { get { return m_ScheduleDate; } set { m_ScheduleDate = value; } }
        public int PaymentNo { get { return m_PaymentNo; } set { m_PaymentNo = value; } }
        public Single PaymentAmount { get { return m_PaymentAmount; } set { m_PaymentAmount = value; } }
        public string Status { get { return m_Status; } set { if (value == null) m_Status = ""; else { m_Status = value; } } }
        public string AcctNo { get { return m_AcctNo; } set { if (value == null) m_AcctNo = ""; else { m_AcctNo = value; } } }
        public string ReferenceID { get { return m_ReferenceID; } set { if (value == null) m_ReferenceID = ""; else { m_ReferenceID = value; } } }
        public string FirstName { get { return m_FirstName; } set { if (value == null) m_FirstName = ""; else { m_FirstName = value; } } }
        public string LastName { get { return m_LastName; } set { if (value == null) m_LastName = ""; else { m_LastName = value; } } }
        public string CustFirstName { get { return m_CustFirstName; } set { if (value == null) m_CustFirstName = ""; else { m_CustFirstName = value; } } }
        public string CustLastName { get { return m_CustLastName; } set { if (value == null) m_CustLastName = ""; else { m_CustLastName = value; } } }
        public int SchedRecNo { get { return m_SchedRecNo; } set { m_SchedRecNo = value; } }
        #endregion
        /// <summary>
        /// ScheduleDate is not set here, so it stays at DateTime.MinValue until it is assigned.
        /// </summary>
        public ScheduledDue()
        {
            this.PaymentNo = 0;
            this.PaymentAmount = 0;
            this.Status = "";
            this.AcctNo = "";
            this.ReferenceID = "";
            this.FirstName = "";
            this.LastName = "";
            this.CustFirstName = "";
            this.CustLastName = "";
            this.SchedRecNo = 0;
        }
    }
    /// <summary>
    /// One display row of a weekly forecast. Each weekday holds either an empty string or a date
    /// line followed by a currency line, and WeekTotal holds the formatted total for the week.
    /// </summary>
    public class ForecastReport
    {
        #region Class Members
        private string r_Monday;
        private string r_Tuesday;
        private string r_Wednesday;
        private string r_Thursday;
        private string r_Friday;
        private string r_WeekTotal;
        #endregion

        public ForecastReport()
        {
            r_Monday = "";
            r_Tuesday = "";
            r_Wednesday = "";
            r_Thursday = "";
            r_Friday = "";
            r_WeekTotal = "";
        }
        /// <summary>
        /// Builds one row per Forecast, in list order, and does not read or change this instance's
        /// own fields. A day is filled only when its PayAmount is above zero, so zero slots stay
        /// empty. The text is the abbreviated month and day, a newline, then the amount in the
        /// current culture's currency format with two decimals; for example, 125.5 shows as $125.50
        /// under en-US.
        /// </summary>
        public List<ForecastReport> LoadReport(List<Forecast> fclist)
        {
            List<ForecastReport> _report = new List<ForecastReport>();
            _report.Clear();
            ForecastReport fcREP;

            foreach (Forecast fc in fclist)
            {
                fcREP = new ForecastReport();
                if (fc.Monday.PayAmount > 0) fcREP.Monday = fc.Monday.PayDate.ToString("MMM d") + "\n" + fc.Monday.PayAmount.ToString("c2");
                if (fc.Tuesday.PayAmount > 0) fcREP.Tuesday = fc.Tuesday.PayDate.ToString("MMM d") + "\n" + fc.Tuesday.PayAmount.ToString("c2");
                if (fc.Wednesday.PayAmount > 0) fcREP.Wednesday = fc.Wednesday.PayDate.ToString("MMM d") + "\n" + fc.Wednesday.PayAmount.ToString("c2");
                if (fc.Thursday.PayAmount > 0) fcREP.Thursday = fc.Thursday.PayDate.ToString("MMM d") + "\n" + fc.Thursday.PayAmount.ToString("c2");
                if (fc.Friday.PayAmount > 0) fcREP.Friday = fc.Friday.PayDate.ToString("MMM d") + "\n" + fc.Friday.PayAmount.ToString("c2");
                // WeekTotal is always formatted, so a week with no payments shows a zero currency
                // amount rather than an empty cell.
                fcREP.WeekTotal = fc.WeekTotal.ToString("c2");

                _report.Add(fcREP);
            }
            return _report;
        }
        public string Monday { get { return r_Monday; } set { r_Monday = value; } }
        public string Tuesday { get { return r_Tuesday; } set { r_Tuesday = value; } }
        public string Wednesday { get { return r_Wednesday; } set { r_Wednesday = value; } }
        public string Thursday { get { return r_Thursday; } set { r_Thursday = value; } }
        public string Friday { get { return r_Friday; } set { r_Friday = value; } }
        public string WeekTotal { get { return r_WeekTotal; } set { r_WeekTotal = value; } }
    }

    /// <summary>
    /// One Monday-to-Friday week of expected processed payments. Each weekday Schedule adds up the
    /// amounts whose processing date falls on that day, and WeekTotal is filled only when Load
    /// closes the week.
    /// </summary>
    public class Forecast
    {
        #region Class Members
        /// <summary>
        /// Load calls getForecastSchedule on this and hands it to every Forecast it creates, so it
        /// must be set before Load is called.
        /// </summary>
        private dbAccess dbx;
        private Schedule m_Monday;
        private Schedule m_Tuesday;
        private Schedule m_Wednesday;
        private Schedule m_Thursday;
        private Schedule m_Friday;
        private Double m_WeekTotal;
        #endregion
        #region Class Properties
        public Schedule Monday { get { return m_Monday; } set { m_Monday = value; } }
        public Schedule Tuesday { get { return m_Tuesday; } set { m_Tuesday = value; } }
        public Schedule Wednesday { get { return m_Wednesday; } set { m_Wednesday = value; } }
        public Schedule Thursday { get { return m_Thursday; } set { m_Thursday = value; } }
        public Schedule Friday { get { return m_Friday; } set { m_Friday = value; } }
        public Double WeekTotal { get { return m_WeekTotal; } set { m_WeekTotal = value; } }
        #endregion
        public Forecast(dbAccess db)
        {
            this.m_Monday = new Schedule();
            this.m_Tuesday = new Schedule();
            this.m_Wednesday = new Schedule();
            this.m_Thursday = new Schedule();
            this.m_Friday = new Schedule();
            this.m_WeekTotal = 0;

            this.dbx = db;
        }
        /// <summary>
        /// Maps a pay date to the weekday it is processed. Monday to Wednesday move two days ahead,
        /// to Wednesday to Friday. Thursday to Saturday move four days, to Monday to Wednesday of
        /// the next week. Sunday moves three days, to Wednesday. Load uses this only to decide when
        /// a week is over; the switch in Load repeats the same offsets to choose the slot.
        /// </summary>
        private DateTime getProcessDate(DateTime dat)
        {
            DateTime _pdate = new DateTime();
            switch (dat.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    _pdate = dat.AddDays(2);
                    break;

                case DayOfWeek.Tuesday:
                    _pdate = dat.AddDays(2);
                    break;

                case DayOfWeek.Wednesday:
                    _pdate = dat.AddDays(2);
                    break;

                case DayOfWeek.Thursday:
                    _pdate = dat.AddDays(4);
                    break;

                case DayOfWeek.Friday:
                    _pdate = dat.AddDays(4);
                    break;

                case DayOfWeek.Saturday:
                    _pdate = dat.AddDays(4);
                    break;

                case DayOfWeek.Sunday:
                    _pdate = dat.AddDays(3);
                    break;

            }
            return _pdate;
        }

        /// <summary>
        /// Returns the Friday that ends the week in which a pay date is processed. Monday to
        /// Wednesday give that same week's Friday. Thursday to Sunday give the Friday of the
        /// Monday-to-Friday week that follows. For example, a Thursday pay date is processed the
        /// next Monday, and Thursday plus 8 days is the Friday of that Monday's week.
        /// </summary>
        private DateTime getEndofWeek(DateTime dat)
        {
            DateTime _dtEndofWeek = new DateTime();
            switch (dat.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    _dtEndofWeek = dat.AddDays(4);
                    break;

                case DayOfWeek.Tuesday:
                    _dtEndofWeek = dat.AddDays(3);
                    break;

                case DayOfWeek.Wednesday:
                    _dtEndofWeek = dat.AddDays(2);
                    break;

                case DayOfWeek.Thursday:
                    _dtEndofWeek = dat.AddDays(8);
                    break;

                case DayOfWeek.Friday:
                    _dtEndofWeek = dat.AddDays(7);
                    break;

                case DayOfWeek.Saturday:
                    _dtEndofWeek = dat.AddDays(6);
                    break;

                case DayOfWeek.Sunday:
                    _dtEndofWeek = dat.AddDays(5);
                    break;

            }
            return _dtEndofWeek;
        }

        /// <summary>
        /// Returns one Forecast per week for the range from today to today plus ndays, for the
        /// merchant record and type passed to getForecastSchedule. An empty schedule gives an empty
        /// list. Weeks that lie between two payments but hold none are still added as all-zero
        /// Forecasts, so the list has no gaps from the first week to the last.
        /// </summary>
        public List<Forecast> Load(int ndays, int merchrec, string typ)
        {
            List<Forecast> fclist = new List<Forecast>();

            // The first week's slots are created before the loop. Each closed week is replaced by
            // a new Forecast that shares the same dbAccess.
            Forecast fc = new Forecast(this.dbx);
            DateTime dt = DateTime.Today;
            DateTime dte = dt.AddDays(ndays);
            List<Schedule> list = this.dbx.getForecastSchedule(typ, merchrec,dt,dte);
            // The first schedule entry sets the first week's end. Every later week end is reached
            // from it in steps of seven days.
            Boolean _initialized = false;

            DateTime _weekofdate = new DateTime();
            DateTime _weekendofdate = new DateTime();
            DayOfWeek _wday;

            // Entries are expected in ascending PayDate order. An entry dated before the current
            // week never starts a new week, so it is added to the current slots.
            for (int i = 0; i < list.Count; i++ )
            {
                if (_initialized == false)
                {
                    _weekofdate = list[i].PayDate;
                    _weekendofdate = getEndofWeek(list[i].PayDate);
                    _initialized = true;
                }
                _wday = list[i].PayDate.DayOfWeek;
                // Closes the current week while this entry's processing date is past that week's
                // Friday, which can happen several times in a row. Example: the first entry is a
                // Tuesday, so the week ends three days later. The next entry is the Thursday nine
                // days after the first and is processed on day 13. The loop closes the first week,
                // then closes an empty week ending on day 10, and stops at the week ending on day
                // 17.
                while (getProcessDate(list[i].PayDate).CompareTo(_weekendofdate) > 0)
                {
                    // WeekTotal is a Double sum of the five Single amounts. It is set only when a
                    // week is closed, here or after the loop.
                    fc.WeekTotal = fc.Monday.PayAmount + fc.Tuesday.PayAmount + fc.Wednesday.PayAmount + fc.Thursday.PayAmount + fc.Friday.PayAmount; 
                    fclist.Add(fc);
                    // The week end always advances by exactly seven days, so every later week also
                    // ends on a Friday.
                    _weekendofdate = _weekendofdate.AddDays(7);
                    fc = new Forecast(this.dbx);
                }
                // Adds the amount to the slot of its processing weekday, using the same offsets as
                // getProcessDate. Saturday, Sunday and Monday all map to Wednesday, so one
                // Wednesday slot can collect three pay days. PayDate is overwritten each time, but
                // always with that same Wednesday.
                switch(_wday)
                {
                    case DayOfWeek.Thursday:
                        fc.Monday.PayAmount = fc.Monday.PayAmount + list[i].PayAmount;
                        fc.Monday.PayDate = list[i].PayDate.AddDays(4);
                        break;
                    case DayOfWeek.Friday:
                        fc.Tuesday.PayAmount = fc.Tuesday.PayAmount + list[i].PayAmount;
                        fc.Tuesday.PayDate = list[i].PayDate.AddDays(4);
                        break;
                    case DayOfWeek.Saturday:
                        fc.Wednesday.PayAmount = fc.Wednesday.PayAmount + list[i].PayAmount;
                        fc.Wednesday.PayDate = list[i].PayDate.AddDays(4);
                        break;
                    case DayOfWeek.Sunday:
                        fc.Wednesday.PayAmount = fc.Wednesday.PayAmount + list[i].PayAmount;
                        fc.Wednesday.PayDate = list[i].PayDate.AddDays(3);
                        break;
                    case DayOfWeek.Monday:
                        fc.Wednesday.PayAmount = fc.Wednesday.PayAmount + list[i].PayAmount;
                        fc.Wednesday.PayDate = list[i].PayDate.AddDays(2);
                        break;
                    case DayOfWeek.Tuesday:
                        fc.Thursday.PayAmount = fc.Thursday.PayAmount + list[i].PayAmount;
                        fc.Thursday.PayDate = list[i].PayDate.AddDays(2);
                        break;
                    case DayOfWeek.Wednesday:
                        fc.Friday.PayAmount = fc.Friday.PayAmount + list[i].PayAmount;
                        fc.Friday.PayDate = list[i].PayDate.AddDays(2);
                        break;
                }
            }
            // The last week is still open after the loop, so it is totalled and added here. The
            // Count check stops an empty schedule from producing a single all-zero Forecast.
            if (list.Count > 0)
            {
                fc.WeekTotal = fc.Monday.PayAmount + fc.Tuesday.PayAmount + fc.Wednesday.PayAmount + fc.Thursday.PayAmount + fc.Friday.PayAmount;
                fclist.Add(fc);
            }

            return fclist;
        }
    }

    /// <summary>
    /// Per-card totals for one settlement batch, filled from dbAccess by either constructor that
    /// takes a batch number. The parameterless constructor leaves every count and total at zero and
    /// sets the settle date to today.
    /// </summary>
    public class Reconcilliation
    {
        #region Class Members
        private string m_Batch;
        private DateTime m_SettleDate;
        private int m_VI;
        private int m_MC;
        private int m_AX;
        private int m_DS;
        private int m_DC;
        private int m_CB;
        private int m_JC;
        private int m_TotalItems;
        private int m_TotalAmount;
        #endregion
        public Reconcilliation()
        {
            m_Batch = "";
            m_SettleDate = DateTime.Today;
            m_VI = 0;
            m_MC = 0;
            m_AX = 0;
            m_DS = 0;
            m_DC = 0;
            m_CB = 0;
            m_JC = 0;
            m_TotalItems = 0;
            m_TotalAmount = 0;
        }
        /// <summary>
        /// Opens its own dbAccess for the lookups and drops the reference at the end. In every
        /// other respect it matches the constructor that takes a dbAccess.
        /// </summary>
        public Reconcilliation(string batchno)
        {
            dbAccess dbx = new dbAccess();
            this.Batch = batchno;
            m_SettleDate = dbx.getSettlementDate(batchno);
            // Each call passes a two-letter card code with the batch number, and each result is
            // stored as an int.
            m_VI = dbx.getReconileTotalbyCard("VI", batchno);
            m_MC = dbx.getReconileTotalbyCard("MC", batchno);
            m_AX = dbx.getReconileTotalbyCard("AX", batchno);
            m_DS = dbx.getReconileTotalbyCard("DS", batchno);
            m_DC = dbx.getReconileTotalbyCard("DC", batchno);
            m_CB = dbx.getReconileTotalbyCard("CB", batchno);
            m_JC = dbx.getReconileTotalbyCard("JC", batchno);
            // TotalItems comes from its own count query. TotalAmount below is only the sum of
            // these seven card totals, so a card code not queried here adds nothing to it.
            m_TotalItems = dbx.getSettledCount(batchno);
            m_TotalAmount = m_VI + m_MC + m_AX + m_DS + m_DC + m_CB + m_JC;
            dbx = null;
        }
        /// <summary>
        /// Uses the caller's dbAccess and leaves it with the caller.
        /// </summary>
        public Reconcilliation(dbAccess db, string batchno)
        {
            this.Batch = batchno;
            m_SettleDate = db.getSettlementDate(batchno);
            m_VI = db.getReconileTotalbyCard("VI", batchno);
            m_MC = db.getReconileTotalbyCard("MC", batchno);
            m_AX = db.getReconileTotalbyCard("AX", batchno);
            m_DS = db.getReconileTotalbyCard("DS", batchno);
            m_DC = db.getReconileTotalbyCard("DC", batchno);
            m_CB = db.getReconileTotalbyCard("CB", batchno);
            m_JC = db.getReconileTotalbyCard("JC", batchno);
            m_TotalItems = db.getSettledCount(batchno);
            m_TotalAmount = m_VI + m_MC + m_AX + m_DS + m_DC + m_CB + m_JC;
        }
        public string Batch { get { return m_Batch; } set { m_Batch = value; } }
        public DateTime SettleDate { get { return m_SettleDate; } set { m_SettleDate = value; } }
        public int VI { get { return m_VI; } set { m_VI = value; } }
        public int MC { get { return m_MC; } set { m_MC = value; } }
        public int AX { get { return m_AX; } set { m_AX = value; } }
        public int DS { get { return m_DS; } set { m_DS = value; } }
        public int DC { get { return m_DC; } set { m_DC = value; } }
        public int CB { get { return m_CB; } set { m_CB = value; } }
        public int JC { get { return m_JC; } set { m_JC = value; } }
        public int TotalItems { get { return m_TotalItems; } set { m_TotalItems = value; } }
        public int TotalAmount { get { return m_TotalAmount; } set { m_TotalAmount = value; } }
    }

}
