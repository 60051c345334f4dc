/*
 * Exception type whose two-argument constructor folds the inner exception's text into the message.
 */
using System;
using System.Runtime.InteropServices;
namespace ValviVex.evnerix
{
	[ComVisible(false)]
	public class GException : System.Exception
	 
	{
		public GException()
		{
		}
		public GException(string msg) : base(msg)
		{
		}
		/// <summary>
		/// Message becomes "msg (inner)"; the inner exception is not passed on as InnerException.
		/// </summary>
		public GException(string msg, System.Exception e) : base(msg + " (" + e + ")") 
		{
		}
	}
}
