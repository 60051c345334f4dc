/*
 * Declares eight read/write properties: float min and max amounts, an int day count, start and end
 * dates, and service, email and phone strings. IOneTime declares the same eight members with the
 * same types.
 */
using System;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for GardaTro Annual Payment
    /// Consent
    /// </summary>
    public interface IAnnual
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
