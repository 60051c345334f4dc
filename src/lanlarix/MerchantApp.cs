/*
 * MerchantApp opens the merchant application PDF by starting a reader executable with the document
 * path. If the launch fails, it falls back to the LoadAdobe dialog. The path is built once at
 * construction from two settings read through dbAccess.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class MerchantApp
	{
		string prg = "AcroRd32.exe";
		string doc = "\\docs\\";
		dbAccess dbx = null;

		public MerchantApp()
		{
			dbx = new dbAccess();
			init();
		}

		public MerchantApp(dbAccess db)
		{
			if(db == null)
				dbx = new dbAccess();
			else
				dbx = db;

			init();
		}

		private void init()
		{
			// For example, APP_ROOT "C:\App" and MERCH_APP "merch.pdf" give
			// "C:\App\docs\merch.pdf". init runs only in the constructors, so settings changed
			// later are not picked up by this instance.
			doc = dbx.getSettingValue("APP_ROOT") + doc + dbx.getSettingValue("MERCH_APP");
		}
	
		public string Display()
		{
			bool retStatus = false;
			string ret = "";

			// Make sure that we have a .pdf file
			if(doc.Trim().ToUpper().EndsWith(".PDF") == false)
			{
				ret = "Merchant application must be a pdf file.";
				return ret;
			}

			// Check for file
			if(File.Exists(doc) == false)
			{
				ret = "Merchant applcation file is missing: \n\n" + doc;
				return ret;
			}

			System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
			myProcess.StartInfo.FileName = prg;
			// Quoting the path keeps a path that contains spaces as a single argument.
			myProcess.StartInfo.Arguments = "\"" + doc + "\"";
			myProcess.StartInfo.CreateNoWindow = false;	// Had to set this to False on Vista, Adobe will not start with this set to True
			try
			{
				// Both a false return and a SystemException show LoadAdobe and still return "OK",
				// so only the extension and missing-file checks give callers a different string.
				retStatus = myProcess.Start();

				if(retStatus)
					ret = "OK";
				else
				{
					LoadAdobe fm = new LoadAdobe();
					fm.ShowDialog();
					ret = "OK";
				}
			}
			catch(SystemException)
			{
				LoadAdobe fm = new LoadAdobe();
				fm.ShowDialog();
				ret = "OK";
			}

			return ret;
		}
	}
}
