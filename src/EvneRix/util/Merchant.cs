/*
 * Wraps the base Configuration, hidden from COM, with constructors that forward a settings file,
 * and optionally a directory, plus null.
 */
using System.Configuration;
using ValviVex.lanlarix;
using System.Runtime.InteropServices;


namespace ValviVex.evnerix.util
{
    [ComVisible(false)]
    public class Merchant : ValviVex.lanlarix.Configuration
    {
      
      
        public Merchant(string settingsFile) 
            : base(settingsFile, null) { }
       
        public Merchant(string fDir, string settingsFile) 
            :base (fDir, settingsFile, null) { }
    }
}
