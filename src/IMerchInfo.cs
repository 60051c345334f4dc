/*
 * Declares a merchant summary: record number, merchant number, client number and description.
 */
namespace ValviVex
{
    public interface IMerchInfo
    {
        int MERCH_RECNO { get; set; }
        string MERCH_NO { get; set; }
        string CLIENT_NUM { get; set; }
        string MERCH_DESCR { get; set; }
    }
}
