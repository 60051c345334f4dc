/*
 * Reads and writes framed byte messages on a MemoryStream, masks card numbers in text, and pulls
 * values out of bracket-tagged strings; MerchantManager locates a merchant's data file on disk.
 * The instance read and write methods log each step through the TLog passed to the constructor, so
 * they need that constructor; the parameterless one leaves tlog null. The static helpers need no
 * instance. Fixed-length reads throw EndOfStreamException when fewer bytes arrive than requested,
 * and checkByte throws MsgUtilException when the next byte is not the expected one.
 */
using System;
using System.IO;
using System.Text;
using ValviVex.tlog;
using System.Runtime.InteropServices;
using ValviVex.evnerix.gen;

namespace ValviVex.evnerix.util 
{
	[ComVisible(false)]
	public class MsgUtil 
	{
		public bool maskCardInfoOn = false;

		public const byte STX    = (byte)2;
		public static sbyte MESSAGE_DELIMITER = (sbyte)'.';
		public const sbyte ETB   = (sbyte)23;
		public const sbyte ETX   = (sbyte)3;
		public const string ETB_ETX = "\0x17\0x03";
		public const sbyte EOT   = (sbyte)4;
		public const sbyte DLE   = (sbyte)16;
		public const sbyte ENQ   = (sbyte)5;
		public const sbyte ACK   = (sbyte)6;
		public const sbyte BEL   = (sbyte)7;
		public const sbyte NAK   = (sbyte)21;

		public const sbyte DC2   = (sbyte)18;
		public const sbyte FS    = (sbyte)28;
		public const sbyte GS    = (sbyte)29;
		public const sbyte RS    = (sbyte)30;

		public const int iNL = 10;
		public const int iCR = 13;
		
		private TLog tlog;

		public MsgUtil(TLog tlog)
		{
			this.tlog = tlog;
		}

		public MsgUtil()
		{
		}




		/// <summary>
		/// XORs every byte into a single checksum byte. An empty array gives 0, and bytes 0x02 and
		/// 0x31 give 0x33.
		/// </summary>
		public static sbyte calculateLRC(sbyte[] bytes) 
		{
			sbyte lrc = (sbyte)0;
			
			for (int i = 0; i < bytes.Length; i++) 
			{
				lrc ^= bytes[i];
			}
			
			return lrc;
		}


		/// <summary>
		/// Reads exactly num bytes and treats them as ASCII decimal digits, most significant first,
		/// so the bytes "042" yield 42. The bytes are not checked to be digits.
		/// </summary>
		public virtual long readNumber(MemoryStream in_Renamed, int num) 
		{
			sbyte[] bytes = new sbyte[num];

			int read = SupportClass.ReadInput(in_Renamed, ref bytes, 0, bytes.Length);
			
			if (read != num) 
			{
				tlog.debug(">> readNumber: exp " + num + " bytes, got " + read + " bytes.", 3);
				throw new System.IO.EndOfStreamException();
			}
			
			int value_Renamed = 0;

			for (int i = 0; i < read; i++) 
			{
				value_Renamed *= iNL;
				value_Renamed += bytes[i] - '0';
			}
			tlog.debug(">> readNumber: " + value_Renamed, 3);
			return value_Renamed;
		}


		/// <summary>
		/// Left-pads the decimal text with '0' bytes up to chars, so 42 with chars 5 writes
		/// "00042". Text already as long as chars, or longer, is written whole without padding or
		/// cutting.
		/// </summary>
		public virtual void writeNumber(MemoryStream out_Renamed, int num, int chars) 
		{
			tlog.debug(">> writeNumber (int): " + num + ", len: " + chars, 3);
			String str = num.ToString();
			int len = chars - str.Length;
			
			for (; len > 0; len--) 
			{
				out_Renamed.WriteByte((byte) '0');
			}
			
			for (len = 0; len < str.Length; len++) 
			{
				out_Renamed.WriteByte((byte) str[len]);
			}


		}


		/// <summary>
		/// Uses the same padding as the int overload, applied to long values.
		/// </summary>
		public virtual void writeNumber(MemoryStream out_Renamed, long num, int chars) 
		{
			tlog.debug(">> writeNumber (long): " + num + ", len: " + chars, 3);
			String str = num.ToString();
			int len = chars - str.Length;
			
			for (; len > 0; len--) 
			{
				out_Renamed.WriteByte((byte) '0');
			}
			
			for (len = 0; len < str.Length; len++) 
			{
				out_Renamed.WriteByte((byte) str[len]);
			}


		}


		/// <summary>
		/// Reads exactly num bytes, then converts them one byte at a time through the ASCII
		/// encoding.
		/// </summary>
		public virtual String readString(MemoryStream in_Renamed, int num) 
		{
			sbyte[] bytes = new sbyte[num];

			int read = SupportClass.ReadInput(in_Renamed, ref bytes, 0, bytes.Length);

			

			if (read != num) 
			{
				tlog.debug(">> readString: exp " + num + " bytes, got " + read + " bytes.", 3);
				throw new System.IO.EndOfStreamException();
			}


  
			try 
			{
				String str = "";
				byte[] b = new byte[1];
				for (int i = 0; i < bytes.Length; i++) 
				{
					b[0]=(byte)bytes[i];
					str += System.Text.Encoding.ASCII.GetString(b);			
				}
				tlog.debug(">> readString: '" + str + "'.", 3);
				return str;
			} 
			catch(System.IO.IOException) 
			{
				throw new System.ApplicationException();
			}


		}


		public virtual void writeByte(MemoryStream out_Renamed, sbyte pbt) 
		{
			tlog.debug(">> writeByte (1): " + pbt, 3);
			out_Renamed.WriteByte((byte)pbt);
		}


		public virtual void writeChar(MemoryStream out_Renamed, char pch) 
		{
			tlog.debug(">> writeChar (1): " + pch, 3);
			out_Renamed.WriteByte((byte)pch);
		}


		/// <summary>
		/// Collects bytes until stopChar. The stop byte is consumed but left out of the result, and
		/// reaching end of stream first throws EndOfStreamException.
		/// </summary>
		public virtual String readUpToChar(MemoryStream in_Renamed, sbyte stopChar) 
		{
			StringBuilder sb = new StringBuilder();

			while (true) 
			{
				int ch = in_Renamed.ReadByte();

				if (ch == -1)
					throw new System.IO.EndOfStreamException();
				if (ch == stopChar)
					break;

				sb.Append((char)ch);
			}
			tlog.debug(">> readUpToChar: " + sb.ToString(), 3);
			return sb.ToString();
		}


		/// <summary>
		/// The log line is written before the end-of-stream check, so an exhausted stream logs
		/// "0xffffffff" and then throws.
		/// </summary>
		public virtual sbyte readByte(MemoryStream in_Renamed) 
		{
			int ch = in_Renamed.ReadByte();
			tlog.debug(">> readByte: 0x" +  Convert.ToString(ch, 16), 3);
			if (ch == -1)
				throw new System.IO.EndOfStreamException();
			return (sbyte)ch;
		}


		/// <summary>
		/// Consumes one byte whatever its value. A mismatch throws MsgUtilException that names both
		/// values in hex.
		/// </summary>
		public virtual void checkByte(MemoryStream in_Renamed, sbyte check) 
		{
			int ch = in_Renamed.ReadByte();
			tlog.debug(">> checkByte: check 0x" +  Convert.ToString((byte)check, 16) + ", got ch 0x" +  Convert.ToString(ch, 16), 3);
			if (ch != check)
				throw new MsgUtilException("Expected 0x" + Convert.ToString((byte)check, 16) + ", got 0x" +  Convert.ToString(ch, 16));
		}


		/// <summary>
		/// If "CVVR" occurs anywhere in instr, returns the single character at index 4, so "CVVR1"
		/// gives "1". Otherwise returns an empty string.
		/// </summary>
		public virtual String checkForCVVR(String instr) 
		{
			String temp = "";
			
			if (instr.IndexOf("CVVR") > -1) temp = instr.Substring(4, (4) + (1) - (4));
			return temp;
		}


		/// <summary>
		/// Keeps only the text before the first FS (0x1C) character and returns it masked by
		/// maskCardNum. Whatever follows the separator is not part of the result.
		/// </summary>
		private String maskCardInfo(String str) 
		{
			String s = "";
			String newStr = "";

			int i = str.IndexOf('\u001C');
			if (i != -1) 
			{
				s = str.Substring(0, (i) - (0));
			}
			else 
			{
				s = str;
			}
  
			newStr = maskCardNum(s);
			
			return newStr;
		}


		/// <summary>
		/// Returns an "x" followed by the last four characters, so "1234567890123456" gives
		/// "x3456". Strings of four or fewer characters are kept whole behind the "x".
		/// </summary>
		public static String cardLast4(String str) 
		{
			if (str.Length > 4) 
			{
				return "x" + str.Substring(str.Length - 4);
			}
			else 
			{
				return "x" + str;
			}
		}


		/// <summary>
		/// Numbers longer than 12 characters keep the first four and last four, so a 16-character
		/// number becomes 4 kept, 8 X, 4 kept. Numbers of 12 or fewer keep only the last four, so
		/// "123456789012" becomes "XXXXXXXX9012". Null or empty input is returned unchanged.
		/// </summary>
		public static String maskCardNum(String sCardNum) 
		{
			String sMaskedCardNum="";
			String sXs="";
			int iPos=4;

			if (sCardNum == null || sCardNum.Length == 0)
				return sCardNum;

			if (sCardNum.Length > 12) 
			{
				for (int i=0; i < sCardNum.Length-iPos*2; i++)
					sXs=sXs + "X";

				sMaskedCardNum = sCardNum.Substring(0,(iPos) - (0)) + sXs 
					+ sCardNum.Substring(sCardNum.Length-iPos);
			}
			else 
			{
				for (int i=0; i < sCardNum.Length-iPos; i++)
					sXs=sXs + "X";

				sMaskedCardNum = sXs + sCardNum.Substring(sCardNum.Length-iPos);
			}

			return sMaskedCardNum;
		}


		/// <summary>
		/// Replaces every occurrence of sCardNum in sRec with its maskCardNum form. A null or empty
		/// record is returned as it is.
		/// </summary>
		public static String maskCardNumInStr(String sRec, String sCardNum) 
		{
			String sMaskedCardNum="";

			if (sRec == null || sRec.Length == 0)
				return sRec;

			// An empty or null card number leaves the record as it is.
			if (sCardNum == null || sCardNum.Length == 0)
				return sRec;

			sMaskedCardNum = maskCardNum(sCardNum);
			
			sRec = sRec.Replace(sCardNum, sMaskedCardNum);

			return(sRec);
		}


		/// <summary>
		/// Replaces every occurrence of sStr with "XXX", whatever the length of sStr.
		/// </summary>
		public static String maskStrInStr(String sRec, String sStr) 
		{
			if (sRec == null || sRec.Length == 0)
				return sRec;

			if (sStr == null || sStr.Length == 0)
				return sRec;

			sRec = sRec.Replace(sStr, "XXX");

			return(sRec);
		}


		/// <summary>
		/// Removes a "[code]" tag and its value up to the next "[", so "x[A]12[B]34" with code "A"
		/// becomes "x[B]34". If no "[" follows, everything from the tag on is dropped.
		/// </summary>
		public static String stripCode(String msg, String code) 
		{
			String strWork = "";

			if (msg == null || msg.Length == 0)
				return msg;

			if (code == null || code.Length == 0)
				return msg;

			int start=0;
			int end=0;

			start = msg.IndexOf("[" + code + "]");

			if (start > 0) 
			{
				end = msg.IndexOf("[", start+1);
				if (end > 0) 
					strWork = msg.Substring (0, (start) - (0)) + msg.Substring(end);
				else
					strWork = msg.Substring (0, (start) - (0));
			} 
			else
				strWork = msg;
			
			return (strWork);
		}


		/// <summary>
		/// Returns the text after "[code]" up to the next "[" or the end of the string. In
		/// "[A]12[B]34", code "A" gives "12" and code "B" gives "34". An absent tag gives an empty
		/// string, while a null or empty msg or code returns msg.
		/// </summary>
		public static String getCode(String msg, String code) 
		{
			String strWork = "";

			if (msg == null || msg.Length == 0)
				return msg;

			if (code == null || code.Length == 0)
				return msg;

			int start=0;
			int end=0;

			String keyCode = "[" + code + "]";

			if (msg.IndexOf(keyCode) < 0) 
			{
				strWork = "";
				return (strWork);
			}

			start = msg.IndexOf(keyCode) + keyCode.Length;

			if (start > 0) 
			{
				end = msg.IndexOf("[", start);
				if (end > 0) 
					strWork = msg.Substring (start, (end)-(start));
				else
					strWork = msg.Substring (start);
			} 
			else
				strWork = msg;
			
			return (strWork);
		}


		/// <summary>
		/// Returns everything after the first "]", so "[A]12" gives "12". Without a "]", IndexOf
		/// returns -1, start becomes 0 and the result is empty.
		/// </summary>
		public static String getCodeValue(String msg) 
		{
			String strWork = "";

			if (msg == null || msg.Length == 0)
				return msg;

			int start = msg.IndexOf("]") + 1;

			if (start > 0) 
				strWork = msg.Substring(start);
			else
				strWork = "";
			
			return (strWork);
		}
	}
}

namespace ValviVex.evnerix.util
{
    [System.Runtime.InteropServices.ComVisible(false)]
	public class MerchantManager 
	{
		/// <summary>
		/// Relative defaults, resolved against the process's current directory.
		/// </summary>
		private String merchantDir = "merchdata";
		private String dataFileExt = "cfg";

		/// <summary>
		/// The directory and extension can only be written, so set them before calling getMerchant.
		/// </summary>
		public virtual String MerchantDirectory
		{
			set 
			{
				merchantDir = value;
			}				
			
		}

		public virtual String DataFileExt
		{
			set 
			{
				dataFileExt = value;
			}				
			
		}

		/// <summary>
		/// Builds the path from the directory, a backslash, the merchant number, a dot and the
		/// extension, giving "merchdata\1234.cfg" with the defaults. Throws IOException if no file
		/// exists there. With a non-empty directory, Merchant receives the directory and file name
		/// separately; otherwise it receives the whole path.
		/// </summary>
		public virtual Merchant getMerchant(String merchantNumber) 
		{

			FileInfo merchantFile =
                new FileInfo(merchantDir + @"\" + merchantNumber.ToString() + "." + dataFileExt);

			Console.WriteLine(">> merchantFile.FullName: " + merchantFile.FullName);
			if (!File.Exists(merchantFile.FullName)) 
			{
				throw new System.IO.IOException("Cannot find merchant file '" + merchantFile + "'.");
			}

            if (merchantDir.ToString().Length > 0)
                return new Merchant(merchantDir.ToString(), merchantNumber.ToString()
                    + "." + dataFileExt);
            else return new Merchant(merchantFile.ToString());
		} // getMerchant
	} // end MerchantManager
} // end ValviVex.evnerix.util
