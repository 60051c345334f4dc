using System;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// GardaTro Payment Schedule
    /// Interface
    /// </summary>
    public interface ISchedule
    {
        DateTime PayDate { get; set; }
        float PayAmount { get; set; }
    }
}
