/*
 * Declares one payment contract spanning card sales and auth-only calls, refunds, forced auths,
 * ACH sends, settlement, voids and transaction lookups. Most operations return a string. Read-only
 * properties expose AVS and CVV responses, error code, message and detail, an approval code, and a
 * record number with its Transaction detail.
 */
using ValviVex.dbscheme;

namespace ValviVex.Plugins
{
    /// <summary>
    /// Interface for all payment types (credit,debit,ach)
    /// </summary>
    public interface IProcess
    {
        /// <summary>
        /// cnn is read/write here and is also the argument to setDatabaseConnection, so there are
        /// two ways to supply it.
        /// </summary>
        string cnn { get; set; }
        /// <summary>
        /// MerchRec is a string property, while Sale and the other entry points take the merchant
        /// as int Merch and Settle takes int MerchRec.
        /// </summary>
        string MerchRec { get; set; }
        string AVS_Response{ get; }
        string CVV_Response { get; }
        int TransactionRECNO{ get; }
        Transaction TransactionDETAIL{ get; }
        string Error_Code { get; }
        string Error_Msg { get; }
        string Error_Detail { get; }
        string Approval_Code { get; }

        void setDatabaseConnection(string cnn);
        string Sale(string FirstName, string LastName, string CardNo, string ExpDate, string CVV, string Street, string City,
                    string State, string Zip,string RefID, float Amount, int Merch, string User);
        /// <summary>
        /// Takes the same parameters as Sale, with Track1 and Track2 added after ExpDate;
        /// CardPresent_AuthOnly extends AuthOnly the same way.
        /// </summary>
        string CardPresent_Sale(string FirstName, string LastName, string CardNo, string ExpDate, 
            string Track1, string Track2, string CVV, string Street, 
                    string City, string State, string Zip, string RefID, float Amount, int Merch, string User);
        string AuthOnly(string FirstName, string LastName, string CardNo, string ExpDate, string CVV, string Street, string City,
                        string State, string Zip,string RefID, float Amount, int Merch, string User);
        string CardPresent_AuthOnly(string FirstName, string LastName, string CardNo, string ExpDate, string Track1, string Track2, string CVV, string Street, 
                    string City, string State, string Zip, string RefID, float Amount, int Merch, string User);
        /// <summary>
        /// This Refund takes card data but no CVV; the two overloads below identify the transaction
        /// by record number instead, with or without an amount.
        /// </summary>
        string Refund(string FirstName, string LastName, string CardNo, string ExpDate, string Street, string City,
                    string State, string Zip,string RefID, float Amount, int Merch, string User);
        string Refund(int recno, string User);
        string Refund(int recno, float amt, string User);
        /// <summary>
        /// This ForcedAuth overload is the only method here that takes an approval code (ApprCode)
        /// from the caller.
        /// </summary>
        string ForcedAuth(string FirstName, string LastName, string CardNo, string ExpDate, string CVV, string Street, string City,
                          string State, string Zip,string RefID, string ApprCode, float Amount, int Merch, string User);
        string ForcedAuth(int Recno, string User);
        string ForcedAuth(int Recno, float Amount, string User);
        /// <summary>
        /// Takes bank account fields (AcctNo, RoutingNo, AcctType, AcctSource) plus phone and DL
        /// data in place of a card number, expiry and CVV.
        /// </summary>
        string ACH_Send(string FirstName, string LastName, string AcctNo, string RoutingNo, string AcctType, string AcctSource,
                        string RefID,string Phone, string Street, string City, string State, string Zip, string DL,
                        string DLState,float Amount, int Merch, string User);
        string Settle(int MerchRec, string User);
        /// <summary>
        /// SettleByList takes an int array lst alongside the merchant, where Settle takes the
        /// merchant alone.
        /// </summary>
        string SettleByList(int[] lst, int MerchRec, string User);
        /// <summary>
        /// voidLastTransaction and getTransaction() take no record number, so they depend on state
        /// held by the implementing object; voidTransaction and getTransaction(int) name the record
        /// explicitly.
        /// </summary>
        bool voidLastTransaction();
        bool voidTransaction(int recno);
        Transaction getTransaction();
        Transaction getTransaction(int recno);
        bool setTransactionRefID(int recno, string refid);
    }
}
