/*
 * Declares a readable and writable settlement history entry with record number, batch number,
 * response, date, status and a float amount.
 */
using System;
namespace ValviVex
{
    public interface ISettleHistory
    {
        int REC_NO { get; set; }
        string BATCH_NO { get; set; }
        string SETTLEMENT_RESP { get; set; }
        DateTime SETTLEMENT_DATE { get; set; }
        string SETTLEMENT_STATUS { get; set; }
        float SETTLEMENT_AMOUNT { get; set; }
    }
}
