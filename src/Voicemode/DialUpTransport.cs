using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

using ValviVex.tlog;
using Modem = ValviVex.EvneRix.util.ControlChar;

namespace ValviVex.Voicemode
{
    /// <summary>
    /// Drives a dial-up session with the host: claims a modem, dials the host's numbers in turn and
    /// exchanges control-character framed packets. The receive buffers are shared by the
    /// DataReceived handler and the reading methods.
    /// </summary>
    class DialUpTransport
    {
        #region CONTANTS
        public static string Description = "Dialup";
        #endregion CONSTANTS

        #region FIELDS
        protected Host host;
        private SerialPort port = null;
        private Modems modem = null;
        /// <summary>
        /// Holds either a single control character or a full STX...ETX packet followed by its LRC
        /// character.
        /// </summary>
        protected string strResponse = ""; // The last good response received from the host, accessible only from the transport and derivatives; else use lastResponse.
        /// <summary>
        /// Appended to from the DataReceived event thread and from the reading methods; consumed
        /// characters are removed from its front.
        /// </summary>
        protected string strResponseBuffIn = ""; // Data received
        protected string strResponseBuffOut = ""; // Part of data that has been processed
        private object syncPinChanged = new object();
        private object syncDataReceived = new object();
        private int dialAttempt;
        private int indexPhoneNumber;
        private TLog tlog = null;
        #endregion FIELDS

        #region PROPERTIES
        public string Type
        {
            get { return Description; }
        }
        #endregion PROPERTIES

        #region METHODS
        // Represents the constructor for most derivatives
        public DialUpTransport(TLog smtlog)
        {
            tlog = smtlog;
        }

        // Currently used by derivatives that do not require the client to specify dataset in constructor
        public DialUpTransport(ref Host hostin, TLog smtlog)
        {
            tlog = smtlog;
            host = hostin;
            dialAttempt = 1;
            indexPhoneNumber = 0;
        }

        public void logMessage(string strFROM, string strTO, string strFormatDesc, string strMessage)
        {
            tlog.debug("(" + strFROM + "->" + strTO + " via " + DialUpTransport.Description + ") " + strFormatDesc + ": " + strMessage, tlog.DebugLevel );
        }

        #region serial port event handlers
        /// <summary>
        /// Handles an event that describes a particular type of pin changed event.
        /// </summary>
        private void port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            switch (e.EventType)
            {
                case (SerialPinChange.CDChanged):
                    lock (syncPinChanged)
                    {
                        // Wakes any thread waiting on syncPinChanged when carrier detect changes.
                        Monitor.PulseAll(syncPinChanged);
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles event generated whenever data is detected on the port.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Received byte will be added to the string buffer
            lock (syncDataReceived) strResponseBuffIn += port.ReadExisting();

            // Will restart processing of SerialPort.ReadTo() when more input is availbale
            lock (syncDataReceived)
            {
                // Wakes a receiveToControlChar or receiveChars call blocked in Monitor.Wait so it
                // can rescan the buffer.
                Monitor.PulseAll(syncDataReceived);
            }

            // Waits for any pin change handling in progress
            lock (syncPinChanged)
            {
            }
        }

        /// <summary>
        /// Handles event generated whenever an error is detected on the serial port.
        /// </summary>
        private void port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            tlog.debug("Serial port error received: " + e.EventType.ToString(), tlog.DebugLevel);
        }
        #endregion serial port event handlers

        /// <summary>
        /// Sends a command to the modem and waits for a response.
        /// </summary>
        private void sendModemCommand(string description, string command, int iTimeout)
        {
            port.WriteLine(command);
            tlog.debug(description + ": sent modem command(" + command + ")", tlog.DebugLevel);

            string receivedString;
            string[] arrayControlChars;
            try
            {
                arrayControlChars = new string[1];
                arrayControlChars[0] = "\n";
                // The first line read is the echo of the command; on failure a reset is written
                // and reading continues.
                receiveToControlChar(arrayControlChars, iTimeout);
            }
            // Modem commands will fail with unrecognized command
            catch
            {
                port.WriteLine(modem.COMMAND.Reset);
            }

            // Read response
            arrayControlChars = new string[1];
            arrayControlChars[0] = "\n";
            // The second line read is the modem's result text, such as OK or BUSY.
            receiveToControlChar(arrayControlChars, iTimeout);
            receivedString = strResponseBuffOut.Trim(new Char[] { Convert.ToChar("\n"), Convert.ToChar("\r") });

            tlog.debug("-> response(" + receivedString + ")", tlog.DebugLevel);
            if (receivedString == "BUSY" || receivedString == "NO DIAL TONE" || receivedString == "NO CARRIER")
                tlog.debug("I KNOW THIS ONE!!!", tlog.DebugLevel);
        }

        /// <summary>
        /// Prepares to connect using another phone number if available.
        /// </summary>
        private void invalidatePhoneNumber()
        {
            dialAttempt++;
            indexPhoneNumber++;
            // Wraps to the first number after the last, e.g. with 3 numbers the index goes 0, 1,
            // 2, 0.
            if (indexPhoneNumber + 1 > host.PhoneNumber.Count())
                indexPhoneNumber = 0;
        }

        /// <summary>
        /// Discovers available modem interfaces and attempts to initialize one.
        /// </summary>
        public void Initialize(ref dbAccess db)
        {
            bool initialized = false;
            // Loops until a modem opens and accepts its init command; a failing modem is penalized
            // and another is requested on the next pass. A missing modem throws
            // TransportException, which leaves the loop.
            while (!initialized)
            {
                ModemManager mm;

                try
                {
                    tlog.debug("Searching for available modem...", tlog.DebugLevel);
                    mm = new ModemManager(ref db);
                    modem = mm.getAvailableModem(host.BaudRate.Get(0));

                    if (modem != null)
                    {
                        tlog.debug("Aquired modem on " + modem.Port + " (" + modem.Name + ")", tlog.DebugLevel);

                        try
                        {
                            port = new SerialPort(modem.Port, modem.Baud, host.Parity, host.DataBits, host.StopBits);
                            port.Handshake = Handshake.RequestToSend;
                            port.RtsEnable = true;
                            port.DtrEnable = true;
                            port.PinChanged += new SerialPinChangedEventHandler(port_PinChanged);
                            port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
                            port.ErrorReceived += new SerialErrorReceivedEventHandler(port_ErrorReceived);
                            port.Open();
                            // NewLine is set from the modem's command set so WriteLine ends
                            // commands the way that modem expects.
                            port.NewLine = modem.COMMAND.NewLine;
                            port.ReadTimeout = host.DataTimeout;
                            port.WriteTimeout = host.DataTimeout;
                            sendModemCommand("Initializing modem", modem.COMMAND.Initialize, host.DataTimeout);
                            initialized = true;
                        }
                        catch (TimeoutException ex)
                        {
                            throw new ModemException(ex.Message);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            throw new ModemException(ex.Message);
                        }
                        catch (System.IO.IOException ex)
                        {
                            throw new ModemException(ex.Message);
                        }
                    }
                    else
                    {
                        throw new TransportException("No available modems found.");
                    }
                }
                catch (ModemException ex)
                {
                    tlog.debug("Modem access exception: " + ex.Message, tlog.DebugLevel);
                    modem.Penalized = true;
                    tlog.debug("Penalizing modem on " + modem.Port + " (" + modem.Name + ")", tlog.DebugLevel);
                    if (port.IsOpen) port.Close();
                }
            }
        }

        /// <summary>
        /// Releases the modem once the port is closed.
        /// </summary>
        public void Terminate()
        {
            // Only releases the modem once the port has been closed; an open port keeps the modem
            // claimed.
            if (!port.IsOpen)
            {
                if (modem != null)
                {
                    tlog.debug("Releasing modem on " + modem.Port + " (" + modem.Name + ")", tlog.DebugLevel);
                    ModemManager mm = new ModemManager(tlog);
                    mm.releaseModem(modem);
                    modem = null;
                }
            }
        }

        #region modem transaction methods
        /// <summary>
        /// Resets the modem, hangs up and dials the host.
        /// </summary>
        protected void InitializeTransaction()
        {
            try
            {
                sendModemCommand("Resetting modem", modem.COMMAND.Reset, host.DataTimeout);
                sendModemCommand("Hanging up modem", modem.COMMAND.HangUp, host.DataTimeout);
            }
            catch (TimeoutException ex)
            {
                throw new ModemException(ex.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new ModemException(e.Message);
            }
            catch (System.IO.IOException ex)
            {
                throw new ModemException(ex.Message);
            }

            try
            {
                // Dialing uses CarrierTimeout for the modem's result line, which can take longer
                // than ordinary data.
                sendModemCommand("Dialing host", modem.COMMAND.Dial + host.PhoneNumber.Get(indexPhoneNumber), host.CarrierTimeout);
                string[] charsControl = new string[1];
                charsControl[0] = "\u0005";
                // The host announces itself with ENQ (05H) after the connection; a timeout waiting
                // for it becomes a TransportException so the next number is tried.
                if (receiveToControlChar(charsControl, host.DataTimeout) == "\u0005")
                    return;
            }
            catch (TimeoutException)
            {
                throw new TransportException("Modem connection timed out.");
            }
            catch (SystemException ex)
            {
                throw new TransportException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the request to the host, trying the available phone numbers until it succeeds or the dial attempts run out.
        /// </summary>
        public void ProcessTransaction(string msgreq, ref string msgresp)
        {
            bool success = false; // Must proove that somewhere has succeded dialing so far

            // Attempt a transaction with the current phone number in the collection.  On failure, continue transaction with next phone number.
            while (!success && modem != null && setValidPhoneNumber())
            {
                ModemManager mm;

                try
                {
                    InitializeTransaction();
                    sendRequest(msgreq, ref msgresp);
                    success = true;
                }
                catch (TransportException)
                {
                    invalidatePhoneNumber(); // Prepare to connect using another phone number
                    // Clears any partial response so the caller never gets output from a failed
                    // attempt.
                    msgresp = null;
                }
                catch (ModemException ex)
                {
                    tlog.debug("Modem access exception: " + ex.Message, tlog.DebugLevel);
                    modem.Penalized = true;
                    tlog.debug("Penalizing modem on " + modem.Port + " (" + modem.Name + ")", tlog.DebugLevel);
                    if (port.IsOpen) port.Close();
                    success = false;
                }
                finally
                {
                    // If the transaction did not complete for any reason, make sure that the modem is released from traffic and the port shut-down
                    if (!port.IsOpen)
                    {
                        if (modem != null)
                        {
                            tlog.debug("Releasing modem on " + modem.Port + " (" + modem.Name + ")", tlog.DebugLevel);
                            mm = new ModemManager(tlog);
                            mm.releaseModem(modem);
                            modem = null;
                        }
                    }
                }
            }

            if (!success)
                throw new TransportException(DialUpTransport.Description + " -> " + host.Name + " could not be contacted.");
        }

        /// <summary>
        /// Sends the request to the host and reads its response. On a NAK (15H) the request is resent, up to three attempts in all.
        /// A response packet starting with STX is acknowledged with an ACK.
        /// </summary>
        private void sendRequest(string msgreq, ref string msgresp)
        {
            // Request is sent
            try
            {
                port.WriteLine(msgreq);
                logMessage("Gateway", "Host", "UTF197", msgreq );

                int iAttempt = 1; // Initial transmit attempt
                // Sends at most 3 times: the initial send plus up to 2 resends after NAK.
                while (GetResponse() == Modem.NAK && iAttempt < 3)
                {
                    iAttempt++;
                    tlog.debug("Received NAK, resending last request (attempt #" + iAttempt + ")", tlog.DebugLevel);
                    port.WriteLine(msgreq);
                }

                if (strResponse == Modem.NAK)
                    throw new TransportException("Request rejected by host.");
                msgresp = strResponse;
                // A packet response is acknowledged; a bare ACK, NAK or EOT is not.
                if (strResponse.Substring(0, 1) == Modem.STX)
                {
                    sendControlChar(Modem.ACK);
                }

                if (strResponse != Modem.ACK)
                {
                    string[] arrayControlChars = new string[3];
                    arrayControlChars[0] = Modem.EOT;
                    arrayControlChars[1] = "\u0005";
                    arrayControlChars[2] = Modem.NAK;
                    // Waits for the host's closing control character; EOT means the host ended the
                    // call, so the port is closed.
                    string strControlChar = receiveToControlChar(arrayControlChars, host.DataTimeout); // Last chance for some cleanup
                    if (strControlChar == Modem.EOT)
                    {
                        if (port.IsOpen) port.Close();
                        tlog.debug("Modem connection closed by host.", tlog.DebugLevel);
                    }
                }
            }
            catch (TimeoutException ex)
            {
                if (port.IsOpen) port.Close();
                throw new TransportException("Modem connection timed out", ex);
            }
            catch (SystemException ex)
            {
                if (port.IsOpen) port.Close();
                tlog.debug(ex.Message, tlog.DebugLevel);
                throw new TransportException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Proceeds until a valid response is received and returns it.
        /// </summary>
        private string GetResponse()
        {
            string receivedChar = null;

            string[] chars = new string[4];
            chars[0] = Modem.STX;
            chars[1] = Modem.ACK;
            chars[2] = Modem.NAK;
            chars[3] = Modem.EOT;
            receivedChar = receiveToControlChar(chars, host.DataTimeout);

            if (receivedChar == Modem.STX)
            {
                // The packet is rebuilt as STX + body through ETX + one LRC character.
                strResponse = Modem.STX;
                chars = new string[1];
                chars[0] = Modem.ETX;
                receiveToControlChar(chars, host.DataTimeout);
                strResponse += strResponseBuffOut;
                strResponse += receiveChars(1); // Grab LRC
            }
            else
            {
                strResponse = receivedChar;
            }

            return strResponse;
        }

        /// <summary>
        /// Sends a control character to the host.
        /// </summary>
        private void sendControlChar(string strControlChar)
        {
            port.Write(strControlChar);
        }

        /// <summary>
        /// Receives the given number of characters from the specified modem and sets the response buffers.
        /// </summary>
        private string receiveChars(int iCharCnt)
        {
            //Kluge
            tlog.debug("XXX receiveChars() entered with strResponseBuffOut = " + strResponseBuffOut, tlog.DebugLevel);

            bool zeroTimeout = true;
            bool timeoutExpired = false;
            while (true)
            {
                lock (syncDataReceived)
                {
                    // The first pass reads without waiting so data already buffered is used; later
                    // passes wait up to ReadTimeout for more input.
                    if (zeroTimeout || Monitor.Wait(syncDataReceived, port.ReadTimeout))
                    {
                        strResponseBuffIn += port.ReadExisting();
                        if (strResponseBuffIn.Length >= iCharCnt)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (!zeroTimeout)
                        {
                            timeoutExpired = true;

                            //Kluge
                            tlog.debug("XXX receiveChars() timed out", tlog.DebugLevel);

                        }
                    }
                }

                zeroTimeout = false;

                if (timeoutExpired)
                {
                    throw new TimeoutException("Modem connection timed out.");
                }
            }

            // Exactly iCharCnt characters are consumed; anything beyond stays in strResponseBuffIn
            // for the next read.
            strResponseBuffOut = strResponseBuffIn.Substring(0, iCharCnt);
            strResponseBuffIn = strResponseBuffIn.Remove(0, iCharCnt);

            return strResponseBuffOut;
        }

        /// <summary>
        /// Receives a string of characters until a specified control character is encountered or a time-out is exceeded.
        /// </summary>
        private string receiveToControlChar(string[] arrayControlChars, int iTimeOut)
        {
            bool first = true;
            bool timeoutExpired = false;
            string controlChar = null; // Set to the actual control character that terminated the read sequence.
            while (controlChar == null)
            {
                lock (syncDataReceived)
                {
                    // The first pass checks the buffer without waiting; after that each wait lasts
                    // up to iTimeOut milliseconds since the last data, not in total.
                    if (first || Monitor.Wait(syncDataReceived, iTimeOut))
                    {
                        strResponseBuffIn += port.ReadExisting();
                        // Control characters are checked in array order, so an earlier entry wins
                        // even if a later one appears first in the buffer.
                        for (int i = 0; i < arrayControlChars.Length; i++)
                        {
                            if (strResponseBuffIn.Contains(arrayControlChars[i]))
                            {
                                controlChar = arrayControlChars[i];
                                // The returned slice includes the control character itself, e.g.
                                // "OK\r\n" read to "\n" gives "OK\r\n".
                                strResponseBuffOut = strResponseBuffIn.Substring(0, strResponseBuffIn.IndexOf(arrayControlChars[i]) + 1);
                                strResponseBuffIn = strResponseBuffIn.Remove(0, strResponseBuffIn.IndexOf(arrayControlChars[i]) + 1);
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (!first)
                        {
                            timeoutExpired = true;
                        }
                    }
                }

                first = false;

                if (timeoutExpired)
                {
                    tlog.debug("XXX strResponseBuffIn = " + strResponseBuffIn, tlog.DebugLevel);
                    tlog.debug("XXX strResponseBuffOut = " + strResponseBuffOut, tlog.DebugLevel);
                    tlog.debug("XXX readExisting() = " + port.ReadExisting(), tlog.DebugLevel);
                    throw new TimeoutException("Modem connection timed out.");
                }
            }
            return controlChar;
        }

        /// <summary>
        /// Calculates LRC byte for the supplied packet contents between STX and ETX.
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        protected static string calculateLRC(string strContent)
        {
            int lrc;
            try
            {
                int current;
                // XORs character codes between STX and ETX; e.g. for content 'A'(41H) 'B'(42H) the
                // XOR is 03H. Missing markers or a short string throw, surfaced as
                // TransportException.
                int indexStart = strContent.IndexOf(Modem.STX);
                int indexEnd = strContent.IndexOf(Modem.ETX);
                lrc = strContent[indexStart + 1];
                for (int i = indexStart + 1; i < indexEnd; i++)
                {
                    current = strContent[i + 1];
                    lrc ^= current;
                }
            }
            catch (Exception)
            {
                throw new TransportException("LRC validation failed unexpectedly. Attempting to recover...");
            }
            return ((char)lrc).ToString();
        }

        /// <summary>
        /// Determines the next valid phone number to use for connection. If no more numbers exist or the dial attempt has exceeded the amount in Host.
        /// Returns true if a new number is available, otherwise false.
        /// </summary>
        private bool setValidPhoneNumber()
        {
            // Returns false once dialAttempt exceeds host.DialAttempts, e.g. with 3 allowed,
            // attempts 1 to 3 are made.
            if (dialAttempt <= host.DialAttempts)
            {
                tlog.debug("Dial attempt " + dialAttempt + "; attempting to connect using phone number " + (indexPhoneNumber + 1) + " (" + host.PhoneNumber.Get(indexPhoneNumber) + ")", tlog.DebugLevel);
                return true;
            }
            else
            {
                tlog.debug("Maximum number of dial attempts exceeded.", tlog.DebugLevel);
                return false;
            }
        }
        #endregion modem transaction methods
        #endregion METHODS
    }
}
