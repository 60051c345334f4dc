using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValviVex.evnerix.util;
using ValviVex.Properties;
using ValviVex.lanlarix;

namespace ValviVex.lanlarix.Forms
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ListTransactions : Form
    {
        #region "Public Enums"
        public enum LOOKUPMODE
        {
            Open = 1,
            Settled,
            Voided,
            Refunded,
            AuthOnly,
            Failed,
            Cancelled,
            Returned
        }

        public enum ACTIONMODE
        {
            Settlement = 1,
            Lookup,
            Void,
            Credit,
            GardaTro,
            ACHLookup,
            ACHSettlement
        }

        public enum EPMODE
        {
            Pending = 1,
            OnHold,
            Completed,
            Cancelled
        }


        public enum BUTTONS
        {
            On = 1,
            Off
        }
        #endregion

        #region "Child Forms/Interfaces"

        private const string FILLER = "00";

        private System.ComponentModel.IContainer components;

        private FormUtilities ut = new FormUtilities();

        private bool curMerchGood;
        private bool curTransModeTips;
        private bool NOINIT = true;
        private int curBatchNo;
        private int curSeqNo;
        private int m_curmerchrec;
        private int m_curmerchlocid;
        private string[] batches = new string[100];
        private string m_cnn;
        private string curTransMode;
        private string curTransStatus;
        private string curSchedMode;
        private GenReqSettleCode shdr = new GenReqSettleCode();
        private GenReqSettleCode strl = new GenReqSettleCode();
        private SettleInfo[] si = new SettleInfo[100];
        private string thebatch = "";
        private bool isCNN;
        private double settlettl;
        private double schedulettl;
        private bool isADKAD;
        private bool curAmountChange;
        private MerchantSettings curMerchSet;
        private dbAccess dbx;
        private string TXN_HDR;
        private string settleheader;
        private string strSettleHeader;
        private string strSettleParam;
        private string strSettleTrailer;
        private string settletrailer;
        private Settings sets;
        private List<int> m_AuthorizedList;
        private List<int> m_AllowedMerchList;
        private int[] a_AuthorizedList;
        private int m_AuthorizedCount;
        private string lastEPStatus;

        #endregion

        #region "Public Enums"

        public ACTIONMODE AM;
        public LOOKUPMODE LM;
        public EPMODE EP;
        public BUTTONS BTN;

        #endregion

        #region "Private Fields"

        private FieldFlags m_flg;
        private bool m_AuthDone;

        #endregion

        #region "Form Dispose"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Windows Form Designer generated code"

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListTransactions));
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            frmTransaction = new Panel();
            pnlTButtons = new Panel();
            btnFailed = new Button();
            btnrefunded = new Button();
            btnSettled = new Button();
            btnVoided = new Button();
            btnOpen = new Button();
            txtfrmTransactionsMerchantSel = new ComboBox();
            lblfrmTransactionsMerchant = new Label();
            lblfrmTransactionBatchTotal = new Label();
            btnfrmTransactionHelp = new Button();
            lblfrmTransactionsTitle = new Label();
            lblfrmTransactionsBatch = new Label();
            txtfrmTransactionsBatch = new ComboBox();
            btnfrmTransactionsReport = new Button();
            grdfrmTransactions = new DataGridView();
            grdcol1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            Column16 = new DataGridViewTextBoxColumn();
            Column17 = new DataGridViewTextBoxColumn();
            btnfrmTransactionsCredit = new Button();
            grpfrmTransactionsSearch = new GroupBox();
            txtfrmTransactionsToDate = new System.Windows.Forms.DateTimePicker();
            txtfrmTransactionsSearchBy = new ComboBox();
            txtfrmTransactionsFromDate = new System.Windows.Forms.DateTimePicker();
            txtfrmTransactionsSearchValue = new TextBox();
            Label39 = new Label();
            Label38 = new Label();
            btnfrmTransactionsSearch = new Button();
            Label17 = new Label();
            Label18 = new Label();
            btnfrmTransactionsSettleBatch = new Button();
            btnfrmTransactionsSettleItem = new Button();
            btnfrmTransactionsDelete = new Button();
            btnfrmTransactionsVoid = new Button();
            lvfrmTransactions = new ListView();
            TRANDATE = new ColumnHeader();
            FNAME = new ColumnHeader();
            LNAME = new ColumnHeader();
            ACCT = new ColumnHeader();
            CARDTYP = new ColumnHeader();
            AMOUNT = new ColumnHeader();
            BATCH = new ColumnHeader();
            CFNAME = new ColumnHeader();
            CLNAME = new ColumnHeader();
            REFID = new ColumnHeader();
            STAT = new ColumnHeader();
            TRANREC = new ColumnHeader();
            TRANMERCH = new ColumnHeader();
            TrnActionMenu = new ContextMenuStrip(components);
            Void = new ToolStripMenuItem();
            ACHmodify = new ToolStripMenuItem();
            ACHdelete = new ToolStripMenuItem();
            checkstatus = new ToolStripMenuItem();
            Credit = new ToolStripMenuItem();
            this.Settle = new ToolStripMenuItem();
            trandetailreport = new ToolStripMenuItem();
            duplicatereceipt = new ToolStripMenuItem();
            frmSchedule = new Panel();
            lblfrmGardaTroScheduleTotal = new Label();
            rdfrmScheduleFixed = new RadioButton();
            btnfrmRecurringHelp = new Button();
            pnlButtons = new Panel();
            btnPending = new Button();
            btnCancelled = new Button();
            btnOnHold = new Button();
            btnComplete = new Button();
            grdfrmSchedule = new DataGridView();
            column3 = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn();
            Column10 = new DataGridViewTextBoxColumn();
            Column11 = new DataGridViewTextBoxColumn();
            SchedActionMenu = new ContextMenuStrip(components);
            AuthSched = new ToolStripMenuItem();
            AuthReceiptSched = new ToolStripMenuItem();
            CancelSched = new ToolStripMenuItem();
            RescheduleSched = new ToolStripMenuItem();
            HoldSched = new ToolStripMenuItem();
            ResumeSched = new ToolStripMenuItem();
            rdfrmScheduleVariable = new RadioButton();
            btnfrmScheduleAuthorize = new Button();
            lblfrmScheduleTitle = new Label();
            toolTip1 = new ToolTip(components);
            frmTransaction.SuspendLayout();
            pnlTButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdfrmTransactions).BeginInit();
            grpfrmTransactionsSearch.SuspendLayout();
            TrnActionMenu.SuspendLayout();
            frmSchedule.SuspendLayout();
            pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdfrmSchedule).BeginInit();
            SchedActionMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmTransaction
            // 
            frmTransaction.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            frmTransaction.BackColor = SystemColors.ControlLight;
            frmTransaction.Controls.Add(lvfrmTransactions);
            frmTransaction.Controls.Add(pnlTButtons);
            frmTransaction.Controls.Add(txtfrmTransactionsMerchantSel);
            frmTransaction.Controls.Add(lblfrmTransactionsMerchant);
            frmTransaction.Controls.Add(lblfrmTransactionBatchTotal);
            frmTransaction.Controls.Add(btnfrmTransactionHelp);
            frmTransaction.Controls.Add(lblfrmTransactionsTitle);
            frmTransaction.Controls.Add(lblfrmTransactionsBatch);
            frmTransaction.Controls.Add(txtfrmTransactionsBatch);
            frmTransaction.Controls.Add(btnfrmTransactionsReport);
            frmTransaction.Controls.Add(grdfrmTransactions);
            frmTransaction.Controls.Add(btnfrmTransactionsCredit);
            frmTransaction.Controls.Add(grpfrmTransactionsSearch);
            frmTransaction.Controls.Add(btnfrmTransactionsSettleBatch);
            frmTransaction.Controls.Add(btnfrmTransactionsSettleItem);
            frmTransaction.Controls.Add(btnfrmTransactionsDelete);
            frmTransaction.Controls.Add(btnfrmTransactionsVoid);
            frmTransaction.Location = new Point(23, 5);
            frmTransaction.Name = "frmTransaction";
            frmTransaction.Size = new Size(497, 357);
            frmTransaction.TabIndex = 18;
            frmTransaction.Visible = false;
            // 
            // pnlTButtons
            // 
            pnlTButtons.Controls.Add(btnFailed);
            pnlTButtons.Controls.Add(btnrefunded);
            pnlTButtons.Controls.Add(btnSettled);
            pnlTButtons.Controls.Add(btnVoided);
            pnlTButtons.Controls.Add(btnOpen);
            pnlTButtons.Location = new Point(9, 31);
            pnlTButtons.Name = "pnlTButtons";
            pnlTButtons.Size = new Size(449, 31);
            pnlTButtons.TabIndex = 54;
            // 
            // btnFailed
            // 
            btnFailed.FlatAppearance.BorderSize = 0;
            btnFailed.FlatAppearance.MouseOverBackColor = Color.Silver;
            btnFailed.FlatStyle = FlatStyle.Flat;
            btnFailed.Font = new Font("Microsoft Sans Serif", 8f);
            btnFailed.Image = ValviVex.Properties.Resources.ni0054_16;
            btnFailed.Location = new Point(176, 4);
            btnFailed.Name = "btnFailed";
            btnFailed.Size = new Size(81, 25);
            btnFailed.TabIndex = 55;
            btnFailed.Text = "Failed";
            btnFailed.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnFailed, "Show only failed transactions");
            btnFailed.UseVisualStyleBackColor = true;
            btnFailed.Click += new EventHandler(btnFailed_Click);
            // 
            // btnrefunded
            // 
            btnrefunded.FlatAppearance.BorderSize = 0;
            btnrefunded.FlatAppearance.MouseOverBackColor = Color.Silver;
            btnrefunded.FlatStyle = FlatStyle.Flat;
            btnrefunded.Font = new Font("Microsoft Sans Serif", 8f);
            btnrefunded.Image = ValviVex.Properties.Resources.wi0036_16;
            btnrefunded.Location = new Point(350, 3);
            btnrefunded.Name = "btnrefunded";
            btnrefunded.Size = new Size(81, 25);
            btnrefunded.TabIndex = 46;
            btnrefunded.Text = "Refunded";
            btnrefunded.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnrefunded, "Show transactions to which refunds have been applied");
            btnrefunded.UseVisualStyleBackColor = true;
            btnrefunded.Click += new EventHandler(btnrefunded_Click);
            // 
            // btnSettled
            // 
            btnSettled.FlatAppearance.BorderSize = 0;
            btnSettled.FlatAppearance.MouseOverBackColor = Color.Silver;
            btnSettled.FlatStyle = FlatStyle.Flat;
            btnSettled.Font = new Font("Microsoft Sans Serif", 8f);
            btnSettled.Image = ValviVex.Properties.Resources.bi_0030_16;
            btnSettled.Location = new Point(89, 3);
            btnSettled.Name = "btnSettled";
            btnSettled.Size = new Size(81, 25);
            btnSettled.TabIndex = 45;
            btnSettled.Text = "Settled";
            btnSettled.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnSettled, "Show settled transactions not refunded");
            btnSettled.UseVisualStyleBackColor = true;
            btnSettled.Click += new EventHandler(btnSettled_Click);
            // 
            // btnVoided
            // 
            btnVoided.FlatAppearance.BorderSize = 0;
            btnVoided.FlatAppearance.MouseOverBackColor = Color.Silver;
            btnVoided.FlatStyle = FlatStyle.Flat;
            btnVoided.Font = new Font("Microsoft Sans Serif", 8f);
            btnVoided.Image = ValviVex.Properties.Resources.ni0004_16;
            btnVoided.Location = new Point(263, 3);
            btnVoided.Name = "btnVoided";
            btnVoided.Size = new Size(81, 25);
            btnVoided.TabIndex = 44;
            btnVoided.Text = "Voided";
            btnVoided.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnVoided, "Show only voided transactions");
            btnVoided.UseVisualStyleBackColor = true;
            btnVoided.Click += new EventHandler(btnVoided_Click);
            // 
            // btnOpen
            // 
            btnOpen.FlatAppearance.BorderSize = 0;
            btnOpen.FlatAppearance.MouseOverBackColor = Color.Silver;
            btnOpen.FlatStyle = FlatStyle.Flat;
            btnOpen.Font = new Font("Microsoft Sans Serif", 8f);
            btnOpen.Image = ValviVex.Properties.Resources.wi0116_16;
            btnOpen.Location = new Point(7, 3);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(81, 25);
            btnOpen.TabIndex = 43;
            btnOpen.Text = "Open";
            btnOpen.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnOpen, "Show only Open (UnSettled) transactions");
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += new EventHandler(btnOpen_Click);
            // 
            // txtfrmTransactionsMerchantSel
            // 
            txtfrmTransactionsMerchantSel.FormattingEnabled = true;
            txtfrmTransactionsMerchantSel.Location = new Point(17, 42);
            txtfrmTransactionsMerchantSel.Name = "txtfrmTransactionsMerchantSel";
            txtfrmTransactionsMerchantSel.Size = new Size(192, 21);
            txtfrmTransactionsMerchantSel.TabIndex = 52;
            txtfrmTransactionsMerchantSel.SelectedIndexChanged += new EventHandler(txtfrmTransactionsMerchantSel_SelectedIndexChanged);
            // 
            // lblfrmTransactionsMerchant
            // 
            lblfrmTransactionsMerchant.AutoSize = true;
            lblfrmTransactionsMerchant.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblfrmTransactionsMerchant.Location = new Point(18, 29);
            lblfrmTransactionsMerchant.Name = "lblfrmTransactionsMerchant";
            lblfrmTransactionsMerchant.Size = new Size(151, 13);
            lblfrmTransactionsMerchant.TabIndex = 53;
            lblfrmTransactionsMerchant.Text = "Select Merchant Account";
            // 
            // lblfrmTransactionBatchTotal
            // 
            lblfrmTransactionBatchTotal.AutoSize = true;
            lblfrmTransactionBatchTotal.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblfrmTransactionBatchTotal.ForeColor = Color.Maroon;
            lblfrmTransactionBatchTotal.Location = new Point(17, 96);
            lblfrmTransactionBatchTotal.Name = "lblfrmTransactionBatchTotal";
            lblfrmTransactionBatchTotal.Size = new Size(88, 13);
            lblfrmTransactionBatchTotal.TabIndex = 56;
            lblfrmTransactionBatchTotal.Text = "Batch Total: $";
            // 
            // btnfrmTransactionHelp
            // 
            btnfrmTransactionHelp.FlatStyle = FlatStyle.Flat;
            btnfrmTransactionHelp.ForeColor = SystemColors.ControlLight;
            btnfrmTransactionHelp.Image = ValviVex.Properties.Resources.bi_0010_24;
            btnfrmTransactionHelp.Location = new Point(9, 1);
            btnfrmTransactionHelp.Name = "btnfrmTransactionHelp";
            btnfrmTransactionHelp.Size = new Size(33, 32);
            btnfrmTransactionHelp.TabIndex = 55;
            toolTip1.SetToolTip(btnfrmTransactionHelp, "Display help for this form.  You can also press the <F1> key at anytime");
            btnfrmTransactionHelp.UseVisualStyleBackColor = true;
            btnfrmTransactionHelp.Click += new EventHandler(btnfrmTransacationsHelp_Click);
            // 
            // lblfrmTransactionsTitle
            // 
            lblfrmTransactionsTitle.AutoSize = true;
            lblfrmTransactionsTitle.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, GraphicsUnit.Point, (byte)0);
            lblfrmTransactionsTitle.ForeColor = SystemColors.ActiveCaption;
            lblfrmTransactionsTitle.Location = new Point(44, 7);
            lblfrmTransactionsTitle.Name = "lblfrmTransactionsTitle";
            lblfrmTransactionsTitle.Size = new Size(151, 17);
            lblfrmTransactionsTitle.TabIndex = 12;
            lblfrmTransactionsTitle.Text = "Open Transactions ";
            // 
            // lblfrmTransactionsBatch
            // 
            lblfrmTransactionsBatch.AutoSize = true;
            lblfrmTransactionsBatch.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblfrmTransactionsBatch.Location = new Point(222, 29);
            lblfrmTransactionsBatch.Name = "lblfrmTransactionsBatch";
            lblfrmTransactionsBatch.Size = new Size(80, 13);
            lblfrmTransactionsBatch.TabIndex = 51;
            lblfrmTransactionsBatch.Text = "Select Batch";
            // 
            // txtfrmTransactionsBatch
            // 
            txtfrmTransactionsBatch.FormattingEnabled = true;
            txtfrmTransactionsBatch.Location = new Point(225, 42);
            txtfrmTransactionsBatch.Name = "txtfrmTransactionsBatch";
            txtfrmTransactionsBatch.Size = new Size(74, 21);
            txtfrmTransactionsBatch.TabIndex = 50;
            // 
            // btnfrmTransactionsReport
            // 
            btnfrmTransactionsReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnfrmTransactionsReport.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmTransactionsReport.Image = (Image)resources.GetObject("btnfrmTransactionsReport.Image");
            btnfrmTransactionsReport.Location = new Point(383, 313);
            btnfrmTransactionsReport.Name = "btnfrmTransactionsReport";
            btnfrmTransactionsReport.Size = new Size(92, 31);
            btnfrmTransactionsReport.TabIndex = 49;
            btnfrmTransactionsReport.Text = "REPORT";
            btnfrmTransactionsReport.TextAlign = ContentAlignment.MiddleLeft;
            btnfrmTransactionsReport.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnfrmTransactionsReport.UseVisualStyleBackColor = true;
            btnfrmTransactionsReport.Click += new EventHandler(btnfrmTransactionsReport_Click);
            // 
            // grdfrmTransactions
            // 
            grdfrmTransactions.AllowUserToAddRows = false;
            grdfrmTransactions.AllowUserToDeleteRows = false;
            grdfrmTransactions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdfrmTransactions.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            grdfrmTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grdfrmTransactions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdfrmTransactions.Columns.AddRange(new DataGridViewColumn[] {
                grdcol1,
                DataGridViewTextBoxColumn7,
                DataGridViewTextBoxColumn8,
                DataGridViewTextBoxColumn9,
                Column16,
                Column17});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            grdfrmTransactions.DefaultCellStyle = dataGridViewCellStyle2;
            grdfrmTransactions.Location = new Point(7, 127);
            grdfrmTransactions.Name = "grdfrmTransactions";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            grdfrmTransactions.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            grdfrmTransactions.RowHeadersVisible = false;
            grdfrmTransactions.Size = new Size(453, 180);
            grdfrmTransactions.TabIndex = 48;
            grdfrmTransactions.CellContentClick += new DataGridViewCellEventHandler(grdfrmTransactions_CellContentClick);
            // 
            // grdcol1
            // 
            grdcol1.HeaderText = "Date";
            grdcol1.Name = "grdcol1";
            grdcol1.ReadOnly = true;
            grdcol1.Resizable = DataGridViewTriState.True;
            grdcol1.SortMode = DataGridViewColumnSortMode.NotSortable;
            grdcol1.Width = 80;
            // 
            // DataGridViewTextBoxColumn7
            // 
            DataGridViewTextBoxColumn7.HeaderText = "Server";
            DataGridViewTextBoxColumn7.Name = "DataGridViewTextBoxColumn7";
            DataGridViewTextBoxColumn7.ReadOnly = true;
            DataGridViewTextBoxColumn7.Width = 60;
            // 
            // DataGridViewTextBoxColumn8
            // 
            DataGridViewTextBoxColumn8.HeaderText = "Amount";
            DataGridViewTextBoxColumn8.Name = "DataGridViewTextBoxColumn8";
            DataGridViewTextBoxColumn8.ReadOnly = true;
            DataGridViewTextBoxColumn8.Width = 90;
            // 
            // DataGridViewTextBoxColumn9
            // 
            DataGridViewTextBoxColumn9.HeaderText = "Tip";
            DataGridViewTextBoxColumn9.Name = "DataGridViewTextBoxColumn9";
            DataGridViewTextBoxColumn9.Width = 90;
            // 
            // Column16
            // 
            Column16.HeaderText = "Acct No";
            Column16.Name = "Column16";
            Column16.ReadOnly = true;
            Column16.Width = 90;
            // 
            // Column17
            // 
            Column17.HeaderText = "RecNo";
            Column17.Name = "Column17";
            Column17.ReadOnly = true;
            Column17.Visible = false;
            Column17.Width = 50;
            // 
            // btnfrmTransactionsCredit
            // 
            btnfrmTransactionsCredit.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmTransactionsCredit.Image = (Image)resources.GetObject("btnfrmTransactionsCredit.Image");
            btnfrmTransactionsCredit.Location = new Point(341, 9);
            btnfrmTransactionsCredit.Name = "btnfrmTransactionsCredit";
            btnfrmTransactionsCredit.Size = new Size(81, 22);
            btnfrmTransactionsCredit.TabIndex = 42;
            btnfrmTransactionsCredit.Text = "CREDIT";
            btnfrmTransactionsCredit.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnfrmTransactionsCredit, "Issue a credit the selected transaction");
            btnfrmTransactionsCredit.UseVisualStyleBackColor = true;
            btnfrmTransactionsCredit.Click += new EventHandler(btnfrmTransactionsCredit_Click);
            // 
            // grpfrmTransactionsSearch
            // 
            grpfrmTransactionsSearch.Controls.Add(txtfrmTransactionsToDate);
            grpfrmTransactionsSearch.Controls.Add(txtfrmTransactionsSearchBy);
            grpfrmTransactionsSearch.Controls.Add(txtfrmTransactionsFromDate);
            grpfrmTransactionsSearch.Controls.Add(txtfrmTransactionsSearchValue);
            grpfrmTransactionsSearch.Controls.Add(Label39);
            grpfrmTransactionsSearch.Controls.Add(Label38);
            grpfrmTransactionsSearch.Controls.Add(btnfrmTransactionsSearch);
            grpfrmTransactionsSearch.Controls.Add(Label17);
            grpfrmTransactionsSearch.Controls.Add(Label18);
            grpfrmTransactionsSearch.Location = new Point(9, 64);
            grpfrmTransactionsSearch.Name = "grpfrmTransactionsSearch";
            grpfrmTransactionsSearch.Size = new Size(448, 59);
            grpfrmTransactionsSearch.TabIndex = 41;
            grpfrmTransactionsSearch.TabStop = false;
            grpfrmTransactionsSearch.Text = "Select Search Criteria";
            // 
            // txtfrmTransactionsToDate
            // 
            txtfrmTransactionsToDate.CustomFormat = "MM/dd/yy";
            txtfrmTransactionsToDate.Format = DateTimePickerFormat.Custom;
            txtfrmTransactionsToDate.Location = new Point(289, 33);
            txtfrmTransactionsToDate.Name = "txtfrmTransactionsToDate";
            txtfrmTransactionsToDate.Size = new Size(75, 20);
            txtfrmTransactionsToDate.TabIndex = 40;
            txtfrmTransactionsToDate.ValueChanged += new EventHandler(txtfrmTransactionsToDate_ValueChanged);
            // 
            // txtfrmTransactionsSearchBy
            // 
            txtfrmTransactionsSearchBy.FormattingEnabled = true;
            txtfrmTransactionsSearchBy.Location = new Point(5, 32);
            txtfrmTransactionsSearchBy.Name = "txtfrmTransactionsSearchBy";
            txtfrmTransactionsSearchBy.Size = new Size(111, 21);
            txtfrmTransactionsSearchBy.TabIndex = 35;
            txtfrmTransactionsSearchBy.SelectedIndexChanged += new EventHandler(txtfrmTransactionsSearchBy_SelectedIndexChanged);
            // 
            // txtfrmTransactionsFromDate
            // 
            txtfrmTransactionsFromDate.CustomFormat = "MM/dd/yy";
            txtfrmTransactionsFromDate.Format = DateTimePickerFormat.Custom;
            txtfrmTransactionsFromDate.Location = new Point(207, 33);
            txtfrmTransactionsFromDate.Name = "txtfrmTransactionsFromDate";
            txtfrmTransactionsFromDate.Size = new Size(75, 20);
            txtfrmTransactionsFromDate.TabIndex = 39;
            txtfrmTransactionsFromDate.ValueChanged += new EventHandler(txtfrmTransactionsFromDate_ValueChanged);
            // 
            // txtfrmTransactionsSearchValue
            // 
            txtfrmTransactionsSearchValue.Location = new Point(122, 33);
            txtfrmTransactionsSearchValue.Name = "txtfrmTransactionsSearchValue";
            txtfrmTransactionsSearchValue.Size = new Size(78, 20);
            txtfrmTransactionsSearchValue.TabIndex = 37;
            // 
            // Label39
            // 
            Label39.AutoSize = true;
            Label39.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label39.Location = new Point(289, 18);
            Label39.Name = "Label39";
            Label39.Size = new Size(53, 13);
            Label39.TabIndex = 42;
            Label39.Text = "To Date";
            // 
            // Label38
            // 
            Label38.AutoSize = true;
            Label38.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label38.Location = new Point(204, 18);
            Label38.Name = "Label38";
            Label38.Size = new Size(65, 13);
            Label38.TabIndex = 41;
            Label38.Text = "From Date";
            // 
            // btnfrmTransactionsSearch
            // 
            btnfrmTransactionsSearch.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmTransactionsSearch.Image = (Image)resources.GetObject("btnfrmTransactionsSearch.Image");
            btnfrmTransactionsSearch.Location = new Point(370, 28);
            btnfrmTransactionsSearch.Name = "btnfrmTransactionsSearch";
            btnfrmTransactionsSearch.Size = new Size(76, 25);
            btnfrmTransactionsSearch.TabIndex = 34;
            btnfrmTransactionsSearch.Text = "SEARCH";
            btnfrmTransactionsSearch.TextAlign = ContentAlignment.MiddleLeft;
            btnfrmTransactionsSearch.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnfrmTransactionsSearch, "Search for records meeting criteria");
            btnfrmTransactionsSearch.UseVisualStyleBackColor = true;
            btnfrmTransactionsSearch.Click += new EventHandler(btnfrmTransactionsSearch_Click);
            // 
            // Label17
            // 
            Label17.AutoSize = true;
            Label17.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label17.Location = new Point(7, 18);
            Label17.Name = "Label17";
            Label17.Size = new Size(65, 13);
            Label17.TabIndex = 36;
            Label17.Text = "Search By";
            // 
            // Label18
            // 
            Label18.AutoSize = true;
            Label18.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label18.Location = new Point(119, 18);
            Label18.Name = "Label18";
            Label18.Size = new Size(83, 13);
            Label18.TabIndex = 38;
            Label18.Text = "Search Value";
            // 
            // btnfrmTransactionsSettleBatch
            // 
            btnfrmTransactionsSettleBatch.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmTransactionsSettleBatch.Image = (Image)resources.GetObject("btnfrmTransactionsSettleBatch.Image");
            btnfrmTransactionsSettleBatch.Location = new Point(316, 8);
            btnfrmTransactionsSettleBatch.Name = "btnfrmTransactionsSettleBatch";
            btnfrmTransactionsSettleBatch.Size = new Size(133, 24);
            btnfrmTransactionsSettleBatch.TabIndex = 17;
            btnfrmTransactionsSettleBatch.Text = "SETTLE ALL";
            btnfrmTransactionsSettleBatch.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnfrmTransactionsSettleBatch, "Settle the entire batch in the list below");
            btnfrmTransactionsSettleBatch.UseVisualStyleBackColor = true;
            btnfrmTransactionsSettleBatch.Click += new EventHandler(btnfrmTransactionsSettleBatch_Click);
            // 
            // btnfrmTransactionsSettleItem
            // 
            btnfrmTransactionsSettleItem.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmTransactionsSettleItem.Image = (Image)resources.GetObject("btnfrmTransactionsSettleItem.Image");
            btnfrmTransactionsSettleItem.Location = new Point(316, 36);
            btnfrmTransactionsSettleItem.Name = "btnfrmTransactionsSettleItem";
            btnfrmTransactionsSettleItem.Size = new Size(134, 23);
            btnfrmTransactionsSettleItem.TabIndex = 16;
            btnfrmTransactionsSettleItem.Text = "SETTLE SELECTED";
            btnfrmTransactionsSettleItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnfrmTransactionsSettleItem, "Settle only the highlighted items below");
            btnfrmTransactionsSettleItem.UseVisualStyleBackColor = true;
            btnfrmTransactionsSettleItem.Click += new EventHandler(btnfrmTransactionsSettleItem_Click);
            // 
            // btnfrmTransactionsDelete
            // 
            btnfrmTransactionsDelete.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmTransactionsDelete.Image = (Image)resources.GetObject("btnfrmTransactionsDelete.Image");
            btnfrmTransactionsDelete.Location = new Point(353, 36);
            btnfrmTransactionsDelete.Name = "btnfrmTransactionsDelete";
            btnfrmTransactionsDelete.Size = new Size(81, 24);
            btnfrmTransactionsDelete.TabIndex = 13;
            btnfrmTransactionsDelete.Text = "DELETE";
            btnfrmTransactionsDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnfrmTransactionsDelete, "Delete selected transactions from the database");
            btnfrmTransactionsDelete.UseVisualStyleBackColor = true;
            btnfrmTransactionsDelete.Click += new EventHandler(btnfrmTransactionsDelete_Click);
            // 
            // btnfrmTransactionsVoid
            // 
            btnfrmTransactionsVoid.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmTransactionsVoid.Image = (Image)resources.GetObject("btnfrmTransactionsVoid.Image");
            btnfrmTransactionsVoid.Location = new Point(358, 7);
            btnfrmTransactionsVoid.Name = "btnfrmTransactionsVoid";
            btnfrmTransactionsVoid.Size = new Size(74, 24);
            btnfrmTransactionsVoid.TabIndex = 11;
            btnfrmTransactionsVoid.Text = "VOID";
            btnfrmTransactionsVoid.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnfrmTransactionsVoid, "Void the selected <highlighted> transaction below");
            btnfrmTransactionsVoid.UseVisualStyleBackColor = true;
            btnfrmTransactionsVoid.Click += new EventHandler(btnfrmTransactionsVoid_Click);
            // 
            // lvfrmTransactions
            // 
            lvfrmTransactions.Activation = ItemActivation.OneClick;
            lvfrmTransactions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvfrmTransactions.Columns.AddRange(new ColumnHeader[] {
                TRANDATE,
                FNAME,
                LNAME,
                ACCT,
                CARDTYP,
                AMOUNT,
                BATCH,
                CFNAME,
                CLNAME,
                REFID,
                STAT,
                TRANREC,
                TRANMERCH});
            lvfrmTransactions.ContextMenuStrip = TrnActionMenu;
            lvfrmTransactions.FullRowSelect = true;
            lvfrmTransactions.GridLines = true;
            lvfrmTransactions.Location = new Point(8, 127);
            lvfrmTransactions.Name = "lvfrmTransactions";
            lvfrmTransactions.Size = new Size(481, 180);
            lvfrmTransactions.TabIndex = 10;
            lvfrmTransactions.UseCompatibleStateImageBehavior = false;
            lvfrmTransactions.View = View.Details;
            lvfrmTransactions.SelectedIndexChanged += new EventHandler(lvfrmTransactions_SelectedIndexChanged);
            // 
            // column headers
            // 
            TRANDATE.Text = "Date";
            TRANDATE.Width = 52;
            FNAME.Text = "First Name";
            FNAME.Width = 81;
            LNAME.Text = "Last Name";
            LNAME.Width = 79;
            ACCT.Text = "Card No";
            ACCT.Width = 55;
            CARDTYP.Text = "Card Type";
            CARDTYP.Width = 66;
            AMOUNT.Text = "Amount";
            AMOUNT.Width = 102;
            BATCH.Text = "Batch No";
            BATCH.Width = 64;
            CFNAME.Text = "Acct First Name";
            CLNAME.Text = "Acct Last Name";
            REFID.Text = "REF ID";
            STAT.Text = "STATUS";
            TRANREC.Text = "REC NO";
            TRANMERCH.Text = "MerchNo";
            // 
            // TrnActionMenu
            // 
            TrnActionMenu.Items.AddRange(new ToolStripItem[] {
                Void,
                ACHmodify,
                ACHdelete,
                checkstatus,
                Credit,
                this.Settle,
                trandetailreport,
                duplicatereceipt});
            TrnActionMenu.Name = "TrnActionMenu";
            TrnActionMenu.Size = new Size(168, 158);
            TrnActionMenu.Opening += new System.ComponentModel.CancelEventHandler(TrnActionMenu_Opening);
            // 
            // Void
            // 
            Void.Image = (Image)resources.GetObject("Void.Image");
            Void.Name = "Void";
            Void.Size = new Size(167, 22);
            Void.Text = "Void a Transaction";
            Void.Click += new EventHandler(Void_Click);
            // 
            // ACHmodify
            // 
            ACHmodify.Image = ValviVex.Properties.Resources.ni0050_16;
            ACHmodify.Name = "ACHmodify";
            ACHmodify.Size = new Size(167, 22);
            ACHmodify.Text = "Modify ACH";
            // 
            // ACHdelete
            // 
            ACHdelete.Image = ValviVex.Properties.Resources.ni0005_16;
            ACHdelete.Name = "ACHdelete";
            ACHdelete.Size = new Size(167, 22);
            ACHdelete.Text = "Delete ACH";
            ACHdelete.Click += new EventHandler(ACHdelete_Click);
            // 
            // checkstatus
            // 
            checkstatus.Name = "checkstatus";
            checkstatus.Size = new Size(167, 22);
            checkstatus.Text = "Check ACH Status";
            checkstatus.Click += new EventHandler(checkstatus_Click);
            // 
            // Credit
            // 
            Credit.Image = (Image)resources.GetObject("Credit.Image");
            Credit.Name = "Credit";
            Credit.Size = new Size(167, 22);
            Credit.Text = "Credit a Refund";
            Credit.Click += new EventHandler(Credit_Click);
            // 
            // Settle
            // 
            this.Settle.Image = (Image)resources.GetObject("Settle.Image");
            this.Settle.Name = "Settle";
            this.Settle.Size = new Size(167, 22);
            this.Settle.Text = "Settle Item Now";
            this.Settle.Click += new EventHandler(Settle_Click);
            // 
            // trandetailreport
            // 
            trandetailreport.Image = (Image)resources.GetObject("trandetailreport.Image");
            trandetailreport.Name = "trandetailreport";
            trandetailreport.Size = new Size(167, 22);
            trandetailreport.Text = "Trans Detail Report";
            trandetailreport.Click += new EventHandler(trandetailreport_Click);
            // 
            // duplicatereceipt
            // 
            duplicatereceipt.Image = (Image)resources.GetObject("duplicatereceipt.Image");
            duplicatereceipt.Name = "duplicatereceipt";
            duplicatereceipt.Size = new Size(167, 22);
            duplicatereceipt.Text = "Duplicate Receipt";
            duplicatereceipt.Click += new EventHandler(duplicatereceipt_Click);
            // 
            // frmSchedule
            // 
            frmSchedule.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            frmSchedule.BackColor = SystemColors.ControlLight;
            frmSchedule.Controls.Add(lblfrmGardaTroScheduleTotal);
            frmSchedule.Controls.Add(rdfrmScheduleFixed);
            frmSchedule.Controls.Add(btnfrmRecurringHelp);
            frmSchedule.Controls.Add(pnlButtons);
            frmSchedule.Controls.Add(grdfrmSchedule);
            frmSchedule.Controls.Add(rdfrmScheduleVariable);
            frmSchedule.Controls.Add(btnfrmScheduleAuthorize);
            frmSchedule.Controls.Add(lblfrmScheduleTitle);
            frmSchedule.Location = new Point(12, 12);
            frmSchedule.Name = "frmSchedule";
            frmSchedule.Size = new Size(499, 353);
            frmSchedule.TabIndex = 27;
            frmSchedule.Visible = false;
            // 
            // lblfrmGardaTroScheduleTotal
            // 
            lblfrmGardaTroScheduleTotal.AutoSize = true;
            lblfrmGardaTroScheduleTotal.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblfrmGardaTroScheduleTotal.ForeColor = Color.Maroon;
            lblfrmGardaTroScheduleTotal.Location = new Point(30, 55);
            lblfrmGardaTroScheduleTotal.Name = "lblfrmGardaTroScheduleTotal";
            lblfrmGardaTroScheduleTotal.Size = new Size(142, 13);
            lblfrmGardaTroScheduleTotal.TabIndex = 50;
            lblfrmGardaTroScheduleTotal.Text = "Scheduled Due Total: $";
            // 
            // rdfrmScheduleFixed
            // 
            rdfrmScheduleFixed.AutoSize = true;
            rdfrmScheduleFixed.Location = new Point(33, 30);
            rdfrmScheduleFixed.Name = "rdfrmScheduleFixed";
            rdfrmScheduleFixed.Size = new Size(99, 17);
            rdfrmScheduleFixed.TabIndex = 35;
            rdfrmScheduleFixed.TabStop = true;
            rdfrmScheduleFixed.Text = "Fixed Recurring";
            toolTip1.SetToolTip(rdfrmScheduleFixed, "Display Scheduled Fixed Recurring GardaTros to be processed today");
            rdfrmScheduleFixed.UseVisualStyleBackColor = true;
            rdfrmScheduleFixed.CheckedChanged += new EventHandler(rdfrmScheduleFixed_CheckedChanged);
            // 
            // btnfrmRecurringHelp
            // 
            btnfrmRecurringHelp.FlatStyle = FlatStyle.Flat;
            btnfrmRecurringHelp.ForeColor = SystemColors.ControlLight;
            btnfrmRecurringHelp.Image = ValviVex.Properties.Resources.bi_0010_24;
            btnfrmRecurringHelp.Location = new Point(11, 1);
            btnfrmRecurringHelp.Name = "btnfrmRecurringHelp";
            btnfrmRecurringHelp.Size = new Size(33, 32);
            btnfrmRecurringHelp.TabIndex = 49;
            btnfrmRecurringHelp.UseVisualStyleBackColor = true;
            btnfrmRecurringHelp.Click += new EventHandler(btnfrmRecurringHelp_Click);
            // 
            // pnlButtons
            // 
            pnlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pnlButtons.Controls.Add(btnPending);
            pnlButtons.Controls.Add(btnCancelled);
            pnlButtons.Controls.Add(btnOnHold);
            pnlButtons.Controls.Add(btnComplete);
            pnlButtons.Location = new Point(14, 307);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(395, 37);
            pnlButtons.TabIndex = 42;
            // 
            // btnPending
            // 
            btnPending.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnPending.FlatAppearance.BorderSize = 0;
            btnPending.FlatStyle = FlatStyle.Flat;
            btnPending.Image = ValviVex.Properties.Resources.ni0044_16;
            btnPending.Location = new Point(3, 3);
            btnPending.Name = "btnPending";
            btnPending.Size = new Size(78, 31);
            btnPending.TabIndex = 38;
            btnPending.Text = "Pending";
            btnPending.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnPending, "View payments waiting to be processed");
            btnPending.UseVisualStyleBackColor = true;
            btnPending.Click += new EventHandler(btnPending_Click);
            // 
            // btnCancelled
            // 
            btnCancelled.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancelled.FlatAppearance.BorderSize = 0;
            btnCancelled.FlatStyle = FlatStyle.Flat;
            btnCancelled.Image = ValviVex.Properties.Resources.ni0004_16;
            btnCancelled.Location = new Point(255, 3);
            btnCancelled.Name = "btnCancelled";
            btnCancelled.Size = new Size(91, 31);
            btnCancelled.TabIndex = 41;
            btnCancelled.Text = "Cancelled";
            btnCancelled.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnCancelled, "View Cancelled GardaTros");
            btnCancelled.UseVisualStyleBackColor = true;
            btnCancelled.Click += new EventHandler(btnCancelled_Click);
            // 
            // btnOnHold
            // 
            btnOnHold.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOnHold.FlatAppearance.BorderSize = 0;
            btnOnHold.FlatStyle = FlatStyle.Flat;
            btnOnHold.Image = ValviVex.Properties.Resources.ni0111_16;
            btnOnHold.Location = new Point(87, 3);
            btnOnHold.Name = "btnOnHold";
            btnOnHold.Size = new Size(78, 31);
            btnOnHold.TabIndex = 39;
            btnOnHold.Text = "OnHold";
            btnOnHold.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnOnHold, "View GardaTros on hold");
            btnOnHold.UseVisualStyleBackColor = true;
            btnOnHold.Click += new EventHandler(btnOnHold_Click);
            // 
            // btnComplete
            // 
            btnComplete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnComplete.FlatAppearance.BorderSize = 0;
            btnComplete.FlatStyle = FlatStyle.Flat;
            btnComplete.Image = ValviVex.Properties.Resources.ni0007_16;
            btnComplete.Location = new Point(171, 3);
            btnComplete.Name = "btnComplete";
            btnComplete.Size = new Size(78, 31);
            btnComplete.TabIndex = 40;
            btnComplete.Text = "Complete";
            btnComplete.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnComplete, "View Completed GardaTros");
            btnComplete.UseVisualStyleBackColor = true;
            btnComplete.Click += new EventHandler(btnComplete_Click);
            // 
            // grdfrmSchedule
            // 
            grdfrmSchedule.AllowUserToAddRows = false;
            grdfrmSchedule.AllowUserToDeleteRows = false;
            grdfrmSchedule.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = Color.LightGoldenrodYellow;
            grdfrmSchedule.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            grdfrmSchedule.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdfrmSchedule.BackgroundColor = Color.WhiteSmoke;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            grdfrmSchedule.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            grdfrmSchedule.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdfrmSchedule.Columns.AddRange(new DataGridViewColumn[] {
                column3,
                Column4,
                Column5,
                Column6,
                Column7,
                Column8,
                Column9,
                Column10,
                Column11});
            grdfrmSchedule.ContextMenuStrip = SchedActionMenu;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            grdfrmSchedule.DefaultCellStyle = dataGridViewCellStyle6;
            grdfrmSchedule.Location = new Point(11, 75);
            grdfrmSchedule.Name = "grdfrmSchedule";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            grdfrmSchedule.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            grdfrmSchedule.RowHeadersVisible = false;
            grdfrmSchedule.RowTemplate.Height = 16;
            grdfrmSchedule.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grdfrmSchedule.ShowCellToolTips = false;
            grdfrmSchedule.Size = new Size(476, 226);
            grdfrmSchedule.TabIndex = 37;
            grdfrmSchedule.CellValueChanged += new DataGridViewCellEventHandler(grdfrmSchedule_CellValueChanged);
            grdfrmSchedule.CellEnter += new DataGridViewCellEventHandler(grdfrmSchedule_CellEnter);
            // 
            // column3
            // 
            column3.HeaderText = "Sched Date";
            column3.Name = "column3";
            column3.ReadOnly = true;
            column3.Width = 72;
            // 
            // Column4
            // 
            Column4.HeaderText = "First Name";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            Column4.Width = 90;
            // 
            // Column5
            // 
            Column5.HeaderText = "Last Name";
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            Column5.Width = 90;
            // 
            // Column6
            // 
            dataGridViewCellStyle8.SelectionBackColor = Color.White;
            dataGridViewCellStyle8.SelectionForeColor = Color.Black;
            Column6.DefaultCellStyle = dataGridViewCellStyle8;
            Column6.HeaderText = "Amount";
            Column6.MaxInputLength = 10;
            Column6.Name = "Column6";
            Column6.ToolTipText = "Adjust amount before authorizing if desired.";
            Column6.Width = 60;
            // 
            // Column7
            // 
            Column7.HeaderText = "Status";
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            Column7.Width = 45;
            // 
            // Column8
            // 
            Column8.HeaderText = "Reference ID";
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            Column8.Width = 70;
            // 
            // Column9
            // 
            Column9.HeaderText = "Acct First Name";
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            Column9.Width = 90;
            // 
            // Column10
            // 
            Column10.HeaderText = "Acct Last Name";
            Column10.Name = "Column10";
            Column10.ReadOnly = true;
            Column10.Width = 90;
            // 
            // Column11
            // 
            Column11.HeaderText = "Rec No";
            Column11.Name = "Column11";
            Column11.ReadOnly = true;
            Column11.Width = 40;
            // 
            // SchedActionMenu
            // 
            SchedActionMenu.AccessibleName = "";
            SchedActionMenu.Items.AddRange(new ToolStripItem[] {
                AuthSched,
                AuthReceiptSched,
                CancelSched,
                RescheduleSched,
                HoldSched,
                ResumeSched});
            SchedActionMenu.Name = "EPActionMenu";
            SchedActionMenu.Size = new Size(183, 136);
            SchedActionMenu.Opening += new System.ComponentModel.CancelEventHandler(SchedActionMenu_Opening);
            // 
            // AuthSched
            // 
            AuthSched.Image = (Image)resources.GetObject("AuthSched.Image");
            AuthSched.Name = "AuthSched";
            AuthSched.Size = new Size(182, 22);
            AuthSched.Text = "Authorize";
            AuthSched.ToolTipText = "Only Authorize the item.  No receipt will be printed.";
            AuthSched.Click += new EventHandler(AuthSched_Click);
            // 
            // AuthReceiptSched
            // 
            AuthReceiptSched.Image = (Image)resources.GetObject("AuthReceiptSched.Image");
            AuthReceiptSched.Name = "AuthReceiptSched";
            AuthReceiptSched.Size = new Size(182, 22);
            AuthReceiptSched.Text = "Authorize with Receipt";
            AuthReceiptSched.ToolTipText = "Authorize this scheduled payment and print a receipt.";
            AuthReceiptSched.Click += new EventHandler(AuthReceiptSched_Click);
            // 
            // CancelSched
            // 
            CancelSched.Image = (Image)resources.GetObject("CancelSched.Image");
            CancelSched.Name = "CancelSched";
            CancelSched.Size = new Size(182, 22);
            CancelSched.Text = "Cancel";
            CancelSched.ToolTipText = "Cancel this Scheduled payment.";
            CancelSched.Click += new EventHandler(CancelSched_Click);
            // 
            // RescheduleSched
            // 
            RescheduleSched.Image = (Image)resources.GetObject("RescheduleSched.Image");
            RescheduleSched.Name = "RescheduleSched";
            RescheduleSched.Size = new Size(182, 22);
            RescheduleSched.Text = "Reschedule";
            RescheduleSched.ToolTipText = "Reschedule this Payment for another date.";
            RescheduleSched.Click += new EventHandler(RescheduleSched_Click);
            // 
            // HoldSched
            // 
            HoldSched.Image = (Image)resources.GetObject("HoldSched.Image");
            HoldSched.Name = "HoldSched";
            HoldSched.Size = new Size(182, 22);
            HoldSched.Text = "Put On Hold";
            HoldSched.ToolTipText = "Place this scheduled payment on hold for now.";
            HoldSched.Click += new EventHandler(HoldSched_Click);
            // 
            // ResumeSched
            // 
            ResumeSched.Image = (Image)resources.GetObject("ResumeSched.Image");
            ResumeSched.Name = "ResumeSched";
            ResumeSched.Size = new Size(182, 22);
            ResumeSched.Text = "Resume Schedule";
            ResumeSched.ToolTipText = "Resume this scheduled payment, take off hold.";
            ResumeSched.Click += new EventHandler(ResumeSched_Click);
            // 
            // rdfrmScheduleVariable
            // 
            rdfrmScheduleVariable.AutoSize = true;
            rdfrmScheduleVariable.Location = new Point(146, 30);
            rdfrmScheduleVariable.Name = "rdfrmScheduleVariable";
            rdfrmScheduleVariable.Size = new Size(112, 17);
            rdfrmScheduleVariable.TabIndex = 36;
            rdfrmScheduleVariable.TabStop = true;
            rdfrmScheduleVariable.Text = "Variable Recurring";
            toolTip1.SetToolTip(rdfrmScheduleVariable, "Display Variable Recuring GardaTros scheduled to be paid today");
            rdfrmScheduleVariable.UseVisualStyleBackColor = true;
            rdfrmScheduleVariable.CheckedChanged += new EventHandler(rdfrmScheduleVariable_CheckedChanged);
            // 
            // btnfrmScheduleAuthorize
            // 
            btnfrmScheduleAuthorize.Font = new Font("Microsoft Sans Serif", 8f);
            btnfrmScheduleAuthorize.Image = (Image)resources.GetObject("btnfrmScheduleAuthorize.Image");
            btnfrmScheduleAuthorize.ImageAlign = ContentAlignment.TopLeft;
            btnfrmScheduleAuthorize.Location = new Point(332, 18);
            btnfrmScheduleAuthorize.Name = "btnfrmScheduleAuthorize";
            btnfrmScheduleAuthorize.Size = new Size(121, 25);
            btnfrmScheduleAuthorize.TabIndex = 34;
            btnfrmScheduleAuthorize.Text = "AUTHORIZE ALL";
            btnfrmScheduleAuthorize.TextAlign = ContentAlignment.MiddleLeft;
            btnfrmScheduleAuthorize.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(btnfrmScheduleAuthorize, "Submit Scheduled payments for authorization");
            btnfrmScheduleAuthorize.UseVisualStyleBackColor = true;
            btnfrmScheduleAuthorize.Click += new EventHandler(btnfrmScheduleAuthorize_Click);
            // 
            // lblfrmScheduleTitle
            // 
            lblfrmScheduleTitle.AutoSize = true;
            lblfrmScheduleTitle.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, GraphicsUnit.Point, (byte)0);
            lblfrmScheduleTitle.ForeColor = SystemColors.ActiveCaption;
            lblfrmScheduleTitle.Location = new Point(43, 3);
            lblfrmScheduleTitle.Name = "lblfrmScheduleTitle";
            lblfrmScheduleTitle.Size = new Size(214, 17);
            lblfrmScheduleTitle.TabIndex = 12;
            lblfrmScheduleTitle.Text = "GardaTro Pending Payments";
            // 
            // ListTransactions
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLight;
            this.ClientSize = new Size(493, 356);
            this.Controls.Add(frmSchedule);
            this.Controls.Add(frmTransaction);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListTransactions";
            this.Text = "Transactions";
            this.Load += new EventHandler(ListTransactions_Load);
            frmTransaction.ResumeLayout(false);
            frmTransaction.PerformLayout();
            pnlTButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdfrmTransactions).EndInit();
            grpfrmTransactionsSearch.ResumeLayout(false);
            grpfrmTransactionsSearch.PerformLayout();
            TrnActionMenu.ResumeLayout(false);
            frmSchedule.ResumeLayout(false);
            frmSchedule.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdfrmSchedule).EndInit();
            SchedActionMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region "Control Declarations"

        internal Panel frmTransaction;
        private Button btnfrmTransactionsReport;
        internal DataGridView grdfrmTransactions;
        internal DataGridViewTextBoxColumn grdcol1;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn7;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn8;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn9;
        internal DataGridViewTextBoxColumn Column16;
        internal DataGridViewTextBoxColumn Column17;
        private Button btnfrmTransactionsCredit;
        internal GroupBox grpfrmTransactionsSearch;
        private Label Label39;
        private Label Label38;
        private Button btnfrmTransactionsSearch;
        internal System.Windows.Forms.DateTimePicker txtfrmTransactionsToDate;
        private ComboBox txtfrmTransactionsSearchBy;
        internal System.Windows.Forms.DateTimePicker txtfrmTransactionsFromDate;
        private Label Label17;
        private Label Label18;
        internal TextBox txtfrmTransactionsSearchValue;
        private Button btnfrmTransactionsSettleBatch;
        private Button btnfrmTransactionsSettleItem;
        private Button btnfrmTransactionsDelete;
        private Label lblfrmTransactionsTitle;
        private Button btnfrmTransactionsVoid;
        private ListView lvfrmTransactions;
        private ColumnHeader TRANDATE;
        private ColumnHeader FNAME;
        private ColumnHeader LNAME;
        private ColumnHeader ACCT;
        private ColumnHeader CARDTYP;
        private ColumnHeader AMOUNT;
        private ColumnHeader BATCH;
        internal ColumnHeader CFNAME;
        internal ColumnHeader CLNAME;
        internal ColumnHeader REFID;
        internal ColumnHeader STAT;
        internal ColumnHeader TRANREC;
        internal ContextMenuStrip TrnActionMenu;
        internal ToolStripMenuItem Void;
        internal ToolStripMenuItem Credit;
        internal ToolStripMenuItem Settle;
        internal ToolStripMenuItem trandetailreport;
        internal ToolStripMenuItem duplicatereceipt;
        private Label lblfrmTransactionsBatch;
        private ComboBox txtfrmTransactionsBatch;
        internal Panel frmSchedule;
        internal DataGridView grdfrmSchedule;
        internal DataGridViewTextBoxColumn column3;
        internal DataGridViewTextBoxColumn Column4;
        internal DataGridViewTextBoxColumn Column5;
        internal DataGridViewTextBoxColumn Column6;
        internal DataGridViewTextBoxColumn Column7;
        internal DataGridViewTextBoxColumn Column8;
        internal DataGridViewTextBoxColumn Column9;
        internal DataGridViewTextBoxColumn Column10;
        internal DataGridViewTextBoxColumn Column11;
        internal RadioButton rdfrmScheduleVariable;
        internal RadioButton rdfrmScheduleFixed;
        private Button btnfrmScheduleAuthorize;
        private Label lblfrmScheduleTitle;
        internal ContextMenuStrip SchedActionMenu;
        internal ToolStripMenuItem AuthSched;
        internal ToolStripMenuItem AuthReceiptSched;
        internal ToolStripMenuItem CancelSched;
        internal ToolStripMenuItem RescheduleSched;
        internal ToolStripMenuItem HoldSched;
        internal ToolStripMenuItem ResumeSched;
        private ComboBox txtfrmTransactionsMerchantSel;
        private Label lblfrmTransactionsMerchant;
        private ColumnHeader TRANMERCH;
        private Button btnPending;
        private Button btnCancelled;
        private Button btnComplete;
        private Button btnOnHold;
        private Panel pnlButtons;
        private Panel pnlTButtons;
        private Button btnFailed;
        private Button btnrefunded;
        private Button btnSettled;
        private Button btnVoided;
        private Button btnOpen;
        private ToolStripMenuItem ACHdelete;
        private ToolStripMenuItem checkstatus;
        private ToolStripMenuItem ACHmodify;
        private ToolTip toolTip1;
        private Button btnfrmRecurringHelp;
        private Button btnfrmTransactionHelp;
        private Label lblfrmTransactionBatchTotal;
        private Label lblfrmGardaTroScheduleTotal;

        #endregion

        #region "Code"
        public FieldFlags flg
        {
            get { return m_flg; }
            set { m_flg = new FieldFlags(value); }
        }

        public int curMerchRec
        {
            get { return m_curmerchrec; }
            set
            {
                m_curmerchrec = value;
                if (dbx == null)
                    dbx = new dbAccess();

                if (m_curmerchrec > 0)
                    curMerchSet = dbx.getMerchantSettings(m_curmerchrec);

                setField("Merchant", m_curmerchrec.ToString(), false);
            }
        }

        public int curMerchantLocID
        {
            get
            {
                if (m_curmerchlocid < 1)
                    m_curmerchlocid = 1;
                return m_curmerchlocid;
            }
            set
            {
                if (value < 1)
                    m_curmerchlocid = 1;
                else
                    m_curmerchlocid = value;
            }
        }

        public bool AuthDone
        {
            get { return m_AuthDone; }
            set { m_AuthDone = value; }
        }

        public int[] AuthorizedList
        {
            get
            {
                a_AuthorizedList = new int[m_AuthorizedList.Count];
                for (int j = 0; j <= m_AuthorizedList.Count - 1; j++)
                    a_AuthorizedList[j] = m_AuthorizedList[j];
                return a_AuthorizedList;
            }
        }

        public int AuthorizedCount
        {
            get { return m_AuthorizedCount; }
        }

        public List<int> AllowedMerchList
        {
            get { return m_AllowedMerchList; }
            set { m_AllowedMerchList = value; }
        }

        public string cnn
        {
            get { return m_cnn; }
            set { m_cnn = value; }
        }

        public ListTransactions()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
            NOINIT = true;
            isADKAD = false;

        }

        public void init()
        {
            m_flg = new FieldFlags();
            flg.isRetail = true;
            sets = new Settings();
            dbx = new dbAccess(sets);
            curMerchRec = sets.MERCH_REC;
            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = (curMerchSet != null);
            curMerchantLocID = 1;
            m_AuthDone = false;
            BTN = BUTTONS.Off;
            NOINIT = false;
            LoadMerchantDropDown(txtfrmTransactionsMerchantSel);
            setField("Merchant", curMerchRec.ToString(), false);
        }

        public void init(string cnn)
        {
            m_flg = new FieldFlags();
            flg.isRetail = true;
            sets = new Settings();
            dbx = new dbAccess(sets, cnn);
            this.cnn = cnn;
            isCNN = true;
            m_AuthDone = false;
            BTN = BUTTONS.Off;
            NOINIT = false;
            LoadMerchantDropDown(txtfrmTransactionsMerchantSel);
            setField("Merchant", curMerchRec.ToString(), false);
        }

        public void init(int merchrec, int locid)
        {
            m_flg = new FieldFlags();
            flg.isRetail = true;
            sets = new Settings();
            dbx = new dbAccess(sets, cnn);
            cnn = cnn;
            isCNN = true;
            m_AuthDone = false;
            BTN = BUTTONS.Off;
            m_curmerchrec = merchrec;
            m_curmerchlocid = locid;
            NOINIT = false;
            LoadMerchantDropDown(txtfrmTransactionsMerchantSel);
            setField("Merchant", merchrec.ToString(), false);
        }

        public void init(dbAccess db, int merchrec, int locid)
        {
            m_flg = new FieldFlags();
            flg.isRetail = true;
            sets = new Settings();
            dbx = db;
            dbx.getSettings(sets);

            m_AuthDone = false;
            BTN = BUTTONS.Off;
            curMerchRec = merchrec;
            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = (curMerchSet != null);
            curMerchantLocID = locid;

            NOINIT = false;
            LoadMerchantDropDown(txtfrmTransactionsMerchantSel);
            setField("Merchant", merchrec.ToString(), false);
        }

        public void init(string cnn, int merchrec, int locid)
        {
            m_flg = new FieldFlags();
            flg.isRetail = true;
            sets = new Settings();
            dbx = new dbAccess(sets, cnn);
            this.cnn = cnn;
            isCNN = true;
            m_AuthDone = false;
            BTN = BUTTONS.Off;
            m_curmerchrec = merchrec;
            m_curmerchlocid = locid;
            NOINIT = false;
            LoadMerchantDropDown(txtfrmTransactionsMerchantSel);
            setField("Merchant", merchrec.ToString(), false);
        }

        public void init_SYS()
        {
            m_flg = new FieldFlags();
            flg.isRetail = true;
            sets = new Settings();
            dbx = new dbAccess();
            dbx.init(cnn, "DSN");
            dbx.getSettings(sets);

            cnn = cnn;
            isCNN = true;
            m_AuthDone = false;
            BTN = BUTTONS.Off;

            NOINIT = false;
            LoadMerchantDropDown(txtfrmTransactionsMerchantSel);
            txtfrmTransactionsMerchantSel.Visible = false;
            setField("Merchant", curMerchRec.ToString(), false);
        }

        public void init_ADKAD(dbAccess db, int merchrec, int locid)
        {
            init(db, merchrec, locid);
            isADKAD = true;
        }

        private void ListTransactions_Load(object sender, EventArgs e)
        {
            if (NOINIT)
                init();
            InitializeForm();
        }

        public void InitializeForm()
        {
            string[] rgb = new string[3];
            string maximize = dbx.getSettingValue("WINDOW_MAXIMIZE");
            string minimize = dbx.getSettingValue("WINDOW_MINIMIZE");
            string bkcolor = dbx.getSettingValue("BACKGROUND_COLOR");
            string textcolor = dbx.getSettingValue("TEXT_COLOR");
            bool hlps = dbx.getSettingValue("GARDATRO_HELP").Trim().ToUpper().Equals("TRUE");

            if (maximize.ToUpper().Trim().Equals("TRUE"))
                MaximizeBox = true;
            if (minimize.ToUpper().Trim().Equals("TRUE"))
                MinimizeBox = true;

            if (!bkcolor.Trim().Equals(""))
            {
                rgb = bkcolor.Split(',');
                frmTransaction.BackColor = Color.FromArgb(Convert.ToInt32(rgb[0]), Convert.ToInt32(rgb[1]), Convert.ToInt32(rgb[2]));
                frmSchedule.BackColor = frmTransaction.BackColor;
                BackColor = frmTransaction.BackColor;
            }

            if (!textcolor.Trim().Equals(""))
            {
                rgb = textcolor.Split(',');
                frmTransaction.ForeColor = Color.FromArgb(Convert.ToInt32(rgb[0]), Convert.ToInt32(rgb[1]), Convert.ToInt32(rgb[2]));
                frmSchedule.ForeColor = frmTransaction.ForeColor;
                ForeColor = frmTransaction.ForeColor;
            }

            if (btnfrmTransactionHelp != null)
                btnfrmTransactionHelp.Visible = hlps;
            if (btnfrmRecurringHelp != null)
                btnfrmRecurringHelp.Visible = hlps;

            lblfrmTransactionBatchTotal.Visible = false;
            pnlButtons.Visible = (BTN == BUTTONS.On && AM == ACTIONMODE.GardaTro);
            pnlTButtons.Visible = (BTN == BUTTONS.On && (AM == ACTIONMODE.Lookup || AM == ACTIONMODE.ACHLookup));

            if (AM == ACTIONMODE.ACHLookup)
            {
                btnrefunded.Visible = false;
                btnVoided.Text = "Cancelled";
                btnSettled.Text = "Submitted";
                btnFailed.Text = "Returned";
            }
            else
            {
                btnVoided.Visible = true;
                btnVoided.Text = "Voided";
                btnrefunded.Visible = true;
                btnSettled.Text = "Settled";
                btnFailed.Text = "Failed";
            }
            frmTransaction.Visible = true;
            frmSchedule.Visible = false;
            ut.positionPanel(frmTransaction);

            curMerchSet = dbx.getMerchantSettings(curMerchRec);
            curMerchGood = (curMerchSet != null);
            curMerchantLocID = 1;

            if (AM == ACTIONMODE.Settlement)
            {
                lblfrmTransactionsTitle.Text = "End of Day Settlement";
                btnfrmTransactionsDelete.Visible = false;
                btnfrmTransactionsSettleBatch.Visible = curMerchGood;
                btnfrmTransactionsSettleItem.Visible = true;
                btnfrmTransactionsCredit.Visible = false;
                btnfrmTransactionsVoid.Visible = false;
                txtfrmTransactionsBatch.Visible = false;
                lblfrmTransactionsBatch.Visible = false;
                grpfrmTransactionsSearch.Visible = false;
                curTransMode = "Settle";
                curTransStatus = "OPEN";
                lblfrmTransactionBatchTotal.Visible = true;
                btnfrmTransactionsSettleItem.Enabled = false;
                btnfrmTransactionsSearch_Click(null, null);
                btnfrmTransactionsSettleBatch.Enabled = (lvfrmTransactions.Items.Count > 0);
                btnfrmTransactionsSettleItem.Enabled = (lvfrmTransactions.SelectedItems.Count > 0);
            }
            else if (AM == ACTIONMODE.ACHSettlement)
            {
                lblfrmTransactionsTitle.Text = "ACH End of Day Settlement";
                btnfrmTransactionsDelete.Visible = false;
                btnfrmTransactionsSettleBatch.Visible = curMerchGood;
                btnfrmTransactionsSettleItem.Visible = false;
                btnfrmTransactionsCredit.Visible = false;
                btnfrmTransactionsVoid.Visible = false;
                txtfrmTransactionsBatch.Visible = false;
                lblfrmTransactionsBatch.Visible = false;
                grpfrmTransactionsSearch.Visible = false;
                curTransMode = "ACHSettle";
                curTransStatus = "ACHOPEN";
                lblfrmTransactionBatchTotal.Visible = true;
                btnfrmTransactionsSettleItem.Enabled = false;
                btnfrmTransactionsSearch_Click(null, null);
                btnfrmTransactionsSettleBatch.Enabled = (lvfrmTransactions.Items.Count > 0);
            }
            else if (AM == ACTIONMODE.Credit)
            {
                lblfrmTransactionsTitle.Text = "Credit Previous Settled Transaction";
                btnfrmTransactionsDelete.Visible = false;
                btnfrmTransactionsSettleBatch.Visible = false;
                btnfrmTransactionsSettleItem.Visible = false;
                btnfrmTransactionsCredit.Visible = true;
                btnfrmTransactionsVoid.Visible = false;
                lblfrmTransactionsBatch.Visible = false;
                txtfrmTransactionsBatch.Visible = false;
                grpfrmTransactionsSearch.Visible = true;
                curTransMode = "Credit";
                curTransStatus = "SETTLED";
                btnfrmTransactionsSearch_Click(null, null);
            }
            else if (AM == ACTIONMODE.Void)
            {
                lblfrmTransactionsTitle.Text = "Void Transactions";
                lblfrmTransactionsBatch.Visible = false;
                btnfrmTransactionsDelete.Visible = false;
                btnfrmTransactionsVoid.Visible = true;
                btnfrmTransactionsCredit.Visible = false;
                btnfrmTransactionsSettleBatch.Visible = false;
                btnfrmTransactionsSettleItem.Visible = false;
                txtfrmTransactionsBatch.Visible = false;
                grpfrmTransactionsSearch.Visible = true;
                curTransMode = "Void";
                curTransStatus = "OPEN";
                btnfrmTransactionsSearch_Click(null, null);
            }
            else if (AM == ACTIONMODE.Lookup)
            {
                switch (LM)
                {
                    case LOOKUPMODE.Open:
                        lblfrmTransactionsTitle.Text = "Open Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "Lookup";
                        curTransStatus = "OPEN";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.Settled:
                        lblfrmTransactionsTitle.Text = "Settled Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "Lookup";
                        curTransStatus = "SETTLED";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.Voided:
                        lblfrmTransactionsTitle.Text = "Voided Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "Lookup";
                        curTransStatus = "VOID";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.Refunded:
                        lblfrmTransactionsTitle.Text = "Refunded Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "Lookup";
                        curTransStatus = "REFUNDED";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.AuthOnly:
                        lblfrmTransactionsTitle.Text = "Auth Only Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "Lookup";
                        curTransStatus = "AUTHONLY";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.Failed:
                        lblfrmTransactionsTitle.Text = "Failed Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "Lookup";
                        curTransStatus = "FAILED";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                }
            }
            else if (AM == ACTIONMODE.GardaTro)
            {
                switch (EP)
                {
                    case EPMODE.Pending:
                        btnfrmScheduleAuthorize.Visible = true;
                        curSchedMode = "S";
                        lblfrmScheduleTitle.Text = "Pending Scheduled GardaTro Payments";
                        break;
                    case EPMODE.OnHold:
                        btnfrmScheduleAuthorize.Visible = false;
                        curSchedMode = "H";
                        lblfrmScheduleTitle.Text = "GardaTro Payments On Hold";
                        break;
                    case EPMODE.Completed:
                        btnfrmScheduleAuthorize.Visible = false;
                        curSchedMode = "P";
                        lblfrmScheduleTitle.Text = "Paid GardaTro Payments";
                        break;
                    case EPMODE.Cancelled:
                        btnfrmScheduleAuthorize.Visible = false;
                        curSchedMode = "C";
                        lblfrmScheduleTitle.Text = "Cancelled GardaTro Payments";
                        break;
                    default:
                        btnfrmScheduleAuthorize.Visible = true;
                        curSchedMode = "S";
                        lblfrmScheduleTitle.Text = "Pending Scheduled GardaTro Payments";
                        break;
                }

                frmTransaction.Visible = false;
                frmSchedule.Visible = true;
                ut.positionPanel(frmSchedule);
                rdfrmScheduleFixed.Checked = true;
                LoadSchedulePending(curSchedMode);
                grdfrmSchedule.Visible = true;
            }
            else if (AM == ACTIONMODE.ACHLookup)
            {
                switch (LM)
                {
                    case LOOKUPMODE.Open:
                        lblfrmTransactionsTitle.Text = "Open ACH Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "ACHLookup";
                        curTransStatus = "ACHOPEN";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.Settled:
                        lblfrmTransactionsTitle.Text = "Submitted ACH Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "ACHLookup";
                        curTransStatus = "ACHSETTLED";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.Cancelled:
                        lblfrmTransactionsTitle.Text = "Cancelled ACH Transactions";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "ACHLookup";
                        curTransStatus = "ACHDELETED";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case LOOKUPMODE.Returned:
                        lblfrmTransactionsTitle.Text = "ACH Returns";
                        btnfrmTransactionsDelete.Visible = false;
                        btnfrmTransactionsSettleBatch.Visible = false;
                        btnfrmTransactionsSettleItem.Visible = false;
                        btnfrmTransactionsCredit.Visible = false;
                        btnfrmTransactionsVoid.Visible = false;
                        lblfrmTransactionsBatch.Visible = false;
                        txtfrmTransactionsBatch.Visible = false;
                        grpfrmTransactionsSearch.Visible = true;
                        curTransMode = "ACHLookup";
                        curTransStatus = "ACHRETURN";
                        btnfrmTransactionsSettleBatch.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        btnfrmTransactionsSettleItem.Enabled = !(txtfrmTransactionsBatch.Text.Equals(""));
                        loadfrmTransaction();
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                }
            }
            if (AM == ACTIONMODE.ACHSettlement || AM == ACTIONMODE.ACHLookup)
            {
                lvfrmTransactions.Columns[3].Text = "Acct No";
                lvfrmTransactions.Columns[4].Width = 0;
            }
            else
            {
                lvfrmTransactions.Columns[3].Text = "Card No";
                lvfrmTransactions.Columns[4].Width = 60;
            }

        }

        private void LoadMerchantDropDown(ComboBox mcb)
        {
            mcb.Items.Clear();
            int j;
            if ((AllowedMerchList != null) && AllowedMerchList.Count > 0)
            {
                if (AllowedMerchList.Count == 1)
                {
                    curMerchRec = AllowedMerchList[0];
                    mcb.Visible = false;
                    lblfrmTransactionsMerchant.Visible = false;
                }
                else
                {
                    mcb.Visible = true;
                    lblfrmTransactionsMerchant.Visible = true;
                    for (j = 0; j <= AllowedMerchList.Count - 1; j++)
                        mcb.Items.Add(AllowedMerchList[j] + " - " + dbx.getMerchantSettings(AllowedMerchList[j]).MERCH_INFO.MERCH_DESCR);
                }
                if (mcb.Items.Count > 0)
                    mcb.SelectedIndex = 0;
                curMerchRec = AllowedMerchList[0];
            }
            else
            {
                MerchInfo[] locmercs = new MerchInfo[1];
                locmercs = dbx.listMerchants();
                if (locmercs.Length == 1)
                {
                    curMerchRec = locmercs[0].MERCH_RECNO;
                    mcb.Visible = false;
                    lblfrmTransactionsMerchant.Visible = false;
                }
                else
                {
                    mcb.Visible = true;
                    lblfrmTransactionsMerchant.Visible = true;
                    for (j = 0; j <= locmercs.Length - 1; j++)
                        mcb.Items.Add(locmercs[j].MERCH_RECNO + " - " + locmercs[j].MERCH_DESCR);
                }
                if (mcb.Items.Count > 0)
                    mcb.SelectedIndex = 0;
                curMerchRec = locmercs[0].MERCH_RECNO;
            }

        }

        private void UpdateSettleHeader()
        {
            shdr.BatchNo = thebatch;
            shdr.MerchantNumber = curMerchSet.MERCH_INFO.MERCH_NO;
            settleheader = shdr.getSettleString();
            strSettleHeader = TXN_HDR + sets.TXN_CODE_SETTLE_HEADER + sets.RESP_CODE + FILLER + settleheader;
        }

        private void UpdateSettleParam()
        {
            strSettleParam = TXN_HDR + sets.TXN_CODE_SETTLE_PARAM + sets.RESP_CODE + FILLER;
        }

        private void UpdateSettleTrailer(int cnt, SettleDetails[] details, float hashamt, float netamt)
        {
            settletrailer = "";
            strl = new GenReqSettleCode();
            strl.BatchNo = thebatch;
            strl.RecordCnt = cnt.ToString();
            strl.HashTotal = hashamt.ToString();
            strl.NetTotal = netamt.ToString();
            settletrailer = strl.getSettleString();

            strSettleTrailer = TXN_HDR + sets.TXN_CODE_SETTLE_TRAILER + sets.RESP_CODE + FILLER + settletrailer;
        }
        private void loadList(string opt)
        {
            btnfrmTransactionsSearch_Click(null, null);
        }

        private void loadfrmTransaction()
        {
            if (frmTransaction.Visible)
            {
                // Initialize transaction batches
                for (int j = 0; j < batches.Length; j++)
                    batches[j] = "";
                TXN_HDR = sets.TYPE_ID + sets.DESTINATION + sets.SOURCE + sets.VERSION + sets.TXN_TYPE_REQUEST;
                loadList("OPEN");
                loadTxnSearchBy();
            }

        }

        private void btnfrmTransactionsSettleBatch_Click(object sender, EventArgs e)
        {
            if (!curMerchGood)
                return;
            if (curTransMode.Equals("Settle"))
            {
                Settle leSettle = new Settle();
                if (isCNN)
                    leSettle.init(dbx, curMerchRec);
                else
                    leSettle.init(dbx, curMerchRec);
                leSettle.Mode = "B";
                leSettle.Batch = dbx.getNextBatchNumber();
                dbx.resetBatchNo(leSettle.Batch + 1, curMerchRec);
                string msg = leSettle.settle();
                MessageBox.Show(msg);
                loadList("OPEN");
            }
            else if (curTransMode.Equals("ACHSettle"))
            {
                VanGuard leSettle = new VanGuard();
                leSettle.init(dbx, curMerchRec);
                string msg = leSettle.settle();
                if (msg.ToUpper().Equals("SUCCESS"))
                {
                    msg = "Batch Submitted for processing";
                    btnfrmTransactionsSearch_Click(null, null);
                }

                MessageBox.Show(msg);
                leSettle = null;
            }
        }

        private void btnfrmTransactionsCredit_Click(object sender, EventArgs e)
        {
            if (lvfrmTransactions.SelectedItems.Count > 0)
                Credit_Click(null, null);
            else
                MessageBox.Show("Please select an item from the list.");
        }

        private void btnfrmTransactionsSettleItem_Click(object sender, EventArgs e)
        {
            if (!curMerchGood)
                return;
            Settle leSettle = new Settle();
            int RECNO = 0;
            int settleBatchNumber = 0;
            settleBatchNumber = dbx.getNextBatchNumber();
            dbx.resetBatchNo(settleBatchNumber + 1);
            foreach (ListViewItem li in lvfrmTransactions.Items)
            {
                if (li.Selected)
                {
                    RECNO = Convert.ToInt32(li.SubItems[11].Text);
                    dbx.resetBatchNo(RECNO, settleBatchNumber.ToString());
                }
            }
            if (isCNN)
                leSettle.init(dbx, curMerchRec);
            else
                leSettle.init(dbx, curMerchRec);
            leSettle.Mode = "B";
            leSettle.Batch = settleBatchNumber;
            string msg = leSettle.settle();
            MessageBox.Show(msg);
            loadList("OPEN");
        }

        private void loadBatch(ComboBox bcb)
        {
            bcb.Items.Clear();
            bcb.Items.Add("");
            bcb.Text = "";
            int cnt = dbx.listSettlementBatches(batches, curMerchRec);
            for (int j = 0; j < cnt; j++)
            {
                if (curTransMode.Equals("Lookup") && curTransStatus.Equals("OPEN"))
                {
                    if (ut.isNumeric(batches[j]))
                        bcb.Items.Add(batches[j]);
                }
                else if (curTransMode.Equals("Lookup") && curTransStatus.Equals("SETTLED"))
                {
                    if (batches[j].StartsWith("S"))
                        bcb.Items.Add(batches[j]);
                }
                else if (curTransMode.Equals("Lookup") && curTransStatus.Equals("ERROR"))
                {
                    if (batches[j].StartsWith("ERROR"))
                        bcb.Items.Add(batches[j]);
                }
                else if (curTransMode.Equals("Lookup") && curTransStatus.Equals("VOID"))
                {
                    if (batches[j].StartsWith("VOID"))
                        bcb.Items.Add(batches[j]);
                }
                else if (curTransMode.Equals("Lookup") && curTransStatus.Equals("AUTHONLY"))
                {
                    if (batches[j].StartsWith("AUTH"))
                        bcb.Items.Add(batches[j]);
                }
            }
            if (bcb.Items.Count == 1)
                bcb.SelectedIndex = 0;

        }

        private void TrnActionMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!curMerchGood)
                return;
            int j = lvfrmTransactions.SelectedIndices.Count;
            if (j == 0)
            {
                for (j = 0; j < TrnActionMenu.Items.Count; j++)
                    TrnActionMenu.Items[j].Visible = false;
            }
            else
            {
                string action = lvfrmTransactions.SelectedItems[0].SubItems[10].Text.Trim();
                if (curTransMode.Equals("Lookup") || curTransMode.Equals("ACHLookup"))
                {
                    for (j = 0; j < TrnActionMenu.Items.Count; j++)
                        TrnActionMenu.Items[j].Visible = false;
                    TrnActionMenu.Items["trandetailreport"].Visible = true;
                    TrnActionMenu.Items["duplicatereceipt"].Visible = true;
                    if (action.Equals("FAILED") || action.Equals("ERROR"))
                        TrnActionMenu.Items["duplicatereceipt"].Visible = false;
                }
                else if (curTransMode.Equals("ACHSettle") && action.Equals("ACHOPEN"))
                {
                    for (j = 0; j < TrnActionMenu.Items.Count; j++)
                        TrnActionMenu.Items[j].Visible = false;
                    TrnActionMenu.Items["ACHdelete"].Visible = true;
                    TrnActionMenu.Items["trandetailreport"].Visible = true;
                    TrnActionMenu.Items["duplicatereceipt"].Visible = true;
                    if (dbx.getSettingValue("ACH_PROVIDER").Trim().ToUpper().Equals("TELEDRAFT"))
                        TrnActionMenu.Items["checkstatus"].Visible = true;
                }
                else
                {
                    for (j = 0; j < TrnActionMenu.Items.Count; j++)
                        TrnActionMenu.Items[j].Visible = true;
                    TrnActionMenu.Items["ACHdelete"].Visible = false;
                    TrnActionMenu.Items["ACHmodify"].Visible = false;
                    TrnActionMenu.Items["checkstatus"].Visible = false;
                    if (action.Equals("OPEN") && curTransMode.Equals("Void"))
                    {
                        if (isADKAD)
                            TrnActionMenu.Items["Void"].Visible = false;
                        TrnActionMenu.Items["Credit"].Visible = false;
                        TrnActionMenu.Items["Settle"].Visible = false;
                    }
                    else if (action.Equals("SETTLED") && curTransMode.Equals("Credit"))
                    {
                        if (isADKAD)
                            TrnActionMenu.Items["Credit"].Visible = false;
                        TrnActionMenu.Items["Void"].Visible = false;
                        TrnActionMenu.Items["Settle"].Visible = false;
                    }
                    else if (action.Equals("OPEN") && curTransMode.Equals("Settle"))
                    {
                        if (isADKAD)
                            TrnActionMenu.Items["Void"].Visible = false;
                        TrnActionMenu.Items["Credit"].Visible = false;
                    }
                }
            }
        }

        private void Void_Click(object sender, EventArgs e)
        {
            btnfrmTransactionsVoid_Click(null, null);
        }

        private void Credit_Click(object sender, EventArgs e)
        {
            int RECNO = Convert.ToInt32(lvfrmTransactions.SelectedItems[0].SubItems[11].Text);
            dlgAuthorize lfrmAmt = new dlgAuthorize(dbx);
            GenReqAuthCode auth = new GenReqAuthCode();
            Transaction tr = new Transaction();
            RECNO = Convert.ToInt32(lvfrmTransactions.SelectedItems[0].SubItems[11].Text);
            tr = dbx.getTransaction(RECNO);
            GardaTro epay = new GardaTro(dbx, tr.MERCH_REC);
            MerchantSettings ms = dbx.getMerchantSettings(tr.MERCH_REC);
            if (!epay.getAccount(tr))
            {
                MessageBox.Show("Unable to locate Card Account Number.");
            }
            else
            {
                string txt = "";
                txt = "Merchant Name:  " + ms.MERCH_INFO.MERCH_DESCR + "\n\n";
                txt = txt + "Card Number Ending:  x" + tr.ACCT_NO.Substring(tr.ACCT_NO.Length - 4) + "\n\n";
                txt = txt + "Card Type:  " + tr.CARD_TYPE + "\n";
                txt = txt + "Card Exp Date:  " + tr.EXP_DATE + "\n";
                txt = txt + "Card Last Name:  " + tr.ACCT_LAST_NAME + "\n\n";
                txt = txt + "Card First Name:  " + tr.ACCT_FIRST_NAME + "\n\n";
                lfrmAmt.msg = txt;
                lfrmAmt.amount = Convert.ToSingle(tr.SETTLE_DETAILS.AMOUNT);
                lfrmAmt.creditmode = true;
                lfrmAmt.isLimit = flg.isLimitCredit;
                lfrmAmt.TextBox1.Text = tr.SETTLE_DETAILS.AMOUNT.ToString();
                lfrmAmt.btndlgAuthorizeVoiceAuth.Visible = false;
                switch (lfrmAmt.ShowDialog())
                {
                    case DialogResult.OK:
                        tr.SETTLE_DETAILS.AMOUNT = lfrmAmt.amount.ToString("f2");
                        tr.ACCT_NO = epay.CardInfo.Account;
                        int recno = tr.RECNO;
                        // Update information
                        auth = updateREFUNDAuthInfo(tr);
                        Authorize leAuth = new Authorize();
                        if (isCNN)
                            leAuth.init(cnn, ms.MERCH_INFO.MERCH_RECNO);
                        else
                            leAuth.init(dbx, tr.MERCH_REC);

                        leAuth.Mode = "R";
                        string ret = leAuth.set(auth);
                        string sdret = leAuth.send(dbx.getNextBatchNumber(), tr);
                        // A refund that could not be stored leaves the sale as it is.
                        if (sdret.StartsWith("Error"))
                        {
                            MessageBox.Show(sdret);
                            break;
                        }
                        dbx.statusTransactions(recno, "REFUNDED");

                        MessageBox.Show("Credit Posted for settlement.");
                        btnfrmTransactionsSearch_Click(null, null);
                        break;
                    case DialogResult.Cancel:
                        lfrmAmt.Close();
                        break;
                }
                epay = null;
                lfrmAmt = null;
                auth = null;
                ms = null;
            }
        }

        public void issueCredit(int recno)
        {
            dlgAuthorize lfrmAmt = new dlgAuthorize(dbx);
            GenReqAuthCode auth = new GenReqAuthCode();
            Transaction tr = new Transaction();
            tr = dbx.getTransaction(recno);
            GardaTro epay = new GardaTro(dbx, tr.MERCH_REC);
            if (!epay.getAccount(tr))
            {
                MessageBox.Show("Unable to locate Card Account Number.");
            }
            else
            {
                string txt = "";
                txt = "Merchant Name:  " + curMerchSet.MERCH_INFO.MERCH_DESCR + "\n\n";
                txt = txt + "Card Number Ending:  x" + tr.ACCT_NO.Substring(tr.ACCT_NO.Length - 4) + "\n\n";
                txt = txt + "Card Type:  " + tr.CARD_TYPE + "\n";
                txt = txt + "Card Exp Date:  " + tr.EXP_DATE + "\n";
                txt = txt + "Card Last Name:  " + tr.ACCT_LAST_NAME + "\n\n";
                txt = txt + "Card First Name:  " + tr.ACCT_FIRST_NAME + "\n\n";
                lfrmAmt.msg = txt;
                lfrmAmt.amount = Convert.ToSingle(tr.SETTLE_DETAILS.AMOUNT);
                lfrmAmt.creditmode = true;
                lfrmAmt.isLimit = flg.isLimitCredit;
                lfrmAmt.TextBox1.Text = tr.SETTLE_DETAILS.AMOUNT.ToString();
                lfrmAmt.btndlgAuthorizeVoiceAuth.Visible = false;
                switch (lfrmAmt.ShowDialog())
                {
                    case DialogResult.OK:
                        tr.SETTLE_DETAILS.AMOUNT = lfrmAmt.amount.ToString("f2");
                        tr.ACCT_NO = epay.CardInfo.Account;
                        int recnum = tr.RECNO;
                        // Update information
                        auth = updateREFUNDAuthInfo(tr);
                        Authorize leAuth = new Authorize();
                        if (isCNN)
                            leAuth.init(cnn, tr.MERCH_REC);
                        else
                            leAuth.init(dbx, tr.MERCH_REC);

                        leAuth.Mode = "R";
                        string ret = leAuth.set(auth);
                        string sdret = leAuth.send(dbx.getNextBatchNumber(), tr);
                        // A refund that could not be stored leaves the sale as it is.
                        if (sdret.StartsWith("Error"))
                        {
                            MessageBox.Show(sdret);
                            break;
                        }
                        dbx.statusTransactions(recnum, "REFUNDED");

                        MessageBox.Show("Credit Posted for settlement.");
                        break;
                    case DialogResult.Cancel:
                        lfrmAmt.Close();
                        break;
                }
                epay = null;
                lfrmAmt = null;
                auth = null;
            }
        }

        private void Settle_Click(object sender, EventArgs e)
        {
            btnfrmTransactionsSettleItem_Click(null, null);
        }

        private void trandetailreport_Click(object sender, EventArgs e)
        {
            Transaction tr;
            int RECNO;
            Receipt rcpt;
            if (curTransMode.Equals("ACHSettle") || curTransMode.Equals("ACHLookup"))
            {
                tr = new Transaction();
                RECNO = Convert.ToInt32(lvfrmTransactions.SelectedItems[0].SubItems[11].Text);
                tr = dbx.getTransaction(RECNO);
                rcpt = new Receipt(dbx, curMerchantLocID);
                rcpt.CARDHOLDER = tr.ACCT_FIRST_NAME + " " + tr.ACCT_LAST_NAME;
                rcpt.ACCT_LAST4 = "x" + tr.ACCT_NO.Substring(tr.ACCT_NO.Length - 4);
                rcpt.CUSTOMER = tr.CUST_FIRST_NAME + " " + tr.CUST_LAST_NAME;
                rcpt.REF_ID = tr.REF_ID;
                rcpt.ABA = ut.getABA(tr.SETTLE_DETAILS.AUTH_MSG);
                if (rcpt == null)
                {
                    MessageBox.Show("Unable to load Transaction information.");
                }
                else
                {
                    if (!rcpt.ACHDetail("ACH Details", tr, curMerchSet))
                    {
                    }
                    rcpt = null;
                }
            }
            else
            {
                tr = new Transaction();
                RECNO = Convert.ToInt32(lvfrmTransactions.SelectedItems[0].SubItems[11].Text);
                tr = dbx.getTransaction(RECNO);
                rcpt = new Receipt(dbx, curMerchantLocID);
                rcpt.CARDHOLDER = tr.ACCT_FIRST_NAME + " " + tr.ACCT_LAST_NAME;
                rcpt.ACCT_LAST4 = "x" + tr.ACCT_NO.Substring(tr.ACCT_NO.Length - 4);
                rcpt.CARD_TYPE = tr.CARD_TYPE;
                rcpt.CARD_EXP = tr.EXP_DATE;
                rcpt.CUSTOMER = tr.CUST_FIRST_NAME + " " + tr.CUST_LAST_NAME;
                rcpt.REF_ID = tr.REF_ID;
                if (rcpt == null)
                {
                    MessageBox.Show("Unable to load Transaction information.");
                }
                else
                {
                    if (!rcpt.TransDetail("Transaction Details", tr, curMerchSet))
                    {
                    }
                    rcpt = null;
                }
            }
        }

        private void duplicatereceipt_Click(object sender, EventArgs e)
        {
            string rType = "CHARGE";
            int RECNO;
            Receipt rcpt;
            bool ret;
            foreach (ListViewItem a in lvfrmTransactions.SelectedItems)
            {
                RECNO = Convert.ToInt32(a.SubItems[11].Text);
                if (curTransMode.Equals("ACHSettle") || curTransMode.Equals("ACHLookup"))
                    rType = "ACH";
                else
                    rType = "CHARGE";
                rcpt = new Receipt(dbx, rType, curMerchantLocID, RECNO);
                ret = rcpt.print();
            }
        }

        private void lvfrmTransactions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvfrmTransactions.SelectedItems.Count > 0)
                btnfrmTransactionsSettleItem.Enabled = true;
        }

        private void btnfrmTransactionsVoid_Click(object sender, EventArgs e)
        {
            int numitems = lvfrmTransactions.SelectedItems.Count;
            if (numitems > 0)
            {
                DialogResult result = MessageBox.Show("Are you sure?", "Voiding Transactions", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result.Equals(DialogResult.No))
                    return;
                int RECNO;
                for (int j = 0; j < numitems; j++)
                {
                    RECNO = Convert.ToInt32(lvfrmTransactions.SelectedItems[j].SubItems[11].Text);
                    dbx.voidTransaction(RECNO);
                }
                loadList("OPEN");
                MessageBox.Show("Transactions successfully voided.");
            }
            else
            {
                MessageBox.Show("Select transaction to void");
            }
        }

        private void btnfrmTransactionsDelete_Click(object sender, EventArgs e)
        {
            int numitems = lvfrmTransactions.SelectedIndices.Count;
            if (numitems > 0)
            {
                int TXNREC;
                for (int j = 0; j < numitems; j++)
                {
                    TXNREC = Convert.ToInt32(lvfrmTransactions.Items[lvfrmTransactions.SelectedIndices[j]].SubItems[0].Text);
                    dbx.deleteSettlements(TXNREC);
                }
                loadList("OPEN");
            }
            else
            {
                MessageBox.Show("Select transaction to delete");
            }
        }

        private void btnfrmTransactionsSearch_Click(object sender, EventArgs e)
        {
            if (!frmTransaction.Visible)
                return;
            if (!curMerchGood)
                return;
            string searchBy = txtfrmTransactionsSearchBy.Text.Trim();
            string searchValue = txtfrmTransactionsSearchValue.Text.Trim();
            DateTime fromDate = System.DateTime.Today;
            DateTime toDate = System.DateTime.Today;

            if (ut.isDate(txtfrmTransactionsFromDate.Text))
            {
                fromDate = Convert.ToDateTime(txtfrmTransactionsFromDate.Text);
                if (!btnfrmTransactionsSearch.Visible)
                    fromDate = fromDate.AddMonths(-1);
            }
            if (ut.isDate(txtfrmTransactionsToDate.Text))
                toDate = Convert.ToDateTime(txtfrmTransactionsToDate.Text);

            Transaction[] si = new Transaction[500];
            GardaTro epay;
            if (isCNN)
                epay = new GardaTro(dbx, curMerchRec);
            else
                epay = new GardaTro(dbx, curMerchRec);

            string[] li = new string[13];

            int cnt = epay.searchTransactions(searchBy, searchValue, curTransStatus, fromDate, toDate, ref si);
            Array.Resize(ref si, cnt);

            if (curTransModeTips)
            {
            }
            else
            {
                grdfrmTransactions.Visible = false;
                lvfrmTransactions.Visible = true;
                lvfrmTransactions.Items.Clear();
                settlettl = 0f;
                if (cnt > 0)
                {
                    for (int j = 0; j < cnt; j++)
                    {
                        if (curMerchRec == si[j].MERCH_REC)
                        {
                            double dblAmt = Convert.ToSingle(si[j].SETTLE_DETAILS.AMOUNT);
                            settlettl = settlettl + (dblAmt / 100);
                            if ((!(curTransMode.ToUpper().Equals("CREDIT")) || dblAmt >= 0))
                            {
                                li[0] = si[j].TXN_DATE;
                                li[1] = si[j].CUST_FIRST_NAME;
                                li[2] = si[j].CUST_LAST_NAME;
                                li[3] = MsgUtil.cardLast4(si[j].ACCT_NO);
                                li[4] = si[j].CARD_TYPE;
                                if (dblAmt != 0)
                                    dblAmt = dblAmt / 100;
                                li[5] = dblAmt.ToString("f2");
                                li[6] = si[j].SETTLE_DETAILS.BATCH_NO;
                                li[7] = si[j].ACCT_FIRST_NAME;
                                li[8] = si[j].ACCT_LAST_NAME;
                                li[9] = si[j].REF_ID;
                                li[10] = si[j].STATUS;
                                li[12] = si[j].MERCH_REC.ToString("f0");
                                li[11] = si[j].RECNO.ToString("f0");
                                lvfrmTransactions.Items.Add(new ListViewItem(li));
                            }
                        }
                    }
                    Color altcol = Color.LightGoldenrodYellow;
                    foreach (ListViewItem li2 in lvfrmTransactions.Items)
                    {
                        if (li2.Index % 2 == 0)
                            li2.BackColor = altcol;
                        else
                            li2.BackColor = Color.Transparent;
                    }
                }
            }
            btnfrmTransactionsSettleBatch.Enabled = (lvfrmTransactions.Items.Count > 0);
            btnfrmTransactionsSettleItem.Enabled = (lvfrmTransactions.SelectedItems.Count > 0);
            lblfrmTransactionBatchTotal.Text = "Settlement Batch Total: $" + settlettl.ToString("0.00");
        }

        private void txtfrmTransactionsSearchBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtfrmTransactionsSearchValue.Text = "";
        }

        private void btnfrmTransactionsReport_Click(object sender, EventArgs e)
        {
            if (!curMerchGood)
                return;
            string searchBy = txtfrmTransactionsSearchBy.Text.Trim();
            string searchValue = txtfrmTransactionsSearchValue.Text.Trim();
            DateTime fromDate = System.DateTime.Today;
            DateTime toDate = System.DateTime.Today;

            if (ut.isDate(txtfrmTransactionsFromDate.Text))
                fromDate = Convert.ToDateTime(txtfrmTransactionsFromDate.Text);

            if (!btnfrmTransactionsSearch.Visible)
            {
                fromDate = fromDate.AddMonths(-1);
            }

            if (ut.isDate(txtfrmTransactionsToDate.Text))
                toDate = Convert.ToDateTime(txtfrmTransactionsToDate.Text);

            GardaTro epay = new GardaTro(dbx, curMerchRec);
            DataSet dst = epay.searchTransactions(searchBy, searchValue, curTransStatus, fromDate, toDate);
            dst.Namespace = "DataSet1";
            dst.Tables[0].TableName = "SETTLEMENT_DETAILS";
            dst.DataSetName = "DataSet1";
            Receipt rpt;
            rpt = new Receipt(dbx, curMerchantLocID);
            if (curTransMode.StartsWith("ACH"))
                rpt.ListReport(dst, curTransStatus + " Transactions Report", "A");
            else
                rpt.ListReport(dst, curTransStatus + " Transactions Report", "T");
            rpt = null;
        }

        private void grdfrmTransactions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private GenReqAuthCode updateREFUNDAuthInfo(Transaction tr)
        {
            GenReqAuthCode auth = new GenReqAuthCode();
            Verify verify = new Verify();
            MerchantSettings ms = new MerchantSettings();
            ms = dbx.getMerchantSettings(tr.MERCH_REC);
            // Update Auth information
            auth.MerchantNumber = ms.MERCH_INFO.MERCH_NO;
            auth.AccountNumber = tr.ACCT_NO;
            auth.TransactionSeqNumber = dbx.getNextSeqNumber(dbx.getNextBatchNumber()).ToString("000");
            auth.FirstName = tr.ACCT_FIRST_NAME;
            auth.LastName = tr.ACCT_LAST_NAME;
            auth.ExpirationDate = tr.EXP_DATE;
            auth.CardType = tr.CARD_TYPE;
            auth.Amount = tr.SETTLE_DETAILS.AMOUNT.Replace(".", "");

            ms = null;
            return auth;
        }

        private void loadTxnSearchBy()
        {
            txtfrmTransactionsSearchBy.Items.Clear();
            txtfrmTransactionsSearchBy.Items.Add("");
            txtfrmTransactionsSearchBy.Items.Add(dbx.getSettingValue("PURCHASER_TEXT"));
            txtfrmTransactionsSearchBy.Items.Add("Card Number");
            txtfrmTransactionsSearchBy.Items.Add("Cardholder Name");
            txtfrmTransactionsSearchBy.Items.Add(dbx.getSettingValue("REFERENCE_TEXT"));

        }

        private void btnfrmScheduleAuthorize_Click(object sender, EventArgs e)
        {
            grdfrmSchedule.SelectAll();
            AuthSched_Click(null, null);
        }

        private void LoadSchedulePending(string status)
        {
            if (frmSchedule.Visible)
            {
                ScheduledDue[] sd = new ScheduledDue[500];
                GardaTro epay = new GardaTro(dbx, curMerchRec);
                string[] li = new string[9];
                string FPMT;
                if (rdfrmScheduleFixed.Checked)
                    FPMT = "F";
                else
                    FPMT = "V";
                int cnt = 0;
                int ttl = 0;
                int fcnt = 0;

                if (FPMT.Equals("F"))
                {
                    ttl = epay.getScheduleDue(System.DateTime.Now, "V", status, sd);
                    cnt = epay.getScheduleDue(System.DateTime.Now, "F", status, sd);
                    fcnt = cnt;
                    Array.Resize(ref sd, cnt);
                }
                else
                {
                    fcnt = epay.getScheduleDue(System.DateTime.Today, "F", status, sd);
                    cnt = epay.getScheduleDue(System.DateTime.Today, "V", status, sd);
                    ttl = cnt;
                    Array.Resize(ref sd, cnt);
                }
                if (fcnt > 0)
                    rdfrmScheduleFixed.Text = fcnt.ToString() + " Fixed Recurring";
                else
                    rdfrmScheduleFixed.Text = "No Fixed Recurring";
                if (ttl > 0)
                    rdfrmScheduleVariable.Text = ttl.ToString() + " Variable Recurring";
                else
                    rdfrmScheduleVariable.Text = "No Variable Recurring";

                if (fcnt > 0 && ttl > 0)
                {
                    rdfrmScheduleFixed.Visible = true;
                    rdfrmScheduleVariable.Visible = true;
                }
                else if (ttl > 0)
                {
                    rdfrmScheduleFixed.Visible = false;
                    rdfrmScheduleVariable.Visible = true;
                    // Checking it loads the variable payments through its own handler.
                    if (!rdfrmScheduleVariable.Checked)
                    {
                        rdfrmScheduleVariable.Checked = true;
                        return;
                    }
                }
                else
                {
                    rdfrmScheduleFixed.Visible = true;
                    rdfrmScheduleVariable.Visible = false;
                    // Checking it loads the fixed payments through its own handler.
                    if (!rdfrmScheduleFixed.Checked)
                    {
                        rdfrmScheduleFixed.Checked = true;
                        return;
                    }
                }
                grdfrmSchedule.Rows.Clear();
                lastEPStatus = status;
                schedulettl = 0f;
                if (cnt > 0)
                {
                    for (int j = 0; j < cnt; j++)
                    {
                        DataGridViewRow gr = new DataGridViewRow();
                        grdfrmSchedule.Rows.Add();
                        grdfrmSchedule.Rows[j].Cells[0].Value = sd[j].ScheduleDate.ToString("d");
                        grdfrmSchedule.Rows[j].Cells[1].Value = sd[j].CustFirstName;
                        grdfrmSchedule.Rows[j].Cells[2].Value = sd[j].CustLastName;
                        grdfrmSchedule.Rows[j].Cells[3].Value = sd[j].PaymentAmount.ToString("f2");
                        grdfrmSchedule.Rows[j].Cells[4].Value = getScheduleStatus(sd[j].Status);
                        grdfrmSchedule.Rows[j].Cells[5].Value = sd[j].ReferenceID;
                        grdfrmSchedule.Rows[j].Cells[6].Value = sd[j].FirstName;
                        grdfrmSchedule.Rows[j].Cells[7].Value = sd[j].LastName;
                        grdfrmSchedule.Rows[j].Cells[8].Value = sd[j].SchedRecNo;
                        schedulettl = schedulettl + sd[j].PaymentAmount;
                    }
                }
                epay = null;
                sd = null;
                lblfrmGardaTroScheduleTotal.Text = "Schedule Due Total: $" + schedulettl.ToString("f2");
            }
        }

        private string getScheduleStatus(string Stat)
        {
            switch (Stat)
            {
                case ("S"):
                    return "Scheduled";
                case ("H"):
                    return "OnHold";
                case ("C"):
                    return "Cancelled";
                case ("P"):
                    return "Paid";
            }
            return "";
        }

        private void rdfrmScheduleVariable_CheckedChanged(object sender, EventArgs e)
        {
            if (rdfrmScheduleVariable.Checked)
            {
                rdfrmScheduleFixed.Checked = false;
                grdfrmSchedule.SelectionMode = DataGridViewSelectionMode.CellSelect;
                LoadSchedulePending(curSchedMode);
                grdfrmSchedule.Columns[3].DefaultCellStyle.BackColor = Color.PapayaWhip;
                grdfrmSchedule.Columns[3].DefaultCellStyle.SelectionBackColor = Color.LightGray;
                grdfrmSchedule.Columns[3].ReadOnly = false;

            }
        }

        private void rdfrmScheduleFixed_CheckedChanged(object sender, EventArgs e)
        {
            if (rdfrmScheduleFixed.Checked)
            {
                rdfrmScheduleVariable.Checked = false;
                grdfrmSchedule.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grdfrmSchedule.Columns[3].DefaultCellStyle.BackColor = Color.White;
                grdfrmSchedule.RowsDefaultCellStyle.SelectionBackColor = Color.LightGray;
                grdfrmSchedule.Columns[3].ReadOnly = true;
                LoadSchedulePending(curSchedMode);
            }
        }

        private void grdfrmSchedule_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3)
                curAmountChange = true;
        }

        private void grdfrmSchedule_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!frmSchedule.Visible)
                return;
            if (!rdfrmScheduleVariable.Checked)
                return;
            string mesg = "";
            int rec = 0;
            DateTime sd = System.DateTime.Today;
            string npmt = "";

            if (e.ColumnIndex == 3 && curAmountChange)
            {
                int indx = 0;
                foreach (DataGridViewRow dgr in grdfrmSchedule.Rows)
                {
                    if (indx == e.RowIndex)
                    {
                        rec = Convert.ToInt32(dgr.Cells[8].Value);
                        sd = Convert.ToDateTime(dgr.Cells[0].Value);
                        npmt = (dgr.Cells[e.ColumnIndex].Value).ToString();
                        if (ut.isNumeric(npmt))
                            npmt = Convert.ToSingle(npmt).ToString("f2");
                        curAmountChange = false;
                        dgr.Cells[e.ColumnIndex].Value = npmt;
                        curAmountChange = true;
                    }
                    indx++;
                }

                if (!ut.isNumeric(npmt))
                {
                    mesg = "Please enter a valid amount.";
                    MessageBox.Show(mesg);
                    curAmountChange = false;
                    LoadSchedulePending(curSchedMode);
                    return;
                }
                float amt = Convert.ToSingle(npmt);
                GardaTro epay = new GardaTro(dbx, curMerchRec);
                float maxallowed = epay.getMaxAllowed(rec);
                if (maxallowed > 0)
                {
                    if (amt > maxallowed)
                    {
                        DialogResult dr = MessageBox.Show("WARNING!  The new amount $" +
                            amt.ToString("f2") + "\nexceeds the original maximum limit $" +
                            maxallowed.ToString("f2") + "\n\nDo you wish to increase the Maximum Limit?",
                            "Update Max Limit?", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.Yes)
                        {
                            mesg = epay.updateMaxAllowed(rec, amt);
                            if (!mesg.Equals("OK"))
                            {
                                MessageBox.Show(mesg);
                                epay = null;
                                curAmountChange = false;
                                LoadSchedulePending(curSchedMode);
                                return;
                            }
                        }
                        else
                        {
                            epay = null;
                            curAmountChange = false;
                            LoadSchedulePending(curSchedMode);
                            return;
                        }
                    }
                    mesg = epay.updateRecurringAmount(rec, amt, sd);
                    if (!mesg.Equals("OK"))
                    {
                        MessageBox.Show(mesg);
                        epay = null;
                        curAmountChange = false;
                        LoadSchedulePending(curSchedMode);
                    }
                }
            }

        }

        private void SchedActionMenu_Click(object sender, EventArgs e)
        {
        }

        private void AuthReceiptSched_Click(object sender, EventArgs e)
        {
        }

        private void CancelSched_Click(object sender, EventArgs e)
        {
            int rec = Convert.ToInt32(grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[8].Value);
            GardaTro epay = new GardaTro(dbx, curMerchRec);
            if (!epay.statusSchedule(rec, "C"))
                MessageBox.Show("Unable to Cancel scheduled item.");
            else
                LoadSchedulePending(curSchedMode);
        }

        private void RescheduleSched_Click(object sender, EventArgs e)
        {

            int rec = Convert.ToInt32(grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[8].Value);
            GardaTro epay = new GardaTro(dbx, curMerchRec);
            dlgReschedule frmDateSet = new dlgReschedule(dbx);

            if (epay.setGardaTrobySchedule(rec))
            {
                string txt = "";
                txt = "Merchant Name:  " + curMerchSet.MERCH_INFO.MERCH_DESCR + "\n\n";
                txt = txt + "Card Number:  " + epay.CardInfo.AcctNo + "\n\n";
                txt = txt + "Reference ID:  " + epay.CardInfo.ReferenceID + "\n\n";
                txt = txt + "Card Last Name: " + epay.CardInfo.LastName + "\n\n";
                txt = txt + "Card First Name:  " + epay.CardInfo.FirstName + "\n\n";
                txt = txt + "Payment Amount:  " + grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[3].Value + "\n\n";
                txt = txt + "Scheduled Date:  " + grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[0].Value + "\n\n";
                frmDateSet.Hdr = "Reschedule Payment Date";
                frmDateSet.Msg = txt;
                frmDateSet.Thedate = Convert.ToDateTime(grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[0].Value);
                switch (frmDateSet.ShowDialog())
                {
                    case DialogResult.OK:
                        if (!ut.isDate(frmDateSet.Thedate.ToString()))
                            MessageBox.Show("Improper format. Must be a date of format mm/dd/yyyy");
                        else if (frmDateSet.Thedate.CompareTo(System.DateTime.Today) < 0)
                            MessageBox.Show("You cannot reschedule a payment before today.");
                        else
                            epay.reschedulePayment(rec, frmDateSet.Thedate);
                        frmDateSet.Close();
                        break;
                    case DialogResult.Cancel:
                        frmDateSet.Close();
                        break;
                }
                LoadSchedulePending(curSchedMode);
            }
            epay = null;
            frmDateSet = null;
        }

        private void HoldSched_Click(object sender, EventArgs e)
        {
            int rec = Convert.ToInt32(grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[8].Value);
            GardaTro epay = new GardaTro(dbx, curMerchRec);
            if (!epay.statusSchedule(rec, "H"))
                MessageBox.Show("Unable to Cancel scheduled item.");
            else
                LoadSchedulePending(curSchedMode);

        }

        private void ResumeSched_Click(object sender, EventArgs e)
        {
            int rec = Convert.ToInt32(grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[8].Value);
            GardaTro epay = new GardaTro(dbx, curMerchRec);
            if (!epay.statusSchedule(rec, "S"))
                MessageBox.Show("Unable to Cancel scheduled item.");
            else
                LoadSchedulePending(curSchedMode);
        }

        private void AuthSched_Click(object sender, EventArgs e)
        {
            int numIemsInGrid = grdfrmSchedule.Rows.Count;
            List<int> cellRows = new List<int>();
            if (grdfrmSchedule.SelectedRows.Count == 0)
                foreach (DataGridViewCell dc in grdfrmSchedule.SelectedCells)
                    if (!cellRows.Contains(dc.RowIndex))
                        cellRows.Add(dc.RowIndex);
            int numIemsSelected = grdfrmSchedule.SelectedRows.Count;
            if (numIemsSelected == 0)
                numIemsSelected = (cellRows.Count > 0) ? cellRows.Count : numIemsInGrid;
            m_AuthDone = false;
            m_AuthorizedList = new List<int>();
            m_AuthorizedList.Clear();
            int RECNO;
            string ret;
            GardaTro epay = new GardaTro(dbx, curMerchRec);
            int processedCount = 0;
            int failedCount = 0;
            for (int j = 0; j < numIemsSelected; j++)
            {
                if (grdfrmSchedule.SelectedRows.Count > 0)
                    RECNO = Convert.ToInt32(grdfrmSchedule.SelectedRows[j].Cells[8].Value);
                else if (cellRows.Count > 0)
                    RECNO = Convert.ToInt32(grdfrmSchedule.Rows[cellRows[j]].Cells[8].Value);
                else
                    RECNO = Convert.ToInt32(grdfrmSchedule.Rows[j].Cells[8].Value);
                ret = epay.authorizeScheduleItem(RECNO, m_AuthorizedList);
                // Determine email
                string email = epay.Recurring.Email;
                if (ret.IndexOf("APPROVED") > 0)
                {
                    processedCount++;
                    // Transaction was processed
                    curBatchNo = dbx.getNextBatchNumber();
                    curSeqNo = dbx.getNextSeqNumber(curBatchNo) - 1;
                    if (flg.isEmail)
                    {
                        // Send email receipt.
                        Receipt rpt = new Receipt(dbx, curMerchantLocID, curSeqNo, curBatchNo);
                        string emlRet = rpt.sendEmail(email);
                    }
                }
                else if (ret.ToUpper().Equals("SUCCESS"))
                {
                    // For ACH Drafts
                    processedCount++;
                    if (flg.isEmail)
                    {
                        // Send email receipt.
                        Receipt rpt = new Receipt(dbx, "ACH", curMerchantLocID, m_AuthorizedList[m_AuthorizedList.Count - 1]);
                        string emlRet = rpt.sendEmail(email);
                    }
                }
                else
                {
                    failedCount++;
                }
            }

            MessageBox.Show(numIemsSelected.ToString() + " scheduled transactions processed. " + processedCount.ToString() + " approved. "
                + failedCount.ToString() + " failed. \nCheck transaction lookup to view results.");
            m_AuthDone = true;
            m_AuthorizedCount = m_AuthorizedList.Count;
            LoadSchedulePending(curSchedMode);
            epay = null;
        }

        private void txtfrmTransactionsMerchantSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int indx = txtfrmTransactionsMerchantSel.Text.IndexOf(" - ");
            curMerchRec = Convert.ToInt32(txtfrmTransactionsMerchantSel.Text.Substring(0, indx));
            curMerchantLocID = dbx.getMerchLocID(curMerchRec, "");
            btnfrmTransactionsSearch_Click(null, null);
        }

        private void SchedActionMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!curMerchGood)
                return;
            string curRec = "";
            int cnt;
            string txt = "";
            string status = "";

            cnt = grdfrmSchedule.Rows.Count;
            int indx;
            if (cnt == 0)
            {
                for (indx = 0; indx < SchedActionMenu.Items.Count; indx++)
                    SchedActionMenu.Items[indx].Visible = false;
            }
            else
            {
                for (indx = 0; indx < SchedActionMenu.Items.Count; indx++)
                    SchedActionMenu.Items[indx].Visible = true;

                status = (grdfrmSchedule.Rows[grdfrmSchedule.SelectedCells[0].RowIndex].Cells[4].Value).ToString();
                if (status.Equals("Scheduled"))
                {
                    SchedActionMenu.Items["ResumeSched"].Visible = false;
                    SchedActionMenu.Items["AuthReceiptSched"].Visible = false;
                    SchedActionMenu.Items["AuthSched"].Visible = !(isADKAD);
                    SchedActionMenu.Items["HoldSched"].Visible = !(isADKAD);
                }
                if (status.Equals("Cancelled"))
                {
                    SchedActionMenu.Items["CancelSched"].Visible = false;
                    SchedActionMenu.Items["AuthSched"].Visible = false;
                    SchedActionMenu.Items["AuthReceiptSched"].Visible = false;
                }
                if (status.Equals("OnHold"))
                {
                    SchedActionMenu.Items["HoldSched"].Visible = false;
                    SchedActionMenu.Items["AuthSched"].Visible = false;
                    SchedActionMenu.Items["AuthReceiptSched"].Visible = false;
                }
                // A paid payment is neither charged again nor given another status.
                if (status.Equals("Paid"))
                {
                    for (indx = 0; indx < SchedActionMenu.Items.Count; indx++)
                        SchedActionMenu.Items[indx].Visible = false;
                }
            }

        }

        public int getTransactionRecNo(int indx)
        {
            return m_AuthorizedList[indx];
        }

        public Transaction getTransaction(int recno)
        {
            return dbx.getTransaction(recno);
        }

        public int getScheduleCount()
        {
            GardaTro epay = new GardaTro(dbx, curMerchRec);
            return epay.getScheduleDueCount(System.DateTime.Today, "S");
        }

        public int getScheduleCount(int merchrec)
        {
            GardaTro epay = new GardaTro(dbx, merchrec);
            return epay.getScheduleDueCount(System.DateTime.Today, "S");
        }

        public int getSettlementCount()
        {
            return dbx.getSettlementCount(dbx.getNextBatchNumber());
        }

        #endregion
        #region "Button Click Events"


        private void btnPending_Click(object sender, EventArgs e)
        {
            EP = EPMODE.Pending;
            InitializeForm();
        }

        private void btnOnHold_Click(object sender, EventArgs e)
        {
            EP = EPMODE.OnHold;
            InitializeForm();
        }

        private void btnComplete_Click(object sender, EventArgs e)
        {
            EP = EPMODE.Completed;
            InitializeForm();
        }

        private void btnCancelled_Click(object sender, EventArgs e)
        {
            EP = EPMODE.Cancelled;
            InitializeForm();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (curTransMode.Equals("ACHLookup"))
            {
                AM = ACTIONMODE.ACHLookup;
                LM = LOOKUPMODE.Open;
            }
            else
            {
                AM = ACTIONMODE.Lookup;
                LM = LOOKUPMODE.Open;
            }
            InitializeForm();
        }

        private void btnSettled_Click(object sender, EventArgs e)
        {
            if (curTransMode.Equals("ACHLookup"))
            {
                AM = ACTIONMODE.ACHLookup;
                LM = LOOKUPMODE.Settled;
            }
            else
            {
                AM = ACTIONMODE.Lookup;
                LM = LOOKUPMODE.Settled;
            }
            InitializeForm();
        }

        private void btnVoided_Click(object sender, EventArgs e)
        {
            if (curTransMode.Equals("ACHLookup"))
            {
                AM = ACTIONMODE.ACHLookup;
                LM = LOOKUPMODE.Cancelled;
            }
            else
            {
                AM = ACTIONMODE.Lookup;
                LM = LOOKUPMODE.Voided;
            }
            InitializeForm();
        }

        private void btnrefunded_Click(object sender, EventArgs e)
        {
            AM = ACTIONMODE.Lookup;
            LM = LOOKUPMODE.Refunded;
            InitializeForm();
        }

        private void btnFailed_Click(object sender, EventArgs e)
        {
            if (curTransMode.Equals("ACHLookup"))
            {
                AM = ACTIONMODE.ACHLookup;
                LM = LOOKUPMODE.Returned;
            }
            else
            {
                AM = ACTIONMODE.Lookup;
                LM = LOOKUPMODE.Failed;
            }
            InitializeForm();
        }

        private void txtfrmTransactionsFromDate_ValueChanged(object sender, EventArgs e)
        {
            btnfrmTransactionsSearch_Click(null, null);
        }

        private void txtfrmTransactionsToDate_ValueChanged(object sender, EventArgs e)
        {
            btnfrmTransactionsSearch_Click(null, null);
        }

        private void ACHdelete_Click(object sender, EventArgs e)
        {
            int RECNO = Convert.ToInt32(lvfrmTransactions.SelectedItems[0].SubItems[11].Text);
            VanGuard lc = new VanGuard();
            lc.init(dbx, curMerchRec);
            string ret = lc.delete(RECNO);
            if (ret.ToUpper().Trim().Equals("SUCCESS"))
            {
                MessageBox.Show("Transaction successfully marked as deleted.");
                loadList("ACHOPEN");
            }
            else
            {
                MessageBox.Show(ret);
            }
        }

        private void checkstatus_Click(object sender, EventArgs e)
        {
            int RECNO = Convert.ToInt32(lvfrmTransactions.SelectedItems[0].SubItems[11].Text);
            Teledraft lc = new Teledraft();
            lc.init(dbx, curMerchRec);
            ValviVex.TELEDRAFT_PROD.GetTransactionResponse gtr = lc.getTransaction(RECNO);
            MessageBox.Show("ACH Status: " + gtr.StatusCD + "\n\n" + gtr.ResponseCD + " - " + gtr.ResponseDesc);
        }

        private void btnfrmTransacationsHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Help is coming soon.");
            setField("Merchant", "3", false);
        }

        private void btnfrmRecurringHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Help is coming soon.");
        }

        #endregion

        #region "Test Section"
        public void setField(string fld, string val, bool rdonly)
        {
            string mrch;
            switch (fld.ToString())
            {
                case ("Search By"):
                    txtfrmTransactionsSearchBy.Text = val.ToString().Trim();
                    break;
                case ("Search Value"):
                    txtfrmTransactionsSearchValue.Text = val.ToString().Trim();
                    break;
                case ("From Date"):
                    txtfrmTransactionsFromDate.Text = val.ToString().Trim();
                    break;
                case ("To Date"):
                    txtfrmTransactionsToDate.Text = val.ToString().Trim();
                    break;
                case ("Merchant"):
                    foreach (object co in txtfrmTransactionsMerchantSel.Items)
                    {
                        mrch = co.ToString();
                        if (mrch.StartsWith(val.ToString().Trim() + " - "))
                            txtfrmTransactionsMerchantSel.Text = mrch;
                    }
                    break;
            }
        }

        public void getAuthorizedList(ref int[] txns)
        {
            Array.Resize(ref txns, AuthorizedCount);
            for (int j = 0; j < AuthorizedCount; j++)
                txns[j] = AuthorizedList[j];

        }

        public int getAuthorizedListItem(int indx)
        {
            int ret;

            if (indx >= AuthorizedCount)
                ret = 0;
            else
                ret = AuthorizedList[indx];
            return ret;
        }

        #endregion
    }

}
