namespace ValviVex.lanlarix.Forms {
    partial class Reservations {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reservations));
            this.frmTransaction = new System.Windows.Forms.Panel();
            this.grpfrmTransactionsSearch = new System.Windows.Forms.GroupBox();
            this.Label39 = new System.Windows.Forms.Label();
            this.Label38 = new System.Windows.Forms.Label();
            this.txtfrmTransactionsToDate = new System.Windows.Forms.DateTimePicker();
            this.txtfrmTransactionsSearchBy = new System.Windows.Forms.ComboBox();
            this.txtfrmTransactionsFromDate = new System.Windows.Forms.DateTimePicker();
            this.Label17 = new System.Windows.Forms.Label();
            this.Label18 = new System.Windows.Forms.Label();
            this.txtfrmTransactionsSearchValue = new System.Windows.Forms.TextBox();
            this.lblfrmTransactionsTitle = new System.Windows.Forms.Label();
            this.lvfrmTransactions = new System.Windows.Forms.ListView();
            this.TRANDATE = new System.Windows.Forms.ColumnHeader();
            this.FNAME = new System.Windows.Forms.ColumnHeader();
            this.LNAME = new System.Windows.Forms.ColumnHeader();
            this.ACCT = new System.Windows.Forms.ColumnHeader();
            this.CARDTYP = new System.Windows.Forms.ColumnHeader();
            this.AMOUNT = new System.Windows.Forms.ColumnHeader();
            this.STAT = new System.Windows.Forms.ColumnHeader();
            this.TRANREC = new System.Windows.Forms.ColumnHeader();
            this.btnfrmTransactionsReport = new System.Windows.Forms.Button();
            this.btnfrmTransactionsSearch = new System.Windows.Forms.Button();
            this.LodgingPopupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addChargesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.voidToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.creditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frmTransaction.SuspendLayout();
            this.grpfrmTransactionsSearch.SuspendLayout();
            this.LodgingPopupMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmTransaction
            // 
            this.frmTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.frmTransaction.BackColor = System.Drawing.SystemColors.ControlLight;
            this.frmTransaction.Controls.Add(this.btnfrmTransactionsReport);
            this.frmTransaction.Controls.Add(this.grpfrmTransactionsSearch);
            this.frmTransaction.Controls.Add(this.lblfrmTransactionsTitle);
            this.frmTransaction.Controls.Add(this.lvfrmTransactions);
            this.frmTransaction.Location = new System.Drawing.Point(2, 1);
            this.frmTransaction.Name = "frmTransaction";
            this.frmTransaction.Size = new System.Drawing.Size(477, 323);
            this.frmTransaction.TabIndex = 18;
            this.frmTransaction.Visible = false;
            // 
            // grpfrmTransactionsSearch
            // 
            this.grpfrmTransactionsSearch.Controls.Add(this.txtfrmTransactionsToDate);
            this.grpfrmTransactionsSearch.Controls.Add(this.txtfrmTransactionsSearchBy);
            this.grpfrmTransactionsSearch.Controls.Add(this.txtfrmTransactionsFromDate);
            this.grpfrmTransactionsSearch.Controls.Add(this.txtfrmTransactionsSearchValue);
            this.grpfrmTransactionsSearch.Controls.Add(this.Label39);
            this.grpfrmTransactionsSearch.Controls.Add(this.Label38);
            this.grpfrmTransactionsSearch.Controls.Add(this.btnfrmTransactionsSearch);
            this.grpfrmTransactionsSearch.Controls.Add(this.Label17);
            this.grpfrmTransactionsSearch.Controls.Add(this.Label18);
            this.grpfrmTransactionsSearch.Location = new System.Drawing.Point(7, 27);
            this.grpfrmTransactionsSearch.Name = "grpfrmTransactionsSearch";
            this.grpfrmTransactionsSearch.Size = new System.Drawing.Size(460, 68);
            this.grpfrmTransactionsSearch.TabIndex = 41;
            this.grpfrmTransactionsSearch.TabStop = false;
            this.grpfrmTransactionsSearch.Text = "Select Search Criteria";
            // 
            // Label39
            // 
            this.Label39.AutoSize = true;
            this.Label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label39.Location = new System.Drawing.Point(289, 18);
            this.Label39.Name = "Label39";
            this.Label39.Size = new System.Drawing.Size(53, 13);
            this.Label39.TabIndex = 42;
            this.Label39.Text = "To Date";
            // 
            // Label38
            // 
            this.Label38.AutoSize = true;
            this.Label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label38.Location = new System.Drawing.Point(204, 18);
            this.Label38.Name = "Label38";
            this.Label38.Size = new System.Drawing.Size(65, 13);
            this.Label38.TabIndex = 41;
            this.Label38.Text = "From Date";
            // 
            // txtfrmTransactionsToDate
            // 
            this.txtfrmTransactionsToDate.CustomFormat = "MM/dd/yy";
            this.txtfrmTransactionsToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtfrmTransactionsToDate.Location = new System.Drawing.Point(289, 33);
            this.txtfrmTransactionsToDate.Name = "txtfrmTransactionsToDate";
            this.txtfrmTransactionsToDate.Size = new System.Drawing.Size(75, 20);
            this.txtfrmTransactionsToDate.TabIndex = 40;
            // 
            // txtfrmTransactionsSearchBy
            // 
            this.txtfrmTransactionsSearchBy.FormattingEnabled = true;
            this.txtfrmTransactionsSearchBy.Location = new System.Drawing.Point(5, 32);
            this.txtfrmTransactionsSearchBy.Name = "txtfrmTransactionsSearchBy";
            this.txtfrmTransactionsSearchBy.Size = new System.Drawing.Size(111, 21);
            this.txtfrmTransactionsSearchBy.TabIndex = 35;
            this.txtfrmTransactionsSearchBy.SelectedIndexChanged += new System.EventHandler(this.txtfrmTransactionsSearchBy_SelectedIndexChanged);
            // 
            // txtfrmTransactionsFromDate
            // 
            this.txtfrmTransactionsFromDate.CustomFormat = "MM/dd/yy";
            this.txtfrmTransactionsFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtfrmTransactionsFromDate.Location = new System.Drawing.Point(207, 33);
            this.txtfrmTransactionsFromDate.Name = "txtfrmTransactionsFromDate";
            this.txtfrmTransactionsFromDate.Size = new System.Drawing.Size(75, 20);
            this.txtfrmTransactionsFromDate.TabIndex = 39;
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label17.Location = new System.Drawing.Point(7, 18);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(65, 13);
            this.Label17.TabIndex = 36;
            this.Label17.Text = "Search By";
            // 
            // Label18
            // 
            this.Label18.AutoSize = true;
            this.Label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label18.Location = new System.Drawing.Point(119, 18);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(83, 13);
            this.Label18.TabIndex = 38;
            this.Label18.Text = "Search Value";
            // 
            // txtfrmTransactionsSearchValue
            // 
            this.txtfrmTransactionsSearchValue.Location = new System.Drawing.Point(122, 33);
            this.txtfrmTransactionsSearchValue.Name = "txtfrmTransactionsSearchValue";
            this.txtfrmTransactionsSearchValue.Size = new System.Drawing.Size(78, 20);
            this.txtfrmTransactionsSearchValue.TabIndex = 37;
            // 
            // lblfrmTransactionsTitle
            // 
            this.lblfrmTransactionsTitle.AutoSize = true;
            this.lblfrmTransactionsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) 
                        | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfrmTransactionsTitle.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblfrmTransactionsTitle.Location = new System.Drawing.Point(9, 7);
            this.lblfrmTransactionsTitle.Name = "lblfrmTransactionsTitle";
            this.lblfrmTransactionsTitle.Size = new System.Drawing.Size(147, 17);
            this.lblfrmTransactionsTitle.TabIndex = 12;
            this.lblfrmTransactionsTitle.Text = "Open Reservations";
            // 
            // lvfrmTransactions
            // 
            this.lvfrmTransactions.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvfrmTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvfrmTransactions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TRANDATE,
            this.FNAME,
            this.LNAME,
            this.ACCT,
            this.CARDTYP,
            this.AMOUNT,
            this.STAT,
            this.TRANREC});
            this.lvfrmTransactions.ContextMenuStrip = this.LodgingPopupMenu;
            this.lvfrmTransactions.FullRowSelect = true;
            this.lvfrmTransactions.GridLines = true;
            this.lvfrmTransactions.Location = new System.Drawing.Point(8, 102);
            this.lvfrmTransactions.MultiSelect = false;
            this.lvfrmTransactions.Name = "lvfrmTransactions";
            this.lvfrmTransactions.Size = new System.Drawing.Size(461, 180);
            this.lvfrmTransactions.TabIndex = 10;
            this.lvfrmTransactions.UseCompatibleStateImageBehavior = false;
            this.lvfrmTransactions.View = System.Windows.Forms.View.Details;
            // 
            // TRANDATE
            // 
            this.TRANDATE.Text = "Date";
            this.TRANDATE.Width = 52;
            // 
            // FNAME
            // 
            this.FNAME.Text = "First Name";
            this.FNAME.Width = 81;
            // 
            // LNAME
            // 
            this.LNAME.Text = "Last Name";
            this.LNAME.Width = 79;
            // 
            // ACCT
            // 
            this.ACCT.Text = "Card No";
            this.ACCT.Width = 55;
            // 
            // CARDTYP
            // 
            this.CARDTYP.Text = "Card Type";
            this.CARDTYP.Width = 66;
            // 
            // AMOUNT
            // 
            this.AMOUNT.Text = "Amount";
            this.AMOUNT.Width = 102;
            // 
            // STAT
            // 
            this.STAT.Text = "STATUS";
            // 
            // TRANREC
            // 
            this.TRANREC.Text = "REC NO";
            // 
            // btnfrmTransactionsReport
            // 
            this.btnfrmTransactionsReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnfrmTransactionsReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.btnfrmTransactionsReport.Image = ((System.Drawing.Image)(resources.GetObject("btnfrmTransactionsReport.Image")));
            this.btnfrmTransactionsReport.Location = new System.Drawing.Point(362, 289);
            this.btnfrmTransactionsReport.Name = "btnfrmTransactionsReport";
            this.btnfrmTransactionsReport.Size = new System.Drawing.Size(92, 31);
            this.btnfrmTransactionsReport.TabIndex = 49;
            this.btnfrmTransactionsReport.Text = "REPORT";
            this.btnfrmTransactionsReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnfrmTransactionsReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnfrmTransactionsReport.UseVisualStyleBackColor = true;
            this.btnfrmTransactionsReport.Click += new System.EventHandler(this.btnfrmTransactionsReport_Click);
            // 
            // btnfrmTransactionsSearch
            // 
            this.btnfrmTransactionsSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.btnfrmTransactionsSearch.Image = global::ValviVex.Properties.Resources.ni0103_16;
            this.btnfrmTransactionsSearch.Location = new System.Drawing.Point(376, 28);
            this.btnfrmTransactionsSearch.Name = "btnfrmTransactionsSearch";
            this.btnfrmTransactionsSearch.Size = new System.Drawing.Size(76, 25);
            this.btnfrmTransactionsSearch.TabIndex = 34;
            this.btnfrmTransactionsSearch.Text = "SEARCH";
            this.btnfrmTransactionsSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnfrmTransactionsSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnfrmTransactionsSearch.UseVisualStyleBackColor = true;
            this.btnfrmTransactionsSearch.Click += new System.EventHandler(this.btnfrmTransactionsSearch_Click);
            // 
            // LodgingPopupMenu
            // 
            this.LodgingPopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addChargesToolStripMenuItem,
            this.checkOutToolStripMenuItem,
            this.refundToolStripMenuItem});
            this.LodgingPopupMenu.Name = "LodgingPopupMenu";
            this.LodgingPopupMenu.Size = new System.Drawing.Size(153, 92);
            // 
            // addChargesToolStripMenuItem
            // 
            this.addChargesToolStripMenuItem.Image = global::ValviVex.Properties.Resources.ni0020_16;
            this.addChargesToolStripMenuItem.Name = "addChargesToolStripMenuItem";
            this.addChargesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addChargesToolStripMenuItem.Text = "Add Charges";
            this.addChargesToolStripMenuItem.Click += new System.EventHandler(this.addChargesToolStripMenuItem_Click);
            // 
            // checkOutToolStripMenuItem
            // 
            this.checkOutToolStripMenuItem.Image = global::ValviVex.Properties.Resources.ni0043_16;
            this.checkOutToolStripMenuItem.Name = "checkOutToolStripMenuItem";
            this.checkOutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.checkOutToolStripMenuItem.Text = "Check Out";
            this.checkOutToolStripMenuItem.Click += new System.EventHandler(this.checkOutToolStripMenuItem_Click);
            // 
            // refundToolStripMenuItem
            // 
            this.refundToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.voidToolStripMenuItem1,
            this.creditToolStripMenuItem,
            this.adjustToolStripMenuItem});
            this.refundToolStripMenuItem.Name = "refundToolStripMenuItem";
            this.refundToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.refundToolStripMenuItem.Text = "Refund";
            // 
            // voidToolStripMenuItem1
            // 
            this.voidToolStripMenuItem1.Image = global::ValviVex.Properties.Resources.ni0004_16;
            this.voidToolStripMenuItem1.Name = "voidToolStripMenuItem1";
            this.voidToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.voidToolStripMenuItem1.Text = "Void";
            this.voidToolStripMenuItem1.Click += new System.EventHandler(this.voidToolStripMenuItem1_Click);
            // 
            // creditToolStripMenuItem
            // 
            this.creditToolStripMenuItem.Image = global::ValviVex.Properties.Resources.bi_0017_48;
            this.creditToolStripMenuItem.Name = "creditToolStripMenuItem";
            this.creditToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.creditToolStripMenuItem.Text = "Credit";
            this.creditToolStripMenuItem.Click += new System.EventHandler(this.creditToolStripMenuItem_Click);
            // 
            // adjustToolStripMenuItem
            // 
            this.adjustToolStripMenuItem.Image = global::ValviVex.Properties.Resources.wi0002_48;
            this.adjustToolStripMenuItem.Name = "adjustToolStripMenuItem";
            this.adjustToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.adjustToolStripMenuItem.Text = "Adjust";
            this.adjustToolStripMenuItem.Click += new System.EventHandler(this.adjustToolStripMenuItem_Click);
            // 
            // Reservations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 328);
            this.Controls.Add(this.frmTransaction);
            this.Name = "Reservations";
            this.Text = "Reservations";
            this.frmTransaction.ResumeLayout(false);
            this.frmTransaction.PerformLayout();
            this.grpfrmTransactionsSearch.ResumeLayout(false);
            this.grpfrmTransactionsSearch.PerformLayout();
            this.LodgingPopupMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Panel frmTransaction;
        private System.Windows.Forms.Button btnfrmTransactionsReport;
        internal System.Windows.Forms.GroupBox grpfrmTransactionsSearch;
        private System.Windows.Forms.Label Label39;
        private System.Windows.Forms.Label Label38;
        private System.Windows.Forms.Button btnfrmTransactionsSearch;
        internal System.Windows.Forms.DateTimePicker txtfrmTransactionsToDate;
        private System.Windows.Forms.ComboBox txtfrmTransactionsSearchBy;
        internal System.Windows.Forms.DateTimePicker txtfrmTransactionsFromDate;
        private System.Windows.Forms.Label Label17;
        private System.Windows.Forms.Label Label18;
        internal System.Windows.Forms.TextBox txtfrmTransactionsSearchValue;
        private System.Windows.Forms.Label lblfrmTransactionsTitle;
        private System.Windows.Forms.ListView lvfrmTransactions;
        private System.Windows.Forms.ColumnHeader TRANDATE;
        private System.Windows.Forms.ColumnHeader FNAME;
        private System.Windows.Forms.ColumnHeader LNAME;
        private System.Windows.Forms.ColumnHeader ACCT;
        private System.Windows.Forms.ColumnHeader CARDTYP;
        private System.Windows.Forms.ColumnHeader AMOUNT;
        internal System.Windows.Forms.ColumnHeader STAT;
        internal System.Windows.Forms.ColumnHeader TRANREC;
		private System.Windows.Forms.ContextMenuStrip LodgingPopupMenu;
		private System.Windows.Forms.ToolStripMenuItem addChargesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem voidToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem creditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adjustToolStripMenuItem;
    }
}
