/*
 * Shows settlement batch history for one merchant in a list, filtered by status, date range, a
 * merchant prefix in each row's response text and an optional batch number, and prints history,
 * summary and reconciliation reports. A caller runs one of the init overloads to set up database
 * access and the merchant, or the Load handler falls back to the parameterless one. Load then
 * calls InitializeForm, which applies display settings, picks the status from SM and runs the
 * search through loadHistory. The search, the report button and the date, batch and merchant
 * handlers share curHistoryOpt, curMerchRec and the pickers, and each search re-reads the whole
 * history table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVex.lanlarix.Forms
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public partial class SettlementHistory
	{
		/// <summary>
		/// Right-click menu of the list; its two report items are shown only for a selected row in
		/// Completed mode, see TrnActionMenu_Opening.
		/// </summary>
		internal System.Windows.Forms.ContextMenuStrip TrnActionMenu;
		internal System.Windows.Forms.ToolStripMenuItem settlementReport;
		internal System.Windows.Forms.ToolStripMenuItem reconcileReport;

		/// <summary>
		/// Owns the context menu and tooltip created with it in InitializeComponent, so Dispose
		/// releases them along with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettlementHistory));
			this.TrnActionMenu = new System.Windows.Forms.ContextMenuStrip(components);
			this.settlementReport = new System.Windows.Forms.ToolStripMenuItem();
			this.reconcileReport = new System.Windows.Forms.ToolStripMenuItem();
			this.frmSettleHistory = new System.Windows.Forms.Panel();
			this.btnfrmHistoryHelp = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnComplete = new System.Windows.Forms.Button();
			this.btnFailed = new System.Windows.Forms.Button();
			this.txtfrmHistoryToDate = new System.Windows.Forms.DateTimePicker();
			this.txtfrmHistoryFromDate = new System.Windows.Forms.DateTimePicker();
			this.txtfrmSettleHistoryBatch = new System.Windows.Forms.ComboBox();
			this.Label19 = new System.Windows.Forms.Label();
			this.Label20 = new System.Windows.Forms.Label();
			this.Label23 = new System.Windows.Forms.Label();
			this.lblfrmHistoryInstructions = new System.Windows.Forms.Label();
			this.btnfrmSettleHistoryReport = new System.Windows.Forms.Button();
			this.btnfrmSettleHistorySearch = new System.Windows.Forms.Button();
			this.lblfrmSettleHistoryTitle = new System.Windows.Forms.Label();
			this.lvfrmSettleHistory = new System.Windows.Forms.ListView();
			this.BATCHNO = new System.Windows.Forms.ColumnHeader();
			this.SDATE = new System.Windows.Forms.ColumnHeader();
			this.STATUS = new System.Windows.Forms.ColumnHeader();
			this.AMT = new System.Windows.Forms.ColumnHeader();
			this.toolTip1 = new System.Windows.Forms.ToolTip(components);
			this.txtfrmHistoryMerchantSel = new System.Windows.Forms.ComboBox();
			this.lblfrmHistoryMerchant = new System.Windows.Forms.Label();
			this.TrnActionMenu.SuspendLayout();
			this.frmSettleHistory.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			//
			//TrnActionMenu
			//
			this.TrnActionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.settlementReport,
				this.reconcileReport
			});
			this.TrnActionMenu.Name = "TrnActionMenu";
			this.TrnActionMenu.Size = new System.Drawing.Size(183, 48);
			this.TrnActionMenu.Opening += new System.ComponentModel.CancelEventHandler(this.TrnActionMenu_Opening);
			//
			//settlementReport
			//
			this.settlementReport.Image = (System.Drawing.Image)resources.GetObject("settlementReport.Image");
			this.settlementReport.Name = "settlementReport";
			this.settlementReport.Size = new System.Drawing.Size(182, 22);
			this.settlementReport.Text = "Batch Summary";
			this.settlementReport.Click += new System.EventHandler(this.settlementReport_Click);
			//
			//reconcileReport
			//
			this.reconcileReport.Image = (System.Drawing.Image)resources.GetObject("reconcileReport.Image");
			this.reconcileReport.Name = "reconcileReport";
			this.reconcileReport.Size = new System.Drawing.Size(182, 22);
			this.reconcileReport.Text = "Batch Reconcilliation";
			this.reconcileReport.Click += new System.EventHandler(this.reconcileReport_Click);
			//
			//frmSettleHistory
			//
			this.frmSettleHistory.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.frmSettleHistory.BackColor = System.Drawing.SystemColors.ControlLight;
			this.frmSettleHistory.Controls.Add(this.txtfrmHistoryMerchantSel);
			this.frmSettleHistory.Controls.Add(this.lblfrmHistoryMerchant);
			this.frmSettleHistory.Controls.Add(this.btnfrmHistoryHelp);
			this.frmSettleHistory.Controls.Add(this.pnlButtons);
			this.frmSettleHistory.Controls.Add(this.txtfrmHistoryToDate);
			this.frmSettleHistory.Controls.Add(this.txtfrmHistoryFromDate);
			this.frmSettleHistory.Controls.Add(this.txtfrmSettleHistoryBatch);
			this.frmSettleHistory.Controls.Add(this.Label19);
			this.frmSettleHistory.Controls.Add(this.Label20);
			this.frmSettleHistory.Controls.Add(this.Label23);
			this.frmSettleHistory.Controls.Add(this.lblfrmHistoryInstructions);
			this.frmSettleHistory.Controls.Add(this.btnfrmSettleHistoryReport);
			this.frmSettleHistory.Controls.Add(this.btnfrmSettleHistorySearch);
			this.frmSettleHistory.Controls.Add(this.lblfrmSettleHistoryTitle);
			this.frmSettleHistory.Controls.Add(this.lvfrmSettleHistory);
			this.frmSettleHistory.Location = new System.Drawing.Point(1, 1);
			this.frmSettleHistory.Name = "frmSettleHistory";
			this.frmSettleHistory.Size = new System.Drawing.Size(517, 407);
			this.frmSettleHistory.TabIndex = 17;
			this.frmSettleHistory.Visible = false;
			this.frmSettleHistory.VisibleChanged += new System.EventHandler(this.frmSettleHistory_VisibleChanged);
			//
			//btnfrmHistoryHelp
			//
			this.btnfrmHistoryHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnfrmHistoryHelp.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.btnfrmHistoryHelp.Image = global::ValviVex.Properties.Resources.bi_0010_24;
			this.btnfrmHistoryHelp.Location = new System.Drawing.Point(3, 8);
			this.btnfrmHistoryHelp.Name = "btnfrmHistoryHelp";
			this.btnfrmHistoryHelp.Size = new System.Drawing.Size(33, 32);
			this.btnfrmHistoryHelp.TabIndex = 57;
			this.btnfrmHistoryHelp.UseVisualStyleBackColor = true;
			this.btnfrmHistoryHelp.Click += new System.EventHandler(this.btnfrmHistoryHelp_Click);
			//
			//pnlButtons
			//
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.Controls.Add(this.btnComplete);
			this.pnlButtons.Controls.Add(this.btnFailed);
			this.pnlButtons.Location = new System.Drawing.Point(305, 12);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(188, 33);
			this.pnlButtons.TabIndex = 30;
			//
			//btnComplete
			//
			this.btnComplete.FlatAppearance.BorderSize = 0;
			this.btnComplete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
			this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0f);
			this.btnComplete.Image = global::ValviVex.Properties.Resources.ni0043_16;
			this.btnComplete.Location = new System.Drawing.Point(13, 3);
			this.btnComplete.Name = "btnComplete";
			this.btnComplete.Size = new System.Drawing.Size(79, 25);
			this.btnComplete.TabIndex = 20;
			this.btnComplete.Text = "Complete";
			this.btnComplete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnComplete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnComplete, "Show only satisfactory completed settlements batches.");
			this.btnComplete.UseVisualStyleBackColor = true;
			this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
			//
			//btnFailed
			//
			this.btnFailed.FlatAppearance.BorderSize = 0;
			this.btnFailed.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
			this.btnFailed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0f);
			this.btnFailed.Image = global::ValviVex.Properties.Resources.ni0004_16;
			this.btnFailed.Location = new System.Drawing.Point(98, 3);
			this.btnFailed.Name = "btnFailed";
			this.btnFailed.Size = new System.Drawing.Size(79, 25);
			this.btnFailed.TabIndex = 19;
			this.btnFailed.Text = "Failed";
			this.btnFailed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFailed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnFailed, "Show only failed settlement batches");
			this.btnFailed.UseVisualStyleBackColor = true;
			this.btnFailed.Click += new System.EventHandler(this.btnFailed_Click);
			//
			//txtfrmHistoryToDate
			//
			this.txtfrmHistoryToDate.CustomFormat = "MM/dd/yyyy";
			this.txtfrmHistoryToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtfrmHistoryToDate.Location = new System.Drawing.Point(217, 101);
			this.txtfrmHistoryToDate.Name = "txtfrmHistoryToDate";
			this.txtfrmHistoryToDate.Size = new System.Drawing.Size(88, 20);
			this.txtfrmHistoryToDate.TabIndex = 27;
			this.txtfrmHistoryToDate.ValueChanged += new System.EventHandler(this.txtfrmHistoryToDate_ValueChanged);
			//
			//txtfrmHistoryFromDate
			//
			this.txtfrmHistoryFromDate.CustomFormat = "MM/dd/yyyy";
			this.txtfrmHistoryFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtfrmHistoryFromDate.Location = new System.Drawing.Point(119, 101);
			this.txtfrmHistoryFromDate.Name = "txtfrmHistoryFromDate";
			this.txtfrmHistoryFromDate.Size = new System.Drawing.Size(86, 20);
			this.txtfrmHistoryFromDate.TabIndex = 26;
			this.txtfrmHistoryFromDate.ValueChanged += new System.EventHandler(this.txtfrmHistoryFromDate_ValueChanged);
			//
			//txtfrmSettleHistoryBatch
			//
			this.txtfrmSettleHistoryBatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0f);
			this.txtfrmSettleHistoryBatch.FormattingEnabled = true;
			this.txtfrmSettleHistoryBatch.Location = new System.Drawing.Point(51, 100);
			this.txtfrmSettleHistoryBatch.Name = "txtfrmSettleHistoryBatch";
			this.txtfrmSettleHistoryBatch.Size = new System.Drawing.Size(59, 21);
			this.txtfrmSettleHistoryBatch.TabIndex = 17;
			this.txtfrmSettleHistoryBatch.SelectedIndexChanged += new System.EventHandler(this.txtfrmSettleHistoryBatch_SelectedIndexChanged);
			//
			//Label19
			//
			this.Label19.AutoSize = true;
			this.Label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.Label19.Location = new System.Drawing.Point(214, 85);
			this.Label19.Name = "Label19";
			this.Label19.Size = new System.Drawing.Size(53, 13);
			this.Label19.TabIndex = 22;
			this.Label19.Text = "To Date";
			//
			//Label20
			//
			this.Label20.AutoSize = true;
			this.Label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.Label20.Location = new System.Drawing.Point(116, 85);
			this.Label20.Name = "Label20";
			this.Label20.Size = new System.Drawing.Size(65, 13);
			this.Label20.TabIndex = 21;
			this.Label20.Text = "From Date";
			//
			//Label23
			//
			this.Label23.AutoSize = true;
			this.Label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.Label23.Location = new System.Drawing.Point(50, 85);
			this.Label23.Name = "Label23";
			this.Label23.Size = new System.Drawing.Size(40, 13);
			this.Label23.TabIndex = 25;
			this.Label23.Text = "Batch";
			//
			//lblfrmHistoryInstructions
			//
			this.lblfrmHistoryInstructions.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.lblfrmHistoryInstructions.AutoSize = true;
			this.lblfrmHistoryInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblfrmHistoryInstructions.ForeColor = System.Drawing.Color.Maroon;
			this.lblfrmHistoryInstructions.Location = new System.Drawing.Point(147, 381);
			this.lblfrmHistoryInstructions.Name = "lblfrmHistoryInstructions";
			this.lblfrmHistoryInstructions.Size = new System.Drawing.Size(199, 13);
			this.lblfrmHistoryInstructions.TabIndex = 29;
			this.lblfrmHistoryInstructions.Text = "Select items from list to reconcile.";
			//
			//btnfrmSettleHistoryReport
			//
			this.btnfrmSettleHistoryReport.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnfrmSettleHistoryReport.Image = (System.Drawing.Image)resources.GetObject("btnfrmSettleHistoryReport.Image");
			this.btnfrmSettleHistoryReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfrmSettleHistoryReport.Location = new System.Drawing.Point(403, 372);
			this.btnfrmSettleHistoryReport.Name = "btnfrmSettleHistoryReport";
			this.btnfrmSettleHistoryReport.Size = new System.Drawing.Size(90, 30);
			this.btnfrmSettleHistoryReport.TabIndex = 28;
			this.btnfrmSettleHistoryReport.Text = "REPORT";
			this.btnfrmSettleHistoryReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmSettleHistoryReport, "Print a report of the selected items");
			this.btnfrmSettleHistoryReport.UseVisualStyleBackColor = true;
			this.btnfrmSettleHistoryReport.Click += new System.EventHandler(this.btnfrmSettleHistoryReport_Click);
			//
			//btnfrmSettleHistorySearch
			//
			this.btnfrmSettleHistorySearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0f);
			this.btnfrmSettleHistorySearch.Image = (System.Drawing.Image)resources.GetObject("btnfrmSettleHistorySearch.Image");
			this.btnfrmSettleHistorySearch.Location = new System.Drawing.Point(318, 97);
			this.btnfrmSettleHistorySearch.Name = "btnfrmSettleHistorySearch";
			this.btnfrmSettleHistorySearch.Size = new System.Drawing.Size(79, 25);
			this.btnfrmSettleHistorySearch.TabIndex = 18;
			this.btnfrmSettleHistorySearch.Text = "SEARCH";
			this.btnfrmSettleHistorySearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfrmSettleHistorySearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmSettleHistorySearch, "Initiate search from criteria");
			this.btnfrmSettleHistorySearch.UseVisualStyleBackColor = true;
			this.btnfrmSettleHistorySearch.Click += new System.EventHandler(this.btnfrmSettleHistorySearch_Click);
			//
			//lblfrmSettleHistoryTitle
			//
			this.lblfrmSettleHistoryTitle.AutoSize = true;
			this.lblfrmSettleHistoryTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblfrmSettleHistoryTitle.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblfrmSettleHistoryTitle.Location = new System.Drawing.Point(35, 16);
			this.lblfrmSettleHistoryTitle.Name = "lblfrmSettleHistoryTitle";
			this.lblfrmSettleHistoryTitle.Size = new System.Drawing.Size(141, 17);
			this.lblfrmSettleHistoryTitle.TabIndex = 16;
			this.lblfrmSettleHistoryTitle.Text = "Settlement History";
			//
			//lvfrmSettleHistory
			//
			this.lvfrmSettleHistory.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lvfrmSettleHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.BATCHNO,
				this.SDATE,
				this.STATUS,
				this.AMT
			});
			this.lvfrmSettleHistory.ContextMenuStrip = this.TrnActionMenu;
			this.lvfrmSettleHistory.FullRowSelect = true;
			this.lvfrmSettleHistory.GridLines = true;
			this.lvfrmSettleHistory.Location = new System.Drawing.Point(29, 126);
			this.lvfrmSettleHistory.MultiSelect = false;
			this.lvfrmSettleHistory.Name = "lvfrmSettleHistory";
			this.lvfrmSettleHistory.Size = new System.Drawing.Size(447, 237);
			this.lvfrmSettleHistory.TabIndex = 15;
			this.lvfrmSettleHistory.UseCompatibleStateImageBehavior = false;
			this.lvfrmSettleHistory.View = System.Windows.Forms.View.Details;
			//
			//BATCHNO
			//
			this.BATCHNO.Text = "Batch No";
			//
			//SDATE
			//
			this.SDATE.Text = "Date";
			this.SDATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.SDATE.Width = 126;
			//
			//STATUS
			//
			this.STATUS.Text = "Status";
			this.STATUS.Width = 71;
			//
			//AMT
			//
			this.AMT.Text = "Amount";
			this.AMT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.AMT.Width = 100;
			//
			//txtfrmHistoryMerchantSel
			//
			this.txtfrmHistoryMerchantSel.FormattingEnabled = true;
			this.txtfrmHistoryMerchantSel.Location = new System.Drawing.Point(51, 52);
			this.txtfrmHistoryMerchantSel.Name = "txtfrmHistoryMerchantSel";
			this.txtfrmHistoryMerchantSel.Size = new System.Drawing.Size(192, 21);
			this.txtfrmHistoryMerchantSel.TabIndex = 58;
			this.txtfrmHistoryMerchantSel.SelectedIndexChanged += new System.EventHandler(this.txtfrmHistoryMerchantSel_SelectedIndexChanged);
			//
			//lblfrmHistoryMerchant
			//
			this.lblfrmHistoryMerchant.AutoSize = true;
			this.lblfrmHistoryMerchant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblfrmHistoryMerchant.Location = new System.Drawing.Point(52, 39);
			this.lblfrmHistoryMerchant.Name = "lblfrmHistoryMerchant";
			this.lblfrmHistoryMerchant.Size = new System.Drawing.Size(151, 13);
			this.lblfrmHistoryMerchant.TabIndex = 59;
			this.lblfrmHistoryMerchant.Text = "Select Merchant Account";
			//
			//SettlementHistory
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(513, 404);
			this.Controls.Add(this.frmSettleHistory);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettlementHistory";
			this.Text = "Settlement History";
			this.Load += new System.EventHandler(this.ListTransactions_Load);
			this.TrnActionMenu.ResumeLayout(false);
			this.frmSettleHistory.ResumeLayout(false);
			this.frmSettleHistory.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.Panel frmSettleHistory;
		internal System.Windows.Forms.Label lblfrmHistoryInstructions;
		private System.Windows.Forms.Button btnfrmSettleHistoryReport;
		internal System.Windows.Forms.DateTimePicker txtfrmHistoryToDate;
		internal System.Windows.Forms.DateTimePicker txtfrmHistoryFromDate;
		private System.Windows.Forms.Label Label23;
		private System.Windows.Forms.Label Label19;
		private System.Windows.Forms.Label Label20;
		private System.Windows.Forms.Button btnfrmSettleHistorySearch;
		/// <summary>
		/// Batch filter; its blank first entry means no batch filter in the search and in the
		/// report.
		/// </summary>
		private System.Windows.Forms.ComboBox txtfrmSettleHistoryBatch;
		private System.Windows.Forms.Label lblfrmSettleHistoryTitle;
		/// <summary>
		/// Four columns are shown, but each row also carries the response text as a fifth subitem;
		/// MultiSelect is off, so at most one row is selected.
		/// </summary>
		private System.Windows.Forms.ListView lvfrmSettleHistory;
		private System.Windows.Forms.ColumnHeader BATCHNO;
		private System.Windows.Forms.ColumnHeader SDATE;
		private System.Windows.Forms.ColumnHeader STATUS;
		private System.Windows.Forms.ColumnHeader AMT;
		/// <summary>
		/// Holds the Complete and Failed mode buttons; shown only when SBTNS is On.
		/// </summary>
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnComplete;
		private System.Windows.Forms.Button btnFailed;
		private System.Windows.Forms.Button btnfrmHistoryHelp;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Merchant selector whose entries read "record - description"; the selection handler
		/// parses the record number before the " - ".
		/// </summary>
		private System.Windows.Forms.ComboBox txtfrmHistoryMerchantSel;
		private System.Windows.Forms.Label lblfrmHistoryMerchant;
	}



    partial class SettlementHistory : System.Windows.Forms.Form
    {

        /// <summary>
        /// Completed and Failed list batches with that status and make the report button print the
        /// history report, while Reconcile lists completed batches and makes it print a
        /// reconciliation of the selected row. The Complete and Failed buttons switch only between
        /// the first two, so Reconcile has to be set by the caller before the window is shown.
        /// </summary>
        public enum SETTLEMODE
        {
            Completed = 1,
            Failed =  2,
            Reconcile = 3
        }

        /// <summary>
        /// Every init overload sets Off, so a caller that wants the Complete/Failed panel sets On
        /// after init and before showing.
        /// </summary>
        public enum STLBUTTONS
        {
            On = 1,
            Off = 2
        }

        private FormUtilities ut = new FormUtilities();
        private bool curMerchGood = false;
        /// <summary>
        /// Filled through ref by listHistoryBatches; only the first count it returns are read, and
        /// the visible handler blanks all 100 slots first.
        /// </summary>
        private string[] batches = new string[100];
        /// <summary>
        /// The whole history table, read anew by each search and report.
        /// </summary>
        private SettleHistory[] sh = new SettleHistory[500];
        /// <summary>
        /// Either "History" or "Reconcile" once InitializeForm has run; it picks the branch of the
        /// report button.
        /// </summary>
        private string curSettleReportMode = "";
        /// <summary>
        /// Status text matched exactly against SETTLEMENT_STATUS, "Complete" or "Failed", set by
        /// loadHistory.
        /// </summary>
        private string curHistoryOpt = "";
        /// <summary>
        /// Defaults to Completed; set before showing to choose the starting view.
        /// </summary>
        public SETTLEMODE SM = SETTLEMODE.Completed;
        public STLBUTTONS SBTNS = STLBUTTONS.On;
        private MerchantSettings curMerchSet;
        private dbAccess dbx;
        private Settings sets;
        /// <summary>
        /// Connection text read only by init_SYS.
        /// </summary>
        private string m_cnn;

        private int m_merchrec;

        private int m_merchantlocid;

        /// <summary>
        /// True from construction until an init overload runs; Load uses it to fall back to init()
        /// with default settings.
        /// </summary>
        private bool NOINIT = true;

        /// <summary>
        /// When it holds entries, the merchant dropdown offers only these record numbers instead of
        /// every merchant in the database.
        /// </summary>
        private List<int> m_AllowedMerchList;

        public SettlementHistory()
        {
            InitializeComponent();
            NOINIT = true;
        }

        public string cnn
        {
            get { return m_cnn; }
            set { m_cnn = value; }
        }

        public int curMerchRec
        {
            get { return m_merchrec; }
            set { m_merchrec = value; }
        }

        /// <summary>
        /// Clamped to at least 1 on both read and write: setting 0 or -5 stores 1, and a field
        /// still at its default 0 reads as 1.
        /// </summary>
        public int curMerchantLocID
        {
            get
            {
                if (m_merchantlocid < 1)
                    m_merchantlocid = 1;
                return m_merchantlocid;
            }

            set
            {
                if (value < 1)
                    m_merchantlocid = 1;
                else
                    m_merchantlocid = value;
            }
        }

        public List<int> AllowedMerchList
        {
            get { return m_AllowedMerchList; }
            set { m_AllowedMerchList = value; }
        }

        /// <summary>
        /// Takes the merchant record from the default Settings. In every overload
        /// LoadMerchantDropDown then replaces curMerchRec with the first allowed or listed
        /// merchant, so curMerchSet reflects the record chosen before that call.
        /// </summary>
        public void init()
        {
            sets = new Settings();
            dbx = new dbAccess(sets);
            curMerchRec = sets.MERCH_REC;
            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = ((curMerchSet == null) ? false : true); //UPG 10.03.12 0240
            curMerchantLocID = 1;
            LoadMerchantDropDown(txtfrmHistoryMerchantSel);
            SBTNS = STLBUTTONS.Off;

            NOINIT = false;
        }

        /// <summary>
        /// Same as init() but also tells the database object which merchant is current.
        /// </summary>
        public void init(int merchrec)
        {
            sets = new Settings();
            dbx = new dbAccess(sets);
            dbx.setCurrentMerchant(merchrec);
            curMerchRec = merchrec;
            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = ((curMerchSet == null) ? false : true); //UPG 10.03.12 0240
            curMerchantLocID = 1;
            LoadMerchantDropDown(txtfrmHistoryMerchantSel);
            SBTNS = STLBUTTONS.Off;

            NOINIT = false;
        } 

        /// <summary>
        /// Needs cnn and curMerchRec set by the caller first; unlike the other overloads it leaves
        /// curMerchantLocID as it is and loads settings from the database into sets.
        /// </summary>
        public void init_SYS()
        {
            sets = new Settings();
            dbx = new dbAccess();
            dbx.init(cnn, "DSN");
            dbx.setCurrentMerchant(curMerchRec);
            dbx.getSettings(sets);
            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = ((curMerchSet == null) ? false : true); //UPG 10.03.12 0240
            LoadMerchantDropDown(txtfrmHistoryMerchantSel);
            SBTNS = STLBUTTONS.Off;

            NOINIT = false;
        }

        /// <summary>
        /// Builds the database object from a connection string; Settings stay at their defaults.
        /// </summary>
        public void init(string cnn, int merchrec)
        {
            sets = new Settings();
            dbx = new dbAccess(cnn);
            curMerchRec = merchrec;
            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = ((curMerchSet == null) ? false : true); //UPG 10.03.12 0240
            curMerchantLocID = 1;
            LoadMerchantDropDown(txtfrmHistoryMerchantSel);
            SBTNS = STLBUTTONS.Off;

            NOINIT = false;
        }

        /// <summary>
        /// Shares the caller's database object and reads settings from it.
        /// </summary>
        public void init(dbAccess db, int merchrec)
        {
            sets = new Settings();
            dbx = db;
            dbx.getSettings(sets);
            curMerchRec = merchrec;
            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = ((curMerchSet == null) ? false : true); //UPG 10.03.12 0240
            curMerchantLocID = 1;
            LoadMerchantDropDown(txtfrmHistoryMerchantSel);
            SBTNS = STLBUTTONS.Off;

            NOINIT = false;
        }

        /// <summary>
        /// Everything below needs dbx, so init() runs here only if no overload was called before
        /// the window was shown.
        /// </summary>
        private void ListTransactions_Load(System.Object sender, System.EventArgs e)
        {
            if (NOINIT)
                init();
            // The window's picker already shows a date, so the From date is set to the earliest
            // settlement here; loadHistory does so only while the picker is still blank.
            txtfrmHistoryFromDate.Value = dbx.getMinSettlementDate();
            InitializeForm();
        }



        /// <summary>
        /// Runs again whenever a mode button is pressed. The maximize and minimize settings only
        /// turn those boxes on, never off. Colors are stored as "R,G,B" text, so "240,240,230"
        /// becomes Color.FromArgb(240,240,230); each of the three parts must parse as a number.
        /// </summary>
        public void InitializeForm()
        {
            string[] lb={"","",""};

            string bm = dbx.getSettingValue("WINDOW_MAXIMIZE");
            string bx = dbx.getSettingValue("WINDOW_MINIMIZE");
            string bgc = dbx.getSettingValue("BACKGROUND_COLOR");
            string txc = dbx.getSettingValue("TEXT_COLOR");

            if (bm.ToUpper().Trim().Equals("TRUE"))
                MaximizeBox = true;
            if (bx.ToUpper().Trim().Equals("TRUE"))
                MinimizeBox = true;

            if (!bgc.Trim().Equals(""))
            {
                lb = bgc.Split(',');
                frmSettleHistory.BackColor = Color.FromArgb(Convert.ToInt32(lb[0]), Convert.ToInt32(lb[1]), Convert.ToInt32(lb[2]));
            }

            if (!txc.Trim().Equals(""))
            {
                lb = txc.Split(',');
                frmSettleHistory.ForeColor = Color.FromArgb(Convert.ToInt32(lb[0]), Convert.ToInt32(lb[1]), Convert.ToInt32(lb[2]));
            }

            // The designer starts the panel hidden, so the first call raises VisibleChanged, which
            // fills the batch dropdown before the search below.
            frmSettleHistory.Visible = true;
            ut.positionPanel(frmSettleHistory);
            pnlButtons.Visible = (SBTNS == STLBUTTONS.On); //UPG 09.03.12
            if (SM == SETTLEMODE.Failed)
            {
                lblfrmSettleHistoryTitle.Visible = true;
                lblfrmSettleHistoryTitle.Text = "Failed Settlement Batches";
                curSettleReportMode = "History";
                lblfrmHistoryInstructions.Text = "Search on entries for report.";
                loadHistory("Failed");
            }
            else if (SM == SETTLEMODE.Reconcile)
            {
                lblfrmSettleHistoryTitle.Visible = true;
                lblfrmSettleHistoryTitle.Text = "Reconcile Settlement Batches ";
                curSettleReportMode = "Reconcile";
                lblfrmHistoryInstructions.Text = "Select line items to reconcile.";
                // Reconcile lists completed batches; only the report button's behaviour differs
                // from Completed.
                loadHistory("Complete");
            }
            else
            {
                lblfrmSettleHistoryTitle.Visible = true;
                lblfrmSettleHistoryTitle.Text = "Completed Settlement Batches";
                curSettleReportMode = "History";
                lblfrmHistoryInstructions.Text = "Search on entries for report.";
                loadHistory("Complete");
            }
        }

        private void loadHistory(string opt)
        {

            // Sets the From date to the earliest settlement only when the picker text is empty,
            // as before the window is shown. Once it is shown, the user's range is kept when the
            // mode changes.
            if (txtfrmHistoryFromDate.Text.Equals(""))
            {
                DateTime mindate = dbx.getMinSettlementDate();
                txtfrmHistoryFromDate.Value = mindate;
            }
            curHistoryOpt = opt;
            // Runs the search directly, with null sender and args, to fill the list for the new
            // status.
            btnfrmSettleHistorySearch_Click(null, null);
        }

        private void frmSettleHistory_VisibleChanged(System.Object sender, System.EventArgs e)
        {
            // Read on every visibility change; the help button shows only when the setting is
            // TRUE, with case and spaces ignored.
            bool EH = dbx.getSettingValue("GARDATRO_HELP").Trim().ToUpper().Equals("TRUE"); //UPG 10.04.12 2100
            if (frmSettleHistory.Visible)
            {
                for (int cnt = 0; cnt < batches.Length; cnt++) //UPG 09.03.12 -CLEANUP PRIOR ENTRIES
                    batches[cnt] = "";
                loadHistoryBatch(txtfrmSettleHistoryBatch, "%");
                if (btnfrmHistoryHelp != null) //UPG 10.04.12 2100
                {
                    btnfrmHistoryHelp.Visible = EH;
                }
            }
        }

        private void loadHistoryBatch(ComboBox bcb, string opt)
        {
            // Completed and Failed modes force their status; only Reconcile uses the opt passed
            // in, which is "%" from the visible handler.
            string mopt = "%";
            if (SM == SETTLEMODE.Failed) //UPG 09.03.12
                mopt = "Failed";
            else if (SM == SETTLEMODE.Completed)
                mopt = "Complete";
            else
                mopt = opt; //UPG 09.03.12

            bcb.Items.Clear();
            bcb.Text = "";
            // The blank first entry lets the user clear the batch filter.
            bcb.Items.Add("");
            int cnt = dbx.listHistoryBatches(ref batches, mopt);
            for (int i = 0; i <= cnt - 1; i++)
            {
                // Non-numeric entries are skipped, so only batch numbers reach the dropdown.
                if (ut.isNumeric(batches[i]))
                    bcb.Items.Add(batches[i]);
            }
            // With no batches only the blank entry remains, and it is selected.
            if (bcb.Items.Count == 1)
                bcb.SelectedIndex = 0;
        }

        private void btnfrmSettleHistorySearch_Click(System.Object sender, System.EventArgs e)
        {
            // Every change to a picker, the batch or the merchant ends here; the full table is
            // reloaded and filtered in memory.
            sh = dbx.getSettleHistory().ToArray();
            int recs = sh.Length;
            string[] tmpArr = new string[5];
            DateTime tmpdate1 = Convert.ToDateTime(txtfrmHistoryFromDate.Value);
            DateTime tmpdate2 = Convert.ToDateTime(txtfrmHistoryToDate.Value);
            string tmpBatch = txtfrmSettleHistoryBatch.Text.Trim();
            tmpdate2.AddDays(1);
            DateTime tmpdat = System.DateTime.Today;
            lvfrmSettleHistory.Items.Clear();
            if (recs > 0)
            {
                for (int i = 0; i <= recs - 1; i++)
                {
                    // Filters in order: exact status, calendar day within From and To inclusive
                    // with times ignored, merchant prefix, then batch. With curMerchRec 12 the
                    // prefix is "12-", so "12-..." matches while "123-..." does not.
                    if (sh[i].SETTLEMENT_STATUS.Equals(curHistoryOpt))
                    {
                        tmpdat = sh[i].SETTLEMENT_DATE;
                        if (tmpdat.Date >= tmpdate1.Date && tmpdat.Date <= tmpdate2.Date)
                        {
                            // Keeps only rows whose response starts with the current merchant
                            // record number and its "-", as Settle stores it and the report
                            // filters it.
                            if (sh[i].SETTLEMENT_RESP.StartsWith(curMerchRec.ToString() + "-", StringComparison.Ordinal))
                            {
                                // A blank batch box matches every batch.
                                if (tmpBatch.Equals("") || tmpBatch.Equals(sh[i].BATCH_NO)) //UPG 09.03.12
                                {
                                    // tmpArr is reused for each row; the ListViewItem constructor
                                    // turns its strings into subitems when the item is built.
                                    tmpArr[0] = sh[i].BATCH_NO;
                                    tmpArr[1] = Convert.ToString(sh[i].SETTLEMENT_DATE);
                                    tmpArr[2] = sh[i].SETTLEMENT_STATUS;
                                    // Two decimals in the current culture, so 1234.5 shows as
                                    // "1234.50".
                                    tmpArr[3] = sh[i].SETTLEMENT_AMOUNT.ToString("f2");
                                    tmpArr[4] = sh[i].SETTLEMENT_RESP;
                                    lvfrmSettleHistory.Items.Add(new ListViewItem(tmpArr));
                                }
                            }
                        }

                    }
                }
            }
        }

        private void btnfrmSettleHistoryReport_Click(System.Object sender, System.EventArgs e)
        {
            if (curSettleReportMode.Equals("History"))
            {
                System.Collections.Generic.List<SettleHistory> listsh = new System.Collections.Generic.List<SettleHistory>();

                listsh.Clear();
                // The report applies the same filters to a fresh read of the table rather than
                // taking the rows shown in the list.
                sh = dbx.getSettleHistory().ToArray();
                int recs = sh.Length;
                DateTime tmpdate1 = Convert.ToDateTime(txtfrmHistoryFromDate.Value);
                DateTime tmpdate2 = Convert.ToDateTime(txtfrmHistoryToDate.Value);
                string tmpBatch = txtfrmSettleHistoryBatch.Text.Trim(); //UPG 0240 09.03.12
                // The report covers whole days, inclusive. With From 03/05 and To 03/07, anything
                // from 03/05 00:00 up to, but not including, 03/08 00:00 is included, as in the
                // on-screen list.
                tmpdate2 = tmpdate2.Date.AddDays(1);
                tmpdate1 = tmpdate1.Date;
                DateTime tmpdat = System.DateTime.Today;

                if (recs > 0)
                {
                    for (int i = 0; i <= recs - 1; i++)
                    {
                        // Like the on-screen search, this filter checks the merchant prefix of
                        // SETTLEMENT_RESP (record number and "-"), so the printed history covers only
                        // the current merchant.
                        if (sh[i].SETTLEMENT_STATUS.Equals(curHistoryOpt) && sh[i].SETTLEMENT_RESP.StartsWith(curMerchRec.ToString() + "-", StringComparison.Ordinal))
                        {
                            tmpdat = sh[i].SETTLEMENT_DATE;
                            if (tmpdat >= tmpdate1 && tmpdat < tmpdate2)
                            {
                                if (tmpBatch.Equals("") || tmpBatch.Equals(sh[i].BATCH_NO)) //UPG 09.03.12
                                    listsh.Add(sh[i]);
                            }
                        }
                    }
                }

                // The report uses the current location id, set by the merchant selection or
                // clamped to 1.
                ValviVex.lanlarix.Receipt rcp = new Receipt(dbx, curMerchantLocID);

                rcp.ListReport(listsh, curHistoryOpt + " Settlement History");

                rcp = null;
            }
            else
            {
                Reconcilliation rc = new Reconcilliation();
                List<Reconcilliation> rl = new List<Reconcilliation>();
                rl.Clear();
                // With MultiSelect off this gathers at most one batch; with no selection an empty
                // list goes to the report.
                foreach (ListViewItem lvi in lvfrmSettleHistory.SelectedItems)
                {
                    // Column 0 holds the batch number.
                    rc = new Reconcilliation(lvi.SubItems[0].Text);
                    rl.Add(rc);
                }

                ValviVex.lanlarix.Receipt rcp = new Receipt(dbx, curMerchantLocID);

                rcp.ListReport(rl, " Batch Reconcilliation Report");
                rcp = null;
            }
        }

        ///<summary> UPG 09.03.12 Copied from frmListView
        ///This accounts for merchant as a parameter deriving from 
        ///the ComboBox options loaded</summary>
        private void LoadMerchantDropDown(ComboBox mcb)
        {
            mcb.Items.Clear();

            // An allowed list takes precedence; with one entry the dropdown and its label are
            // hidden and that merchant is used.
            if (AllowedMerchList != null && AllowedMerchList.Count > 0)
            {
                if (AllowedMerchList.Count == 1)
                {
                    curMerchRec = AllowedMerchList[0];
                    mcb.Visible = false;
                    lblfrmHistoryMerchant.Visible = false;
                }
                else
                {
                    mcb.Visible = true;
                    lblfrmHistoryMerchant.Visible = true;

                    // Each entry reads "record - description", with the description looked up per
                    // merchant; the selection handler depends on this format.
                    for (int cnt = 0; cnt < AllowedMerchList.Count; cnt++)
                        mcb.Items.Add(AllowedMerchList[cnt].ToString() + " - " + dbx.getMerchantSettings(AllowedMerchList[cnt]).MERCH_INFO.MERCH_DESCR);
                }

                // Selecting index 0 raises SelectedIndexChanged, which sets curMerchRec and the
                // location id and runs a search.
                if (mcb.Items.Count > 0)
                    mcb.SelectedIndex = 0;

                // Whichever branch ran, the first merchant is current after loading.
                curMerchRec = AllowedMerchList[0]; //MERCH_REC passed to Form :: Current selected instance
            }
            else
            {
                MerchInfo[] mi = new MerchInfo[1];
                mi = dbx.listMerchants();
                // Without an allowed list, every merchant from the database is offered in the same
                // way.
                if (mi.Length == 1) //UPG 10.03.12 0240
                {
                    curMerchRec = mi[0].MERCH_RECNO;
                    mcb.Visible = false;
                    lblfrmHistoryMerchant.Visible = false;
                }
                else
                {
                    mcb.Visible = true;
                    lblfrmHistoryMerchant.Visible = true;

                    for (int cnt = 0; cnt < mi.Length; cnt++)
                        mcb.Items.Add(mi[cnt].MERCH_RECNO + " - " + mi[cnt].MERCH_DESCR);
                }

                if (mcb.Items.Count > 0)
                    mcb.SelectedIndex = 0;

                curMerchRec = mi[0].MERCH_RECNO; //MERCH_REC passed to Form :: Current selected instance
            }
        }

        /// <summary>
        /// Switches the status, then InitializeForm retitles the window and searches again.
        /// </summary>
        private void btnComplete_Click(System.Object sender, System.EventArgs e)
        {
            SM = SETTLEMODE.Completed;
            InitializeForm();
        }

        private void btnFailed_Click(System.Object sender, System.EventArgs e)
        {
            SM = SETTLEMODE.Failed;
            InitializeForm();
        }

        /// <summary>
        /// Any batch, From or To change searches again at once.
        /// </summary>
        private void txtfrmSettleHistoryBatch_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            btnfrmSettleHistorySearch_Click(null, null);
        }

        private void txtfrmHistoryFromDate_ValueChanged(System.Object sender, System.EventArgs e)
        {
            btnfrmSettleHistorySearch_Click(null, null);
        }

        private void txtfrmHistoryToDate_ValueChanged(System.Object sender, System.EventArgs e)
        {
            btnfrmSettleHistorySearch_Click(null, null);

        }

        private void TrnActionMenu_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            int k = lvfrmSettleHistory.SelectedIndices.Count;
            // Both report items show only with a selected row in Completed mode; otherwise all
            // menu items are hidden.
            if (k > 0 && SM == SETTLEMODE.Completed)
            {
                for (int i = 0; i < TrnActionMenu.Items.Count; i++)
                    TrnActionMenu.Items[i].Visible = true;
            }
            else
            {
                for (int i = 0; i < TrnActionMenu.Items.Count; i++)
                    TrnActionMenu.Items[i].Visible = false;
            }
        }

        private void settlementReport_Click(System.Object sender, System.EventArgs e)
        {
            string tmpRespCode = "";
            if (lvfrmSettleHistory.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi in lvfrmSettleHistory.SelectedItems)
                {
                    // With MultiSelect off this ends as the one selected row's batch number.
                    tmpRespCode = lvi.SubItems[0].Text;
                }
                // Transactions are queried by "S" plus the batch number, so batch 104 gives
                // "S104".
                DataSet tds = dbx.getTransactions("S" + tmpRespCode);

                tds.Namespace = "DataSet1";
                // The data set and its first table are renamed before they go to the report.
                tds.Tables[0].TableName = "SETTLEMENT_DETAILS";
                tds.DataSetName = "DataSet1";
                ValviVex.lanlarix.Receipt rcp = new Receipt(dbx, curMerchantLocID);
                rcp.ListReport(tds, "Batch " + tmpRespCode + " Summary Report", "T");
            }
        }

        private void reconcileReport_Click(System.Object sender, System.EventArgs e)
        {
            Reconcilliation rc = new Reconcilliation();
            List<Reconcilliation> rl = new List<Reconcilliation>();
            rl.Clear();
            foreach (ListViewItem lvi in lvfrmSettleHistory.SelectedItems)
            {
                // Unlike the Reconcile branch of the report button, each entry here is built with
                // the database object as well as the batch number.
                rc = new Reconcilliation(dbx, lvi.SubItems[0].Text);
                rl.Add(rc);
            }

            Receipt rcp = new Receipt(dbx, curMerchantLocID);

            rcp.ListReport(rl, " Batch Reconcilliation Report");
        }

        private void btnfrmHistoryHelp_Click(System.Object sender, System.EventArgs e)
        {
            MessageBox.Show("Help is coming soon"); //UPG 09.03.12 Solution for compile only
        }

        private void txtfrmHistoryMerchantSel_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Takes the record number before the first " - ", so "12 - Main Store" gives 12, then
            // looks up that merchant's location id and re-runs the search.
            int i = txtfrmHistoryMerchantSel.Text.IndexOf(" - ");
            curMerchRec = Convert.ToInt32(txtfrmHistoryMerchantSel.Text.Substring(0, i));
            curMerchantLocID = dbx.getMerchLocID(curMerchRec, "");
            btnfrmSettleHistorySearch_Click(null, null);
        }
    }
}
