/*
 * Shows a text file from the application root in a text box, read-only unless EDIT is On. In edit
 * mode, the trimmed text is written back to the same file when the form closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ValviVex.lanlarix.Forms
{
    public partial class ExplainScript : Form
    {
        #region Enum Definition
        public enum EDITMODE { On=1, Off=2 }
        #endregion
        #region Class Members
        private dbAccess dbx;
        private string root;
        private EDITMODE m_EDIT;
        #endregion
        public ExplainScript()
        {
            InitializeComponent();
            dbx = new dbAccess();
            // The root folder is read once from the APP_ROOT setting before Load runs; Load and
            // FormClosing both build the file path from it.
            root = dbx.getSettingValue("APP_ROOT");
            dbx = null;
        }

        public EDITMODE EDIT { get { return m_EDIT; } set { m_EDIT = value; } }

        private void ExplainScript_Load(object sender, EventArgs e)
        {
            txtExplain.Text = File.ReadAllText(root + "\\Docs\\ExplainScript.txt");
            // If EDIT is never set it stays 0, which is neither On nor Off, so the text is
            // read-only.
            if (EDIT == EDITMODE.On) txtExplain.ReadOnly = false;
            else
                txtExplain.ReadOnly = true;
            txtExplain.SelectionLength = 0;
            // AppendText adds one space and moves the caret to the end; in edit mode, Trim on
            // closing removes that space again.
            txtExplain.AppendText(" ");

            if (EDIT == EDITMODE.On) this.Text = "Edit Magic Script and exit to save";
            else
                this.Text = "Magic Script";

        }

        private void ExplainScript_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (EDIT == EDITMODE.On)
            {
                StreamWriter sw = new StreamWriter(root + "\\Docs\\ExplainScript.txt");
                sw.Write(txtExplain.Text.Trim());
                sw.Close();
                sw = null;
            }
        }
    }
}
