/*
 * Moves merchant or BIN data between XML files and the database through one dbAccess instance.
 * Import reads a file into a DataSet and passes it to the loader that matches the format. Export
 * writes out the DataSet that the matching query returns.
 */
using System;
using System.Data;
namespace ValviVex.lanlarix.Forms
{
	internal class ImportExport
	{
		private dbAccess dbx;
		public ImportExport()
		{
			dbx = new dbAccess();
		}
		public ImportExport(dbAccess db)
		{
			// A null argument falls back to a fresh dbAccess rather than failing later.
			if(db == null) dbx = new dbAccess();
			else dbx = db;
		}
		public bool importFile(string fname, string fmt) 
		{
			bool rtn = false;
			System.Data.DataSet ds = new DataSet();
			try 
			{
				System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
				// With DTDs prohibited and no resolver, the reader refuses DTDs and resolves no
				// external references.
				settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fname, settings))
				{
					System.Data.XmlReadMode mode = ds.ReadXml(reader);
				}
				// An unknown format leaves rtn false. Only IOException is caught, so parse or
				// database errors reach the caller.
				if(fmt.Equals("MERCHANT")) rtn = dbx.loadMerchants(ds);
				if(fmt.Equals("BIN"))      rtn = dbx.reloadBinTable(ds);
			}
			catch(System.IO.IOException) 
			{
				rtn = false;
			}
			return rtn;
		}
		public bool exportFile(string fname, string fmt, int recno)
		{
			bool rtn = false;
			System.Data.DataSet ds = new DataSet();
			// With an unknown format, ds keeps the empty DataSet, which is not null, so an empty
			// document is written and true is returned.
			if(fmt.Equals("MERCHANT")) ds = dbx.exportMerchant(recno);
			else if(fmt.Equals("BIN")) ds = dbx.getBinTable();
			if(ds != null) 
			{
				rtn = true;
				ds.WriteXml(fname);	
			}
			ds = null;
			return rtn;
		}
	}
}
