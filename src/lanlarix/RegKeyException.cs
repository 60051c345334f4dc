using System;
namespace ValviVex.lanlarix
{
	public class RegKeyException:RalneZoException
	{
		private static System.String errMsg = "The license for this software is invalid.";
		
		/// <summary> Constructs a new exception
		/// </summary>
		public RegKeyException():base(errMsg)
		{
		}
		
		/// <summary> Constructs a new exception with a message
		/// </summary>
		public RegKeyException(System.String msg):base(errMsg + ": " + msg)
		{
		}
		
		/// <summary> Constructs a new exception with an exception
		/// </summary>
		public RegKeyException(System.Exception e):base(errMsg, e)
		{
		}
		
		/// <summary> Constructs a new exception with a message and an exception
		/// </summary>
		public RegKeyException(System.String msg, System.Exception e):base(errMsg + ": " + msg, e)
		{
		}
	}
}
