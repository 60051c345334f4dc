/*
 * Exception derived from PowerPayException, built from a message alone or from a message plus an
 * inner exception.
 */
using System;

namespace ValviVex.Voicemode
{
	class ModemException : PowerPayException 
	{
		public ModemException(String msg)
			: base(msg)
		{
		}

		public ModemException(String msg, Exception e)
			: base(msg, e)
		{
		}
	}
}
