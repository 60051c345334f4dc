using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix.Forms
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ActivateGardaTro
    {
        string prg = "GardaTro.Net.exe";
        public ActivateGardaTro()
        {
        }

        public string Start()
        {
            bool stat = false;
            string rtn = "";
            Process p = new Process();
            p.StartInfo.FileName = prg;
            p.StartInfo.CreateNoWindow = false;
            try
            {
                stat = p.Start();
                // Returns "OK" when Process.Start reports a new process and "NO" otherwise; a
                // SystemException is caught and its message returned instead.
                if (stat) rtn = "OK"; else rtn = "NO";
            }
            catch (SystemException e)
            {
                rtn = e.Message;
            }
            return rtn;
        }//Start()
    } // class ActivateGardaTro
} // namespace ValviVex.lanlarix.Forms
