/*
 * Declares write-only merchant settings that repeat the members of IMerchSettings and add a bank
 * ID, ACH and gift flags with their credentials, and a MID.
 */
namespace ValviVex
{
    public interface IMerchantSettings
    {
        MerchInfo MERCH_INFO { set; }
        string USERNAME { set; }
        string PASSWORD { set; }
        string INDUSTRY_CODE { set; }
        string TERMINAL_ID { set; }
        string BANK_ID { set; }
        string DOES_ACH { set; }
        string ACH_USERNAME { set; }
        string ACH_PASSWORD { set; }
        string DOES_GIFT { set; }
        string GIFT_USERNAME { set; }
        string GIFT_PASSWORD { set; }
        string MID { set; }
    }
}
