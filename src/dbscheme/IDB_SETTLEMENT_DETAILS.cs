/*
 * Declares seventeen read/write string properties. All seventeen names also appear, in the same
 * relative order, in IDB_TRANSACTION, which adds ACCOUNTID and further fields.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_SETTLEMENT_DETAILS
    {
        string TABLE{get;set;}
        string RECNO{get;set;}
        string SEQ_NO{get;set;}
        string ACCT_LAST_NAME{get;set;}
        string ACCT_FIRST_NAME{get;set;}
        string ACCT_NO{get;set;}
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
    }
}
