/*
 * Keeps a process-wide pool of modems keyed by port and hands them out one at a time. loadModems
 * reads modem rows from the database and registers each through addModem, which rejects a second,
 * different modem on an already used port. getAvailableModem checks a modem out by clearing its
 * Available flag, and releaseModem sets it back and copies the caller's Penalized value. The pool
 * and its lock are static, so every ModemManager instance shares the same modems.
 */
using System;
using ValviVex.tlog;
namespace ValviVex.Voicemode
{
	
	//!
	//! Modem manager
	//!
	internal class ModemManager		
	{
		private TLog tlog = null;
		private dbAccess db = null;
		private Settings st = null;
		private HostManager hm = null;
		private static volatile ModemManager instance = null;
		private static System.Object syncRoot = new System.Object();
		/// <summary>
		/// Keyed by port string; checkout and release lock syncRoot, but addModem does not.
		/// </summary>
		private static System.Collections.Hashtable modemHashtable = new System.Collections.Hashtable();
		
		public ModemManager(TLog smlog)
		{
			tlog = smlog;
		}
		
		/// <summary>
		/// This constructor leaves tlog null, so the loading messages in loadModems are not logged.
		/// </summary>
		public ModemManager(ref dbAccess db)
		{
			loadModems(ref db);
		}
		
		public void loadModems(ref dbAccess db)
		{
			if (tlog != null)
				tlog.debug("Loading modem configuration file...", tlog.DebugLevel);
			// db.getModems fills this fixed array of ten and returns how many rows it wrote; only
			// that many entries are registered.
			Modems[] modems = new Modems[10];//INTIATED BEGINNING - IF MORE THAN 10 IT SHOULD BE MODIFIED
			int rows = db.getModems(modems);
			for (int i = 0; i < rows; i++)
			{
				addModem(modems[i].Name, 
					modems[i].Port, 
					modems[i].Baud,
					new ModemCommand(modems[i].COMMAND.NewLine, 
									modems[i].COMMAND.Initialize,
									modems[i].COMMAND.Dial,
									modems[i].COMMAND.HangUp,
									modems[i].COMMAND.Reset));
			}
			if (tlog != null)
				tlog.debug("Modem setting read: Found " + rows + "", tlog.DebugLevel);
		}
		
		
		/// <summary>
		/// Hashtable enumeration order is unspecified, so which free modem is returned is not
		/// predictable; null means none is free.
		/// </summary>
		public Modems getAvailableModem()
		{
			lock(ModemManager.syncRoot)
			{
				System.Collections.IEnumerator en = modemHashtable.Values.GetEnumerator();
				while(en.MoveNext())
				{
					Modems m = ((Modems) en.Current);
					if (m.Available)
					{
						m.Available = false;
						return m;
					}
				}
				
			}
			return null;
		}

        public Modems getAvailableModem(int baud)
        {
            lock (ModemManager.syncRoot)
            {
                System.Collections.IEnumerator en = modemHashtable.Values.GetEnumerator();
                while (en.MoveNext())
                {
                    Modems m = ((Modems)en.Current);
                    // Any free modem whose baud rate is at least the requested one qualifies, not
                    // the closest match.
                    if (m.Available && m.Baud>=baud)
                    {
                        m.Available = false;
                        return m;
                    }
                }

            }
            return null;
        }
		
		public void releaseModem(Modems usedModem)
		{
			lock(ModemManager.syncRoot)
			{
				System.Collections.IEnumerator en = modemHashtable.Values.GetEnumerator();
				while(en.MoveNext())
				{
					Modems m = ((Modems) en.Current);
					// Matching uses Equals, so a modem equal to the pooled one is released even if
					// it is a different object.
					if (m.Equals(usedModem))
					{
						m.Available = true;
                        m.Penalized = usedModem.Penalized;
					}
				}				
			}
		}
		
		//! Modem configuration
		public void addModem(string modemName, string modemPort, int baudRate, ModemCommand modemCommand)
		{
			Modems m = new Modems(modemName, modemPort, baudRate, modemCommand);
			// Re-adding an equal modem on the same port is ignored, so loading the same
			// configuration twice does not fail.
			if (modemHashtable.ContainsKey(modemPort))
			{
				if (!modemHashtable[modemPort].Equals(m))
				{
					throw new PowerPayException("ModemManager: duplicate modem port added (Port: " + m.Port + ")");
				}
			} else {
				modemHashtable.Add(m.Port, m);
			}
		}
	}
}
