/*
 * Writes timestamped, level-filtered log lines to one file whose directory, name, level and
 * retention come from settings read through a dbAccess at construction. The debug, message and
 * error methods all pass their text to logEvent. A call to debug with a level stores that level in
 * debugLevelReq, and that stored value sets the indentation of every later entry until it is
 * changed. logEvent opens the file lazily in append mode, writes each entry as UTF-8 and flushes
 * it, and renames the file aside once a running character count reaches its limit. purgelog closes
 * the stream, then rewrites the file keeping only dated lines newer than the retention window.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ValviVex.lanlarix;

/* description: simple logging class. this class acts more like 
 *              a C function logging system. there is no "logfile"
 *              per se. there is only logfile path that can be 
 *              passed in to store log messages along with a debug 
 *              level bitmask. */

namespace ValviVex.tlog
{
    [ComVisible(false)]
    public class TLog
    {
        /// <summary>
        /// There is no range check here; 0 suppresses every entry in logEvent, and debug(msg,
        /// level) drops requests above this value.
        /// </summary>
        public virtual int DebugLevel
        {
            set
            {
                debugLevel = value;
            }
            get { return debugLevel; }
        }

        // properties and accessors
        public virtual string LogFilePath
        {
            set
            {
                this.logFilePath = value;
                // Closing the old stream and clearing logFile makes the next logEvent open the new
                // path instead of writing to the old file.
                if (logFileOut != null)
                    logFileOut.Close();
                logFile = null;
            }

        }
        public virtual bool LogAppend
        {
            set
            {
                this.logAppend = value;
            }
        }
        public virtual bool AutoFlush
        {
            set
            {
                this.autoFlush = value;
            }
        }
        public virtual int LogSizeMax
        {
            set
            {
                this.logSizeMax = value;
            }
        }
        //
        public virtual string CurrDateTime
        {
            get
            {
                // Subtracting and re-adding the same tick offset leaves the time unchanged, except
                // that the integer division drops everything below a whole millisecond.
                DateTime currDateTime = new DateTime(((DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond) * TimeSpan.TicksPerMillisecond + 621355968000000000L);
                return currDateTime.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        public virtual string CurrDateTimeLFN
        {
            get
            {
                DateTime currDateTime = new DateTime(((DateTime.Now.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond) * TimeSpan.TicksPerMillisecond + 621355968000000000L);
                // Underscores replace slashes, spaces and colons so the result can form part of a
                // file name; unlike CurrDateTime, this uses the current culture.
                return currDateTime.ToString("MM_dd_yyyy_HH_mm_ss_fff");

            }
        }
        public virtual FileStream LogFileStream
        {
            get { return logFileOut; }
        }

        // member variables ///////
        public const string LF = "\n";
        public const string CR = "\r";

        private string logFilePath = "";
        private int nlogdays = 7;
        private FileInfo logFile = null;
        private FileStream logFileOut = null;
        private int debugLevel = 4;                 //set default debug LVL
        private int debugLevelReq = 4;
        private bool skiplog = false;               // to skip log for speed, if Debugging = 0
        private bool logAppend = false;
        private bool showDT = true;                 //show date-time on each Log line or not
        private bool autoFlush = true;
        /// <summary>
        /// Rotation in logEvent triggers at ten times this value, counted in characters rather than
        /// bytes: 10 × 26,214,400 = 262,144,000.
        /// </summary>
        private int logSizeMax = 25*1024 * 1024;    // 25MiB for log file size (utf8)          
        /// <summary>
        /// Counts characters written since this object was built or the file was last rotated; it
        /// starts at 0 and is never read from the file's actual size.
        /// </summary>
        private int logSizeCurr = 0;

        /// <summary>
        /// Static, so every TLog instance shares the newline chosen by the most recent init call.
        /// </summary>
        private static string sNL;

        ////////
        private ValviVex.lanlarix.SimpleDateFormat sdFormat;
        private ValviVex.lanlarix.SimpleDateFormat sdFormatLFN;


        ///////////////////  methods /////////////////////
        /// 
        public TLog()
        {
            // Settings come from a dbAccess built on a fresh Schema; the other constructor lets
            // the caller supply one.
            ValviVex.dbscheme.Schema dbSchema = new ValviVex.dbscheme.Schema();
            ValviVex.dbAccess db = new dbAccess(dbSchema);

            init(db);
            dbSchema = null;
        }

        public TLog(dbAccess db)
        {
            init(db);
        }

        public void init(dbAccess db)
        {
            ValviVex.lanlarix.Configuration cfg = new ValviVex.lanlarix.Configuration(".", null);
            int defDebugLevel = 4; /* all verbose */

            string logdir = db.getSettingValue("DEBUG_LOGDIR");
            // Blank or ROOT, in any case and with surrounding spaces ignored, means the working
            // directory.
            if (logdir.Trim().ToUpper().Equals("ROOT") || (logdir.Trim().Equals("")))
                logdir = ".";
            string logFile = db.getSettingValue("DEBUG_LOGFILE");
            if (logFile.Equals(""))
                logFile = "valvivex.log";
            string logFileDays = db.getSettingValue("DEBUG_LOGDAYS");
            if (logFileDays.Equals(""))
                nlogdays = 7;
            else
                try
                {
                    // A non-numeric day count falls back to 7 instead of failing.
                    nlogdays = System.Convert.ToInt32(logFileDays);
                }
                catch (Exception)
                {
                    nlogdays = 7;
                }

            // Unlike the day count, DEBUG_LEVEL is parsed without a catch, so a non-numeric value
            // throws out of init.
            string logLevel = db.getSettingValue("DEBUG_LEVEL");
            if (logLevel.Equals(""))
                defDebugLevel = 4;
            else
                defDebugLevel = Int32.Parse(logLevel);

            if (showDT)
            {
                sdFormat = new SimpleDateFormat("MM/dd/yyyy kk:mm:ss");
            }


            debugLevel = defDebugLevel;
            // Level 0 also sets skiplog, which lets logEvent return before doing any formatting.
            if (defDebugLevel == 0)
                skiplog = true;
            else
                skiplog = false;

            sdFormatLFN = new SimpleDateFormat("MM_dd_yyyy_kk_mm");

            // The parts are joined with a backslash, so with the defaults the path is
            // .\valvivex.log.
            logFilePath = logdir + @"\" + logFile;
            String NL = System.Environment.NewLine;
            if (NL == null || NL.Length == 0)
                NL = "\r\n";
            sNL = NL;

        }

        public virtual void logEvent(String logEntry)
        {
            if (debugLevel == 0 || skiplog)
                return;

            if (showDT)
            {
                logEntry = CurrDateTime + ": " + logEntry;
            }
            string s = "";
            // debugLevelReq keeps the level of the last accepted debug(msg, level) call; levels 2,
            // 3 and 4 indent by one, two and three spaces, and any other level by none.
            switch (debugLevelReq)
            {
                case 2: s = " "; break;
                case 3: s = "  "; break;
                case 4: s = "   "; break;
            }

            logEntry = s + logEntry;
            logEntry += sNL; /* new lines */


            // Counts the characters of the finished entry, including the date, indent and newline.
            logSizeCurr += logEntry.Length;

            // The file is closed, renamed to its path plus a time suffix, and logFile is cleared
            // so the block below opens a fresh file at the original path.
            if (logSizeCurr >= (10 * logSizeMax))
            {
                logFileOut.Close();
                FileInfo f1 = new FileInfo(this.logFilePath + "." + CurrDateTimeLFN);
                logFile.MoveTo(f1.FullName);
                logFile = null;
                logSizeCurr = 0;
            }

            // Opens lazily on the first write and after close, rotation or a path change; if
            // opening fails, the message goes to stderr and this entry is lost.
            if (logFile == null || logFileOut == null)
            {
                try
                {
                    logFile = new FileInfo(this.logFilePath);
                    // Append mode keeps earlier content, and ReadWrite sharing lets other
                    // processes open the file while this stream holds it.
                    logFileOut = new FileStream(this.logFilePath,
                        FileMode.Append,
                        FileAccess.Write,
                        FileShare.ReadWrite);
                }
                catch (IOException ioe)
                {
                    System.Console.Error.WriteLine("Error: opening log file: " + ioe);
                    return;
                }
                catch (UnauthorizedAccessException uae)
                {
                    System.Console.Error.WriteLine("Error: opening log file: " + uae);
                    return;
                }
            }
            try
            {
                // The entry is encoded as UTF-8 before writing.
                Byte[] f1 = System.Text.Encoding.UTF8.GetBytes(logEntry);
                logFileOut.Write(f1, 0, f1.Length);
                // Flushing after each entry keeps the file current if the process stops.
                logFileOut.Flush();
            }
            catch (IOException ioe)
            {
                System.Console.Error.WriteLine("Error: writing to log file: " + ioe);
            }
        }

        public virtual void show()
        { }

        public virtual void debug(String msg)
        {
            logEvent(msg);
        }

        public virtual void debug(String msg, int debugLevelReq)
        {

            // Requests above the configured level are dropped without changing debugLevelReq.
            if (debugLevelReq > debugLevel)
            {
                return;
            }
            this.debugLevelReq = debugLevelReq;
            logEvent(msg);

        }

        public virtual void purgelog()
        {
            string buf;
            int first, second, third;
            int m = 0, d = 0, y = 0;
            DateTime lfd;
            DateTime currtdt = DateTime.Today;

            if (!File.Exists(logFilePath))
                return;

            // The cutoff is midnight nlogdays+1 days ago. With 7 days and today the 10th, the
            // cutoff is the 2nd, and since only later dates pass, lines dated the 3rd onward stay.
            currtdt = currtdt.AddDays((-this.nlogdays - 1));

            // The stream is closed first so the file can be read and later deleted; logEvent
            // reopens it for the next entry.
            close();
            StreamReader rb = new StreamReader(this.logFilePath);
            StreamWriter wb = new StreamWriter(this.logFilePath + ".tmp", true);
            while (!rb.EndOfStream)
            {
                buf = rb.ReadLine();
                // Each line is parsed as month/day/four-digit year from its start; leading indent
                // spaces are accepted by Convert.ToInt32.
                first = buf.IndexOf("/");
                if (first > 0)
                {
                    try
                    {
                        m = System.Convert.ToInt32(buf.Substring(0, first));
                    }
                    catch
                    {
                        m = 0;
                    }

                    second = buf.IndexOf("/", first + 1);
                    if (second > 0)
                    {
                        try
                        {
                            d = System.Convert.ToInt32(buf.Substring(first + 1, second - first - 1));
                            y = System.Convert.ToInt32(buf.Substring(second + 1, 4));
                        }
                        catch
                        {
                            d = 0;
                            y = 0;
                        }
                    }

                    // A line is copied only if it reaches this test with a nonzero month, day and
                    // year, so lines with no slash after their first character are dropped.
                    if (m != 0 && d != 0 && y != 0)
                    {
                        lfd = new DateTime(y, m, d);
                        if (lfd.CompareTo(currtdt) > 0)
                            wb.WriteLine(buf);
                    }
                }
            }
            wb.Close(); rb.Close();
            File.Delete(this.logFilePath);
            // The kept lines replace the log: the original is deleted, the temporary file is
            // copied into its place, and the temporary file is then removed.
            File.Copy(this.logFilePath + ".tmp", this.logFilePath);
            File.Delete(this.logFilePath + ".tmp");
        }

        public virtual void message(String msg)
        {
            logEvent(msg);

        }

        public virtual void error(String msg)
        {
            logEvent(msg);
        }


        public virtual void error(Exception ex)
        {
            logEvent(ex.ToString());
        }

        public virtual void done()
        {
            logEvent("*******************************************");
        }

        public void close()
        {
            // Clearing logFile is enough for logEvent to reopen the file on the next entry;
            // calling this when nothing is open does nothing.
            if (logFile != null && logFileOut != null)
            {
                logFileOut.Close();
                logFile = null;
            }
        }

    }

}
