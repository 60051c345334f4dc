/*
 * Declares twenty-nine read/write string properties: the seventeen of IDB_SETTLEMENT_DETAILS, plus
 * ACCOUNTID, customer names, STATUS, REF_ID, MERCH_REC, SERVER, TIP, IV, PAYMENT_TYPE and two
 * change-tracking names.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_TRANSACTION
    {
        string TABLE{get;set;}
        string RECNO{get;set;}
        string SEQ_NO{get;set;}
        string ACCT_LAST_NAME{get;set;}
        string ACCT_FIRST_NAME{get;set;}
        string ACCT_NO{get;set;}
        string ACCOUNTID { get; set; }
        string EXP_DATE{get;set;}
        string AMOUNT{get;set;}
        string TXN_DATE{get;set;}
        string TXN_TIME{get;set;}
        string AUTH_RESP{get;set;}
        string AUTH_MSG{get;set;}
        string BATCH_NO{get;set;}
        string CARD_TYPE{get;set;}
        string SALE_TAX{get;set;}
        string SURCHARGE{get;set;}
        string CASHBACK { get;set;}
        string CUST_LAST_NAME { get;set;}
        string CUST_FIRST_NAME { get;set;}
        string STATUS{get;set;}
        string REF_ID{get;set;}
        string MERCH_REC{get;set;}
        string SERVER { get;set;}
        string TIP{get;set;}
        /// <summary>
        /// IV also appears in IDB_EP_ACCOUNTS, alongside ACCOUNT and ACCT_NO.
        /// </summary>
        string IV { get;set;}
        string PAYMENT_TYPE{get;set;}
        string DATE_LAST_CHANGED { get;set;}
        string LAST_CHANGED_BY { get;set;}
    }
}
