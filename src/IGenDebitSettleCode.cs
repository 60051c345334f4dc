/*
 * Declares a debit settlement record whose string fields hold response, date, account, batch,
 * network and amount data, with setAuthResponse taking an authorization response string and
 * getSettleString producing settlement text.
 */
namespace ValviVex
{
    public interface IGenDebitSettleCode
    {
        string ResponseCode { get; set; }
        string ApprovalCode { get; set; }
        string ResponseMessage { get; set; }
        string LocalTranDate { get; set; }
        string LocalTranTime { get; set; }
        string MerchantNumber { get; set; }
        string AccountNumber { get; set; }
        string ExpirationDate { get; set; }
        string AccountDataSrc { get; set; }
        string TransactionCode { get; set; }
        string TransactionSeqNumber { get; set; }
        string ReturnedACI { get; set; }
        string AuthorizationSrcCode { get; set; }
        string Amount { get; set; }
        string BatchNo { get; set; }
        string AVSResultCode { get; set; }
        string NetworkID { get; set; }
        string RetrievalReferenceNumber { get; set; }
        string TraceNo { get; set; }
        string ValidationCode { get; set; }
        string NetTotal { get; set; }
        string CardType { get; set; }
        string PTTxnCode { get; set; }
        string CashBack { get; set; }
        string Surcharge { get; set; }
        string getSettleString();
        /// <summary>
        /// getCode takes a message string and returns a string; which part of the message it
        /// returns is left to the implementer.
        /// </summary>
        string getCode(string msg);
        /// <summary>
        /// Returns an int status for the given response string; the meaning of each value is
        /// defined by the implementation, not here.
        /// </summary>
        int setAuthResponse(string authresp);
        string cleanse(string param);
    }
}
