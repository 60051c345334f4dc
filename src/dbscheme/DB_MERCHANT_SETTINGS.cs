/*
 * Holds a table name and twenty field-name strings, one per property. The constructor sets each
 * field to the same text as its property's name, with MERCHANT_SETTINGS for TABLE. Every setter
 * puts that same default back when given null, empty or whitespace-only text, so no getter ever
 * returns null or blank. Any other value is stored exactly as passed, without trimming.
 */
using System;
using System.Runtime.InteropServices;
namespace ValviVex.dbscheme
{
	/// <summary>
	/// AutoDual generates a class interface that COM clients can bind to early or late. Its layout
	/// follows the public members, so adding, removing or reordering properties here changes that
	/// interface for clients built against it.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DB_MERCHANT_SETTINGS
	{
		/// <summary>
		/// Each field holds the current name string for the property with the same suffix. None is
		/// null after construction, because the constructor fills all of them and the setters
		/// refuse blank values.
		/// </summary>
		private string m_TABLE;
		private string m_MERCH_REC;
		private string m_CLIENTNUM;
		private string m_MERCHNUMBER;
		private string m_MERCHDESCR;
		private string m_USERNAME;
		private string m_PASSWORD;
		private string m_INDUSTRYCODE;
		private string m_TERMINALID;
		private string m_BANKID;
		private string m_MID;
		private string m_MIDVIMC;
		private string m_MIDDS;
		private string m_MIDAE;
		private string m_REGKEY;
		private string m_DOES_ACH;
		private string m_ACH_USERNAME;
		private string m_ACH_PASSWORD;
		private string m_DOES_GIFT;
		private string m_GIFT_USERNAME;
		private string m_GIFT_PASSWORD;

		/// <summary>
		/// These literals must match the fallbacks in the setters. If one changes without the
		/// other, resetting a property by assigning blank text gives a different value from a fresh
		/// object.
		/// </summary>
		public DB_MERCHANT_SETTINGS()
		{
			m_TABLE="MERCHANT_SETTINGS";
			m_MERCH_REC="MERCH_REC";
			m_CLIENTNUM="CLIENTNUM";
			m_MERCHNUMBER="MERCHNUMBER";
			m_MERCHDESCR="MERCHDESCR";
			m_USERNAME="USERNAME";
			m_PASSWORD="PASSWORD";
			m_INDUSTRYCODE="INDUSTRYCODE";
			m_TERMINALID="TERMINALID";
			m_BANKID="BANKID";
			m_MID="MID";
			m_MIDVIMC="MIDVIMC";
			m_MIDDS="MIDDS";
			m_MIDAE="MIDAE";
			m_REGKEY="REGKEY";
			m_DOES_ACH="DOES_ACH";
			m_ACH_USERNAME="ACH_USERNAME";
			m_ACH_PASSWORD="ACH_PASSWORD";
			m_DOES_GIFT="DOES_GIFT";
			m_GIFT_USERNAME="GIFT_USERNAME";
			m_GIFT_PASSWORD="GIFT_PASSWORD";


		}
		/// <summary>
		/// Example: setting TABLE to "   " or null restores "MERCHANT_SETTINGS", while " X " is
		/// kept with its spaces. The other twenty properties follow the same rule, each with its
		/// own default.
		/// </summary>
		public string TABLE 
		{
			get{return m_TABLE;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_TABLE="MERCHANT_SETTINGS";
				else
				{
					m_TABLE=value;
				}
			}
		}
		public string MERCH_REC 
		{
			get{return m_MERCH_REC;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_MERCH_REC="MERCH_REC";
				else
				{
					m_MERCH_REC=value;
				}
			}
		}
		public string CLIENTNUM 
		{
			get{return m_CLIENTNUM;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_CLIENTNUM="CLIENTNUM";
				else
				{
					m_CLIENTNUM=value;
				}
			}
		}
		public string MERCHNUMBER 
		{
			get{return m_MERCHNUMBER;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_MERCHNUMBER="MERCHNUMBER";
				else
				{
					m_MERCHNUMBER=value;
				}
			}
		}
		public string MERCHDESCR 
		{
			get{return m_MERCHDESCR;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_MERCHDESCR="MERCHDESCR";
				else
				{
					m_MERCHDESCR=value;
				}
			}
		}
		public string USERNAME 
		{
			get{return m_USERNAME;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_USERNAME="USERNAME";
				else
				{
					m_USERNAME=value;
				}
			}
		}

		public string PASSWORD 
		{
			get{return m_PASSWORD;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_PASSWORD="PASSWORD";
				else
				{
					m_PASSWORD=value;
				}
			}
		}
		public string INDUSTRYCODE 
		{
			get{return m_INDUSTRYCODE;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_INDUSTRYCODE="INDUSTRYCODE";
				else
				{
					m_INDUSTRYCODE=value;
				}
			}
		}
		public string TERMINALID 
		{
			get{return m_TERMINALID;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_TERMINALID="TERMINALID";
				else
				{
					m_TERMINALID=value;
				}
			}
		}
		public string BANKID 
		{
			get{return m_BANKID;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_BANKID="BANKID";
				else
				{
					m_BANKID=value;
				}
			}
		}
		public string MID 
		{
			get{return m_MID;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_MID="MID";
				else
				{
					m_MID=value;
				}
			}
		}
		public string MIDVIMC 
		{
			get{return m_MIDVIMC;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_MIDVIMC="MIDVIMC";
				else
				{
					m_MIDVIMC=value;
				}
			}
		}
		public string MIDDS 
		{
			get{return m_MIDDS;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_MIDDS="MIDDS";
				else
				{
					m_MIDDS=value;
				}
			}
		}
		public string MIDAE 
		{
			get{return m_MIDAE;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_MIDAE="MIDAE";
				else
				{
					m_MIDAE=value;
				}
			}
		}
		public string REGKEY 
		{
			get{return m_REGKEY;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_REGKEY="REGKEY";
				else
				{
					m_REGKEY=value;
				}
			}
		}
		/// <summary>
		/// Its value is a name string like the rest, and nothing in the class checks it for any
		/// particular form such as yes or no.
		/// </summary>
		public string DOES_ACH 
		{
			get{return m_DOES_ACH;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_DOES_ACH="DOES_ACH";
				else
				{
					m_DOES_ACH=value;
				}
			}
		}
		public string ACH_USERNAME 
		{
			get{return m_ACH_USERNAME;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_ACH_USERNAME="ACH_USERNAME";
				else
				{
					m_ACH_USERNAME=value;
				}
			}
		}
		public string ACH_PASSWORD 
		{
			get{return m_ACH_PASSWORD;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_ACH_PASSWORD="ACH_PASSWORD";
				else
				{
					m_ACH_PASSWORD=value;
				}
			}
		}
		public string DOES_GIFT 
		{
			get{return m_DOES_GIFT;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_DOES_GIFT="DOES_GIFT";
				else
				{
					m_DOES_GIFT=value;
				}
			}
		}
		public string GIFT_USERNAME 
		{
			get{return m_GIFT_USERNAME;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_GIFT_USERNAME="GIFT_USERNAME";
				else
				{
					m_GIFT_USERNAME=value;
				}
			}
		}
		public string GIFT_PASSWORD 
		{
			get{return m_GIFT_PASSWORD;}
			set
			{
				if(value==null || value.Trim().Equals(""))
					m_GIFT_PASSWORD="GIFT_PASSWORD";
				else
				{
					m_GIFT_PASSWORD=value;
				}
			}
		}

	}
}
