/*
 * Declares write-only settlement information: a nested SettleDetails, a record number, account
 * holder names, account number, expiry, transaction date, time, auth and code, card type, and tax,
 * surcharge and cash back amounts.
 */
namespace ValviVex
{
    public interface ISettleInfo
    {
        SettleDetails SETTLE_DETAILS { set; }
        int RECNO { set; }
        string ACCT_LAST_NAME { set; }
        string ACCT_FIRST_NAME { set; }
        string ACCT_NO { set; }
        string EXP_DATE { set; }
        string TXN_DATE { set; }
        string TXN_TIME { set; }
        string TXN_AUTH { set; }
        string TXN_CODE { set; }
        string CARD_TYPE { set; }
        string SALE_TAX { set; }
        string SURCHARGE { set; }
        string CASHBACK { set; }
    }
}
