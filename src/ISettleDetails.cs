/*
 * Declares write-only settlement detail fields: batch and sequence numbers, authorization message
 * and response, and amount.
 */
namespace ValviVex
{
    public interface ISettleDetails
    {
        string BATCH_NO { set; }
        string SEQ_NO { set; }
        string AUTH_MSG { set; }
        string AUTH_RESP { set; }
        string AMOUNT { set; }
    }
}
