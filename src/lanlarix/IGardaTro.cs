/*
 * Declares a GardaTro contract whose read/write properties hold merchant, consent, account, person
 * and customer ids plus CardInfo, OneTime, Annual, Recurring and a Schedule array. Its methods act
 * on that state: adding and saving accounts and card info, setting consent status, calculating and
 * authorizing schedule items, rescheduling, due-date queries and searches. The init overloads take
 * a merchant number, optionally with a connection string, a Schema or a payment count.
 */
using ValviVex.dbscheme;
using System;
using System.Collections.Generic;
using System.Data;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for GardaTro Card Wallet Operations
    /// </summary>
    public interface IGardaTro
    {
        int Merchrec { get; set; }
        string Type { get; set; }
        string User { get; set; }
        int ConsentID { get; set; }
        string ConsentStatus { get;set; }
        int AccountID { get; set; }
        int PersonID { get; set; }
        int CustomerID { get; set; }
        CardInfo CardInfo { get; set; }
        OneTime OneTime { get; set; }
        Annual Annual { get; set; }
        Recurring Recurring { get; set; }
        Schedule[] Schedule { get; set; }
        /// <summary>
        /// AuthorizedList and AuthorizedCount are read-only; getAuthorizedListItem reads a single
        /// entry by index.
        /// </summary>
        int[] AuthorizedList { get; }
        int AuthorizedCount { get; }

        string addAccount(Transaction tr);
        bool getAccount(Transaction tr);
        string updateCardinfo();
        string save();
        int getPeriodIndx(string period);
        string getPeriod(int period);
        string calcPayments(int calcmode, string typ);
        bool setStatus(int cnstid, string stat);
        bool setGardaTro(int cnstid);
        bool setGardaTrobySchedule(int schedrecno);
        int getConsentIDBySchedule(int schedrecno);
        float getMaxAllowed(int schedrecno);
        string updateMaxAllowed(int schedrecno, float amt);
        string updateRecurringAmount(int schedrecno, float amt, DateTime dt);
        /// <summary>
        /// tr is passed by ref, so this overload can hand back a new array of any length; the next
        /// overload returns a DataSet instead.
        /// </summary>
        int searchTransactions(String opt, String val, String stat, DateTime fdate, DateTime tdate, ref Transaction[] tr);
        DataSet searchTransactions(String opt, String val, String stat, DateTime fdate, DateTime tdate);
        EP_GardaTro[] searchGardaTro(String opt, String val, String type, String stat, DateTime fdate, DateTime tdate);
        /// <summary>
        /// authlist is a List&lt;int&gt; reference, so the implementation can add to the caller's
        /// list; the one-argument overload takes no list.
        /// </summary>
        string authorizeScheduleItem(int schrecid, List<int> authlist);
        string authorizeScheduleItem(int schrecid);
        string processScheduledTransactions(DateTime dt);
        string processScheduledItems(DateTime dt);
        int getAuthorizedListItem(int indx);
        /// <summary>
        /// txns is an array passed by value: the method can fill its existing elements but cannot
        /// resize or replace it, so the caller must allocate enough room.
        /// </summary>
        void getAuthorizedList(int[] txns);
        bool statusSchedule(int schrecno, string stat);
        bool reschedulePayment(int schrecno, DateTime dt);
        /// <summary>
        /// dt and amt are caller-allocated arrays that the method can only fill in place.
        /// </summary>
        string getSchedule(DateTime[] dt, float[] amt);
        int getScheduleDueCount(DateTime dt, string stat);
        /// <summary>
        /// Both getScheduleDue overloads fill caller-sized arrays (ScheduledDue[] or int[]) and
        /// return an int; getScheduleDueCount takes the same date and status arguments.
        /// </summary>
        int getScheduleDue(DateTime dt, string typ, string stat, ScheduledDue[] recs);
        int getScheduleDue(DateTime dt, string stat, int[] recs);
        DateTime nextDay(DateTime dt);
        void GardaTro_Init();
        void init();
        void init(int merch);
        void init(string cnn, int merch);
        void init(int merch, int npmts);
        void init(Schema s, int merch);
        void init(Schema s, int merch, int npmts);
    } 
}
