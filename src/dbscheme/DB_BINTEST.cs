/*
 * Holds the BIN table's name and its column names as settable strings, each starting out as its
 * own default. Every setter falls back to that default on null, empty or whitespace-only input, so
 * a getter never returns a blank name.
 */
using System;
using System.Runtime.InteropServices;
namespace ValviVex.dbscheme
{
	/// <summary>
	/// AutoDual makes COM generate a dual interface from the public properties, so COM clients can
	/// read and override the names.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DB_BINTEST
	{
		/// <summary>
		/// Each field holds one name that callers read to build queries against the BIN table.
		/// </summary>
		private string m_TABLE;
		private string m_RECNO;
		private string m_BINLO;
		private string m_BINHI;
		private string m_CARDTYPE;
		private string m_LEN;
		private string m_CATEGORY;
		private string m_ENABLED;
		/// <summary>
		/// Gives every name its default, so an untouched instance describes the standard BINTEST
		/// layout.
		/// </summary>
		public DB_BINTEST()
		{
			m_TABLE = "BINTEST";
			m_RECNO = "RECNO";
			m_BINLO = "BINLO";
			m_BINHI = "BINHI";
			m_CARDTYPE = "CARDTYPE";
			m_LEN = "LEN";
			m_CATEGORY = "CATEGORY";
			m_ENABLED = "ENABLED";
		}

		public string TABLE
		{
			set 
			{
				// For example, setting TABLE to "   " trims to "" and restores "BINTEST".
				if(value == null || value.Trim().Equals("")) m_TABLE = "BINTEST";
				else 
				{
					// A non-blank value is stored untrimmed, so " BIN2 " keeps its spaces.
					m_TABLE = value;
				}
			}
			get 
			{
				return m_TABLE;
			}
		}
		
		public string RECNO
		{
			set 
			{
				if(value == null || value.Trim().Equals("")) m_RECNO = "RECNO";
				else 
				{
					m_RECNO = value;
				}
			}
			get 
			{
				return m_RECNO;
			}
		}
		
		public string BINLO
		{
			set 
			{
				if(value == null || value.Trim().Equals("")) m_BINLO = "BINLO";
				else 
				{
					m_BINLO = value;
				}
			}
			get 
			{
				return m_BINLO;
			}
		}
		
		public string BINHI
		{
			set 
			{
				if(value == null || value.Trim().Equals("")) m_BINHI = "BINHI";
				else 
				{
					m_BINHI = value;
				}
			}
			get 
			{
				return m_BINHI;
			}
		}
		
		public string CARDTYPE
		{
			set 
			{
				if(value == null || value.Trim().Equals("")) m_CARDTYPE = "CARDTYPE";
				else 
				{
					m_CARDTYPE = value;
				}
			}
			get 
			{
				return m_CARDTYPE;
			}
		}
		
		public string LEN
		{
			set 
			{
				if(value == null || value.Trim().Equals("")) m_LEN = "LEN";
				else 
				{
					m_LEN = value;
				}
			}
			get 
			{
				return m_LEN;
			}
		}
		
		public string CATEGORY
		{
			set 
			{
				if(value == null || value.Trim().Equals("")) m_CATEGORY = "CATEGORY";
				else 
				{
					m_CATEGORY = value;
				}
			}
			get 
			{
				return m_CATEGORY;
			}
		}
		
		public string ENABLED
		{
			set 
			{
				if(value == null || value.Trim().Equals("")) m_ENABLED = "ENABLED";
				else 
				{
					m_ENABLED = value;
				}
			}
			get 
			{
				return m_ENABLED;
			}
		}
	}
}
