  
/*
 * Declares a PIN pad contract: a write-only port, initializePort, and StartTransaction taking
 * account and amount as strings. It also has read/write strings and flags for KSN, PIN block, PIN,
 * cashback and credit or debit outcomes, plus dispose.
 */
namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for Magtek Cashback Pinpad
    /// (EnhancedUSBKeypad Device)
    /// </summary>
    public interface IPinPad
    {
        /// <summary>
        /// port has only a setter, so callers cannot read back the value they assigned.
        /// </summary>
        string port { set; }
        void StartTransaction(string AcctNo, string Amount);
        void initializePort();
        string KSN { get; set; }
        string PinBlock { get; set; }
        bool isPinEntered { get; set; }
        bool isPinAllowed { get; set; }
        bool isCashBackAllowed { get; set; }
        bool isCredit { get; set; }
        bool isDebit { get; set; }
        bool isAccepted { get; set; }
        bool isCancelled { get; set; }
        /// <summary>
        /// isDone is the only flag without a setter.
        /// </summary>
        bool isDone { get;}
        string Cashback_Opt_1 { get; set; }
        string Cashback_Opt_2 { get; set; }
        string Cashback_Opt_3 { get; set; }
        string Cashback_Amount { get; set; }
        void dispose();
    }
}
