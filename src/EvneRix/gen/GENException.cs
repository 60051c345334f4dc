using System;
using System.Runtime.InteropServices;
namespace ValviVex.evnerix.gen
{
	/// <summary>
	/// telveZo Gen Z is a layer inserted into a point
	/// of sale terminal to convert the data into ISO8583
	/// The Gen Z component uses a three-section model
	///             parse->convert->format
	/// where each section has its own exceptions.
	/// </summary>
	[ComVisible(false)]
	public class GENException : GException
	{
		public GENException(string msg) : base(msg)
		{		
		}
		/// <summary>
		/// Delegates to GException, so the cause appears in Message rather than as InnerException.
		/// </summary>
		public GENException(string msg, Exception e) : base(msg,e)
		{
		}
	}
}
