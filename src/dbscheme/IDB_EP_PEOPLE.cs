/*
 * Declares ten read/write string properties: TABLE, PERSONID, ACCOUNTID, MERCHREC, name fields,
 * CARD_HOLDER and change-tracking names.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_EP_PEOPLE
    {
        string TABLE { get;set;}
        string PERSONID { get;set;}
        string ACCOUNTID { get;set;}
        string MERCHREC { get;set;}
        string FIRST_NAME { get;set;}
        string LAST_NAME { get;set;}
        string CARD_HOLDER { get;set;}
        string CREATE_DATE { get;set;}
        string DATE_LAST_CHANGED { get;set;}
        string LAST_CHANGED_BY { get;set;}
    }
}
