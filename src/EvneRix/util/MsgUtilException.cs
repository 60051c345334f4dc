/*
 * Exception derived from GException whose two constructors pass a message, and an optional inner
 * exception, straight to the base class.
 */
using System;
using ValviVex.evnerix.util;

namespace ValviVex.evnerix.util
{
	[System.Runtime.InteropServices.ComVisible(false)] 
	public class MsgUtilException : GException
	{
		public MsgUtilException(string msg):base(msg) 
		{
		}

		public MsgUtilException(string msg, Exception e):base(msg,e) 
		{

		}
	}
}
