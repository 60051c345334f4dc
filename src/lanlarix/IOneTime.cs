/*
 * Declares eight read/write properties matching IAnnual member for member: float min and max
 * amounts, int Days, start and end dates, and service, email and phone strings.
 */
using System;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for GardaTro One Time
    /// Payment
    /// </summary>
    public interface IOneTime
    {
        float MinAmount { get; set; }
        float MaxAmount { get; set; }
        int Days { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        string ServiceDesc { get; set; }
        string Email { get; set; }
        string Phone { get; set; }
    }
}
