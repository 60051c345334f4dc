/*
 * Builds one Host from a Settings object and keeps hosts in a Hashtable keyed by name. The table
 * is static, so every HostManager instance reads and writes the same one. loadHosts copies the
 * port, enable flags, dial-up timing, serial framing, baud rates, phone numbers and remote hosts
 * from Settings into the Host, then registers it through addHost. getHost later looks hosts up by
 * that name. Debug lines are written only when a TLog was supplied, and only the TLog constructor
 * supplies one.
 */
using System;
using System.Collections;
using ValviVex.tlog;
using System.IO.Ports;

namespace ValviVex
{
    public class HostManager
    {
        private static Object syncRoot = new Object();
        /// <summary>
        /// Static, so hosts loaded through one instance are visible to getHost on every other
        /// instance; keys are host names and values are Host objects.
        /// </summary>
        private static Hashtable hostHashtable = new Hashtable();
        
        /// <summary>
        /// Stays null when the Settings constructor is used, because that constructor runs
        /// loadHosts without setting it; each log call below checks for null first.
        /// </summary>
        private TLog tlog = null;

        public HostManager(TLog smtlog)
        {
            this.tlog = smtlog;

        }
        
        /// <summary>
        /// Loads hosts at once, and since tlog is still null at this point, this load writes no
        /// debug lines.
        /// </summary>
        public HostManager(Settings st)
        {
            loadHosts(st);
        }
        
        public void loadHosts(Settings st)
		{
			
			String tName;
            int tPort;
            Boolean tDialupEnabled;
            Boolean tHTTPEnabled;
			int allAttm;
			int allData;
			int allCarr;
			
			Boolean primaryHTTP = false;
			Boolean primaryDialUP = false;
							
			Int32 dataBits;			
			String portParity;
			String portStopBits;
			Parity prtPar = Parity.None;
			StopBits prtStopB = StopBits.None;
			
			Host hydralinkHost;

			if (tlog != null) tlog.debug("Loading hosts.", tlog.DebugLevel);

            tName = "Paymentech";
            tPort = Convert.ToInt32(st.HOST_PORT);
            tDialupEnabled = st.DIALUP_ENABLED;
            tHTTPEnabled = st.HTTP_ENABLED;
            
            // HTTP becomes primary when it is both preferred and enabled, or whenever dial-up is
            // disabled. Example: HTTP_PRIMARY true with HTTP_ENABLED false and dial-up enabled
            // gives false, so dial-up is primary; dial-up disabled gives true even if HTTP is
            // disabled too.
            if ((st.HTTP_PRIMARY == true && tHTTPEnabled == true) || !tDialupEnabled)
                    primaryHTTP = true;
            
            primaryDialUP = !primaryHTTP;
            
            allAttm = st.DIALUP_SETTINGS.DIAL_ATTEMPTS;                        
            allData = st.DIALUP_SETTINGS.DATA_TIMEOUT;            
            allCarr = st.DIALUP_SETTINGS.CARRIER_TIMEOUT;            
            dataBits = st.DIALUP_SETTINGS.DATABITS;
            // Lowercased so the match below ignores case; PARITY must not be null, or ToLower
            // throws.
            portParity = st.DIALUP_SETTINGS.PARITY.ToLower();
            portStopBits = Convert.ToString(st.DIALUP_SETTINGS.STOPBITS);

            // A parity string that matches none of the five names keeps the default Parity.None.
            if (portParity.Equals("even"))
                prtPar = Parity.Even;
            else if (portParity.Equals("odd"))
                prtPar = Parity.Odd;
            else if (portParity.Equals("mark"))
                prtPar = Parity.Mark;
            else if (portParity.Equals("space"))
                prtPar = Parity.Space;
            else if (portParity.Equals("none"))
                prtPar = Parity.None;                                    

            // Only "0", "1" and "2" are mapped; any other text, such as "1.5", leaves
            // StopBits.None.
            if (portStopBits.Equals("0"))
                prtStopB = StopBits.None;
            else if (portStopBits.Equals("1"))
                prtStopB = StopBits.One;
            else if (portStopBits.Equals("2"))
                prtStopB = StopBits.Two;
            
            hydralinkHost = new Host(tName, tPort, tDialupEnabled, tHTTPEnabled, allAttm, allData, allCarr);
            
            hydralinkHost.setSerialConfig(prtPar, dataBits, prtStopB);

            hydralinkHost.HttpPrimary = primaryHTTP;
                                    
            // Entries are appended in settings order: first, then second, and for phone numbers a
            // third.
            hydralinkHost.BaudRate.Add(st.DIALUP_SETTINGS.BAUD_1);
            hydralinkHost.BaudRate.Add(st.DIALUP_SETTINGS.BAUD_2);
            
            hydralinkHost.PhoneNumber.Add(st.DIALUP_SETTINGS.PHONE_NUMBER_1);
            hydralinkHost.PhoneNumber.Add(st.DIALUP_SETTINGS.PHONE_NUMBER_2);
            hydralinkHost.PhoneNumber.Add(st.DIALUP_SETTINGS.PHONE_NUMBER_3);
            
            hydralinkHost.URL.Add(st.REMOTE_HOST_1);
            hydralinkHost.URL.Add(st.REMOTE_HOST_2);

                      
            // The host is always registered under the same fixed name, so a repeated load goes
            // through the duplicate check in addHost.
            addHost(hydralinkHost);
			// The count comes from the shared static table, so it includes hosts added through any
			// instance.
			if (tlog != null) tlog.debug("Loaded " + hostHashtable.Count + " hosts.", tlog.DebugLevel);
			
		}
        
        private void addHost(Host newHost)
        {
            // A repeated name is ignored when Host.Equals judges the stored host equal to the new
            // one, and rejected with RalneZoException otherwise. A reload with changed settings
            // therefore throws unless Equals treats the two hosts as equal.
            if (hostHashtable.ContainsKey(newHost.Name))
            {
                if (!hostHashtable[newHost.Name].Equals(newHost))
                {
                    throw new RalneZoException("HostManager: duplicate host added (Host: " + newHost.Name + ")");
                }
            }
            else
            {
                hostHashtable.Add(newHost.Name, newHost);
            }
        }

        public Host getHost(String hostName)
        {
            // An unknown name throws RalneZoException rather than returning null, so callers do
            // not need to check the result for null.
            if (!hostHashtable.ContainsKey(hostName))
            {
                throw new RalneZoException("HostManager: host not found (Host: " + hostName + ")");
            }

            return (Host)hostHashtable[hostName];
        }
    }
}
