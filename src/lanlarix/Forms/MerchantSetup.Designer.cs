namespace ValviVex.lanlarix.Forms
{
	partial class MerchantSetup
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MerchantSetup));
			this.TrnActionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Void = new System.Windows.Forms.ToolStripMenuItem();
			this.Credit = new System.Windows.Forms.ToolStripMenuItem();
			this.Settle = new System.Windows.Forms.ToolStripMenuItem();
			this.trandetailreport = new System.Windows.Forms.ToolStripMenuItem();
			this.duplicatereceipt = new System.Windows.Forms.ToolStripMenuItem();
			this.SchedActionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.AuthSched = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthReceiptSched = new System.Windows.Forms.ToolStripMenuItem();
			this.CancelSched = new System.Windows.Forms.ToolStripMenuItem();
			this.RescheduleSched = new System.Windows.Forms.ToolStripMenuItem();
			this.HoldSched = new System.Windows.Forms.ToolStripMenuItem();
			this.ResumeSched = new System.Windows.Forms.ToolStripMenuItem();
			this.frmMerchant = new System.Windows.Forms.Panel();
			this.lblfrmmerchants = new System.Windows.Forms.Label();
			this.btnfrmMerchSettingHelp = new System.Windows.Forms.Button();
			this.grpMerchSet = new System.Windows.Forms.GroupBox();
			this.txtfrmMerchantBankID = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantMID = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantGiftPassword = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantGiftUsername = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantRegKey = new System.Windows.Forms.TextBox();
			this.lblfrmMerchantGiftPassword = new System.Windows.Forms.Label();
			this.txtfrmMerchantClientNo = new System.Windows.Forms.ComboBox();
			this.lblfrmMerchantGiftUsername = new System.Windows.Forms.Label();
			this.txtfrmMerchantTerminalID = new System.Windows.Forms.ComboBox();
			this.txtfrmMerchantACHPassword = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantIndustryCode = new System.Windows.Forms.ComboBox();
			this.txtfrmMerchantACHUsername = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantMerchName = new System.Windows.Forms.TextBox();
			this.lblfrmMerchantACHPassword = new System.Windows.Forms.Label();
			this.txtfrmMerchantPassword = new System.Windows.Forms.TextBox();
			this.lblfrmMerchantACHUsername = new System.Windows.Forms.Label();
			this.txtfrmMerchantUsername = new System.Windows.Forms.TextBox();
			this.chkGift = new System.Windows.Forms.CheckBox();
			this.txtfrmMerchantMerchID = new System.Windows.Forms.TextBox();
			this.chkACH = new System.Windows.Forms.CheckBox();
			this.Label33 = new System.Windows.Forms.Label();
			this.grpfrmMerchantsVoiceAuthMIDs = new System.Windows.Forms.GroupBox();
			this.txtfrmMerchantAE = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantDS = new System.Windows.Forms.TextBox();
			this.txtfrmMerchantVIMC = new System.Windows.Forms.TextBox();
			this.Label44 = new System.Windows.Forms.Label();
			this.Label31 = new System.Windows.Forms.Label();
			this.Label22 = new System.Windows.Forms.Label();
			this.Label29 = new System.Windows.Forms.Label();
			this.Label14 = new System.Windows.Forms.Label();
			this.btnfrmMerchantDelete = new System.Windows.Forms.Button();
			this.btnfrmMerchantUpdate = new System.Windows.Forms.Button();
			this.Label10 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label11 = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.lblfrmMerchantRecNo = new System.Windows.Forms.Label();
			this.grpMerchLoc = new System.Windows.Forms.GroupBox();
			this.txtfrmMerchLocEmail = new System.Windows.Forms.TextBox();
			this.txtfrmMerchLocLocation = new System.Windows.Forms.TextBox();
			this.txtfrmMerchLocPhone = new System.Windows.Forms.TextBox();
			this.txtfrmMerchLocState = new System.Windows.Forms.ComboBox();
			this.txtfrmMerchLocAddress = new System.Windows.Forms.TextBox();
			this.txtfrmMerchLocZip = new System.Windows.Forms.TextBox();
			this.txtfrmMerchLocCity = new System.Windows.Forms.TextBox();
			this.txtfrmMerchLocSelectMerchant = new System.Windows.Forms.ComboBox();
			this.lblMerchLocID = new System.Windows.Forms.Label();
			this.Label54 = new System.Windows.Forms.Label();
			this.btnfrmMerchLocDelete = new System.Windows.Forms.Button();
			this.btnfrmMerchLocUpdate = new System.Windows.Forms.Button();
			this.Label52 = new System.Windows.Forms.Label();
			this.Label51 = new System.Windows.Forms.Label();
			this.Label35 = new System.Windows.Forms.Label();
			this.Label27 = new System.Windows.Forms.Label();
			this.Label26 = new System.Windows.Forms.Label();
			this.Label25 = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.btnfrmMerchantImport = new System.Windows.Forms.Button();
			this.btnfrmMerchantExport = new System.Windows.Forms.Button();
			this.lvfrmMerchant = new System.Windows.Forms.ListView();
			this.RECNO = new System.Windows.Forms.ColumnHeader();
			this.MERCHID = new System.Windows.Forms.ColumnHeader();
			this.MERCHDESCR = new System.Windows.Forms.ColumnHeader();
			this.Label9 = new System.Windows.Forms.Label();
			this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.TrnActionMenu.SuspendLayout();
			this.SchedActionMenu.SuspendLayout();
			this.frmMerchant.SuspendLayout();
			this.grpMerchSet.SuspendLayout();
			this.grpfrmMerchantsVoiceAuthMIDs.SuspendLayout();
			this.grpMerchLoc.SuspendLayout();
			this.SuspendLayout();
			// 
			// TrnActionMenu
			// 
			this.TrnActionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.Void,
				this.Credit,
				this.Settle,
				this.trandetailreport,
				this.duplicatereceipt});
			this.TrnActionMenu.Name = "TrnActionMenu";
			this.TrnActionMenu.Size = new System.Drawing.Size(179, 114);
			// 
			// Void
			// 
			this.Void.Image = ((System.Drawing.Image)(resources.GetObject("Void.Image")));
			this.Void.Name = "Void";
			this.Void.Size = new System.Drawing.Size(178, 22);
			this.Void.Text = "Void a Transaction";
			// 
			// Credit
			// 
			this.Credit.Image = ((System.Drawing.Image)(resources.GetObject("Credit.Image")));
			this.Credit.Name = "Credit";
			this.Credit.Size = new System.Drawing.Size(178, 22);
			this.Credit.Text = "Credit a Refund";
			// 
			// Settle
			// 
			this.Settle.Image = ((System.Drawing.Image)(resources.GetObject("Settle.Image")));
			this.Settle.Name = "Settle";
			this.Settle.Size = new System.Drawing.Size(178, 22);
			this.Settle.Text = "Settle Item Now";
			// 
			// trandetailreport
			// 
			this.trandetailreport.Image = ((System.Drawing.Image)(resources.GetObject("trandetailreport.Image")));
			this.trandetailreport.Name = "trandetailreport";
			this.trandetailreport.Size = new System.Drawing.Size(178, 22);
			this.trandetailreport.Text = "Trans Detail Report";
			// 
			// duplicatereceipt
			// 
			this.duplicatereceipt.Image = ((System.Drawing.Image)(resources.GetObject("duplicatereceipt.Image")));
			this.duplicatereceipt.Name = "duplicatereceipt";
			this.duplicatereceipt.Size = new System.Drawing.Size(178, 22);
			this.duplicatereceipt.Text = "Duplicate Receipt";
			// 
			// SchedActionMenu
			// 
			this.SchedActionMenu.AccessibleName = "";
			this.SchedActionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AuthSched,
				this.AuthReceiptSched,
				this.CancelSched,
				this.RescheduleSched,
				this.HoldSched,
				this.ResumeSched});
			this.SchedActionMenu.Name = "EPActionMenu";
			this.SchedActionMenu.Size = new System.Drawing.Size(194, 136);
			// 
			// AuthSched
			// 
			this.AuthSched.Image = ((System.Drawing.Image)(resources.GetObject("AuthSched.Image")));
			this.AuthSched.Name = "AuthSched";
			this.AuthSched.Size = new System.Drawing.Size(193, 22);
			this.AuthSched.Text = "Authorize Only";
			this.AuthSched.ToolTipText = "Only Authorize the item.  No receipt will be printed.";
			// 
			// AuthReceiptSched
			// 
			this.AuthReceiptSched.Image = ((System.Drawing.Image)(resources.GetObject("AuthReceiptSched.Image")));
			this.AuthReceiptSched.Name = "AuthReceiptSched";
			this.AuthReceiptSched.Size = new System.Drawing.Size(193, 22);
			this.AuthReceiptSched.Text = "Authorize with Receipt";
			this.AuthReceiptSched.ToolTipText = "Authorize this scheduled payment and print a receipt.";
			// 
			// CancelSched
			// 
			this.CancelSched.Image = ((System.Drawing.Image)(resources.GetObject("CancelSched.Image")));
			this.CancelSched.Name = "CancelSched";
			this.CancelSched.Size = new System.Drawing.Size(193, 22);
			this.CancelSched.Text = "Cancel";
			this.CancelSched.ToolTipText = "Cancel this Scheduled payment.";
			// 
			// RescheduleSched
			// 
			this.RescheduleSched.Image = ((System.Drawing.Image)(resources.GetObject("RescheduleSched.Image")));
			this.RescheduleSched.Name = "RescheduleSched";
			this.RescheduleSched.Size = new System.Drawing.Size(193, 22);
			this.RescheduleSched.Text = "Reschedule";
			this.RescheduleSched.ToolTipText = "Reschedule this Payment for another date.";
			// 
			// HoldSched
			// 
			this.HoldSched.Image = ((System.Drawing.Image)(resources.GetObject("HoldSched.Image")));
			this.HoldSched.Name = "HoldSched";
			this.HoldSched.Size = new System.Drawing.Size(193, 22);
			this.HoldSched.Text = "Put On Hold";
			this.HoldSched.ToolTipText = "Place this scheduled payment on hold for now.";
			// 
			// ResumeSched
			// 
			this.ResumeSched.Image = ((System.Drawing.Image)(resources.GetObject("ResumeSched.Image")));
			this.ResumeSched.Name = "ResumeSched";
			this.ResumeSched.Size = new System.Drawing.Size(193, 22);
			this.ResumeSched.Text = "Resume Schedule";
			this.ResumeSched.ToolTipText = "Resume this scheduled payment, take off hold.";
			// 
			// frmMerchant
			// 
			this.frmMerchant.BackColor = System.Drawing.SystemColors.ControlLight;
			this.frmMerchant.Controls.Add(this.lblfrmmerchants);
			this.frmMerchant.Controls.Add(this.btnfrmMerchSettingHelp);
			this.frmMerchant.Controls.Add(this.grpMerchSet);
			this.frmMerchant.Controls.Add(this.grpMerchLoc);
			this.frmMerchant.Controls.Add(this.btnfrmMerchantImport);
			this.frmMerchant.Controls.Add(this.btnfrmMerchantExport);
			this.frmMerchant.Controls.Add(this.lvfrmMerchant);
			this.frmMerchant.Controls.Add(this.Label9);
			this.frmMerchant.Location = new System.Drawing.Point(12, 3);
			this.frmMerchant.Name = "frmMerchant";
			this.frmMerchant.Size = new System.Drawing.Size(475, 422);
			this.frmMerchant.TabIndex = 14;
			this.frmMerchant.Visible = false;
			// 
			// lblfrmmerchants
			// 
			this.lblfrmmerchants.AutoSize = true;
			this.lblfrmmerchants.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblfrmmerchants.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblfrmmerchants.Location = new System.Drawing.Point(42, 9);
			this.lblfrmmerchants.Name = "lblfrmmerchants";
			this.lblfrmmerchants.Size = new System.Drawing.Size(207, 17);
			this.lblfrmmerchants.TabIndex = 121;
			this.lblfrmmerchants.Text = "Add New Merchant Settings";
			// 
			// btnfrmMerchSettingHelp
			// 
			this.btnfrmMerchSettingHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnfrmMerchSettingHelp.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.btnfrmMerchSettingHelp.Image = global::ValviVex.Properties.Resources.bi_0010_24;
			this.btnfrmMerchSettingHelp.Location = new System.Drawing.Point(9, 0);
			this.btnfrmMerchSettingHelp.Name = "btnfrmMerchSettingHelp";
			this.btnfrmMerchSettingHelp.Size = new System.Drawing.Size(33, 32);
			this.btnfrmMerchSettingHelp.TabIndex = 120;
			this.toolTip1.SetToolTip(this.btnfrmMerchSettingHelp, "Display help for this form.  You can also press the <F1> key at anytime.");
			this.btnfrmMerchSettingHelp.UseVisualStyleBackColor = true;
			this.btnfrmMerchSettingHelp.Click += new System.EventHandler(this.btnfrmMerchSettingHelp_Click);
			// 
			// grpMerchSet
			// 
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantBankID);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantMID);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantGiftPassword);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantGiftUsername);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantRegKey);
			this.grpMerchSet.Controls.Add(this.lblfrmMerchantGiftPassword);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantClientNo);
			this.grpMerchSet.Controls.Add(this.lblfrmMerchantGiftUsername);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantTerminalID);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantACHPassword);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantIndustryCode);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantACHUsername);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantMerchName);
			this.grpMerchSet.Controls.Add(this.lblfrmMerchantACHPassword);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantPassword);
			this.grpMerchSet.Controls.Add(this.lblfrmMerchantACHUsername);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantUsername);
			this.grpMerchSet.Controls.Add(this.chkGift);
			this.grpMerchSet.Controls.Add(this.txtfrmMerchantMerchID);
			this.grpMerchSet.Controls.Add(this.chkACH);
			this.grpMerchSet.Controls.Add(this.Label33);
			this.grpMerchSet.Controls.Add(this.grpfrmMerchantsVoiceAuthMIDs);
			this.grpMerchSet.Controls.Add(this.Label29);
			this.grpMerchSet.Controls.Add(this.Label14);
			this.grpMerchSet.Controls.Add(this.btnfrmMerchantDelete);
			this.grpMerchSet.Controls.Add(this.btnfrmMerchantUpdate);
			this.grpMerchSet.Controls.Add(this.Label10);
			this.grpMerchSet.Controls.Add(this.Label1);
			this.grpMerchSet.Controls.Add(this.Label2);
			this.grpMerchSet.Controls.Add(this.Label3);
			this.grpMerchSet.Controls.Add(this.Label4);
			this.grpMerchSet.Controls.Add(this.Label11);
			this.grpMerchSet.Controls.Add(this.Label12);
			this.grpMerchSet.Controls.Add(this.Label13);
			this.grpMerchSet.Controls.Add(this.lblfrmMerchantRecNo);
			this.grpMerchSet.Location = new System.Drawing.Point(3, 37);
			this.grpMerchSet.Name = "grpMerchSet";
			this.grpMerchSet.Size = new System.Drawing.Size(464, 249);
			this.grpMerchSet.TabIndex = 44;
			this.grpMerchSet.TabStop = false;
			this.grpMerchSet.Text = "Merchant Settings";
			this.grpMerchSet.Visible = false;
			this.grpMerchSet.VisibleChanged += new System.EventHandler(this.grpMerchSet_VisibleChanged);
			// 
			// txtfrmMerchantBankID
			// 
			this.txtfrmMerchantBankID.AcceptsReturn = true;
			this.txtfrmMerchantBankID.Location = new System.Drawing.Point(10, 77);
			this.txtfrmMerchantBankID.MaxLength = 12;
			this.txtfrmMerchantBankID.Name = "txtfrmMerchantBankID";
			this.txtfrmMerchantBankID.Size = new System.Drawing.Size(99, 20);
			this.txtfrmMerchantBankID.TabIndex = 85;
			// 
			// txtfrmMerchantMID
			// 
			this.txtfrmMerchantMID.AcceptsReturn = true;
			this.txtfrmMerchantMID.Location = new System.Drawing.Point(124, 39);
			this.txtfrmMerchantMID.MaxLength = 12;
			this.txtfrmMerchantMID.Name = "txtfrmMerchantMID";
			this.txtfrmMerchantMID.Size = new System.Drawing.Size(99, 20);
			this.txtfrmMerchantMID.TabIndex = 83;
			// 
			// txtfrmMerchantGiftPassword
			// 
			this.txtfrmMerchantGiftPassword.AcceptsReturn = true;
			this.txtfrmMerchantGiftPassword.Location = new System.Drawing.Point(365, 221);
			this.txtfrmMerchantGiftPassword.MaxLength = 20;
			this.txtfrmMerchantGiftPassword.Name = "txtfrmMerchantGiftPassword";
			this.txtfrmMerchantGiftPassword.Size = new System.Drawing.Size(91, 20);
			this.txtfrmMerchantGiftPassword.TabIndex = 119;
			// 
			// txtfrmMerchantGiftUsername
			// 
			this.txtfrmMerchantGiftUsername.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtfrmMerchantGiftUsername.Location = new System.Drawing.Point(206, 221);
			this.txtfrmMerchantGiftUsername.MaxLength = 20;
			this.txtfrmMerchantGiftUsername.Name = "txtfrmMerchantGiftUsername";
			this.txtfrmMerchantGiftUsername.Size = new System.Drawing.Size(88, 20);
			this.txtfrmMerchantGiftUsername.TabIndex = 118;
			// 
			// txtfrmMerchantRegKey
			// 
			this.txtfrmMerchantRegKey.AcceptsReturn = true;
			this.txtfrmMerchantRegKey.Location = new System.Drawing.Point(228, 114);
			this.txtfrmMerchantRegKey.MaxLength = 19;
			this.txtfrmMerchantRegKey.Name = "txtfrmMerchantRegKey";
			this.txtfrmMerchantRegKey.Size = new System.Drawing.Size(146, 20);
			this.txtfrmMerchantRegKey.TabIndex = 91;
			// 
			// lblfrmMerchantGiftPassword
			// 
			this.lblfrmMerchantGiftPassword.AutoSize = true;
			this.lblfrmMerchantGiftPassword.Location = new System.Drawing.Point(304, 225);
			this.lblfrmMerchantGiftPassword.Name = "lblfrmMerchantGiftPassword";
			this.lblfrmMerchantGiftPassword.Size = new System.Drawing.Size(53, 13);
			this.lblfrmMerchantGiftPassword.TabIndex = 117;
			this.lblfrmMerchantGiftPassword.Text = "Password";
			// 
			// txtfrmMerchantClientNo
			// 
			this.txtfrmMerchantClientNo.AutoCompleteCustomSource.AddRange(new string[] {
				"001",
				"002",
				"003"});
			this.txtfrmMerchantClientNo.FormattingEnabled = true;
			this.txtfrmMerchantClientNo.Items.AddRange(new object[] {
				"0001",
				"0002",
				"0003"});
			this.txtfrmMerchantClientNo.Location = new System.Drawing.Point(134, 77);
			this.txtfrmMerchantClientNo.MaxLength = 4;
			this.txtfrmMerchantClientNo.Name = "txtfrmMerchantClientNo";
			this.txtfrmMerchantClientNo.Size = new System.Drawing.Size(62, 21);
			this.txtfrmMerchantClientNo.TabIndex = 86;
			// 
			// lblfrmMerchantGiftUsername
			// 
			this.lblfrmMerchantGiftUsername.AutoSize = true;
			this.lblfrmMerchantGiftUsername.Location = new System.Drawing.Point(141, 225);
			this.lblfrmMerchantGiftUsername.Name = "lblfrmMerchantGiftUsername";
			this.lblfrmMerchantGiftUsername.Size = new System.Drawing.Size(55, 13);
			this.lblfrmMerchantGiftUsername.TabIndex = 116;
			this.lblfrmMerchantGiftUsername.Text = "Username";
			// 
			// txtfrmMerchantTerminalID
			// 
			this.txtfrmMerchantTerminalID.AutoCompleteCustomSource.AddRange(new string[] {
				"001",
				"002",
				"003"});
			this.txtfrmMerchantTerminalID.FormattingEnabled = true;
			this.txtfrmMerchantTerminalID.Items.AddRange(new object[] {
				"001",
				"002",
				"003"});
			this.txtfrmMerchantTerminalID.Location = new System.Drawing.Point(217, 77);
			this.txtfrmMerchantTerminalID.MaxLength = 3;
			this.txtfrmMerchantTerminalID.Name = "txtfrmMerchantTerminalID";
			this.txtfrmMerchantTerminalID.Size = new System.Drawing.Size(68, 21);
			this.txtfrmMerchantTerminalID.TabIndex = 87;
			// 
			// txtfrmMerchantACHPassword
			// 
			this.txtfrmMerchantACHPassword.AcceptsReturn = true;
			this.txtfrmMerchantACHPassword.Location = new System.Drawing.Point(365, 195);
			this.txtfrmMerchantACHPassword.MaxLength = 20;
			this.txtfrmMerchantACHPassword.Name = "txtfrmMerchantACHPassword";
			this.txtfrmMerchantACHPassword.Size = new System.Drawing.Size(91, 20);
			this.txtfrmMerchantACHPassword.TabIndex = 115;
			// 
			// txtfrmMerchantIndustryCode
			// 
			this.txtfrmMerchantIndustryCode.FormattingEnabled = true;
			this.txtfrmMerchantIndustryCode.Items.AddRange(new object[] {
				"R",
				"F",
				"H",
				"D"});
			this.txtfrmMerchantIndustryCode.Location = new System.Drawing.Point(304, 77);
			this.txtfrmMerchantIndustryCode.MaxLength = 1;
			this.txtfrmMerchantIndustryCode.Name = "txtfrmMerchantIndustryCode";
			this.txtfrmMerchantIndustryCode.Size = new System.Drawing.Size(42, 21);
			this.txtfrmMerchantIndustryCode.TabIndex = 88;
			// 
			// txtfrmMerchantACHUsername
			// 
			this.txtfrmMerchantACHUsername.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtfrmMerchantACHUsername.Location = new System.Drawing.Point(206, 195);
			this.txtfrmMerchantACHUsername.MaxLength = 20;
			this.txtfrmMerchantACHUsername.Name = "txtfrmMerchantACHUsername";
			this.txtfrmMerchantACHUsername.Size = new System.Drawing.Size(88, 20);
			this.txtfrmMerchantACHUsername.TabIndex = 114;
			// 
			// txtfrmMerchantMerchName
			// 
			this.txtfrmMerchantMerchName.AcceptsReturn = true;
			this.txtfrmMerchantMerchName.Location = new System.Drawing.Point(237, 39);
			this.txtfrmMerchantMerchName.MaxLength = 50;
			this.txtfrmMerchantMerchName.Name = "txtfrmMerchantMerchName";
			this.txtfrmMerchantMerchName.Size = new System.Drawing.Size(218, 20);
			this.txtfrmMerchantMerchName.TabIndex = 84;
			// 
			// lblfrmMerchantACHPassword
			// 
			this.lblfrmMerchantACHPassword.AutoSize = true;
			this.lblfrmMerchantACHPassword.Location = new System.Drawing.Point(304, 199);
			this.lblfrmMerchantACHPassword.Name = "lblfrmMerchantACHPassword";
			this.lblfrmMerchantACHPassword.Size = new System.Drawing.Size(53, 13);
			this.lblfrmMerchantACHPassword.TabIndex = 113;
			this.lblfrmMerchantACHPassword.Text = "Password";
			// 
			// txtfrmMerchantPassword
			// 
			this.txtfrmMerchantPassword.AcceptsReturn = true;
			this.txtfrmMerchantPassword.Location = new System.Drawing.Point(118, 114);
			this.txtfrmMerchantPassword.MaxLength = 20;
			this.txtfrmMerchantPassword.Name = "txtfrmMerchantPassword";
			this.txtfrmMerchantPassword.Size = new System.Drawing.Size(91, 20);
			this.txtfrmMerchantPassword.TabIndex = 90;
			// 
			// lblfrmMerchantACHUsername
			// 
			this.lblfrmMerchantACHUsername.AutoSize = true;
			this.lblfrmMerchantACHUsername.Location = new System.Drawing.Point(141, 199);
			this.lblfrmMerchantACHUsername.Name = "lblfrmMerchantACHUsername";
			this.lblfrmMerchantACHUsername.Size = new System.Drawing.Size(55, 13);
			this.lblfrmMerchantACHUsername.TabIndex = 112;
			this.lblfrmMerchantACHUsername.Text = "Username";
			// 
			// txtfrmMerchantUsername
			// 
			this.txtfrmMerchantUsername.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtfrmMerchantUsername.Location = new System.Drawing.Point(10, 114);
			this.txtfrmMerchantUsername.MaxLength = 20;
			this.txtfrmMerchantUsername.Name = "txtfrmMerchantUsername";
			this.txtfrmMerchantUsername.Size = new System.Drawing.Size(88, 20);
			this.txtfrmMerchantUsername.TabIndex = 89;
			// 
			// chkGift
			// 
			this.chkGift.AutoSize = true;
			this.chkGift.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkGift.Location = new System.Drawing.Point(10, 223);
			this.chkGift.Name = "chkGift";
			this.chkGift.Size = new System.Drawing.Size(134, 17);
			this.chkGift.TabIndex = 111;
			this.chkGift.Text = "Include Gift/loyalty";
			this.chkGift.UseVisualStyleBackColor = true;
			this.chkGift.CheckedChanged += new System.EventHandler(this.chkGift_CheckedChanged);
			this.chkGift.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkGift_MouseUp);
			// 
			// txtfrmMerchantMerchID
			// 
			this.txtfrmMerchantMerchID.AcceptsReturn = true;
			this.txtfrmMerchantMerchID.Location = new System.Drawing.Point(10, 39);
			this.txtfrmMerchantMerchID.MaxLength = 12;
			this.txtfrmMerchantMerchID.Name = "txtfrmMerchantMerchID";
			this.txtfrmMerchantMerchID.Size = new System.Drawing.Size(99, 20);
			this.txtfrmMerchantMerchID.TabIndex = 82;
			// 
			// chkACH
			// 
			this.chkACH.AutoSize = true;
			this.chkACH.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkACH.Location = new System.Drawing.Point(10, 199);
			this.chkACH.Name = "chkACH";
			this.chkACH.Size = new System.Drawing.Size(97, 17);
			this.chkACH.TabIndex = 110;
			this.chkACH.Text = "Include ACH";
			this.chkACH.UseVisualStyleBackColor = true;
			this.chkACH.CheckedChanged += new System.EventHandler(this.chkACH_CheckedChanged);
			this.chkACH.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkACH_MouseUp);
			// 
			// Label33
			// 
			this.Label33.AutoSize = true;
			this.Label33.Location = new System.Drawing.Point(7, 63);
			this.Label33.Name = "Label33";
			this.Label33.Size = new System.Drawing.Size(72, 13);
			this.Label33.TabIndex = 104;
			this.Label33.Text = "Bank Number";
			// 
			// grpfrmMerchantsVoiceAuthMIDs
			// 
			this.grpfrmMerchantsVoiceAuthMIDs.Controls.Add(this.txtfrmMerchantAE);
			this.grpfrmMerchantsVoiceAuthMIDs.Controls.Add(this.txtfrmMerchantDS);
			this.grpfrmMerchantsVoiceAuthMIDs.Controls.Add(this.txtfrmMerchantVIMC);
			this.grpfrmMerchantsVoiceAuthMIDs.Controls.Add(this.Label44);
			this.grpfrmMerchantsVoiceAuthMIDs.Controls.Add(this.Label31);
			this.grpfrmMerchantsVoiceAuthMIDs.Controls.Add(this.Label22);
			this.grpfrmMerchantsVoiceAuthMIDs.Location = new System.Drawing.Point(10, 141);
			this.grpfrmMerchantsVoiceAuthMIDs.Name = "grpfrmMerchantsVoiceAuthMIDs";
			this.grpfrmMerchantsVoiceAuthMIDs.Size = new System.Drawing.Size(449, 45);
			this.grpfrmMerchantsVoiceAuthMIDs.TabIndex = 92;
			this.grpfrmMerchantsVoiceAuthMIDs.TabStop = false;
			this.grpfrmMerchantsVoiceAuthMIDs.Text = "Voice Auth MIDs";
			// 
			// txtfrmMerchantAE
			// 
			this.txtfrmMerchantAE.AcceptsReturn = true;
			this.txtfrmMerchantAE.Location = new System.Drawing.Point(344, 17);
			this.txtfrmMerchantAE.MaxLength = 12;
			this.txtfrmMerchantAE.Name = "txtfrmMerchantAE";
			this.txtfrmMerchantAE.Size = new System.Drawing.Size(99, 20);
			this.txtfrmMerchantAE.TabIndex = 94;
			// 
			// txtfrmMerchantDS
			// 
			this.txtfrmMerchantDS.AcceptsReturn = true;
			this.txtfrmMerchantDS.Location = new System.Drawing.Point(196, 17);
			this.txtfrmMerchantDS.MaxLength = 15;
			this.txtfrmMerchantDS.Name = "txtfrmMerchantDS";
			this.txtfrmMerchantDS.Size = new System.Drawing.Size(99, 20);
			this.txtfrmMerchantDS.TabIndex = 93;
			// 
			// txtfrmMerchantVIMC
			// 
			this.txtfrmMerchantVIMC.AcceptsReturn = true;
			this.txtfrmMerchantVIMC.Location = new System.Drawing.Point(53, 17);
			this.txtfrmMerchantVIMC.MaxLength = 14;
			this.txtfrmMerchantVIMC.Name = "txtfrmMerchantVIMC";
			this.txtfrmMerchantVIMC.Size = new System.Drawing.Size(99, 20);
			this.txtfrmMerchantVIMC.TabIndex = 92;
			// 
			// Label44
			// 
			this.Label44.AutoSize = true;
			this.Label44.Location = new System.Drawing.Point(318, 19);
			this.Label44.Name = "Label44";
			this.Label44.Size = new System.Drawing.Size(21, 13);
			this.Label44.TabIndex = 108;
			this.Label44.Text = "AE";
			// 
			// Label31
			// 
			this.Label31.AutoSize = true;
			this.Label31.Location = new System.Drawing.Point(168, 21);
			this.Label31.Name = "Label31";
			this.Label31.Size = new System.Drawing.Size(22, 13);
			this.Label31.TabIndex = 106;
			this.Label31.Text = "DS";
			// 
			// Label22
			// 
			this.Label22.AutoSize = true;
			this.Label22.Location = new System.Drawing.Point(9, 19);
			this.Label22.Name = "Label22";
			this.Label22.Size = new System.Drawing.Size(38, 13);
			this.Label22.TabIndex = 104;
			this.Label22.Text = "VI/MC";
			// 
			// Label29
			// 
			this.Label29.AutoSize = true;
			this.Label29.Location = new System.Drawing.Point(121, 26);
			this.Label29.Name = "Label29";
			this.Label29.Size = new System.Drawing.Size(75, 13);
			this.Label29.TabIndex = 102;
			this.Label29.Text = "Merchant MID";
			// 
			// Label14
			// 
			this.Label14.AutoSize = true;
			this.Label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label14.Location = new System.Drawing.Point(163, 9);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(93, 13);
			this.Label14.TabIndex = 80;
			this.Label14.Text = "Merch Rec No:";
			this.Label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnfrmMerchantDelete
			// 
			this.btnfrmMerchantDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnfrmMerchantDelete.Image = global::ValviVex.Properties.Resources.ni0005_16;
			this.btnfrmMerchantDelete.Location = new System.Drawing.Point(382, 110);
			this.btnfrmMerchantDelete.Name = "btnfrmMerchantDelete";
			this.btnfrmMerchantDelete.Size = new System.Drawing.Size(74, 24);
			this.btnfrmMerchantDelete.TabIndex = 107;
			this.btnfrmMerchantDelete.Text = "DELETE";
			this.btnfrmMerchantDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmMerchantDelete, "Delete this merchants settings");
			this.btnfrmMerchantDelete.UseVisualStyleBackColor = true;
			this.btnfrmMerchantDelete.Click += new System.EventHandler(this.btnfrmMerchantDelete_Click);
			// 
			// btnfrmMerchantUpdate
			// 
			this.btnfrmMerchantUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnfrmMerchantUpdate.Image = global::ValviVex.Properties.Resources.ni0043_16;
			this.btnfrmMerchantUpdate.Location = new System.Drawing.Point(381, 82);
			this.btnfrmMerchantUpdate.Name = "btnfrmMerchantUpdate";
			this.btnfrmMerchantUpdate.Size = new System.Drawing.Size(75, 25);
			this.btnfrmMerchantUpdate.TabIndex = 106;
			this.btnfrmMerchantUpdate.Text = "UPDATE";
			this.btnfrmMerchantUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmMerchantUpdate, "Add or Update Merchant Account Settings");
			this.btnfrmMerchantUpdate.UseVisualStyleBackColor = true;
			this.btnfrmMerchantUpdate.Click += new System.EventHandler(this.btnfrmMerchantUpdate_Click);
			// 
			// Label10
			// 
			this.Label10.AutoSize = true;
			this.Label10.Location = new System.Drawing.Point(225, 101);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(48, 13);
			this.Label10.TabIndex = 97;
			this.Label10.Text = "Reg Key";
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(298, 63);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(72, 13);
			this.Label1.TabIndex = 92;
			this.Label1.Text = "Industry Code";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(212, 64);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(61, 13);
			this.Label2.TabIndex = 91;
			this.Label2.Text = "Terminal ID";
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(238, 26);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(83, 13);
			this.Label3.TabIndex = 90;
			this.Label3.Text = "Merchant Name";
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(131, 64);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(50, 13);
			this.Label4.TabIndex = 88;
			this.Label4.Text = "Client No";
			// 
			// Label11
			// 
			this.Label11.AutoSize = true;
			this.Label11.Location = new System.Drawing.Point(115, 101);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(53, 13);
			this.Label11.TabIndex = 87;
			this.Label11.Text = "Password";
			// 
			// Label12
			// 
			this.Label12.AutoSize = true;
			this.Label12.Location = new System.Drawing.Point(8, 101);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(55, 13);
			this.Label12.TabIndex = 86;
			this.Label12.Text = "Username";
			// 
			// Label13
			// 
			this.Label13.AutoSize = true;
			this.Label13.Location = new System.Drawing.Point(7, 26);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(91, 13);
			this.Label13.TabIndex = 83;
			this.Label13.Text = "Paymentech PNS";
			// 
			// lblfrmMerchantRecNo
			// 
			this.lblfrmMerchantRecNo.AutoSize = true;
			this.lblfrmMerchantRecNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblfrmMerchantRecNo.Location = new System.Drawing.Point(258, 9);
			this.lblfrmMerchantRecNo.Name = "lblfrmMerchantRecNo";
			this.lblfrmMerchantRecNo.Size = new System.Drawing.Size(45, 13);
			this.lblfrmMerchantRecNo.TabIndex = 81;
			this.lblfrmMerchantRecNo.Text = "Label2";
			// 
			// grpMerchLoc
			// 
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocEmail);
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocLocation);
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocPhone);
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocState);
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocAddress);
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocZip);
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocCity);
			this.grpMerchLoc.Controls.Add(this.txtfrmMerchLocSelectMerchant);
			this.grpMerchLoc.Controls.Add(this.lblMerchLocID);
			this.grpMerchLoc.Controls.Add(this.Label54);
			this.grpMerchLoc.Controls.Add(this.btnfrmMerchLocDelete);
			this.grpMerchLoc.Controls.Add(this.btnfrmMerchLocUpdate);
			this.grpMerchLoc.Controls.Add(this.Label52);
			this.grpMerchLoc.Controls.Add(this.Label51);
			this.grpMerchLoc.Controls.Add(this.Label35);
			this.grpMerchLoc.Controls.Add(this.Label27);
			this.grpMerchLoc.Controls.Add(this.Label26);
			this.grpMerchLoc.Controls.Add(this.Label25);
			this.grpMerchLoc.Controls.Add(this.Label8);
			this.grpMerchLoc.Controls.Add(this.Label7);
			this.grpMerchLoc.Location = new System.Drawing.Point(9, 33);
			this.grpMerchLoc.Name = "grpMerchLoc";
			this.grpMerchLoc.Size = new System.Drawing.Size(458, 156);
			this.grpMerchLoc.TabIndex = 45;
			this.grpMerchLoc.TabStop = false;
			this.grpMerchLoc.Text = "Merchant Locations";
			this.grpMerchLoc.Visible = false;
			this.grpMerchLoc.VisibleChanged += new System.EventHandler(this.grpMerchLoc_VisibleChanged);
			// 
			// txtfrmMerchLocEmail
			// 
			this.txtfrmMerchLocEmail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmMerchLocEmail.Location = new System.Drawing.Point(117, 105);
			this.txtfrmMerchLocEmail.MaxLength = 30;
			this.txtfrmMerchLocEmail.Name = "txtfrmMerchLocEmail";
			this.txtfrmMerchLocEmail.Size = new System.Drawing.Size(246, 20);
			this.txtfrmMerchLocEmail.TabIndex = 58;
			this.txtfrmMerchLocEmail.WordWrap = false;
			// 
			// txtfrmMerchLocLocation
			// 
			this.txtfrmMerchLocLocation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmMerchLocLocation.Location = new System.Drawing.Point(318, 30);
			this.txtfrmMerchLocLocation.MaxLength = 20;
			this.txtfrmMerchLocLocation.Name = "txtfrmMerchLocLocation";
			this.txtfrmMerchLocLocation.Size = new System.Drawing.Size(96, 20);
			this.txtfrmMerchLocLocation.TabIndex = 56;
			this.txtfrmMerchLocLocation.WordWrap = false;
			// 
			// txtfrmMerchLocPhone
			// 
			this.txtfrmMerchLocPhone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmMerchLocPhone.Location = new System.Drawing.Point(5, 105);
			this.txtfrmMerchLocPhone.MaxLength = 20;
			this.txtfrmMerchLocPhone.Name = "txtfrmMerchLocPhone";
			this.txtfrmMerchLocPhone.Size = new System.Drawing.Size(100, 20);
			this.txtfrmMerchLocPhone.TabIndex = 50;
			this.txtfrmMerchLocPhone.WordWrap = false;
			// 
			// txtfrmMerchLocState
			// 
			this.txtfrmMerchLocState.FormattingEnabled = true;
			this.txtfrmMerchLocState.Items.AddRange(new object[] {
				"AK",
				"AL",
				"AR",
				"AZ",
				"CA",
				"CO",
				"CT",
				"DC",
				"DE",
				"FL",
				"GA",
				"HI",
				"IA",
				"ID",
				"IL",
				"IN",
				"KS",
				"KY",
				"LA",
				"MA",
				"MD",
				"ME",
				"MI",
				"MN",
				"MO",
				"MS",
				"MT",
				"NC",
				"ND",
				"NE",
				"NH",
				"NJ",
				"NM",
				"NV",
				"NY",
				"OH",
				"OK",
				"OR",
				"PA",
				"RI",
				"SC",
				"SD",
				"TN",
				"TX",
				"UT",
				"VA",
				"VT",
				"WA",
				"WI",
				"WV",
				"WY"});
			this.txtfrmMerchLocState.Location = new System.Drawing.Point(288, 68);
			this.txtfrmMerchLocState.Name = "txtfrmMerchLocState";
			this.txtfrmMerchLocState.Size = new System.Drawing.Size(44, 21);
			this.txtfrmMerchLocState.Sorted = true;
			this.txtfrmMerchLocState.TabIndex = 49;
			// 
			// txtfrmMerchLocAddress
			// 
			this.txtfrmMerchLocAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmMerchLocAddress.Location = new System.Drawing.Point(5, 68);
			this.txtfrmMerchLocAddress.MaxLength = 30;
			this.txtfrmMerchLocAddress.Name = "txtfrmMerchLocAddress";
			this.txtfrmMerchLocAddress.Size = new System.Drawing.Size(176, 20);
			this.txtfrmMerchLocAddress.TabIndex = 47;
			this.txtfrmMerchLocAddress.WordWrap = false;
			// 
			// txtfrmMerchLocZip
			// 
			this.txtfrmMerchLocZip.Location = new System.Drawing.Point(353, 68);
			this.txtfrmMerchLocZip.MaxLength = 9;
			this.txtfrmMerchLocZip.Name = "txtfrmMerchLocZip";
			this.txtfrmMerchLocZip.Size = new System.Drawing.Size(61, 20);
			this.txtfrmMerchLocZip.TabIndex = 46;
			this.txtfrmMerchLocZip.WordWrap = false;
			// 
			// txtfrmMerchLocCity
			// 
			this.txtfrmMerchLocCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmMerchLocCity.Location = new System.Drawing.Point(196, 68);
			this.txtfrmMerchLocCity.MaxLength = 20;
			this.txtfrmMerchLocCity.Name = "txtfrmMerchLocCity";
			this.txtfrmMerchLocCity.Size = new System.Drawing.Size(78, 20);
			this.txtfrmMerchLocCity.TabIndex = 48;
			this.txtfrmMerchLocCity.WordWrap = false;
			// 
			// txtfrmMerchLocSelectMerchant
			// 
			this.txtfrmMerchLocSelectMerchant.FormattingEnabled = true;
			this.txtfrmMerchLocSelectMerchant.Location = new System.Drawing.Point(5, 30);
			this.txtfrmMerchLocSelectMerchant.Name = "txtfrmMerchLocSelectMerchant";
			this.txtfrmMerchLocSelectMerchant.Size = new System.Drawing.Size(215, 21);
			this.txtfrmMerchLocSelectMerchant.TabIndex = 45;
			this.txtfrmMerchLocSelectMerchant.SelectedIndexChanged += new System.EventHandler(this.txtfrmMerchLocSelectMerchant_SelectedIndexChanged);
			// 
			// lblMerchLocID
			// 
			this.lblMerchLocID.AutoSize = true;
			this.lblMerchLocID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMerchLocID.Location = new System.Drawing.Point(246, 13);
			this.lblMerchLocID.Name = "lblMerchLocID";
			this.lblMerchLocID.Size = new System.Drawing.Size(52, 13);
			this.lblMerchLocID.TabIndex = 105;
			this.lblMerchLocID.Text = "Label55";
			// 
			// Label54
			// 
			this.Label54.AutoSize = true;
			this.Label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label54.Location = new System.Drawing.Point(167, 13);
			this.Label54.Name = "Label54";
			this.Label54.Size = new System.Drawing.Size(77, 13);
			this.Label54.TabIndex = 104;
			this.Label54.Text = "Location ID:";
			// 
			// btnfrmMerchLocDelete
			// 
			this.btnfrmMerchLocDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnfrmMerchLocDelete.Image = global::ValviVex.Properties.Resources.ni0005_16;
			this.btnfrmMerchLocDelete.Location = new System.Drawing.Point(372, 125);
			this.btnfrmMerchLocDelete.Name = "btnfrmMerchLocDelete";
			this.btnfrmMerchLocDelete.Size = new System.Drawing.Size(82, 25);
			this.btnfrmMerchLocDelete.TabIndex = 103;
			this.btnfrmMerchLocDelete.Text = "DELETE";
			this.btnfrmMerchLocDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmMerchLocDelete, "Delete this merchants location information record");
			this.btnfrmMerchLocDelete.UseVisualStyleBackColor = true;
			this.btnfrmMerchLocDelete.Click += new System.EventHandler(this.btnfrmMerchLocDelete_Click);
			// 
			// btnfrmMerchLocUpdate
			// 
			this.btnfrmMerchLocUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnfrmMerchLocUpdate.Image = global::ValviVex.Properties.Resources.ni0043_16;
			this.btnfrmMerchLocUpdate.Location = new System.Drawing.Point(371, 94);
			this.btnfrmMerchLocUpdate.Name = "btnfrmMerchLocUpdate";
			this.btnfrmMerchLocUpdate.Size = new System.Drawing.Size(82, 28);
			this.btnfrmMerchLocUpdate.TabIndex = 101;
			this.btnfrmMerchLocUpdate.Text = "UPDATE";
			this.btnfrmMerchLocUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmMerchLocUpdate, "Add or Update Merchant Location Information");
			this.btnfrmMerchLocUpdate.UseVisualStyleBackColor = true;
			this.btnfrmMerchLocUpdate.Click += new System.EventHandler(this.btnfrmMerchLocUpdate_Click);
			// 
			// Label52
			// 
			this.Label52.AutoSize = true;
			this.Label52.Location = new System.Drawing.Point(6, 16);
			this.Label52.Name = "Label52";
			this.Label52.Size = new System.Drawing.Size(85, 13);
			this.Label52.TabIndex = 60;
			this.Label52.Text = "Select Merchant";
			// 
			// Label51
			// 
			this.Label51.AutoSize = true;
			this.Label51.Location = new System.Drawing.Point(117, 90);
			this.Label51.Name = "Label51";
			this.Label51.Size = new System.Drawing.Size(32, 13);
			this.Label51.TabIndex = 59;
			this.Label51.Text = "Email";
			// 
			// Label35
			// 
			this.Label35.AutoSize = true;
			this.Label35.Location = new System.Drawing.Point(318, 15);
			this.Label35.Name = "Label35";
			this.Label35.Size = new System.Drawing.Size(48, 13);
			this.Label35.TabIndex = 57;
			this.Label35.Text = "Location";
			// 
			// Label27
			// 
			this.Label27.AutoSize = true;
			this.Label27.Location = new System.Drawing.Point(6, 90);
			this.Label27.Name = "Label27";
			this.Label27.Size = new System.Drawing.Size(38, 13);
			this.Label27.TabIndex = 55;
			this.Label27.Text = "Phone";
			// 
			// Label26
			// 
			this.Label26.AutoSize = true;
			this.Label26.Location = new System.Drawing.Point(356, 53);
			this.Label26.Name = "Label26";
			this.Label26.Size = new System.Drawing.Size(50, 13);
			this.Label26.TabIndex = 54;
			this.Label26.Text = "Zip Code";
			// 
			// Label25
			// 
			this.Label25.AutoSize = true;
			this.Label25.Location = new System.Drawing.Point(287, 53);
			this.Label25.Name = "Label25";
			this.Label25.Size = new System.Drawing.Size(32, 13);
			this.Label25.TabIndex = 53;
			this.Label25.Text = "State";
			// 
			// Label8
			// 
			this.Label8.AutoSize = true;
			this.Label8.Location = new System.Drawing.Point(196, 53);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(24, 13);
			this.Label8.TabIndex = 52;
			this.Label8.Text = "City";
			// 
			// Label7
			// 
			this.Label7.AutoSize = true;
			this.Label7.Location = new System.Drawing.Point(6, 54);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(45, 13);
			this.Label7.TabIndex = 51;
			this.Label7.Text = "Address";
			// 
			// btnfrmMerchantImport
			// 
			this.btnfrmMerchantImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnfrmMerchantImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnfrmMerchantImport.Image = global::ValviVex.Properties.Resources.ni0041_16;
			this.btnfrmMerchantImport.Location = new System.Drawing.Point(392, 9);
			this.btnfrmMerchantImport.Name = "btnfrmMerchantImport";
			this.btnfrmMerchantImport.Size = new System.Drawing.Size(75, 24);
			this.btnfrmMerchantImport.TabIndex = 109;
			this.btnfrmMerchantImport.Text = "IMPORT";
			this.btnfrmMerchantImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmMerchantImport, "Import a merchant setting file");
			this.btnfrmMerchantImport.UseVisualStyleBackColor = true;
			this.btnfrmMerchantImport.Click += new System.EventHandler(this.btnfrmMerchantImport_Click);
			// 
			// btnfrmMerchantExport
			// 
			this.btnfrmMerchantExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnfrmMerchantExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnfrmMerchantExport.Image = global::ValviVex.Properties.Resources.ni0054_16;
			this.btnfrmMerchantExport.Location = new System.Drawing.Point(310, 8);
			this.btnfrmMerchantExport.Name = "btnfrmMerchantExport";
			this.btnfrmMerchantExport.Size = new System.Drawing.Size(77, 25);
			this.btnfrmMerchantExport.TabIndex = 108;
			this.btnfrmMerchantExport.Text = "EXPORT";
			this.btnfrmMerchantExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnfrmMerchantExport, "Export the selected merchant settings to a file");
			this.btnfrmMerchantExport.UseVisualStyleBackColor = true;
			this.btnfrmMerchantExport.Click += new System.EventHandler(this.btnfrmMerchantExport_Click);
			// 
			// lvfrmMerchant
			// 
			this.lvfrmMerchant.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lvfrmMerchant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lvfrmMerchant.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.RECNO,
				this.MERCHID,
				this.MERCHDESCR});
			this.lvfrmMerchant.FullRowSelect = true;
			this.lvfrmMerchant.GridLines = true;
			this.lvfrmMerchant.Location = new System.Drawing.Point(9, 292);
			this.lvfrmMerchant.MultiSelect = false;
			this.lvfrmMerchant.Name = "lvfrmMerchant";
			this.lvfrmMerchant.Size = new System.Drawing.Size(458, 99);
			this.lvfrmMerchant.TabIndex = 43;
			this.lvfrmMerchant.TabStop = false;
			this.lvfrmMerchant.UseCompatibleStateImageBehavior = false;
			this.lvfrmMerchant.View = System.Windows.Forms.View.Details;
			this.lvfrmMerchant.SelectedIndexChanged += new System.EventHandler(this.lvfrmMerchant_SelectedIndexChanged);
			// 
			// RECNO
			// 
			this.RECNO.Text = "Rec No";
			// 
			// MERCHID
			// 
			this.MERCHID.Text = "Merchant ID";
			this.MERCHID.Width = 110;
			// 
			// MERCHDESCR
			// 
			this.MERCHDESCR.Text = "Description";
			this.MERCHDESCR.Width = 280;
			// 
			// Label9
			// 
			this.Label9.AutoSize = true;
			this.Label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label9.Location = new System.Drawing.Point(96, -19);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(256, 16);
			this.Label9.TabIndex = 42;
			this.Label9.Text = "MERCHANT SETUP INFORMATION";
			this.Label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// dlgOpenFile
			// 
			this.dlgOpenFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenFile_FileOk);
			// 
			// dlgSaveFile
			// 
			this.dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveFile_FileOk);
			// 
			// MerchantSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(496, 427);
			this.Controls.Add(this.frmMerchant);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MerchantSetup";
			this.Text = "Merchant Setup";
			this.Load += new System.EventHandler(this.MerchantSetup_Load);
			this.TrnActionMenu.ResumeLayout(false);
			this.SchedActionMenu.ResumeLayout(false);
			this.frmMerchant.ResumeLayout(false);
			this.frmMerchant.PerformLayout();
			this.grpMerchSet.ResumeLayout(false);
			this.grpMerchSet.PerformLayout();
			this.grpfrmMerchantsVoiceAuthMIDs.ResumeLayout(false);
			this.grpfrmMerchantsVoiceAuthMIDs.PerformLayout();
			this.grpMerchLoc.ResumeLayout(false);
			this.grpMerchLoc.PerformLayout();
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.ContextMenuStrip TrnActionMenu;
		internal System.Windows.Forms.ToolStripMenuItem Void;
		internal System.Windows.Forms.ToolStripMenuItem Credit;
		internal System.Windows.Forms.ToolStripMenuItem Settle;
		internal System.Windows.Forms.ToolStripMenuItem trandetailreport;
		internal System.Windows.Forms.ToolStripMenuItem duplicatereceipt;
		internal System.Windows.Forms.ContextMenuStrip SchedActionMenu;
		internal System.Windows.Forms.ToolStripMenuItem AuthSched;
		internal System.Windows.Forms.ToolStripMenuItem AuthReceiptSched;
		internal System.Windows.Forms.ToolStripMenuItem CancelSched;
		internal System.Windows.Forms.ToolStripMenuItem RescheduleSched;
		internal System.Windows.Forms.ToolStripMenuItem HoldSched;
		internal System.Windows.Forms.ToolStripMenuItem ResumeSched;
		internal System.Windows.Forms.Panel frmMerchant;
		internal System.Windows.Forms.GroupBox grpMerchSet;
		internal System.Windows.Forms.Label Label33;
		internal System.Windows.Forms.GroupBox grpfrmMerchantsVoiceAuthMIDs;
		internal System.Windows.Forms.Label Label44;
		internal System.Windows.Forms.TextBox txtfrmMerchantAE;
		internal System.Windows.Forms.Label Label31;
		internal System.Windows.Forms.TextBox txtfrmMerchantDS;
		internal System.Windows.Forms.Label Label22;
		internal System.Windows.Forms.TextBox txtfrmMerchantVIMC;
		internal System.Windows.Forms.TextBox txtfrmMerchantBankID;
		internal System.Windows.Forms.Label Label29;
		internal System.Windows.Forms.TextBox txtfrmMerchantMID;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Button btnfrmMerchantDelete;
		internal System.Windows.Forms.Button btnfrmMerchantUpdate;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.TextBox txtfrmMerchantRegKey;
		internal System.Windows.Forms.ComboBox txtfrmMerchantClientNo;
		internal System.Windows.Forms.ComboBox txtfrmMerchantTerminalID;
		internal System.Windows.Forms.ComboBox txtfrmMerchantIndustryCode;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.TextBox txtfrmMerchantMerchName;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.TextBox txtfrmMerchantPassword;
		internal System.Windows.Forms.TextBox txtfrmMerchantUsername;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.TextBox txtfrmMerchantMerchID;
		internal System.Windows.Forms.Label lblfrmMerchantRecNo;
		internal System.Windows.Forms.GroupBox grpMerchLoc;
		internal System.Windows.Forms.Label lblMerchLocID;
		internal System.Windows.Forms.Label Label54;
		internal System.Windows.Forms.Button btnfrmMerchLocDelete;
		internal System.Windows.Forms.Button btnfrmMerchLocUpdate;
		internal System.Windows.Forms.Label Label52;
		internal System.Windows.Forms.Label Label51;
		internal System.Windows.Forms.TextBox txtfrmMerchLocEmail;
		internal System.Windows.Forms.Label Label35;
		internal System.Windows.Forms.TextBox txtfrmMerchLocLocation;
		internal System.Windows.Forms.Label Label27;
		internal System.Windows.Forms.Label Label26;
		internal System.Windows.Forms.Label Label25;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.TextBox txtfrmMerchLocPhone;
		internal System.Windows.Forms.ComboBox txtfrmMerchLocState;
		internal System.Windows.Forms.TextBox txtfrmMerchLocAddress;
		internal System.Windows.Forms.TextBox txtfrmMerchLocZip;
		internal System.Windows.Forms.TextBox txtfrmMerchLocCity;
		internal System.Windows.Forms.ComboBox txtfrmMerchLocSelectMerchant;
		internal System.Windows.Forms.Button btnfrmMerchantImport;
		internal System.Windows.Forms.Button btnfrmMerchantExport;
		internal System.Windows.Forms.ListView lvfrmMerchant;
		internal System.Windows.Forms.ColumnHeader RECNO;
		internal System.Windows.Forms.ColumnHeader MERCHID;
		internal System.Windows.Forms.ColumnHeader MERCHDESCR;
		internal System.Windows.Forms.Label Label9;
		internal System.Windows.Forms.OpenFileDialog dlgOpenFile;
		internal System.Windows.Forms.SaveFileDialog dlgSaveFile;
		internal System.Windows.Forms.TextBox txtfrmMerchantACHPassword;
		internal System.Windows.Forms.TextBox txtfrmMerchantACHUsername;
		internal System.Windows.Forms.Label lblfrmMerchantACHPassword;
		internal System.Windows.Forms.Label lblfrmMerchantACHUsername;
		private System.Windows.Forms.CheckBox chkGift;
		private System.Windows.Forms.CheckBox chkACH;
		internal System.Windows.Forms.TextBox txtfrmMerchantGiftPassword;
		internal System.Windows.Forms.TextBox txtfrmMerchantGiftUsername;
		internal System.Windows.Forms.Label lblfrmMerchantGiftPassword;
		internal System.Windows.Forms.Label lblfrmMerchantGiftUsername;
		private System.Windows.Forms.Button btnfrmMerchSettingHelp;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblfrmmerchants;
	}
}
