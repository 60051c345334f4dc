/*
 * Declares a write-only transaction record that repeats the ISettleInfo fields and adds customer
 * names, status, reference ID, merchant record, account ID, server, tip, payment type and
 * change-tracking fields.
 */
using System;
namespace ValviVex
{
    /// <summary>
    /// Every member is set-only, so code holding only this interface can fill a transaction but
    /// cannot read it back.
    /// </summary>
    public interface ITransaction
    {
        SettleDetails SETTLE_DETAILS { set; }
        int RECNO { set; }
        string ACCT_LAST_NAME { set; }
        string ACCT_FIRST_NAME { set; }
        string CUST_LAST_NAME { set; }
        string CUST_FIRST_NAME { set; }
        string ACCT_NO { set; }
        string EXP_DATE { set; }
        string TXN_DATE { set; }
        string TXN_TIME { set; }
        string TXN_AUTH { set; }
        string TXN_CODE { set; }
        string STATUS { set; }
        string REF_ID { set; }
        int MERCH_REC { set; }
        string CARD_TYPE { set; }
        string SALE_TAX { set; }
        string SURCHARGE { set; }
        string CASHBACK { set; }
        int ACCOUNTID { set; }
        string SERVER { set; }
        string TIP { set; }
        string PAYMENT_TYPE { set; }
        DateTime Date_Last_Changed { set; }
        string Last_Changed_By { set; }
    }
}
