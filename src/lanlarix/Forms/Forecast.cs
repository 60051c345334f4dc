/*
 * Shows a week-by-week grid of forecast recurring payments for one merchant, filtered by fixed
 * and/or variable type and by a 30, 60, 90 or 120 day horizon, and can print the result. One of
 * the init overloads builds the controls and sets the data access object and merchant; if none was
 * called, the Load handler calls the parameterless one. InitializeForm sets the check boxes from
 * RT and picks the 90 day default, then RefreshForecast turns the control state into a type list
 * and day count for LoadForecast, which fills the grid and total. The report button reuses the
 * list, day count, title and total kept by the last load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix.Forms
{
    /// <summary>
    /// Forecast form: displays the recurring payment forecast of a merchant.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Forecast : Form
    {
        // Variables to hold property values
        private List<ValviVex.lanlarix.Forecast> fclist;
        /// <summary>
        /// Horizon and title of the last load, kept so the report title matches what the grid
        /// shows.
        /// </summary>
        private int fcdays;
        private string fctitle;
        /// <summary>
        /// The current Merchant Location against which Forecast records are processed
        /// </summary>
        private int m_curMerchantLocID;
        /// <summary>
        /// Location handed to the Receipt that prints the report; the init overloads without IDs
        /// set it to 1.
        /// </summary>
        public int curMerchantLocID
        {
            get
            {
                return m_curMerchantLocID;
            }
            set
            {
                m_curMerchantLocID = value;
            }
        }
        /// <summary>
        /// The current Merchant record number against which Forecast records are processed
        /// </summary>
        private int m_curMerchRec;
        /// <summary>
        /// Merchant whose forecast LoadForecast requests; the init overloads without IDs take it
        /// from dbAccess.getCurrentMerchant.
        /// </summary>
        public int curMerchRec
        {
            get
            {
                return m_curMerchRec;
            }
            set
            {
                m_curMerchRec = value;
            }
        }
        /// <summary>
        /// True until an init overload runs; Forecast_Load checks it so the controls and dbx exist
        /// before InitializeForm touches them.
        /// </summary>
        private bool NOINIT = true;
        /// <summary>
        /// Sum of the WeekTotal values of the last load, shown in the total label and passed to the
        /// report.
        /// </summary>
        private double fcttl = 0.0;
        private dbAccess dbx;
        /// <summary>
        /// Decides which type check boxes InitializeForm shows and checks; RT is read only there,
        /// so set it before the form is shown.
        /// </summary>
        public enum RTYPES
        {
            FixedOnly = 0,
            VariableOnly = 1,
            Both = 2
        };
        /// <summary>
        /// reporting categories: Fixed, Variable, or both
        /// </summary>
        public RTYPES RT;

        // Form controls
        internal Label lblfrmForecastTotal;
        internal RadioButton rdfrmForecast120;
        internal RadioButton rdfrmForecast90;
        internal RadioButton rdfrmForecast60;
        internal RadioButton rdfrmForecast30;
        internal CheckBox chkfrmForecastVariable;
        internal CheckBox chkfrmForecastFixed;
        internal DataGridView grdfrmForecast;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn16;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn17;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn18;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn22;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn20;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn21;
        private Button btnfrmForecastReport;
        private Label lblfrmForecastTitle;
        private ToolTip toolTip1;
        private Button btnfrmForecastHelp;
        private IContainer components = null;

        /// <summary>
        /// Forecast Constructor.
        /// Purpose: Provide variable default initialization
        /// </summary>
        public Forecast()
        {
            // Controls are not built here but by an init overload, and RT stays Both unless a
            // caller changes it.
            NOINIT = true;
            RT = RTYPES.Both;
            this.Load += new EventHandler(this.Forecast_Load);
        } // ~Forecast()

        /// <summary>
        /// Forecast Init method.
        /// Purpose: Provide object variable initialization
        /// </summary>
        public void init()
        {
            dbx = new dbAccess();
            m_curMerchantLocID = 1;
            // Default location is 1 and the merchant comes from the database's current merchant.
            m_curMerchRec = dbx.getCurrentMerchant();
            InitializeComponent();
            NOINIT = false;
        } // ~init()

        /// <summary>
        /// Forecast Init method.
        /// Purpose: Provide object variable initialization
        /// </summary>
        public void init(dbAccess db)
        {
            // Same as init() but uses the caller's dbAccess instead of creating one.
            dbx = db;
            m_curMerchantLocID = 1;
            m_curMerchRec = dbx.getCurrentMerchant();
            InitializeComponent();
            NOINIT = false;
        } // ~init()

        /// <summary>
        /// Forecast Init method.
        /// Purpose: Provide object variable initialization
        /// </summary>
        public void init(int merchrec, int merchLocID)
        {
            dbx = new dbAccess();
            InitializeComponent();
            // The caller supplies merchant and location, so the database's current merchant is not
            // consulted.
            m_curMerchRec = merchrec;
            m_curMerchantLocID = merchLocID;
            NOINIT = false;
        } // ~init()

        /// <summary>
        /// Forecast Init method.
        /// Purpose: Provide object variable initialization
        /// </summary>
        public void init(dbAccess db, int merchrec, int merchLocID)
        {
            // Combines the caller's dbAccess with an explicit merchant and location.
            dbx = db;
            InitializeComponent();
            m_curMerchRec = merchrec;
            m_curMerchantLocID = merchLocID;
            NOINIT = false;
        } // ~init()

        /// <summary>
        /// Forecast_Load method.
        /// Purpose: Loads Forecast Manager
        /// </summary>
        private void Forecast_Load(object sender, EventArgs e)
        {
            // Without an earlier init call the controls would still be null when InitializeForm
            // reads them.
            if (NOINIT) init();
            InitializeForm();
            // The help button shows only when GARDATRO_HELP, trimmed and upper-cased, equals TRUE;
            // for example " true " shows it and "yes" hides it.
            bool bHelp = dbx.getSettingValue("GARDATRO_HELP").Trim().ToUpper().Equals("TRUE");
            if (btnfrmForecastHelp != null) btnfrmForecastHelp.Visible = bHelp;
        } // ~Forecast_Load()

        /// <summary>
        /// Purpose: Initializes this form
        /// </summary>      
        public void InitializeForm()
        {
            // Setting Checked on a check box raises its CheckedChanged handler, which calls
            // RefreshForecast, so each state change below may reload the grid before the final
            // refresh.
            if (RT == RTYPES.FixedOnly)
            {
                chkfrmForecastFixed.Visible = true;
                chkfrmForecastFixed.Checked = true;
                chkfrmForecastVariable.Visible = false;
                chkfrmForecastVariable.Checked = false;
            }
            else if (RT == RTYPES.VariableOnly)
            {
                chkfrmForecastFixed.Visible = false;
                chkfrmForecastVariable.Visible = true;                
                chkfrmForecastFixed.Checked = false;
                chkfrmForecastVariable.Checked = true;
            }
            else
            {
                chkfrmForecastFixed.Visible = true;
                chkfrmForecastVariable.Visible = true;
                chkfrmForecastFixed.Checked = true;
                // In Both mode only Fixed starts checked.
                chkfrmForecastVariable.Checked = false;
            }
            // Radio buttons have only Click handlers, so setting 90 days here does not reload; the
            // next call does, with the final check box state.
            rdfrmForecast90.Checked = true;
            RefreshForecast();
        }//~InitializeForm()
        
        /// <summary>
        /// Purpose:  Reloads recurring Forecast based on new criteria
        /// </summary>
        private void RefreshForecast()
        {
            // Builds a quoted, comma-separated type list for Forecast.Load: both boxes give
            // 'F','V', one box gives 'F' or 'V', and none gives '' with an empty title.
            string typs = "'F'";
            int days = 30;
            if (chkfrmForecastFixed.Checked && chkfrmForecastVariable.Checked)
            {
                typs = "'F','V'";
                fctitle = "Fixed and Variable";
            }
            else if (chkfrmForecastFixed.Checked)
            {
                typs = "'F'";
                fctitle = "Fixed";
            }
            else if (chkfrmForecastVariable.Checked)
            {
                typs = "'V'";
                fctitle = "Variable";
            }
            else
            {
                typs = "''";
                fctitle = "";
            }
            // If no radio button is checked the day count stays at 30.
            if (rdfrmForecast30.Checked)
                days = 30;
            else if (rdfrmForecast60.Checked)
                days = 60;
            else if (rdfrmForecast90.Checked)
                days = 90;
            else if (rdfrmForecast120.Checked)
                days = 120;
            LoadForecast(typs, days);
        } // ~RefreshForecast()

        /// <summary>
        /// Provides a list of recurring events by fixed or variable
        /// </summary>
        private void LoadForecast(string typs, int ndays)
        {
            // This Forecast object only loads; the list it returns replaces fclist, which the
            // report button reads later.
            ValviVex.lanlarix.Forecast fcast = new ValviVex.lanlarix.Forecast(dbx);
            fcdays = ndays;
            fclist = fcast.Load(ndays, curMerchRec, typs);
            fcttl = 0.0;
            // Rows and total are rebuilt from scratch on every load, so repeated refreshes never
            // accumulate.
            grdfrmForecast.Rows.Clear(); 
            string[] strs = new string[6];
            foreach (ValviVex.lanlarix.Forecast line in fclist)
            {
                // The six-cell buffer is reused per row, so it is blanked first; otherwise a day
                // without payment would keep the previous week's text.
                for (int i = 0; i < strs.Length; i++) strs[i] = "";
                // Only Monday to Friday cells are filled, and only for amounts above zero; each
                // shows the date, for example "Mar 4", over the amount in the current culture's
                // currency format with two decimals.
                if (line.Monday.PayAmount > 0.0f) strs[0] = line.Monday.PayDate.ToString("MMM d") + "\n" + line.Monday.PayAmount.ToString("c2");
                if (line.Tuesday.PayAmount > 0.0f) strs[1] = line.Tuesday.PayDate.ToString("MMM d") + "\n" + line.Tuesday.PayAmount.ToString("c2");
                if (line.Wednesday.PayAmount > 0.0f) strs[2] = line.Wednesday.PayDate.ToString("MMM d") + "\n" +line.Wednesday.PayAmount.ToString("c2");
                if (line.Thursday.PayAmount > 0.0f) strs[3] = line.Thursday.PayDate.ToString("MMM d") + "\n" + line.Thursday.PayAmount.ToString("c2");
                if (line.Friday.PayAmount > 0.0f) strs[4] = line.Friday.PayDate.ToString("MMM d") +  "\n" + line.Friday.PayAmount.ToString("c2");
                strs[5] = line.WeekTotal.ToString("c2");
                // Argument order matches the column order built in InitializeComponent: Monday to
                // Friday, then Week Total.
                grdfrmForecast.Rows.Add(strs[0], strs[1], strs[2], strs[3], strs[4], strs[5]);
                // The grand total adds each row's WeekTotal; weeks of 120.50 and 79.50 give 200.00
                // in the total label.
                fcttl += Convert.ToDouble(line.WeekTotal);
            }
            lblfrmForecastTotal.Text = "Total Forecast Estimate: " + fcttl.ToString("c2");
        } // ~LoadForecast()
        

        #region Control Events (sorted alphabetically)

        /// <summary>
        /// Purpose:  Reloads Forecast with default criteria when shown
        /// </summary>
        private void Forecast_VisibleChanged(object sender, EventArgs e)
        {
            // Every time the form is shown it resets to the types RT selects and 90 days,
            // discarding earlier choices.
            if (Visible)
            {
                // The event also fires when the form is hidden, but only a show reloads.
                InitializeForm();
            }
        } // ~Forecast_VisibleChanged()

        /// <summary>
        /// Purpose:  Reloads Forecast with criteria
        /// </summary>
        private void chkfrmForecastFixed_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on user clicks and also whenever InitializeForm changes Checked.
            RefreshForecast();
        } // ~chkfrmForecastFixed_CheckedChanged()

        /// <summary>
        /// Purpose:  Reloads Forecast with criteria
        /// </summary>
        private void chkfrmForecastVariable_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on user clicks and also whenever InitializeForm changes Checked.
            RefreshForecast();
        } // ~chkfrmForecastVariable_CheckedChanged()

        /// <summary>
        /// Purpose:  Reloads Forecast with criteria
        /// </summary>
        private void rdfrmForecast30_Click(object sender, EventArgs e)
        {
            // All four buttons are set explicitly so exactly one horizon is checked when
            // RefreshForecast reads them.
            rdfrmForecast30.Checked = true;
            rdfrmForecast60.Checked = false;
            rdfrmForecast90.Checked = false;
            rdfrmForecast120.Checked = false;
            RefreshForecast();
        } // ~rdfrmForecast30_Click()

        /// <summary>
        /// Purpose:  Reloads Forecast with criteria
        /// </summary>
        private void rdfrmForecast60_Click(object sender, EventArgs e)
        {
            // Same pattern as the 30 day handler, leaving only 60 days checked.
            rdfrmForecast30.Checked = false;
            rdfrmForecast60.Checked = true;
            rdfrmForecast90.Checked = false;
            rdfrmForecast120.Checked = false;
            RefreshForecast();
        } // ~rdfrmForecast60_Click()

        /// <summary>
        /// Purpose:  Reloads Forecast with criteria
        /// </summary>
        private void rdfrmForecast90_Click(object sender, EventArgs e)
        {
            // Same pattern, leaving only 90 days checked, the default InitializeForm also sets.
            rdfrmForecast30.Checked = false;
            rdfrmForecast60.Checked = false;
            rdfrmForecast90.Checked = true;
            rdfrmForecast120.Checked = false;
            RefreshForecast();
        } // ~rdfrmForecast90_Click()

        /// <summary>
        /// Purpose:  Reloads Forecast with criteria
        /// </summary>
        private void rdfrmForecast120_Click(object sender, EventArgs e)
        {
            // Same pattern, leaving only 120 days checked.
            rdfrmForecast30.Checked = false;
            rdfrmForecast60.Checked = false;
            rdfrmForecast90.Checked = false;
            rdfrmForecast120.Checked = true;
            RefreshForecast();
        } // ~rdfrmForecast120_Click()

        /// <summary>
        /// Purpose: Produce a report of the Forecast
        /// </summary>
        private void btnfrmForecastReport_Click(object sender, EventArgs e)
        {
            // produce Report
            Receipt prtfc = new Receipt(dbx, curMerchantLocID); 
            // The report is built from the last load's list, so it matches the grid currently
            // shown.
            List<ForecastReport> reportlist;
            ForecastReport fcr = new ForecastReport();
            reportlist = fcr.LoadReport(fclist);
            // Title is built from the kept horizon and type title, for example "90 Day Fixed and
            // Variable Forecast Report"; with no type checked it reads "90 Day  Forecast Report".
            prtfc.ListReport(reportlist, fcdays.ToString() + " Day " + fctitle + " Forecast Report", fcttl.ToString("c2"));
            prtfc = null;
        } // ~btnfrmForecastReport_Click()

        /// <summary>
        /// Purpose: Display Forecast Help event
        /// </summary>
        private void btnfrmForecastHelp_Click(object sender, EventArgs e)
        {
            // Shows a fixed message; the button is visible only when GARDATRO_HELP is TRUE.
            MessageBox.Show("Help is coming soon.");
        }

        #endregion Control Events (sorted alphabetically)

        #region Form Layout

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and stays null if no init overload has built the
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls of this form
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Forecast));
            this.lblfrmForecastTotal = new Label();
            this.rdfrmForecast120 = new RadioButton();
            this.rdfrmForecast90 = new RadioButton();
            this.rdfrmForecast60 = new RadioButton();
            this.rdfrmForecast30 = new RadioButton();
            this.chkfrmForecastVariable = new CheckBox();
            this.chkfrmForecastFixed = new CheckBox();
            this.grdfrmForecast = new DataGridView();
            this.DataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn18 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn22 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn20 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn21 = new DataGridViewTextBoxColumn();
            this.lblfrmForecastTitle = new Label();
            this.btnfrmForecastReport = new Button();
            this.btnfrmForecastHelp = new Button();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)(this.grdfrmForecast)).BeginInit();
            this.SuspendLayout();
            // 
            // lblfrmForecastTotal
            // 
            this.lblfrmForecastTotal.AutoSize = true;
            this.lblfrmForecastTotal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblfrmForecastTotal.Location = new Point(66, 356);
            this.lblfrmForecastTotal.Name = "lblfrmForecastTotal";
            this.lblfrmForecastTotal.Size = new Size(145, 13);
            this.lblfrmForecastTotal.TabIndex = 54;
            this.lblfrmForecastTotal.Text = "Total Forecast Estimate:";
            this.lblfrmForecastTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // rdfrmForecast120
            // 
            this.rdfrmForecast120.AutoSize = true;
            this.rdfrmForecast120.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 0, 0);
            this.rdfrmForecast120.Location = new Point(381, 36);
            this.rdfrmForecast120.Name = "rdfrmForecast120";
            this.rdfrmForecast120.Size = new Size(63, 17);
            this.rdfrmForecast120.TabIndex = 53;
            this.rdfrmForecast120.TabStop = true;
            this.rdfrmForecast120.Text = "120 day";
            this.toolTip1.SetToolTip(this.rdfrmForecast120, "Show forcast of the next 120 days");
            this.rdfrmForecast120.UseVisualStyleBackColor = true;
            this.rdfrmForecast120.Click += new EventHandler(this.rdfrmForecast120_Click);
            // 
            // rdfrmForecast90
            // 
            this.rdfrmForecast90.AutoSize = true;
            this.rdfrmForecast90.Location = new Point(316, 36);
            this.rdfrmForecast90.Name = "rdfrmForecast90";
            this.rdfrmForecast90.Size = new Size(57, 17);
            this.rdfrmForecast90.TabIndex = 52;
            this.rdfrmForecast90.TabStop = true;
            this.rdfrmForecast90.Text = "90 day";
            this.toolTip1.SetToolTip(this.rdfrmForecast90, "Show the forcast for the next 90 days");
            this.rdfrmForecast90.UseVisualStyleBackColor = true;
            this.rdfrmForecast90.Click += new EventHandler(this.rdfrmForecast90_Click);
            // 
            // rdfrmForecast60
            // 
            this.rdfrmForecast60.AutoSize = true;
            this.rdfrmForecast60.Location = new Point(248, 36);
            this.rdfrmForecast60.Name = "rdfrmForecast60";
            this.rdfrmForecast60.Size = new Size(57, 17);
            this.rdfrmForecast60.TabIndex = 51;
            this.rdfrmForecast60.TabStop = true;
            this.rdfrmForecast60.Text = "60 day";
            this.toolTip1.SetToolTip(this.rdfrmForecast60, "Show forcast for the next 60 days");
            this.rdfrmForecast60.UseVisualStyleBackColor = true;
            this.rdfrmForecast60.Click += new EventHandler(this.rdfrmForecast60_Click);
            // 
            // rdfrmForecast30
            // 
            this.rdfrmForecast30.AutoSize = true;
            this.rdfrmForecast30.Location = new Point(181, 36);
            this.rdfrmForecast30.Name = "rdfrmForecast30";
            this.rdfrmForecast30.Size = new Size(57, 17);
            this.rdfrmForecast30.TabIndex = 50;
            this.rdfrmForecast30.TabStop = true;
            this.rdfrmForecast30.Text = "30 day";
            this.toolTip1.SetToolTip(this.rdfrmForecast30, "Show forcast for the next 30 days");
            this.rdfrmForecast30.UseVisualStyleBackColor = true;
            this.rdfrmForecast30.Click += new EventHandler(this.rdfrmForecast30_Click);
            // 
            // chkfrmForecastVariable
            // 
            this.chkfrmForecastVariable.AutoSize = true;
            this.chkfrmForecastVariable.Location = new Point(77, 36);
            this.chkfrmForecastVariable.Name = "chkfrmForecastVariable";
            this.chkfrmForecastVariable.Size = new Size(64, 17);
            this.chkfrmForecastVariable.TabIndex = 49;
            this.chkfrmForecastVariable.Text = "Variable";
            this.toolTip1.SetToolTip(this.chkfrmForecastVariable, "Show GardaTro forcast of variable recurring scheduled payments");
            this.chkfrmForecastVariable.UseVisualStyleBackColor = true;
            this.chkfrmForecastVariable.CheckedChanged += new EventHandler(this.chkfrmForecastVariable_CheckedChanged);
            // 
            // chkfrmForecastFixed
            // 
            this.chkfrmForecastFixed.AutoSize = true;
            this.chkfrmForecastFixed.Location = new Point(20, 36);
            this.chkfrmForecastFixed.Name = "chkfrmForecastFixed";
            this.chkfrmForecastFixed.Size = new Size(51, 17);
            this.chkfrmForecastFixed.TabIndex = 48;
            this.chkfrmForecastFixed.Text = "Fixed";
            this.toolTip1.SetToolTip(this.chkfrmForecastFixed, "Show GardaTro forcast of fixed recurring scheduled payments");
            this.chkfrmForecastFixed.UseVisualStyleBackColor = true;
            this.chkfrmForecastFixed.CheckedChanged += new EventHandler(this.chkfrmForecastFixed_CheckedChanged);
            // 
            // grdfrmForecast
            // 
            this.grdfrmForecast.AllowUserToAddRows = false;
            this.grdfrmForecast.AllowUserToDeleteRows = false;
            this.grdfrmForecast.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.LightGoldenrodYellow;
            this.grdfrmForecast.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdfrmForecast.BackgroundColor = SystemColors.ControlLight;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            this.grdfrmForecast.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdfrmForecast.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdfrmForecast.Columns.AddRange(new DataGridViewColumn[] {
                this.DataGridViewTextBoxColumn16,
                this.DataGridViewTextBoxColumn17,
                this.DataGridViewTextBoxColumn18,
                this.DataGridViewTextBoxColumn22,
                this.DataGridViewTextBoxColumn20,
                this.DataGridViewTextBoxColumn21});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.grdfrmForecast.DefaultCellStyle = dataGridViewCellStyle3;
            this.grdfrmForecast.Location = new Point(8, 61);
            this.grdfrmForecast.MultiSelect = false;
            this.grdfrmForecast.Name = "grdfrmForecast";
            this.grdfrmForecast.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.grdfrmForecast.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grdfrmForecast.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.grdfrmForecast.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.grdfrmForecast.RowTemplate.Height = 32;
            this.grdfrmForecast.RowTemplate.ReadOnly = true;
            this.grdfrmForecast.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.grdfrmForecast.ShowCellErrors = false;
            this.grdfrmForecast.ShowCellToolTips = false;
            this.grdfrmForecast.ShowEditingIcon = false;
            this.grdfrmForecast.ShowRowErrors = false;
            this.grdfrmForecast.Size = new Size(464, 278);
            this.grdfrmForecast.TabIndex = 47;
            // 
            // DataGridViewTextBoxColumn16
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.DataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle6;
            this.DataGridViewTextBoxColumn16.HeaderText = "Monday";
            this.DataGridViewTextBoxColumn16.Name = "DataGridViewTextBoxColumn16";
            this.DataGridViewTextBoxColumn16.ReadOnly = true;
            this.DataGridViewTextBoxColumn16.Width = 75;
            // 
            // DataGridViewTextBoxColumn17
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.DataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle7;
            this.DataGridViewTextBoxColumn17.HeaderText = "Tuesday";
            this.DataGridViewTextBoxColumn17.Name = "DataGridViewTextBoxColumn17";
            this.DataGridViewTextBoxColumn17.ReadOnly = true;
            this.DataGridViewTextBoxColumn17.Width = 75;
            // 
            // DataGridViewTextBoxColumn18
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            this.DataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle8;
            this.DataGridViewTextBoxColumn18.HeaderText = "Wednesday";
            this.DataGridViewTextBoxColumn18.Name = "DataGridViewTextBoxColumn18";
            this.DataGridViewTextBoxColumn18.ReadOnly = true;
            this.DataGridViewTextBoxColumn18.Width = 75;
            // 
            // DataGridViewTextBoxColumn22
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.DataGridViewTextBoxColumn22.DefaultCellStyle = dataGridViewCellStyle9;
            this.DataGridViewTextBoxColumn22.HeaderText = "Thursday";
            this.DataGridViewTextBoxColumn22.Name = "DataGridViewTextBoxColumn22";
            this.DataGridViewTextBoxColumn22.ReadOnly = true;
            this.DataGridViewTextBoxColumn22.Width = 75;
            // 
            // DataGridViewTextBoxColumn20
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            this.DataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle10;
            this.DataGridViewTextBoxColumn20.HeaderText = "Friday";
            this.DataGridViewTextBoxColumn20.Name = "DataGridViewTextBoxColumn20";
            this.DataGridViewTextBoxColumn20.ReadOnly = true;
            this.DataGridViewTextBoxColumn20.Width = 75;
            // 
            // DataGridViewTextBoxColumn21
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.DataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle11;
            this.DataGridViewTextBoxColumn21.HeaderText = "Week Total";
            this.DataGridViewTextBoxColumn21.Name = "DataGridViewTextBoxColumn21";
            this.DataGridViewTextBoxColumn21.ReadOnly = true;
            this.DataGridViewTextBoxColumn21.Width = 60;
            // 
            // lblfrmForecastTitle
            // 
            this.lblfrmForecastTitle.AutoSize = true;
            this.lblfrmForecastTitle.Font = new Font("Microsoft Sans Serif", 10F, ((FontStyle)(((FontStyle.Bold | FontStyle.Italic) | FontStyle.Underline))), GraphicsUnit.Point, ((byte)(0)));
            this.lblfrmForecastTitle.ForeColor = SystemColors.ActiveCaption;
            this.lblfrmForecastTitle.Location = new Point(42, 8);
            this.lblfrmForecastTitle.Name = "lblfrmForecastTitle";
            this.lblfrmForecastTitle.Size = new Size(290, 17);
            this.lblfrmForecastTitle.TabIndex = 45;
            this.lblfrmForecastTitle.Text = "Recurring GardaTro Forecast Summary";
            // 
            // btnfrmForecastReport
            // 
            this.btnfrmForecastReport.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnfrmForecastReport.Image = ((Image)(resources.GetObject("btnfrmForecastReport.Image")));
            this.btnfrmForecastReport.ImageAlign = ContentAlignment.TopLeft;
            this.btnfrmForecastReport.Location = new Point(379, 346);
            this.btnfrmForecastReport.Name = "btnfrmForecastReport";
            this.btnfrmForecastReport.Size = new Size(84, 30);
            this.btnfrmForecastReport.TabIndex = 46;
            this.btnfrmForecastReport.Text = "REPORT";
            this.btnfrmForecastReport.TextAlign = ContentAlignment.MiddleLeft;
            this.btnfrmForecastReport.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnfrmForecastReport, "Print a report of the forcast results");
            this.btnfrmForecastReport.UseVisualStyleBackColor = true;
            this.btnfrmForecastReport.Click += new EventHandler(this.btnfrmForecastReport_Click);
            // 
            // btnfrmForecastHelp
            // 
            this.btnfrmForecastHelp.FlatStyle = FlatStyle.Flat;
            this.btnfrmForecastHelp.ForeColor = SystemColors.ControlLight;
            this.btnfrmForecastHelp.Image = ValviVex.Properties.Resources.bi_0010_24;
            this.btnfrmForecastHelp.Location = new Point(8, 0);
            this.btnfrmForecastHelp.Name = "btnfrmForecastHelp";
            this.btnfrmForecastHelp.Size = new Size(33, 32);
            this.btnfrmForecastHelp.TabIndex = 58;
            this.toolTip1.SetToolTip(this.btnfrmForecastHelp, "Display help for this form.  You can also press the <F1> key at anytime.");
            this.btnfrmForecastHelp.UseVisualStyleBackColor = true;
            this.btnfrmForecastHelp.Click += new EventHandler(this.btnfrmForecastHelp_Click);
            // 
            // Forecast
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(483, 387);
            this.Controls.Add(this.btnfrmForecastHelp);
            this.Controls.Add(this.lblfrmForecastTotal);
            this.Controls.Add(this.rdfrmForecast120);
            this.Controls.Add(this.rdfrmForecast90);
            this.Controls.Add(this.rdfrmForecast60);
            this.Controls.Add(this.rdfrmForecast30);
            this.Controls.Add(this.chkfrmForecastVariable);
            this.Controls.Add(this.chkfrmForecastFixed);
            this.Controls.Add(this.grdfrmForecast);
            this.Controls.Add(this.btnfrmForecastReport);
            this.Controls.Add(this.lblfrmForecastTitle);
            this.Name = "Forecast";
            this.Text = "Forecast";
            this.VisibleChanged += new EventHandler(this.Forecast_VisibleChanged);
            ((ISupportInitialize)(this.grdfrmForecast)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Form Layout

    } // ~Class Forecast
} // ~Namespace
