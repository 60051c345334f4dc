/*
 * Declares a settlement record for authorized transactions with string fields for response, date
 * and time, card, amounts, batch, network, clearing sequence, record count, hash and net totals,
 * plus calls to load an authorization response and produce settlement text.
 */
namespace ValviVex
{
    public interface IGenReqSettleCode
    {
        /// <summary>
        /// All fields are strings, so amounts and counts such as TransactionAmount or RecordCnt
        /// carry no numeric type checks through this contract.
        /// </summary>
        string ResponseCode { get; set; }
        string ApprovalCode { get; set; }
        string ResponseMessage { get; set; }
        string LocalTranDate { get; set; }
        string LocalTranTime { get; set; }
        string MerchantNumber { get; set; }
        string CardHolderIDCode { get; set; }
        string UserMemo { get; set; }
        string AccountNumber { get; set; }
        string ExpirationDate { get; set; }
        string AccountDataSrc { get; set; }
        string TransactionCode { get; set; }
        string TransactionSeqNumber { get; set; }
        string ReturnedACI { get; set; }
        string AuthorizationSrcCode { get; set; }
        string TransactionAmount { get; set; }
        string AuthorizedAmount { get; set; }
        string TotalAuthorizedAmount { get; set; }
        string BatchNo { get; set; }
        string AVSResultCode { get; set; }
        string NetworkID { get; set; }
        string RetrievalReferenceNumber { get; set; }
        string TransactionID { get; set; }
        string ValidationCode { get; set; }
        string RequestedACI { get; set; }
        string MultiClearingSeqNo { get; set; }
        string MultiClearingSeqCnt { get; set; }
        string PurchaseID { get; set; }
        string ReimbursementAttr { get; set; }
        string RecordCnt { get; set; }
        string HashTotal { get; set; }
        string NetTotal { get; set; }
        string CardType { get; set; }
        string PTTxnCode { get; set; }
        /// <summary>
        /// getSettleString takes no arguments, so its text can come only from state already set on
        /// the object, such as by setAuthResponse or the properties.
        /// </summary>
        string getSettleString();
        /// <summary>
        /// Returns an int for the given authorization response; the meaning of its values is left
        /// to the implementer.
        /// </summary>
        int setAuthResponse(string authresp);
        string getCode(string msg);
        string cleanse(string param);
    }
}
