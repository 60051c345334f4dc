/*
 * Declares a consent-based payment contract. The init overloads take either nothing, a dbAccess,
 * or a connection string with a DSN. The two create methods return an int id. The status methods
 * take that id plus a user and return bool, and processConsent takes the id with an amount and
 * returns a string. Error details come back through read-only properties and getError.
 */
using ValviVex.dbscheme;
using System;

namespace ValviVex.Plugins
{
    public interface IConsent
    {
        /// <summary>
        /// cnn and MerchRec are the only read/write properties; every other property is read-only
        /// to callers, so their values can only come from the implementation.
        /// </summary>
        string cnn { get; set; }
        string MerchRec { get; set; }
        string AVS_Response{ get; }
        string CVV_Response{ get; }
        int TransactionRECNO{ get; }
        Transaction TransactionDETAIL{ get; }
        string Error_Code{ get; }
        string Error_Msg{ get; }
        string Error_Detail{ get; }
        string Approval_Code{ get;}

        void init();
        void init(dbAccess db);
        void init_SYS(string cnn, string dsn);
        /// <summary>
        /// createOneTimeConsent and createAnnualConsent have identical parameter lists, so calling
        /// the wrong one still compiles.
        /// </summary>
        int createOneTimeConsent(DateTime startdate, DateTime enddate, float max_amount, int no_days, string email, string service);
        int createAnnualConsent(DateTime startdate, DateTime enddate, float max_amount, int no_days, string email, string service);
        string setCardinfo(string FirstName, string LastName, string CardNo, string Address, string Zip, string ExpDate,
            string RefID, string CustomerFirstName, string CustomerLastName, string user);
        string getError();
        bool consentCancel(int cnstid, string user);
        bool consentPutOnHold(int cnstid, string user);
        bool consentResume(int cnstid, string user);
        bool consentInactivate(int cnstid, string user);
        bool consentReactivate(int cnstid, string user);
        /// <summary>
        /// Unlike the five methods above, which take no status argument, consentStatus takes the
        /// status as a free string.
        /// </summary>
        bool consentStatus(int cnstid, string stat, string user);
        string processConsent(int cnstid, float amt, string user);
        /// <summary>
        /// This overload adds bool ovrd; the three-argument form leaves that choice to the
        /// implementation.
        /// </summary>
        string processConsent(int cnstid, float amt, string user, bool ovrd);
        string processRecurringConsentsDue(string user);
        bool rescheduleRecurringPayment(int schedrecno, DateTime dt, string user);
    }
}
