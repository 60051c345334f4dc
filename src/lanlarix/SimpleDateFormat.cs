/*
 * Both constructors ignore their arguments; the type keeps no state and formats nothing.
 */
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix
{
    [ComVisible(false)]
    public class SimpleDateFormat
    {
        public SimpleDateFormat()
        { }
        public SimpleDateFormat(string dateFmt)
        { }
    }
}
