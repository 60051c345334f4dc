/*
 * Drives a serial PIN pad through a card payment, one prompt and one reply at a time.
 * StartTransaction stores the account and amount and shows a debit or credit choice. Each framed
 * reply raises DataReceived, where commpt_DataReceived buffers the bytes and pulls out the key
 * pressed, or the PIN block and KSN. ContinueTransaction then moves proc_state forward and sends
 * the next prompt: PIN entry, optional cash back, amount confirmation, then authorizing. Every
 * request opens the port through Init, frames the text as STX, message, ETX and LRC, writes it and
 * acknowledges the reply. The outcome is read from isDebit, isCredit, isAccepted, isCancelled and
 * isDone.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace ValviVex.lanlarix
{
public class PinPad
{
	private String m_port;		// set PinPad communication port

	private String m_KSN;
	private String m_PinBlock;
	private Boolean m_isPinEntered;
	private Boolean m_isCashBackAllowed;
	/// <summary>
	/// The three cash-back choices offered on the pad; they stay zero unless cash back is allowed
	/// when they are set.
	/// </summary>
	private int m_CashBack_Opt_1;
	private int m_CashBack_Opt_2;
	private int m_CashBack_Opt_3;
	private int m_CashBack_Amount;
	private Boolean m_isDebit;
	private Boolean m_isCredit;
	private Boolean m_isAccepted;
	private Boolean m_isCancelled;
	private Boolean m_isDone;

	/// <summary>   
	/// Communications port   
	/// </summary>   
	SerialPort commpt = null;     
	/// <summary>
	/// Receive buffer that holds partial replies until a complete STX...ETX frame has arrived.
	/// </summary>
	private String pinmsg = "";

	public event SerialDataReceivedEventHandler DataReceived;

// -------------------------------------------------------------------------   
// Constructors   
	public PinPad()
	{
		commpt = new SerialPort();
		// This constructor sets neither the port name nor the receive handler; set port and call
		// initializePort before starting a transaction.
		port = "";
		proc_state = 0;
		m_KSN = "";
		m_PinBlock = "";
		m_isPinEntered = false;
		m_isCashBackAllowed = false;
		m_isCancelled = false;
		m_isDone = false;
	}
	public PinPad(String port)
	{
		commpt = new SerialPort();
		this.port = port;
		proc_state = 0;
		m_KSN = "";
		m_PinBlock = "";
		m_isPinEntered = false;
		m_isCashBackAllowed = false;
		m_isCancelled = false;
		m_isDone = false;
		commpt.PortName = m_port;
		commpt.Parity = Parity.Even;
		commpt.DataBits = 7;
		// SerialPort defaults apply for baud rate and stop bits; only parity and data bits are
		// changed.
		commpt.DataReceived += new SerialDataReceivedEventHandler(commpt_DataReceived);
	}
	public PinPad(String port, Boolean cashback)
	{
		commpt = new SerialPort();
		this.port = port;
		proc_state = 0;
		m_KSN = "";
		m_PinBlock = "";
		m_isPinEntered = false;
		// Cash-back permission is fixed here, before any CashBack_Opt value is set, because the
		// setters store 0 when it is false.
		m_isCashBackAllowed = cashback;
		m_isCancelled = false;
		m_isDone = false;
		commpt.PortName = m_port;
		commpt.Parity = Parity.Even;
		commpt.DataBits = 7;
		commpt.DataReceived += new SerialDataReceivedEventHandler(commpt_DataReceived);
	}
	public void initializePort() {
		commpt.PortName = m_port;
		commpt.Parity = Parity.Even;
		commpt.DataBits = 7;
		commpt.DataReceived += new SerialDataReceivedEventHandler(commpt_DataReceived);
	}

	private void commpt_DataReceived(object sender, EventArgs e)
	{
		try
		{
			// Once the transaction has finished, any further incoming data disposes the port
			// instead of being parsed.
			if(isDone)
			{
				Dispose();
				return;
			}

			String ss = commpt.ReadExisting();
    		pinmsg += ss;
			int first = 0;
			// A "31." reply carries the pressed key right after STX, '3', '1' and '.', hence the
			// offset of 4.
			first = pinmsg.IndexOf(STX + "31.");
			if(first != -1)
			{
				// Parsing waits until the terminating ETX has arrived; until then the partial text
				// stays in pinmsg for the next event.
				if(pinmsg.IndexOf(ETX, first) > 0)
				{
					pinpad_input = pinmsg.Substring(first + 4, 1);
					pinmsg = "";
					ContinueTransaction();
				}
			}
			else
			{
				// A "71" reply answers the PIN request; the character at offset 3 is its status,
				// and "0" means a PIN was entered.
				first = pinmsg.IndexOf(STX + "71");
				if(first > -1)
				{
					int second = pinmsg.IndexOf(ETX, first);
					if(second > 0)
					{
						pinpad_input = pinmsg.Substring(first + 3, 1);
						if(pinpad_input.Equals("0"))
						{
							// The PIN block is the 16 characters just before ETX, and the KSN
							// fills the gap from offset 4 up to it. With STX at 0 and ETX at 40,
							// the KSN is characters 4 to 23 and the PIN block is 24 to 39.
							PinBlock = pinmsg.Substring(second - 16, 16);
							KSN = pinmsg.Substring(first + 4, second - first - 20);
							isPinEntered = true;
							pinmsg = "";
							ContinueTransaction();
						}
						else
						{
							pinmsg = "";
							isCancelled = true;
							isDone = true;
							msgCancelled();

							commpt.Dispose();
						}
					}
				}
			}
		}
		catch (Exception)
		{
			throw;
		}
	}

	/// <summary>
	/// Write-only; null is stored as an empty name. It takes effect on the SerialPort only when a
	/// constructor or initializePort copies m_port into PortName.
	/// </summary>
	public String port
	{
		set
		{
			if(value == null) 
				m_port = "";
			else
			{
				m_port = value;
			}
		}
	}

	public String KSN
	{
		get
		{
			return (m_KSN);
		}
		set 
		{
			if(value == null)
				m_KSN = "";
			else
				m_KSN = value;
		}
	}

	public String PinBlock
	{
		get
		{
			return (m_PinBlock);
		}
		set 
		{
			if(value == null)
				m_PinBlock = "";
			else
				m_PinBlock = value;
		}
	}

	public Boolean isPinEntered
	{
		get
		{
			return (m_isPinEntered);
		}
		set
		{
			m_isPinEntered = value;
		}
	}

	public Boolean isCashBackAllowed
	{
		get
		{
			return (m_isCashBackAllowed);
		}
		set
		{
			m_isCashBackAllowed = value;
		}
	}

	public Boolean isCredit
	{
		get
		{
			return (m_isCredit);
		}
		set
		{
			m_isCredit = value;
		}
	}

	public Boolean isDebit
	{
		get
		{
			return (m_isDebit);
		}
		set
		{
			m_isDebit = value;
		}
	}

	public Boolean isAccepted
	{
		get
		{
			return (m_isAccepted);
		}
		set
		{
			m_isAccepted = value;
		}
	}

	public Boolean isCancelled
	{
		get
		{
			return (m_isCancelled);
		}
		set
		{
			m_isCancelled = value;
		}
	}

	public Boolean isDone
	{
		get
		{
			return (m_isDone);
		}
		set
		{
			m_isDone = value;
		}
	}

	public int CashBack_Opt_1
	{
		get
		{
			return (m_CashBack_Opt_1);
		}
		set
		{
			// The option is accepted only when cash back is allowed; otherwise it is forced to 0,
			// so the permission has to be set first.
			if(m_isCashBackAllowed)
				m_CashBack_Opt_1 = value;
			else
				m_CashBack_Opt_1 = 0;
		}
	}

	public int CashBack_Opt_2
	{
		get
		{
			return (m_CashBack_Opt_2);
		}
		set
		{
			if(m_isCashBackAllowed)
				m_CashBack_Opt_2 = value;
			else
				m_CashBack_Opt_2 = 0;
		}
	}

	public int CashBack_Opt_3
	{
		get
		{
			return (m_CashBack_Opt_3);
		}
		set
		{
			if(m_isCashBackAllowed)
				m_CashBack_Opt_3 = value;
			else
				m_CashBack_Opt_3 = 0;
		}
	}

	public int CashBack_Amount
	{
		get
		{
			return (m_CashBack_Amount);
		}
		set
		{
			if(m_isCashBackAllowed)
				m_CashBack_Amount = value;
			else
				m_CashBack_Amount = 0;
		}
	}

// global vars
	String acctno;
	float amount;
	const String ACK = "\x06";
	const String ETX = "\x03";
	const String EOT = "\x04";
	const String STX = "\x02";
	const String NAK = "\x15";
	const String FS  = "\x1c";
	/// <summary>
	/// Step counter for ContinueTransaction: 0 type choice, 1 PIN, 2 cash-back question, 3
	/// cash-back option, 4 amount confirmation, 5 finished.
	/// </summary>
	int proc_state;
	/// <summary>
	/// Single character taken from the last complete reply; ContinueTransaction reads it as the key
	/// the customer pressed.
	/// </summary>
	String pinpad_input;

	/// <summary>
	/// Amount is parsed as a plain number, e.g. "25.00", and a bad format throws. The first prompt
	/// is only sent while proc_state is 0, so a later call only updates the stored values.
	/// </summary>
	public void StartTransaction(String AcctNo, String Amount)
	{
		amount = float.Parse(Amount);
		acctno = AcctNo;

		if(proc_state == 0)
			{
  				// set type of transaction
  				DetermineTransType();
			}
	}

	public void ContinueTransaction()
	{
		// Each case advances proc_state before sending its prompt, so the reply that arrives
		// through DataReceived is handled by the next case.
		switch (proc_state)
		{
			case 0:
				proc_state = 1;
				// Key 1 selects debit and 3 selects credit. Credit needs no PIN, so it ends here,
				// and any other key cancels.
				if (pinpad_input.Equals("1")) // debit	
				{
					isDebit=true;
					isCredit=false;
				}
				else if (pinpad_input.Equals("3")) // credit
				{	
					isDebit=false;
					isCredit=true;
					isDone=true;     // no more action
				}
				else
				{	
					isDebit=false;
					isCredit=false;
					isCancelled=true;
					isDone=true;     // no more action
					msgCancelled();
				}

  				if(isDebit && !isDone)
    				EnterPin(acctno);  //  request encrypted pin (8 bytes)
				else commpt.Dispose();
  				break;
			case 1:
				proc_state = 2;
  				if(isDebit && isPinEntered && !isDone)
  				{
    				// Without cash back the flow skips straight to step 4 and shows the base
    				// amount formatted as currency.
    				if(isCashBackAllowed)
    				{
      					WantCashBack();   
    				}
    				else
					{
      					proc_state = 4;
      					AcceptAmount(amount.ToString("C"));
					}
  				}
  				else
				{
    				isCancelled = true;
    				msgCancelled();
  				}
  				break;
			case 2:
				proc_state = 3;
  				if(!isDone)
  				{
    				if(pinpad_input.Equals("1"))   // yes
					{
						getSelectedAmount();
					}
    				else  // no
					{
      					proc_state = 4;
      					AcceptAmount(amount.ToString("C"));
					}
  				}
  				else
				{
    				isCancelled = true;
    				msgCancelled();
  				}
  				break;
			case 3:
				proc_state = 4;
				if(!isDone)
				{
					if(pinpad_input.Equals("1"))    // option 1
					{
						// The option values are whole currency units. Example: amount 20 with
						// option 2 set to 40 shows a total of 60 formatted as currency.
						CashBack_Amount = CashBack_Opt_1;
					}
					else if(pinpad_input.Equals("2"))  // option 2
					{
						CashBack_Amount = CashBack_Opt_2;
					}
					else if(pinpad_input.Equals("3"))  // option 3
					{
						CashBack_Amount = CashBack_Opt_3;
					}
					else
					{
						CashBack_Amount = 0;
					}

					float total = amount + CashBack_Amount;

					AcceptAmount(total.ToString("C"));
				}
				else
				{
					isCancelled = true;
					msgCancelled();
				}
  				break;
			case 4:
				proc_state = 5;
  				if(!isDone)
  				{
    				// Key 1 approves and any other key cancels; isDone is set afterwards in both
    				// branches, ending the exchange.
    				if(pinpad_input.Equals("1"))   // approve
    				{
						isAccepted = true;
    					NotifyAuthorizing();
    				}
    				else                     // cancel
    				{
						isAccepted = false;
						isCancelled = true;
    					NotifyCancelled();
    				}
  				}
  				else
				{
    				isCancelled = true;
    				NotifyCancelled();
  				}
  				isDone = true;
  				break;
		}
	}

	public void NotifyAuthorizing()
	{
		msgAuthorizing();
	}

	public void NotifyApproved()
	{
		msgApproved();
	}

  	public void NotifyCancelled()
  	{
    	msgCancelled();
  	}

  	public void Clear()
  	{
    	msgClear();
  	}

/// <summary>
/// Ask PinPad to enter card pin nunber
/// </summary>
/// <param name="acct"></param>
/// <returns></returns>
	private void EnterPin(String acct)
	{
		// After the request the PIN itself comes back asynchronously as a "71" reply handled in
		// commpt_DataReceived.
		if(ValidCard(acct))
		{
  			Init();
  			msgEnterPin();

  			// make DUKPT request
  			String dreq = "70" + acct + FS + "D   ";
  			String rtn = sendDUKPTRequest(dreq);  // rtn is not used
  			Close();
		}
		else
			msgErrorMsg("Bad Account No");
	}

	private Boolean WantCashBack()
	{
		Init();
  		Boolean rtn = false;
  		String creq = "30.";
  		creq = creq + "   CASH BACK?  " + FS + "  YES       NO ";
  		String reply = sendCATRequest(creq);
  		Close();
    	return (rtn);
  	}

	public Boolean AcceptAmount(String amount)
	{
		Init();
		Boolean rtn = false;

		String creq = "30." + amount + " OK?" + FS + "APPROVE   CANCEL";
		String reply = sendCATRequest(creq);
		Close();

		return(rtn);
	}

  	private void getSelectedAmount()
	{
    	Init();
    	// Shows the three cash-back options on the second line; key 1, 2 or 3 picks one in step 3.
    	String creq = "30. SELECT AMOUNT " + FS + " $" + CashBack_Opt_1 + "  $" + 
      	CashBack_Opt_2 + "  $" + CashBack_Opt_3 + " ";
		String reply = sendCATRequest(creq);
    	Close();
  	}

	private void DetermineTransType()
	{
		Init();

		String request = "30.  SELECT TYPE?  " + FS + " DEBIT   CREDIT ";
		String reply = sendCATRequest(request);

		Close();
	}

  	private void msgClear()
	{
    	writeScreen("", "");
  	}

	private void msgCancelled()
	{
    	writeScreen("  TRANSACTION   ", "   CANCELLED!   ");
  	}

	private void msgErrorMsg(String msg)
	{
    	writeScreen(msg, "PLEASE TRY AGAIN");
  	}

	private void msgEnterPin()
	{
    	writeScreen("KEY PIN -- ENTER", "");
  	}

	private void msgCashBack()
	{
    	writeScreen("   CASH BACK?  ", "  YES       NO ");
  	}

	private void msgAcceptAmount(String amount)
	{
		// The text must be numeric or Convert.ToSingle throws before anything is written.
		float mm = Convert.ToSingle(amount);
    	writeScreen(mm.ToString("0.00") + " OK?", "APPROVE   CANCEL");
  	}

	private void msgAuthorizing()
	{
    	writeScreen(" AUTHORIZING... ", "                ");
  	}

	private void msgApproved()
	{
    	writeScreen("    APPROVED    ", "                ");
  	}

	private Boolean Init()
	{
		// Closes any open session first, so every request starts on a freshly opened port.
		Clean();
		Open();
		Boolean rtn = false;

		String request = "03.";
		String reply = sendCATRequest(request);

		// check for a valid result
		if (reply.Equals("03."))
			rtn = true;

		return rtn;
	}

	private void writeScreen(String msg1, String msg2)
	{
		Init();

		// Each line is cut to 16 characters; FS separates the two lines in the "3C." request.
		if(msg1.Length>16) msg1 = msg1.Substring(0,16);
		if(msg2.Length>16) msg2 = msg2.Substring(0, 16);
		String req = "3C." + msg1 + FS + msg2;
		String reply = sendCATRequest(req);

		Close();
	}

	private void Clean()
	{
		try
		{
			if(commpt.IsOpen)
				commpt.Close();
		}
		catch (UnauthorizedAccessException)
		{
			commpt.Close();
		}     
	}

	private Boolean Open()
  	{
		Boolean rtn = false;
		try
		{
			if(!(commpt.IsOpen))
				commpt.Open();
			if(commpt.IsOpen) rtn = true;
		}
		catch (UnauthorizedAccessException)
		{
			// An UnauthorizedAccessException, raised for example when another process holds the
			// port, makes this return false instead of throwing.
			commpt.Close();
		}
    	return(rtn);
  	}

  	/// <summary>
  	/// send request to the PinPad, no encryption
  	/// </summary>
  	/// <param name="msg">
  	/// </param>
  	/// <returns>
  	/// blank string.
  	/// </returns>
  	private String sendCATRequest(String msg)
  	{
    	String rtn = STX + msg + ETX;
    	String recv = "";  
    	String recv2 = "";
		String parsedrtn = "";
    
    	// The LRC is appended after ETX and covers everything except STX.
    	rtn = rtn + getLRC(rtn);
  
		try 
		{
			commpt.Write(rtn);
  
      		recv = commpt.ReadExisting();
  
      		if(recv.Length > 0) 
      		{
        		// A NAK reply is not acknowledged. Any other reply, or none yet, gets an ACK
        		// followed by a second read.
        		if(recv.Equals(NAK)) 
				{
        		} 
        		else 
				{
          			commpt.Write(ACK);
					recv2 = commpt.ReadExisting();
        		}  
      		} 
      		else 
      		{
        		commpt.Write(ACK);
	      		recv2 = commpt.ReadExisting();  // STX...LRC...EOT
      		}
    	} 
    	catch (System.IO.IOException e) 
    	{
			throw new System.IO.IOException("SendCatRequest", e);
    	}
    	return(parsedrtn);
  	}

  	/// <summary>
  	/// sends msg encrypted.
  	/// </summary>
  	/// <param name="msg">
  	/// </param>
  	/// <returns>
  	/// </returns>
  	private String sendDUKPTRequest(String msg) 
  	{
    	String rtn = STX + msg + ETX;
    	String recv = "";  
    	String parsedrtn = "";
    
    	rtn = rtn + getLRC(rtn);
  
    	try 
    	{
			commpt.Write(rtn);

			// The reply is only read when the device is asserting CTS; otherwise an ACK is sent
			// without reading.
			if(commpt.CtsHolding)
				recv = commpt.ReadExisting();
  
      		if(recv.Length > 0) 
      		{
        		if(recv.Equals(NAK)) 
				{
        		} 
        		else 
				{
					commpt.Write(ACK);
        		}  
      		} 
      		else 
      		{
        		commpt.Write(ACK);
      		}
    	} 
    	catch (System.IO.IOException e) 
    	{
			throw new System.IO.IOException("Failure SendDUKPTRequest2", e);
    	}
    	return(parsedrtn);
  	}

  	private void Close() 
  	{
    	try 
    	{
      		if(!(commpt.IsOpen))
			commpt.Close();
    	} 
    	catch (System.IO.IOException e) 
    	{
			throw new System.IO.IOException("Failure closing PinPad port", e);
    	}
  	}


  	/// <summary>
  	/// this picks an account out of a stream and validates it (not implemented yet).
  	/// </summary>
  	private Boolean ValidCard(String account) 
  	{
    	Boolean rtn = false;
    
    	rtn = true;          
    	return(rtn);
  	}

	private String getLRC(String msg)
	{
		int i;
		byte sum = 0;
		char rtn;
		char[] b = new char[msg.Length];
		b = msg.ToCharArray();

		// Starting at index 1 skips STX. For STX "03." ETX the XOR is 0x30^0x33^0x2E^0x03 = 0x2E,
		// so the LRC character is '.'. Characters above 255 make Convert.ToByte throw.
		for(i=1;i<msg.Length;i++)
		sum ^= Convert.ToByte(b[i]);

		rtn = Convert.ToChar(sum);

		return rtn.ToString();
	}

	private String validateCAT(String rtn)
	{
		// Replies of three characters or fewer give "", an LRC mismatch gives "BAD", and otherwise
		// the text between the first and last character is returned.
		if(rtn.Length>3)
		{
			String clrc = rtn.Substring(rtn.Length - 1,1);
			String blrc = getLRC(rtn.Substring(1, rtn.Length - 1));
			if(clrc.Equals(blrc))
				return rtn.Substring(1, rtn.Length - 2);
			else
				return "BAD";
		}
		else
			return "";
	}

  	private String validateDUKPT(String rtn) 
  	{
		if(rtn.Length > 3)
		{
			String clrc = rtn.Substring(rtn.Length - 1, 1);
			String blrc = getLRC(rtn.Substring(1, rtn.Length - 1));
			if(clrc.Equals(blrc))
				return rtn.Substring(1, rtn.Length - 2);
			else
				return "BAD";
		}
		else
			return "";
  	}

	private void logMessage(String msg)
	{
		System.IO.StreamWriter w = System.IO.File.AppendText("C:\\pinpad.log");
		// Appends without a newline, so consecutive messages run together on one line.
		w.Write(" pinpad: " + msg);
  		w.Close();
	}
  
	public void Dispose() 
	{
		try 
		{
			if(!(commpt.IsOpen))
				commpt.Close();
      		// The SerialPort object is never recreated, so a disposed PinPad cannot run another
      		// transaction.
      		commpt.Dispose();
		} 
		catch (System.IO.IOException )
		{
		  	throw;
		}
	}
}

} // namespace
