/*
 * Declares thirteen read/write string properties: TABLE, schedule and consent ids, MERCHREC, and
 * payment number, dates, amount and status.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_EP_SCHEDULE
    {
        string TABLE { get;set;}
        /// <summary>
        /// SCHEDRECNO and SCHEDID are separate properties; IGardaTro's schedule methods take an int
        /// schrecno or schedrecno.
        /// </summary>
        string SCHEDRECNO { get;set;}
        string SCHEDID { get;set;}
        string CONSENTID { get;set;}
        string MERCHREC { get;set;}
        string PAYMENT_NO { get;set;}
        string SCHEDULE_DATE { get;set;}
        string PAYMENT_DATE { get;set;}
        string AMOUNT { get;set;}
        string STATUS { get;set;}
        string CREATE_DATE { get;set;}
        string DATE_LAST_CHANGED { get;set;}
        string LAST_CHANGED_BY { get;set;}
    }
}
