/*
 * Declares fifteen read/write string properties: TABLE and fourteen others, including ids, card,
 * contact and change-tracking names.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_EP_ACCOUNTS
    {
        string TABLE{get;set;}
        string ACCOUNTID{get;set;}
        /// <summary>
        /// Both this interface and IDB_EP_PEOPLE declare ACCOUNTID and PERSONID.
        /// </summary>
        string PERSONID{get;set;}
        string MERCHREC{get;set;}
        string EXP_DATE{get;set;}
        string ADDRESS{get;set;}
        string ZIP{get;set;}
        string ACCT_NO{get;set;}
        string ACCOUNT{get;set;}
        string IV{get;set;}
        string EMAIL{get;set;}
        string PAYMENT_TYPE{get;set;}
        string CREATE_DATE{get;set;}
        string DATE_LAST_CHANGED{get;set;}
        string LAST_CHANGED_BY{get;set;}
    }
}
