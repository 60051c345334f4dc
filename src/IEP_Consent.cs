/*
 * Declares a readable and writable consent record that links an account, person and merchant
 * record to a payment arrangement with amount limits, a date range, payment count, period and
 * change-tracking fields.
 */
using System;
namespace ValviVex
{
    public interface IEP_Consent
    {
        int ConsentID { get; set; }
        int AccoutID { get; set; }
        int PersonID { get; set; }
        int MerchRec { get; set; }
        string ReferenceID { get; set; }
        string ConsentType { get; set; }
        /// <summary>
        /// Amounts here are float rather than decimal, so callers and implementers work with binary
        /// floating-point values.
        /// </summary>
        float MinAmount { get; set; }
        float MaxAmount { get; set; }
        int Days { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        string ServiceDesc { get; set; }
        string Status { get; set; }
        float TotalAmount { get; set; }
        int NoPayments { get; set; }
        int Period { get; set; }
        float PaymentAmount { get; set; }
        float LastPayment { get; set; }
        DateTime CreateDate { get; set; }
        DateTime DateLastChanged { get; set; }
        string LastChangedBy { get; set; }
    }
}
