// A plain stand-in for the report viewer control of Microsoft.Reporting.WinForms, not the
// renderer: it has only the members Receipt.cs uses. It shows the embedded .rdlc report's
// name, the parameters and the rows of each bound data source for the fields the report
// lists, as plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Control that shows a local report as text.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private LocalReport m_localReport;
        private TextBox m_text;

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportViewer()
        {
            m_localReport = new LocalReport( this );
            m_text = new TextBox();
            m_text.Multiline = true;
            m_text.ReadOnly = true;
            m_text.WordWrap = false;
            m_text.ScrollBars = ScrollBars.Both;
            m_text.Font = new Font( FontFamily.GenericMonospace, 9 );
            m_text.Dock = DockStyle.Fill;
            Controls.Add( m_text );
        }

        /// <summary>
        /// The report shown
        /// </summary>
        public LocalReport LocalReport
        {
            get { return m_localReport; }
        }

        /// <summary>
        /// The text the viewer shows
        /// </summary>
        public string RenderedText
        {
            get { return m_text.Text; }
        }

        /// <summary>
        /// Shows the report again when the control is shown, so data bound late is included.
        /// </summary>
        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            ShowReport();
        }

        /// <summary>
        /// Renders the report into the text box.
        /// </summary>
        internal void ShowReport()
        {
            m_text.Text = m_localReport.Render();
        }
    }

    /// <summary>
    /// A report defined by an .rdlc embedded in an assembly.
    /// </summary>
    public class LocalReport
    {
        private ReportViewer m_viewer;
        private ReportDataSourceCollection m_dataSources = new ReportDataSourceCollection();
        private string m_resource;
        private Assembly m_assembly;
        private List<ReportParameter> m_parameters = new List<ReportParameter>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewer">The viewer that shows this report</param>
        internal LocalReport( ReportViewer viewer )
        {
            m_viewer = viewer;
        }

        /// <summary>
        /// Data sources bound to the report's datasets
        /// </summary>
        public ReportDataSourceCollection DataSources
        {
            get { return m_dataSources; }
        }

        /// <summary>
        /// Name of the embedded .rdlc, looked up in the assembly that sets it
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return m_resource; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                m_resource = value;
                m_assembly = Assembly.GetCallingAssembly();
            }
        }

        /// <summary>
        /// Sets the report's parameters and shows the report.
        /// </summary>
        /// <param name="parameters">Parameters</param>
        public void SetParameters( IEnumerable<ReportParameter> parameters )
        {
            foreach ( ReportParameter p in parameters )
            {
                m_parameters.RemoveAll( delegate( ReportParameter old ) { return old.Name == p.Name; } );
                m_parameters.Add( p );
            }
            m_viewer.ShowReport();
        }

        /// <summary>
        /// Renders the report as text.
        /// </summary>
        /// <returns>Report name, parameters and data rows</returns>
        internal string Render()
        {
            if ( String.IsNullOrEmpty( m_resource ) )
                throw new InvalidOperationException( "The report definition has not been specified (ReportEmbeddedResource is not set)." );

            XmlDocument rdl = new XmlDocument();
            using ( Stream s = m_assembly.GetManifestResourceStream( m_resource ) )
            {
                if ( s == null )
                    throw new InvalidOperationException( "The report definition '" + m_resource + "' is not an embedded resource of assembly '" + m_assembly.GetName().Name + "'." );
                rdl.Load( s );
            }

            // The title is the file name, e.g. "SettlementHistory" for "...Reports.SettlementHistory.rdlc".
            string title = m_resource;
            if ( title.EndsWith( ".rdlc", StringComparison.OrdinalIgnoreCase ) )
                title = title.Substring( 0, title.Length - 5 );
            title = title.Substring( title.LastIndexOf( '.' ) + 1 );

            StringBuilder sb = new StringBuilder();
            sb.AppendLine( title );
            sb.AppendLine();
            foreach ( ReportParameter p in m_parameters )
                sb.AppendLine( p.Name + ": " + p.Value );

            foreach ( ReportDataSource ds in m_dataSources )
            {
                XmlNode dataSet = null;
                foreach ( XmlNode n in rdl.SelectNodes( "//*[local-name()='DataSet']" ) )
                {
                    if ( n.Attributes[ "Name" ] != null && n.Attributes[ "Name" ].Value == ds.Name )
                        dataSet = n;
                }

                // Field names as shown, and the data field each one reads
                List<string> names = new List<string>();
                List<string> dataFields = new List<string>();
                string tableName = null;
                if ( dataSet != null )
                {
                    foreach ( XmlNode f in dataSet.SelectNodes( "*[local-name()='Fields']/*[local-name()='Field']" ) )
                    {
                        XmlNode df = f.SelectSingleNode( "*[local-name()='DataField']" );
                        string name = f.Attributes[ "Name" ] != null ? f.Attributes[ "Name" ].Value : "";
                        names.Add( name );
                        dataFields.Add( df != null ? df.InnerText : name );
                    }
                    XmlNode tn = dataSet.SelectSingleNode( ".//*[local-name()='TableName']" );
                    if ( tn != null )
                        tableName = tn.InnerText;
                }

                sb.AppendLine();
                sb.AppendLine( "[" + ds.Name + "]" );
                sb.AppendLine( String.Join( " | ", names.ToArray() ) );
                foreach ( object row in GetRows( ds.Value, tableName ) )
                {
                    PropertyDescriptorCollection props = TypeDescriptor.GetProperties( row );
                    string[] cells = new string[ dataFields.Count ];
                    for ( int i = 0; i < dataFields.Count; i++ )
                    {
                        PropertyDescriptor pd = props.Find( dataFields[ i ], true );
                        cells[ i ] = pd != null ? Convert.ToString( pd.GetValue( row ) ) : "";
                    }
                    sb.AppendLine( String.Join( " | ", cells ) );
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the rows of a data source: a BindingSource, DataSet, DataTable or list.
        /// </summary>
        /// <param name="value">The data source</param>
        /// <param name="tableName">Table the report reads from a DataSet</param>
        private static IEnumerable GetRows( object value, string tableName )
        {
            BindingSource bs = value as BindingSource;
            if ( bs != null && bs.DataSource is DataSet && String.IsNullOrEmpty( bs.DataMember ) )
                value = bs.DataSource;

            DataSet set = value as DataSet;
            if ( set != null )
            {
                if ( tableName != null && set.Tables.Contains( tableName ) )
                    value = set.Tables[ tableName ];
                else if ( set.Tables.Count > 0 )
                    value = set.Tables[ 0 ];
                else
                    return new object[ 0 ];
            }

            DataTable table = value as DataTable;
            if ( table != null )
                return table.DefaultView;

            IEnumerable rows = value as IEnumerable;
            return rows != null ? rows : new object[ 0 ];
        }
    }
}
