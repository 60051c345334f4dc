// A plain stand-in for the report viewer control of Microsoft.Reporting.WinForms, not the
// renderer: it has only the members Receipt.cs uses, and it shows a report as plain text.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// A named value passed to a report.
    /// </summary>
    public class ReportParameter
    {
        private string m_name;
        private string m_value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        public ReportParameter( string name, string value )
        {
            m_name = name;
            m_value = value;
        }

        /// <summary>
        /// Parameter name
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Parameter value
        /// </summary>
        public string Value
        {
            get { return m_value; }
        }
    }

    /// <summary>
    /// Data bound to the report's dataset of the same name.
    /// </summary>
    public class ReportDataSource
    {
        private string m_name;
        private object m_value;

        /// <summary>
        /// Name of the report's dataset
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// The data: a BindingSource, DataSet, DataTable or list
        /// </summary>
        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }

    /// <summary>
    /// Data sources of a report.
    /// </summary>
    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }
}
