using System;
using System.Collections.Specialized;
using ValviVex.lanlarix;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace ValviVex.lanlarix
{
	/// <summary> general Configuration object
	/// </summary>
	[ComVisibleAttribute(false)]
	public class Configuration
	{
        /// <summary>
        /// cProps is filled only by the parameterless constructor and serves the boolean, integer
        /// and long getters. settings is filled only by the other constructors and serves
        /// getProperty, getByteProperty and setProperty. Each getter needs an instance built the
        /// matching way.
        /// </summary>
        private string cFPath = null;
        private AppSettingsReader cProps = null;
        private NameValueCollection settings = null;
		/// <summary> configuration file name
		/// </summary>
		public const System.String CFG_FILENM = "CCM.cfg";
		
		/// <summary> Use default configuration file name and file path.
		/// </summary>
		/// <param name="cFDirFile">absolute directory and configuration file name
		/// </param>
		/// <param name="pDefaults">default properties
		/// </param>
		public Configuration(System.String cFDirFile, System.Configuration.AppSettingsReader pDefaults):this(cFDirFile, "", pDefaults, false)
		{
		}
		
		/// <summary> Used specified configuration file path.
		/// </summary>
		/// <param name="cFDir">absolute directory  or empty for default directory
		/// </param>
		/// <param name="cFile">configuration file name
		/// </param>
		/// <param name="pDefaults">default properties
		/// </param>
		public Configuration(System.String cFDir, System.String cFile, System.Configuration.AppSettingsReader pDefaults):this(cFDir, cFile, pDefaults, false)
		{
		}
		
		/// <summary> Uses the default configuration file name in the specified directory.
		/// </summary>
		/// <param name="cFDir">absolute directory  or empty for default directory
		/// </param>
		/// <param name="pDefaults">default properties
		/// </param>
		/// <param name="cFNew">force new configuration settings
		/// </param>
		public Configuration(System.String cFDir, System.Configuration.AppSettingsReader pDefaults, bool cFNew):this(cFDir, CFG_FILENM, pDefaults, cFNew)
		{
		}
		
		/// <summary> Used specified configuration file path.
		/// </summary>
		/// <param name="cFDir">absolute directory  or empty for default directory
		/// </param>
		/// <param name="cFFileName">configuration file name
		/// </param>
		/// <param name="pDefaults">default properties
		/// </param>
		/// <param name="cFNew">force new configuration settings
		/// </param>
		public Configuration(System.String cFDir, System.String cFFileName, System.Configuration.AppSettingsReader pDefaults, bool cFNew)
		{
			cFPath = cFFileName;
			// Values come from the appSettings section of the application configuration; of the
			// arguments, only the file name is stored.
			settings = (NameValueCollection)System.Configuration.ConfigurationSettings.GetConfig("appSettings");
		}

        public Configuration()
        {
            cProps = new AppSettingsReader();
        }
		
		/// <summary> Returns a string property
		/// </summary>
		/// <param name="name">name of the property
		/// </param>
		/// <returns> value of the property
		/// </returns>
		public virtual System.String getProperty(System.String name)
		{
            return settings[name];
		}
		
		/// <summary> Returns a boolean property. property value is compared to
		/// 'true', any discrepancy will be OK and treated as false.
		/// </summary>
		/// <param name="name">name of the property
		/// </param>
		public virtual bool getBooleanProperty(System.String name)
		{
            // Only the exact lowercase "true" is true; "True" or "1" read as false.
            // AppSettingsReader.GetValue throws InvalidOperationException for a missing key rather
            // than returning false.
            return "true".Equals((System.String)cProps.GetValue(name, System.Type.GetType("System.String")));
		}
		
		/// <summary> Returns an int property.
		/// 
		/// </summary>
		/// <param name="name">name of the property
		/// </param>
		/// <exception cref=""> NumberFormatException if integer not found or represtable
		/// </exception>
		public virtual int getIntegerProperty(System.String name)
		{
			System.String val = (System.String) cProps.GetValue(name, System.Type.GetType("System.String"));
			// -999999 stands for a null value. "12x" makes Int32.Parse throw FormatException, and
			// "3000000000" makes it throw OverflowException.
			if (val == null)
				return -999999;
			return System.Int32.Parse(val);
		}
		
		/// <summary> Returns a long property.
		/// 
		/// </summary>
		/// <param name="name">name of the property
		/// </param>
		/// <exception cref=""> NumberFormatException if long or not important
		/// </exception>
		public virtual long getLongProperty(System.String name)
		{
			// No fallback here: a null value makes Int64.Parse throw ArgumentNullException, and
			// non-numeric text throws FormatException.
			return System.Int64.Parse((System.String) cProps.GetValue(name, System.Type.GetType("System.String")));
		}
		
		/// <summary> Returns the first character of a string as a byte.
		/// 
		/// </summary>
		/// <param name="name">name of the proerty
		/// </param>
		public virtual sbyte getByteProperty(System.String name)
		{
			System.String val = getProperty(name);
			// Only a one-character value counts: "Y" gives 89, while "YES", an empty value or a
			// missing key give 0. A character above 127 wraps in the sbyte cast, so 'é' (233)
			// gives -23.
			if (val == null || val.Length != 1)
				return 0; // 0 represtents default value
			return (sbyte) val[0];
		}

		public virtual void setProperty(System.String name, System.String value)
		{
            settings = new NameValueCollection(settings);
            settings.Add(name, value);
		}
		
		/// <summary> Returns configuration settings as a String. Intended for debugging.
		/// </summary>
		public override System.String ToString()
		{
			try
			{
                MemoryStream os = new MemoryStream();
			    byte[] buffer = os.GetBuffer();
				char[] x = new char[os.Length];
				Array.Copy(buffer, 0, x, 0, x.Length);
				return new System.String(x);
			}
			catch (System.Exception)
			{
				throw new System.ApplicationException();
			}
		}
		
		/// <summary> Returns the size of the configuration.
		/// </summary>
		/// <returns> 0
		/// </returns>
		public virtual int size()
		{
			return 0;
		}
	}
}
