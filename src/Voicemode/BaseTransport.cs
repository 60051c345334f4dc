/*
 * Abstract base for transports that hold a host and a request format, and that leave setup,
 * teardown and per-transaction processing to subclasses, which hand the response back through a
 * ref string.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ValviVex.Voicemode
{
	public abstract class BaseTransport
	{
		public static string Description = "BaseTransport";
		public string Type
		{
			// Reads the static field, so every instance of every subclass reports the same shared
			// value.
			get { return Description; }
		}

		protected Host host;

		private BaseFormat _Request;
		protected BaseFormat Request
		{
			get { return this._Request; }
			set { this._Request = value; }
		}

		public BaseTransport()
		{
			this.Request = null;
		}

		public abstract void Initialize();
		public abstract void Terminate();

		protected abstract void InitializeTransaction();
		protected abstract void ProcessTransaction(string req, ref string resp);

		public void
		logMessage(
			string strFROM,
			string strTO,
			string strFormatDesc,
	  string strMessage)
		{
		}

		public void
		logMessage(
			string strFROM,
			string strTO,
			string strFormatDesc,
	  BaseFormat format)
		{
		}
	}
}
