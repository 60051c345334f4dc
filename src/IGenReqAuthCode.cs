/*
 * Declares an authorization request builder with string properties for merchant, card, track,
 * amount, tax, lodging, PTAVS address and zip, and clerk data, where getCodeString produces
 * request text, getCode and getValue each read a string from a message, and cleanse processes one
 * parameter.
 */
namespace ValviVex
{
    public interface IGenReqAuthCode
    {
        /// <summary>
        /// Every property, amounts included, is a string, so formatting and numeric checks rest
        /// with the implementer and the caller.
        /// </summary>
        string MerchantNumber { get; set; }
        string PriorAuthCode { get; set; }
        string UserMemo { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string VoiceAuthorization { get; set; }
        string AccountNumber { get; set; }
        string ExpirationDate { get; set; }
        string PinEnable { get; set; }
        string Track1 { get; set; }
        string Track2 { get; set; }
        string TransactionSeqNumber { get; set; }
        string Amount { get; set; }
        string TipAmount { get; set; }
        string SalesTaxAmount { get; set; }
        string LocalTaxFlagID { get; set; }
        string ShipZipCode { get; set; }
        string CustReferenceNo { get; set; }
        string StayDurRental { get; set; }
        string CVV2 { get; set; }
        string CardType { get; set; }
        string RepeatTransaction { get; set; }
        string PTTxnCode { get; set; }
        string ArrivalDate { get; set; }
        string DepartureDate { get; set; }
        string SaleCode { get; set; }
        string ExtraChargesReasonCode { get; set; }
        string ExtraChargesAmount { get; set; }
        string PTAVSAddress { get; set; }
        string PTAVSZip { get; set; }
        string PTSCVDPI { get; set; }
        string Server_Clerk_No { get; set; }
        string Batch_No { get; set; }
        /// <summary>
        /// getCodeString takes no arguments, so it can build its text only from state the object
        /// already holds, such as properties set before the call.
        /// </summary>
        string getCodeString();
        string getCode(string msg);
        string getValue(string msg);
        string cleanse(string param);
    }
}
