/*
 * Declares a readable and writable merchant location keyed by LOCATION_ID and tied to a merchant
 * by MERCH_RECNO, with address and contact fields.
 */
namespace ValviVex
{
    public interface IMerchLocation
    {
        int LOCATION_ID { get; set; }
        int MERCH_RECNO { get; set; }
        string LOCATON { get; set; }
        string ADDRESS { get; set; }
        string CITY { get; set; }
        string STATE { get; set; }
        string ZIP { get; set; }
        string PHONE { get; set; }
        string EMAIL { get; set; }
    }
}
