/*
 * Declares write-only merchant settings: a MerchInfo plus user name, password, industry code and
 * terminal ID.
 */
namespace ValviVex
{
    public interface IMerchSettings
    {
        MerchInfo MERCH_INFO { set; }
        string USERNAME { set; }
        string PASSWORD { set; }
        string INDUSTRY_CODE { set; }
        string TERMINAL_ID { set; }
    }
}
