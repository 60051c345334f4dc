/*
 * Declares ten read/write string properties: TABLE, LOCATION_ID, MERCH_RECNO and contact fields.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_MERCHANT_LOCATIONS
    {
        string TABLE{get;set;}
        string LOCATION_ID{get;set;}
        /// <summary>
        /// The merchant key is MERCH_RECNO here but MERCH_REC in IDB_MERCHANT_SETTINGS and
        /// IDB_TRANSACTION.
        /// </summary>
        string MERCH_RECNO{get;set;}
        string LOCATION { get;set;}
        string ADDRESS{get;set;}
        string CITY{get;set;}
        string STATE{get;set;}
        string ZIP{get;set;}
        string PHONE{get;set;}
        string EMAIL{get;set;}
    }

}
