/*
 * Describes a modem by name, port, baud rate, phone number and a set of command strings, and
 * tracks whether it can be used. Availability combines a manual flag with a one-minute penalty:
 * setting Penalized stamps the current time, and Available stays false until a minute has passed.
 * Equality and hashing use only the name and port. ModemCommand holds five command strings, each
 * empty by default.
 */
using System;

namespace ValviVex {
	public class Modems {
    private ModemCommand m_Command;
    private string _Name;
    private string _Port;
    private int _Baud;
    private string _BaudRate;
    private string _PhoneNumber;
    /// <summary>
    /// MinValue means no penalty; any stamp at least a minute in the past behaves the same.
    /// </summary>
    private System.DateTime _TimePenalized = DateTime.MinValue;
    private bool _Available = true;
    private bool _Connected = false;


    #region Properties

    public ModemCommand COMMAND 
    {
      get { return m_Command; }
      // A null command is replaced with an empty ModemCommand, so COMMAND is non-null after any
      // assignment through this property.
      set { 
        if (value == null)
          m_Command = new ModemCommand();
        else
          m_Command = value; 
      }
    }

    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }

    public string Port {
      get { return _Port; }
      set { _Port = value;}
    }

    /// <summary>
    /// Baud and BaudRate mirror each other when set through these properties: setting Baud to 9600
    /// stores "9600", and setting BaudRate to "9600" stores 9600; a non-numeric BaudRate throws
    /// from Convert.ToInt32 after the string is already stored.
    /// </summary>
    public int Baud {
      get { return _Baud; }
      set { 
        _Baud = value;
        _BaudRate = Convert.ToString(value);
      }
    }

    public string BaudRate {
      get { return _BaudRate; }
      set {
        _BaudRate = value; 
        _Baud = Convert.ToInt32(value);
      }
    }
    
    /// <summary>
    /// The getter also clears the stamp once the minute has elapsed, so reading it changes state;
    /// for example, penalized at 10:00:00, it reads true at 10:00:59 and false from 10:01:00 on.
    /// </summary>
    public bool Penalized 
    {
      get {
        if (DateTime.Now.Subtract(_TimePenalized).TotalMinutes < 1)
        {
          return true;
        }
        else
        {
          _TimePenalized = DateTime.MinValue;
          return false;
        }
      }
      set 
      {
        if (value)
        {
          _TimePenalized = DateTime.Now;
        }
        else
        {
          _TimePenalized = DateTime.MinValue;
        }
      }
    }		

    public bool Available {
      get { return (_Available && !Penalized); }
      set { _Available = value; }
    }

    /// <summary>
    /// The field starts false and this class exposes no setter for it.
    /// </summary>
    public bool Connected {
      get { return _Connected; }
    }

    public string PhoneNumber 
    {
      get { return _PhoneNumber; }
      set { _PhoneNumber = value; }
    }

    #endregion

    #region Constructors 

    public Modems() 
    {
      m_Command = new ModemCommand();
      _Name = "";
      _Port = "";
      _BaudRate = "";
    }

    public Modems(string modemName, string modemPort, int baudRate, ModemCommand modemCommand) 
    {
      m_Command = modemCommand;
      _Name = modemName;
      _Port = modemPort;
      _Baud = baudRate;
    }

    #endregion

    /// <summary>
    /// Two modems compare equal when the hashes of their Name and Port joined together match, so
    /// instances with the same name and port are treated as the same modem in collections.
    /// </summary>
    public override bool Equals(object obj) 
    {

      return this.GetHashCode() == obj.GetHashCode();
    }

    public override int GetHashCode() 
    {
      string toHash = _Name + _Port;
      return toHash.GetHashCode();
    }
  }
}
namespace ValviVex {

  public class ModemCommand {

    private string _NewLine;
    private string _Initialize;
    private string _Dial;
    private string _HangUp;
    private string _Reset;

    public string NewLine 
    {
      get { return _NewLine; }
      set { _NewLine = value; }
    }

    public string Initialize 
    {
      get { return _Initialize; }
      set { _Initialize = value; }
    }

    public string Dial 
    {
      get { return _Dial; }
      set { _Dial = value; }
    }

    public string HangUp 
    {
      get { return _HangUp; }
      set { _HangUp = value; }
    }

    public string Reset 
    {
      get { return _Reset; }
      set { _Reset = value; }
    }

    /// <summary>
    /// Every command string starts empty.
    /// </summary>
    public ModemCommand()
    {
      _NewLine = "";
      _Initialize = "";
      _Dial = "";
      _HangUp = "";
      _Reset = "";
    }

    public ModemCommand(string cmdNewline, string cmdInit, string cmdDial, string cmdHangup, string cmdReset) 
    {
      _NewLine = cmdNewline;
      _Initialize = cmdInit;
      _Dial = cmdDial;
      _HangUp = cmdHangup;
      _Reset = cmdReset;
    }
  }
}
