/*
 * Reports two version strings. The constructor reads the executing assembly's version into
 * SDKVersion. Each getDBVersion overload reads the DB_VERSION setting through a new dbAccess,
 * stores it in DBVersion and returns it.
 */
using System;
namespace ValviVex
{
	public class Versions
	{
		private System.String m_SDKVersion;
		public System.String SDKVersion
		{
			get
			{
				return m_SDKVersion;
			}
			
			set
			{
				m_SDKVersion = value;
			}
			
		}
		private System.String m_DBVersion;
		public System.String DBVersion
		{
			get
			{
				return m_DBVersion;
			}
			
			set
			{
				m_DBVersion = value;
			}
			
		}
		
		public Versions()
		{
            m_SDKVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
		
		public System.String getDBVersion()
		{
			dbAccess dba = new dbAccess();
			m_DBVersion = dba.getSettingValue("DB_VERSION");
			return DBVersion;
		}
		
		/// <summary>
		/// Same lookup, but the dbAccess is built from conn rather than with its parameterless
		/// constructor.
		/// </summary>
		public System.String getDBVersion(System.String conn)
		{
			dbAccess dba = new dbAccess(conn);
			m_DBVersion = dba.getSettingValue("DB_VERSION");
			return DBVersion;
		}
	}
}
