using System.Globalization;
using System.Threading;

// The tests share one database and the stand-ins' state, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVex.Tests
{
    /// <summary>
    /// The host machine's regional setting, as the example host sets it: ISO dates, 24-hour
    /// times, en-US numbers. The database and stand-ins come from prepare.sh (test.sh).
    /// </summary>
    public static class Setup
    {
        public static void Culture()
        {
            CultureInfo ci = (CultureInfo)CultureInfo.GetCultureInfo("en-US").Clone();
            ci.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            ci.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            CultureInfo.DefaultThreadCurrentCulture = ci;
            Thread.CurrentThread.CurrentCulture = ci;
        }
    }
}
