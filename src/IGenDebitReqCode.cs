/*
 * Declares a debit request builder: string properties for merchant, account, track, amount, cash
 * back and PIN data, getCodeString to produce request text, and cleanse to process one parameter
 * string.
 */
namespace ValviVex
{
    public interface IGenDebitReqCode
    {
        string MerchantNumber { get; set; }
        string PinEnable { get; set; }
        string AccountNumber { get; set; }
        string ExpirationDate { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Track2 { get; set; }
        string TransactionSeqNumber { get; set; }
        string Amount { get; set; }
        string CashBack { get; set; }
        string KSN { get; set; }
        string EncryptedPinBlock { get; set; }
        string PTTxnCode { get; set; }
        string getCodeString();
        string cleanse(string param);
    }
}
