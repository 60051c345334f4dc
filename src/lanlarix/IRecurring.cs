using System;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for GardaTro Recurring Payment
    /// Consent
    /// </summary>
    public interface IRecurring
    {
        /// <summary>
        /// Amounts are floats, so PaymentAmount times NoPayments may differ from TotalAmount by a
        /// fraction; LastPayment with AdjustLastPayment takes up that remainder.
        /// </summary>
        float TotalAmount { get; set; }
        int NoPayments { get; set; }
        /// <summary>
        /// Period is an int index; IGardaTro.getPeriod turns it into text.
        /// </summary>
        int Period { get; set; }
        float PaymentAmount { get; set; }
        float LastPayment { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        string ServiceDesc { get; set; }
        string Email { get; set; }
        string Phone { get; set; }
        bool AdjustLastPayment { get; set; }
        bool AllowVariablePayments { get; set; }
    }
}
