/*
 * Six payment operations, each taking a single string of parameters and returning a string.
 */
using System.Runtime.InteropServices;

namespace ValviVex.Plugins.FileMaker
{
    public interface Ifm_Plugin
    {
        /// <summary>
        /// MarshalAs(UnmanagedType.BStr) fixes how parms crosses COM interop: it is passed as a
        /// BSTR, and the same attribute is repeated on every method below.
        /// </summary>
        string Sale([MarshalAs(UnmanagedType.BStr)]string parms);
        string AuthOnly([MarshalAs(UnmanagedType.BStr)] string parms);
        string Refund([MarshalAs(UnmanagedType.BStr)] string parms);
        string ForcedAuth([MarshalAs(UnmanagedType.BStr)] string parms);
        string ACH_Send([MarshalAs(UnmanagedType.BStr)] string parms);
        string Settle([MarshalAs(UnmanagedType.BStr)] string parms);
    }
}
