/*
 * Declares a readable and writable scheduled payment entry for a consent and merchant record, with
 * payment number, scheduled and payment dates, amount, status and change-tracking fields.
 */
using System;
namespace ValviVex
{
    public interface IEP_Schedule
    {
        int SchedRecNo { get; set; }
        int SchedID { get; set; }
        int ConsentID { get; set; }
        int MerchRec { get; set; }
        int PaymentNo { get; set; }
        DateTime ScheduleDate { get; set; }
        DateTime PaymentDate { get; set; }
        float Amount { get; set; }
        string Status { get; set; }
        DateTime CreateDate { get; set; }
        DateTime DateLastChanged { get; set; }
        string LastChangedBy { get; set; }
    }
}
