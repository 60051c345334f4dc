/*
 * Holds the application's name, version and release constants plus the shared appCfg and tlog
 * references, which the constructor leaves unassigned for callers to set.
 */
using System;

using ValviVex.lanlarix;

namespace ValviVex
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AppEnv
	{
		public static readonly string verId = "VERREV" + sVersion;	//Application Version and Last Revision
		public const string sVersion = "1.07";						//Application Version
		public const string appName = "TELROLOR";
		public const string relDate = "051506";

		public lanlarix.Configuration appCfg;
		public tlog.TLog tlog = null;

		public AppEnv()
		{
	    }
	}
}
