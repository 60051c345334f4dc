/*
 * Declares eleven read/write properties: schedule date, int payment number, float amount, status,
 * account and reference strings, holder and customer names, and SchedRecNo.
 */
using System;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface that monitors
    /// the next day scheduled transactions
    /// </summary>
    public interface IScheduleDue
    {
        DateTime ScheduleDate { get; set; }
        int PaymentNo { get; set; }
        float PaymentAmount { get; set; }
        string Status { get; set; }
        string AcctNo { get; set; }
        string ReferenceID { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string CustFirstName { get; set; }
        string CustLastName { get; set; }
        /// <summary>
        /// SchedRecNo is an int, while IDB_EP_SCHEDULE.SCHEDRECNO is a string.
        /// </summary>
        int SchedRecNo { get; set; }
    }
}
