/*
 * Declares read/write string properties: TABLE, CONSENTID, and names matching IOneTime and IAnnual
 * (min and max amounts, days, start and end dates, service). Other names match IRecurring (total,
 * payment count, period, payment amount and last payment).
 */
namespace ValviVex.dbscheme
{
    public interface IDB_EP_CONSENT
    {
        string TABLE { get;set;}
        string CONSENTID { get;set;}
        string PERSONID { get;set;}
        string MERCHREC { get;set;}
        string REFERENCE_ID { get;set;}
        string CONSENT_TYPE { get;set;}
        string MIN_AMOUNT { get;set;}
        string MAX_AMOUNT { get;set;}
        string DAYS { get;set;}
        string START_DATE { get;set;}
        string END_DATE { get;set;}
        string SERVICE_DESC { get;set;}
        string STATUS { get;set;}
        string TOTAL_AMOUNT { get;set;}
        string NO_PAYMENTS { get;set;}
        /// <summary>
        /// PERIOD is a string here, while IRecurring.Period is an int.
        /// </summary>
        string PERIOD { get;set;}
        string PAYMENT_AMOUNT { get;set;}
        string LAST_PAYMENT { get;set;}
        string CREATE_DATE { get;set;}
        string DATE_LAST_CHANGED { get;set;}
        string LAST_CHANGED_BY { get;set;}
    }
}
