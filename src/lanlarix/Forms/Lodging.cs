/*
 * Runs a card charge dialog for lodging: it collects card, cardholder, address and stay details,
 * turns them into a GenReqAuthCode request and a Transaction record, sends both through an
 * Authorize object, and reports the reply. The charge mode picked by the constructor sets which
 * action buttons show and what they say. Each action follows the same order: validateInputs, then
 * updateAuthInfo (which sets curMerchRec), then updateAuthInfo2 (which reads it), then
 * AuthorizeCharge. After that the stored row is reloaded into m_transaction and the result goes to
 * AuthorizeResponse. Swipe keystrokes go to a CardSwipe, and the batch and sequence numbers kept
 * from the last charge are reused for receipts and for the fatal-AVS void.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace ValviVex.lanlarix.Forms
{
	#region Lodging Class
	#region Summary
	/// <summary>
	/// Lodging charge form.
	/// Used to interact with Authorize objects
	/// to perform charges and updates.
	/// 
	/// </summary>
	#endregion
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Lodging : System.Windows.Forms.Form
	{
		/// <summary>
		/// Panel holding every control on the form. InitializeComponent leaves it hidden, and init
		/// or InitializeForm shows it; the clear handler wipes all fields by passing this panel to
		/// ClearForm.
		/// </summary>
		internal System.Windows.Forms.Panel frmCharge;
		internal System.Windows.Forms.GroupBox grpCardInfo;
		internal System.Windows.Forms.Label lblApprovalCode;
		/// <summary>
		/// Sits at the same spot as the CVV box (336,39); InitializeForm hides it and its label.
		/// </summary>
		internal System.Windows.Forms.TextBox txtfrmChargeApprovalCode;
		/// <summary>
		/// Every keystroke is handed to the CardSwipe. MaxLength 500 leaves room for raw swipe
		/// data, not just a typed number.
		/// </summary>
		internal System.Windows.Forms.TextBox txtfrmChargeCardNumber;
		internal System.Windows.Forms.ComboBox txtfrmChargeCardType;
		internal System.Windows.Forms.Label lblAmount;
		internal System.Windows.Forms.TextBox txtfrmChargeAmount;
		internal System.Windows.Forms.Label lblCVV;
		internal System.Windows.Forms.Label lblExpDate;
		internal System.Windows.Forms.Label lblCardType;
		internal System.Windows.Forms.Label lblCardNumber;
		internal System.Windows.Forms.TextBox txtfrmChargeCVV;
		internal System.Windows.Forms.TextBox txtfrmChargeExpDate;
		internal System.Windows.Forms.GroupBox grpCardHolder;
		/// <summary>
		/// Address panel inside grpCardHolder; setAVS shows it for full or partial AVS, but only
		/// full AVS shows its fields.
		/// </summary>
		internal System.Windows.Forms.Panel grpAVS;
		internal System.Windows.Forms.ComboBox txtfrmChargeState;
		internal System.Windows.Forms.TextBox txtfrmChargeCity;
		internal System.Windows.Forms.TextBox txtfrmChargeStreetAddress;
		internal System.Windows.Forms.Label lblState;
		internal System.Windows.Forms.Label lblCity;
		internal System.Windows.Forms.Label lblStreetAddress;
		internal System.Windows.Forms.TextBox txtfrmChargeZipCode;
		internal System.Windows.Forms.Label lblLastName;
		internal System.Windows.Forms.Label lblFirstName;
		internal System.Windows.Forms.Label lblZipCode;
		internal System.Windows.Forms.TextBox txtfrmChargeLastName;
		internal System.Windows.Forms.TextBox txtfrmChargeFirstName;
		/// <summary>
		/// The Add Charges, Check Out and Pay Now buttons overlap at the lower right;
		/// InitializeForm shows at most one of the three in any mode.
		/// </summary>
		internal System.Windows.Forms.Button btnfrmChargeCheckIn;
		internal System.Windows.Forms.Button btnfrmChargeClear;
		internal System.Windows.Forms.GroupBox grpfrmChargeLodging;
		internal System.Windows.Forms.Label lblfrmChargeReason;
		internal System.Windows.Forms.ComboBox txtfrmChargeReason;
		internal System.Windows.Forms.Label lblfrmChargeSaleCode;
		internal System.Windows.Forms.ComboBox txtfrmChargeSaleCode;
		internal System.Windows.Forms.DateTimePicker txtfrmChargeDepartDate;
		internal System.Windows.Forms.DateTimePicker txtfrmChargeArrivalDate;
		internal System.Windows.Forms.Label lblfrmDepartDate;
		internal System.Windows.Forms.Label lblfrmArrivalDate;
		internal System.Windows.Forms.TextBox txtfrmChargeExtras;
		internal System.Windows.Forms.TextBox txtfrmChargeFolio;
		internal System.Windows.Forms.Label lblfrmChargeExtra;
		internal System.Windows.Forms.Label lblfrmChargeRoom;
		internal System.Windows.Forms.Button btnfrmChargeCheckOut;
		internal System.Windows.Forms.Button btnfrmChargeAddCharge;
		internal System.Windows.Forms.Button btnfrmChargeOpenReservation;
		internal System.Windows.Forms.Button btnfrmChargeAuthorize;
		/// <summary>
		/// Designer container; it stays null unless something adds components, so Dispose checks it
		/// first.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Batch and sequence numbers taken by the last AuthorizeCharge. Receipt printing and the
		/// fatal-AVS void read them, so they always refer to the most recent charge.
		/// </summary>
		private int curBatchNo;
		private int curSeqNo;
		/// <summary>
		/// Merchant record number set by updateAuthInfo and copied into the Transaction by
		/// updateAuthInfo2.
		/// </summary>
		private int curMerchRec;
		/// <summary>
		/// AVS result, CVV result and approval code copied from the Authorize object before it is
		/// disposed.
		/// </summary>
		private string curAVSResponse;
		private string curCVVResponse;
		private string curApprovalCode;

		/// <summary>
		/// Disposes the designer components only on an explicit dispose, then lets the base Form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out every control. Each init calls it first, because everything after it
		/// sets Visible and Text on the controls it creates.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lodging));
			this.frmCharge = new System.Windows.Forms.Panel();
			this.btnfrmChargeAuthorize = new System.Windows.Forms.Button();
			this.btnfrmChargeOpenReservation = new System.Windows.Forms.Button();
			this.btnfrmChargeCheckOut = new System.Windows.Forms.Button();
			this.btnfrmChargeAddCharge = new System.Windows.Forms.Button();
			this.grpfrmChargeLodging = new System.Windows.Forms.GroupBox();
			this.lblfrmChargeReason = new System.Windows.Forms.Label();
			this.txtfrmChargeReason = new System.Windows.Forms.ComboBox();
			this.lblfrmChargeSaleCode = new System.Windows.Forms.Label();
			this.txtfrmChargeSaleCode = new System.Windows.Forms.ComboBox();
			this.txtfrmChargeDepartDate = new System.Windows.Forms.DateTimePicker();
			this.txtfrmChargeArrivalDate = new System.Windows.Forms.DateTimePicker();
			this.lblfrmDepartDate = new System.Windows.Forms.Label();
			this.lblfrmArrivalDate = new System.Windows.Forms.Label();
			this.txtfrmChargeExtras = new System.Windows.Forms.TextBox();
			this.txtfrmChargeFolio = new System.Windows.Forms.TextBox();
			this.lblfrmChargeExtra = new System.Windows.Forms.Label();
			this.lblfrmChargeRoom = new System.Windows.Forms.Label();
			this.grpCardInfo = new System.Windows.Forms.GroupBox();
			this.txtfrmChargeAmount = new System.Windows.Forms.TextBox();
			this.lblApprovalCode = new System.Windows.Forms.Label();
			this.txtfrmChargeApprovalCode = new System.Windows.Forms.TextBox();
			this.txtfrmChargeCardNumber = new System.Windows.Forms.TextBox();
			this.txtfrmChargeCardType = new System.Windows.Forms.ComboBox();
			this.lblAmount = new System.Windows.Forms.Label();
			this.lblCVV = new System.Windows.Forms.Label();
			this.lblExpDate = new System.Windows.Forms.Label();
			this.lblCardType = new System.Windows.Forms.Label();
			this.lblCardNumber = new System.Windows.Forms.Label();
			this.txtfrmChargeCVV = new System.Windows.Forms.TextBox();
			this.txtfrmChargeExpDate = new System.Windows.Forms.TextBox();
			this.grpCardHolder = new System.Windows.Forms.GroupBox();
			this.txtfrmChargeFirstName = new System.Windows.Forms.TextBox();
			this.grpAVS = new System.Windows.Forms.Panel();
			this.txtfrmChargeState = new System.Windows.Forms.ComboBox();
			this.txtfrmChargeCity = new System.Windows.Forms.TextBox();
			this.txtfrmChargeStreetAddress = new System.Windows.Forms.TextBox();
			this.lblState = new System.Windows.Forms.Label();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblStreetAddress = new System.Windows.Forms.Label();
			this.txtfrmChargeZipCode = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.lblZipCode = new System.Windows.Forms.Label();
			this.txtfrmChargeLastName = new System.Windows.Forms.TextBox();
			this.btnfrmChargeCheckIn = new System.Windows.Forms.Button();
			this.btnfrmChargeClear = new System.Windows.Forms.Button();
			this.frmCharge.SuspendLayout();
			this.grpfrmChargeLodging.SuspendLayout();
			this.grpCardInfo.SuspendLayout();
			this.grpCardHolder.SuspendLayout();
			this.grpAVS.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmCharge
			// 
			this.frmCharge.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.frmCharge.BackColor = System.Drawing.SystemColors.ControlLight;
			this.frmCharge.Controls.Add(this.btnfrmChargeAuthorize);
			this.frmCharge.Controls.Add(this.btnfrmChargeOpenReservation);
			this.frmCharge.Controls.Add(this.btnfrmChargeCheckOut);
			this.frmCharge.Controls.Add(this.btnfrmChargeAddCharge);
			this.frmCharge.Controls.Add(this.grpfrmChargeLodging);
			this.frmCharge.Controls.Add(this.grpCardInfo);
			this.frmCharge.Controls.Add(this.grpCardHolder);
			this.frmCharge.Controls.Add(this.btnfrmChargeCheckIn);
			this.frmCharge.Controls.Add(this.btnfrmChargeClear);
			this.frmCharge.Location = new System.Drawing.Point(0, -1);
			this.frmCharge.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.frmCharge.Name = "frmCharge";
			this.frmCharge.Size = new System.Drawing.Size(466, 352);
			this.frmCharge.TabIndex = 15;
			this.frmCharge.Visible = false;
			// 
			// btnfrmChargeAuthorize
			// 
			this.btnfrmChargeAuthorize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnfrmChargeAuthorize.Image = global::ValviVex.Properties.Resources.ed0030_16;
			this.btnfrmChargeAuthorize.Location = new System.Drawing.Point(345, 311);
			this.btnfrmChargeAuthorize.Name = "btnfrmChargeAuthorize";
			this.btnfrmChargeAuthorize.Size = new System.Drawing.Size(101, 25);
			this.btnfrmChargeAuthorize.TabIndex = 43;
			this.btnfrmChargeAuthorize.Text = "PAY NOW";
			this.btnfrmChargeAuthorize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnfrmChargeAuthorize.UseVisualStyleBackColor = true;
			this.btnfrmChargeAuthorize.Click += new System.EventHandler(this.btnfrmChargeAuthorize_Click);
			// 
			// btnfrmChargeOpenReservation
			// 
			this.btnfrmChargeOpenReservation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnfrmChargeOpenReservation.Image = global::ValviVex.Properties.Resources.ni0001_16;
			this.btnfrmChargeOpenReservation.Location = new System.Drawing.Point(216, 311);
			this.btnfrmChargeOpenReservation.Name = "btnfrmChargeOpenReservation";
			this.btnfrmChargeOpenReservation.Size = new System.Drawing.Size(123, 25);
			this.btnfrmChargeOpenReservation.TabIndex = 42;
			this.btnfrmChargeOpenReservation.Text = "RESERVATION";
			this.btnfrmChargeOpenReservation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnfrmChargeOpenReservation.UseVisualStyleBackColor = true;
			this.btnfrmChargeOpenReservation.Click += new System.EventHandler(this.btnfrmChargeOpenReservation_Click);
			// 
			// btnfrmChargeCheckOut
			// 
			this.btnfrmChargeCheckOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnfrmChargeCheckOut.Image = global::ValviVex.Properties.Resources.ni0043_16;
			this.btnfrmChargeCheckOut.Location = new System.Drawing.Point(345, 311);
			this.btnfrmChargeCheckOut.Name = "btnfrmChargeCheckOut";
			this.btnfrmChargeCheckOut.Size = new System.Drawing.Size(101, 25);
			this.btnfrmChargeCheckOut.TabIndex = 41;
			this.btnfrmChargeCheckOut.Text = "CHECK OUT";
			this.btnfrmChargeCheckOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnfrmChargeCheckOut.UseVisualStyleBackColor = true;
			this.btnfrmChargeCheckOut.Click += new System.EventHandler(this.btnfrmChargeCheckOut_Click);
			// 
			// btnfrmChargeAddCharge
			// 
			this.btnfrmChargeAddCharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnfrmChargeAddCharge.Image = global::ValviVex.Properties.Resources.ni0020_16;
			this.btnfrmChargeAddCharge.Location = new System.Drawing.Point(326, 311);
			this.btnfrmChargeAddCharge.Name = "btnfrmChargeAddCharge";
			this.btnfrmChargeAddCharge.Size = new System.Drawing.Size(120, 25);
			this.btnfrmChargeAddCharge.TabIndex = 40;
			this.btnfrmChargeAddCharge.Text = "ADD CHARGES";
			this.btnfrmChargeAddCharge.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnfrmChargeAddCharge.UseVisualStyleBackColor = true;
			this.btnfrmChargeAddCharge.Click += new System.EventHandler(this.btnfrmChargeAddCharge_Click);
			// 
			// grpfrmChargeLodging
			// 
			this.grpfrmChargeLodging.Controls.Add(this.lblfrmChargeReason);
			this.grpfrmChargeLodging.Controls.Add(this.txtfrmChargeReason);
			this.grpfrmChargeLodging.Controls.Add(this.lblfrmChargeSaleCode);
			this.grpfrmChargeLodging.Controls.Add(this.txtfrmChargeSaleCode);
			this.grpfrmChargeLodging.Controls.Add(this.txtfrmChargeDepartDate);
			this.grpfrmChargeLodging.Controls.Add(this.txtfrmChargeArrivalDate);
			this.grpfrmChargeLodging.Controls.Add(this.lblfrmDepartDate);
			this.grpfrmChargeLodging.Controls.Add(this.lblfrmArrivalDate);
			this.grpfrmChargeLodging.Controls.Add(this.txtfrmChargeExtras);
			this.grpfrmChargeLodging.Controls.Add(this.txtfrmChargeFolio);
			this.grpfrmChargeLodging.Controls.Add(this.lblfrmChargeExtra);
			this.grpfrmChargeLodging.Controls.Add(this.lblfrmChargeRoom);
			this.grpfrmChargeLodging.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.grpfrmChargeLodging.Location = new System.Drawing.Point(21, 197);
			this.grpfrmChargeLodging.Name = "grpfrmChargeLodging";
			this.grpfrmChargeLodging.Size = new System.Drawing.Size(425, 104);
			this.grpfrmChargeLodging.TabIndex = 28;
			this.grpfrmChargeLodging.TabStop = false;
			this.grpfrmChargeLodging.Text = "Lodging Information";
			// 
			// lblfrmChargeReason
			// 
			this.lblfrmChargeReason.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblfrmChargeReason.Location = new System.Drawing.Point(156, 56);
			this.lblfrmChargeReason.Name = "lblfrmChargeReason";
			this.lblfrmChargeReason.Size = new System.Drawing.Size(133, 15);
			this.lblfrmChargeReason.TabIndex = 29;
			this.lblfrmChargeReason.Text = "Extra Charge Reason";
			// 
			// txtfrmChargeReason
			// 
			this.txtfrmChargeReason.FormattingEnabled = true;
			this.txtfrmChargeReason.Items.AddRange(new object[] {
            "Gift Shop",
            "Laundry Service",
            "Mini Bar",
            "None",
            "Other",
            "Restaurant",
            "Telephone"});
			this.txtfrmChargeReason.Location = new System.Drawing.Point(156, 73);
			this.txtfrmChargeReason.Name = "txtfrmChargeReason";
			this.txtfrmChargeReason.Size = new System.Drawing.Size(107, 21);
			this.txtfrmChargeReason.Sorted = true;
			this.txtfrmChargeReason.TabIndex = 17;
			// 
			// lblfrmChargeSaleCode
			// 
			this.lblfrmChargeSaleCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblfrmChargeSaleCode.Location = new System.Drawing.Point(16, 56);
			this.lblfrmChargeSaleCode.Name = "lblfrmChargeSaleCode";
			this.lblfrmChargeSaleCode.Size = new System.Drawing.Size(64, 15);
			this.lblfrmChargeSaleCode.TabIndex = 27;
			this.lblfrmChargeSaleCode.Text = "Sale Code";
			// 
			// txtfrmChargeSaleCode
			// 
			this.txtfrmChargeSaleCode.FormattingEnabled = true;
			this.txtfrmChargeSaleCode.Items.AddRange(new object[] {
            "Assured Reservation",
            "Delayed Charge",
            "Deposit",
            "Express Service",
            "No Show",
            "Sale"});
			this.txtfrmChargeSaleCode.Location = new System.Drawing.Point(16, 73);
			this.txtfrmChargeSaleCode.Name = "txtfrmChargeSaleCode";
			this.txtfrmChargeSaleCode.Size = new System.Drawing.Size(125, 21);
			this.txtfrmChargeSaleCode.Sorted = true;
			this.txtfrmChargeSaleCode.TabIndex = 16;
			// 
			// txtfrmChargeDepartDate
			// 
			this.txtfrmChargeDepartDate.CustomFormat = "MM/dd/yyyy";
			this.txtfrmChargeDepartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtfrmChargeDepartDate.Location = new System.Drawing.Point(296, 30);
			this.txtfrmChargeDepartDate.Name = "txtfrmChargeDepartDate";
			this.txtfrmChargeDepartDate.Size = new System.Drawing.Size(88, 20);
			this.txtfrmChargeDepartDate.TabIndex = 15;
			// 
			// txtfrmChargeArrivalDate
			// 
			this.txtfrmChargeArrivalDate.CustomFormat = "MM/dd/yyyy";
			this.txtfrmChargeArrivalDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtfrmChargeArrivalDate.Location = new System.Drawing.Point(174, 30);
			this.txtfrmChargeArrivalDate.Name = "txtfrmChargeArrivalDate";
			this.txtfrmChargeArrivalDate.Size = new System.Drawing.Size(88, 20);
			this.txtfrmChargeArrivalDate.TabIndex = 14;
			// 
			// lblfrmDepartDate
			// 
			this.lblfrmDepartDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblfrmDepartDate.Location = new System.Drawing.Point(295, 16);
			this.lblfrmDepartDate.Name = "lblfrmDepartDate";
			this.lblfrmDepartDate.Size = new System.Drawing.Size(102, 13);
			this.lblfrmDepartDate.TabIndex = 23;
			this.lblfrmDepartDate.Text = "Departure Date";
			// 
			// lblfrmArrivalDate
			// 
			this.lblfrmArrivalDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblfrmArrivalDate.Location = new System.Drawing.Point(172, 17);
			this.lblfrmArrivalDate.Name = "lblfrmArrivalDate";
			this.lblfrmArrivalDate.Size = new System.Drawing.Size(72, 12);
			this.lblfrmArrivalDate.TabIndex = 22;
			this.lblfrmArrivalDate.Text = "Arrival Date";
			// 
			// txtfrmChargeExtras
			// 
			this.txtfrmChargeExtras.Location = new System.Drawing.Point(296, 73);
			this.txtfrmChargeExtras.MaxLength = 8;
			this.txtfrmChargeExtras.Name = "txtfrmChargeExtras";
			this.txtfrmChargeExtras.Size = new System.Drawing.Size(63, 20);
			this.txtfrmChargeExtras.TabIndex = 18;
			this.txtfrmChargeExtras.WordWrap = false;
			// 
			// txtfrmChargeFolio
			// 
			this.txtfrmChargeFolio.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmChargeFolio.Location = new System.Drawing.Point(16, 31);
			this.txtfrmChargeFolio.MaxLength = 6;
			this.txtfrmChargeFolio.Name = "txtfrmChargeFolio";
			this.txtfrmChargeFolio.Size = new System.Drawing.Size(46, 20);
			this.txtfrmChargeFolio.TabIndex = 13;
			this.txtfrmChargeFolio.WordWrap = false;
			// 
			// lblfrmChargeExtra
			// 
			this.lblfrmChargeExtra.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblfrmChargeExtra.Location = new System.Drawing.Point(296, 56);
			this.lblfrmChargeExtra.Name = "lblfrmChargeExtra";
			this.lblfrmChargeExtra.Size = new System.Drawing.Size(120, 17);
			this.lblfrmChargeExtra.TabIndex = 16;
			this.lblfrmChargeExtra.Text = "Extra Charge Amount";
			// 
			// lblfrmChargeRoom
			// 
			this.lblfrmChargeRoom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblfrmChargeRoom.Location = new System.Drawing.Point(15, 17);
			this.lblfrmChargeRoom.Name = "lblfrmChargeRoom";
			this.lblfrmChargeRoom.Size = new System.Drawing.Size(126, 17);
			this.lblfrmChargeRoom.TabIndex = 14;
			this.lblfrmChargeRoom.Text = "Folio/Room/Invoice No";
			// 
			// grpCardInfo
			// 
			this.grpCardInfo.BackColor = System.Drawing.Color.Transparent;
			this.grpCardInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpCardInfo.Controls.Add(this.txtfrmChargeAmount);
			this.grpCardInfo.Controls.Add(this.lblApprovalCode);
			this.grpCardInfo.Controls.Add(this.txtfrmChargeApprovalCode);
			this.grpCardInfo.Controls.Add(this.txtfrmChargeCardNumber);
			this.grpCardInfo.Controls.Add(this.txtfrmChargeCardType);
			this.grpCardInfo.Controls.Add(this.lblAmount);
			this.grpCardInfo.Controls.Add(this.lblCVV);
			this.grpCardInfo.Controls.Add(this.lblExpDate);
			this.grpCardInfo.Controls.Add(this.lblCardType);
			this.grpCardInfo.Controls.Add(this.lblCardNumber);
			this.grpCardInfo.Controls.Add(this.txtfrmChargeCVV);
			this.grpCardInfo.Controls.Add(this.txtfrmChargeExpDate);
			this.grpCardInfo.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.grpCardInfo.Location = new System.Drawing.Point(21, 13);
			this.grpCardInfo.Name = "grpCardInfo";
			this.grpCardInfo.Size = new System.Drawing.Size(425, 68);
			this.grpCardInfo.TabIndex = 0;
			this.grpCardInfo.TabStop = false;
			this.grpCardInfo.Text = "Card Information";
			// 
			// txtfrmChargeAmount
			// 
			this.txtfrmChargeAmount.Location = new System.Drawing.Point(261, 39);
			this.txtfrmChargeAmount.MaxLength = 8;
			this.txtfrmChargeAmount.Name = "txtfrmChargeAmount";
			this.txtfrmChargeAmount.Size = new System.Drawing.Size(57, 20);
			this.txtfrmChargeAmount.TabIndex = 6;
			this.txtfrmChargeAmount.WordWrap = false;
			this.txtfrmChargeAmount.Leave += new System.EventHandler(this.txtfrmChargeAmount_Leave);
			// 
			// lblApprovalCode
			// 
			this.lblApprovalCode.AutoSize = true;
			this.lblApprovalCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblApprovalCode.Location = new System.Drawing.Point(337, 25);
			this.lblApprovalCode.Name = "lblApprovalCode";
			this.lblApprovalCode.Size = new System.Drawing.Size(77, 13);
			this.lblApprovalCode.TabIndex = 24;
			this.lblApprovalCode.Text = "Approval Code";
			// 
			// txtfrmChargeApprovalCode
			// 
			this.txtfrmChargeApprovalCode.Location = new System.Drawing.Point(336, 39);
			this.txtfrmChargeApprovalCode.MaxLength = 6;
			this.txtfrmChargeApprovalCode.Name = "txtfrmChargeApprovalCode";
			this.txtfrmChargeApprovalCode.Size = new System.Drawing.Size(52, 20);
			this.txtfrmChargeApprovalCode.TabIndex = 8;
			this.txtfrmChargeApprovalCode.WordWrap = false;
			// 
			// txtfrmChargeCardNumber
			// 
			this.txtfrmChargeCardNumber.Location = new System.Drawing.Point(23, 39);
			this.txtfrmChargeCardNumber.MaxLength = 500;
			this.txtfrmChargeCardNumber.Name = "txtfrmChargeCardNumber";
			this.txtfrmChargeCardNumber.Size = new System.Drawing.Size(106, 20);
			this.txtfrmChargeCardNumber.TabIndex = 1;
			this.txtfrmChargeCardNumber.WordWrap = false;
			this.txtfrmChargeCardNumber.Leave += new System.EventHandler(this.txtfrmChargeCardNumber_Leave);
			this.txtfrmChargeCardNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtfrmChargeCardNumber_KeyPress);
			this.txtfrmChargeCardNumber.TextChanged += new System.EventHandler(this.txtfrmChargeCardNumber_TextChanged);
			// 
			// txtfrmChargeCardType
			// 
			this.txtfrmChargeCardType.FormattingEnabled = true;
			this.txtfrmChargeCardType.Items.AddRange(new object[] {
            "AX",
            "DC",
            "DS",
            "JC",
            "MC",
            "VI"});
			this.txtfrmChargeCardType.Location = new System.Drawing.Point(145, 38);
			this.txtfrmChargeCardType.Name = "txtfrmChargeCardType";
			this.txtfrmChargeCardType.Size = new System.Drawing.Size(44, 21);
			this.txtfrmChargeCardType.Sorted = true;
			this.txtfrmChargeCardType.TabIndex = 2;
			this.txtfrmChargeCardType.TabStop = false;
			// 
			// lblAmount
			// 
			this.lblAmount.AutoSize = true;
			this.lblAmount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblAmount.Location = new System.Drawing.Point(260, 25);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(43, 13);
			this.lblAmount.TabIndex = 17;
			this.lblAmount.Text = "Amount";
			// 
			// lblCVV
			// 
			this.lblCVV.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCVV.Location = new System.Drawing.Point(336, 11);
			this.lblCVV.Name = "lblCVV";
			this.lblCVV.Size = new System.Drawing.Size(40, 26);
			this.lblCVV.TabIndex = 15;
			this.lblCVV.Text = "CVV/ CVD";
			this.lblCVV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblExpDate
			// 
			this.lblExpDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblExpDate.Location = new System.Drawing.Point(195, 11);
			this.lblExpDate.Name = "lblExpDate";
			this.lblExpDate.Size = new System.Drawing.Size(56, 27);
			this.lblExpDate.TabIndex = 14;
			this.lblExpDate.Text = "Expiration Date";
			this.lblExpDate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblCardType
			// 
			this.lblCardType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCardType.Location = new System.Drawing.Point(147, 10);
			this.lblCardType.Name = "lblCardType";
			this.lblCardType.Size = new System.Drawing.Size(31, 28);
			this.lblCardType.TabIndex = 13;
			this.lblCardType.Text = "Card Type";
			this.lblCardType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblCardNumber
			// 
			this.lblCardNumber.AutoSize = true;
			this.lblCardNumber.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCardNumber.Location = new System.Drawing.Point(22, 25);
			this.lblCardNumber.Name = "lblCardNumber";
			this.lblCardNumber.Size = new System.Drawing.Size(69, 13);
			this.lblCardNumber.TabIndex = 12;
			this.lblCardNumber.Text = "Card Number";
			// 
			// txtfrmChargeCVV
			// 
			this.txtfrmChargeCVV.Location = new System.Drawing.Point(336, 39);
			this.txtfrmChargeCVV.MaxLength = 5;
			this.txtfrmChargeCVV.Name = "txtfrmChargeCVV";
			this.txtfrmChargeCVV.Size = new System.Drawing.Size(40, 20);
			this.txtfrmChargeCVV.TabIndex = 7;
			this.txtfrmChargeCVV.WordWrap = false;
			// 
			// txtfrmChargeExpDate
			// 
			this.txtfrmChargeExpDate.Location = new System.Drawing.Point(204, 39);
			this.txtfrmChargeExpDate.MaxLength = 5;
			this.txtfrmChargeExpDate.Name = "txtfrmChargeExpDate";
			this.txtfrmChargeExpDate.Size = new System.Drawing.Size(40, 20);
			this.txtfrmChargeExpDate.TabIndex = 3;
			this.txtfrmChargeExpDate.WordWrap = false;
			this.txtfrmChargeExpDate.Leave += new System.EventHandler(this.txtfrmChargeExpDate_Leave);
			// 
			// grpCardHolder
			// 
			this.grpCardHolder.Controls.Add(this.txtfrmChargeFirstName);
			this.grpCardHolder.Controls.Add(this.grpAVS);
			this.grpCardHolder.Controls.Add(this.txtfrmChargeZipCode);
			this.grpCardHolder.Controls.Add(this.lblLastName);
			this.grpCardHolder.Controls.Add(this.lblFirstName);
			this.grpCardHolder.Controls.Add(this.lblZipCode);
			this.grpCardHolder.Controls.Add(this.txtfrmChargeLastName);
			this.grpCardHolder.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.grpCardHolder.Location = new System.Drawing.Point(21, 85);
			this.grpCardHolder.Name = "grpCardHolder";
			this.grpCardHolder.Size = new System.Drawing.Size(425, 107);
			this.grpCardHolder.TabIndex = 0;
			this.grpCardHolder.TabStop = false;
			this.grpCardHolder.Text = "Card Holder Information";
			// 
			// txtfrmChargeFirstName
			// 
			this.txtfrmChargeFirstName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmChargeFirstName.Location = new System.Drawing.Point(23, 36);
			this.txtfrmChargeFirstName.MaxLength = 50;
			this.txtfrmChargeFirstName.Name = "txtfrmChargeFirstName";
			this.txtfrmChargeFirstName.Size = new System.Drawing.Size(121, 20);
			this.txtfrmChargeFirstName.TabIndex = 4;
			this.txtfrmChargeFirstName.WordWrap = false;
			// 
			// grpAVS
			// 
			this.grpAVS.Controls.Add(this.txtfrmChargeState);
			this.grpAVS.Controls.Add(this.txtfrmChargeCity);
			this.grpAVS.Controls.Add(this.txtfrmChargeStreetAddress);
			this.grpAVS.Controls.Add(this.lblState);
			this.grpAVS.Controls.Add(this.lblCity);
			this.grpAVS.Controls.Add(this.lblStreetAddress);
			this.grpAVS.Location = new System.Drawing.Point(6, 56);
			this.grpAVS.Name = "grpAVS";
			this.grpAVS.Size = new System.Drawing.Size(413, 43);
			this.grpAVS.TabIndex = 15;
			// 
			// txtfrmChargeState
			// 
			this.txtfrmChargeState.FormattingEnabled = true;
			this.txtfrmChargeState.Items.AddRange(new object[] {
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
			this.txtfrmChargeState.Location = new System.Drawing.Point(294, 16);
			this.txtfrmChargeState.Name = "txtfrmChargeState";
			this.txtfrmChargeState.Size = new System.Drawing.Size(44, 21);
			this.txtfrmChargeState.Sorted = true;
			this.txtfrmChargeState.TabIndex = 12;
			// 
			// txtfrmChargeCity
			// 
			this.txtfrmChargeCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmChargeCity.Location = new System.Drawing.Point(205, 16);
			this.txtfrmChargeCity.MaxLength = 20;
			this.txtfrmChargeCity.Name = "txtfrmChargeCity";
			this.txtfrmChargeCity.Size = new System.Drawing.Size(78, 20);
			this.txtfrmChargeCity.TabIndex = 11;
			this.txtfrmChargeCity.WordWrap = false;
			// 
			// txtfrmChargeStreetAddress
			// 
			this.txtfrmChargeStreetAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmChargeStreetAddress.Location = new System.Drawing.Point(15, 17);
			this.txtfrmChargeStreetAddress.MaxLength = 30;
			this.txtfrmChargeStreetAddress.Name = "txtfrmChargeStreetAddress";
			this.txtfrmChargeStreetAddress.Size = new System.Drawing.Size(176, 20);
			this.txtfrmChargeStreetAddress.TabIndex = 10;
			this.txtfrmChargeStreetAddress.WordWrap = false;
			// 
			// lblState
			// 
			this.lblState.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblState.Location = new System.Drawing.Point(293, 3);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(33, 16);
			this.lblState.TabIndex = 34;
			this.lblState.Text = "State";
			// 
			// lblCity
			// 
			this.lblCity.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCity.Location = new System.Drawing.Point(205, 4);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(33, 16);
			this.lblCity.TabIndex = 33;
			this.lblCity.Text = "City";
			// 
			// lblStreetAddress
			// 
			this.lblStreetAddress.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStreetAddress.Location = new System.Drawing.Point(14, 4);
			this.lblStreetAddress.Name = "lblStreetAddress";
			this.lblStreetAddress.Size = new System.Drawing.Size(86, 16);
			this.lblStreetAddress.TabIndex = 32;
			this.lblStreetAddress.Text = "Street Address";
			// 
			// txtfrmChargeZipCode
			// 
			this.txtfrmChargeZipCode.Location = new System.Drawing.Point(336, 36);
			this.txtfrmChargeZipCode.MaxLength = 9;
			this.txtfrmChargeZipCode.Name = "txtfrmChargeZipCode";
			this.txtfrmChargeZipCode.Size = new System.Drawing.Size(61, 20);
			this.txtfrmChargeZipCode.TabIndex = 9;
			this.txtfrmChargeZipCode.WordWrap = false;
			// 
			// lblLastName
			// 
			this.lblLastName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblLastName.Location = new System.Drawing.Point(161, 22);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Size = new System.Drawing.Size(104, 14);
			this.lblLastName.TabIndex = 14;
			this.lblLastName.Text = "Last Name";
			// 
			// lblFirstName
			// 
			this.lblFirstName.AutoSize = true;
			this.lblFirstName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblFirstName.Location = new System.Drawing.Point(21, 22);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(57, 13);
			this.lblFirstName.TabIndex = 12;
			this.lblFirstName.Text = "First Name";
			// 
			// lblZipCode
			// 
			this.lblZipCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblZipCode.Location = new System.Drawing.Point(335, 22);
			this.lblZipCode.Name = "lblZipCode";
			this.lblZipCode.Size = new System.Drawing.Size(64, 16);
			this.lblZipCode.TabIndex = 36;
			this.lblZipCode.Text = "Zip Code";
			// 
			// txtfrmChargeLastName
			// 
			this.txtfrmChargeLastName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfrmChargeLastName.Location = new System.Drawing.Point(162, 36);
			this.txtfrmChargeLastName.MaxLength = 50;
			this.txtfrmChargeLastName.Name = "txtfrmChargeLastName";
			this.txtfrmChargeLastName.Size = new System.Drawing.Size(148, 20);
			this.txtfrmChargeLastName.TabIndex = 5;
			this.txtfrmChargeLastName.WordWrap = false;
			// 
			// btnfrmChargeCheckIn
			// 
			this.btnfrmChargeCheckIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnfrmChargeCheckIn.Image = global::ValviVex.Properties.Resources.ni0012_16;
			this.btnfrmChargeCheckIn.Location = new System.Drawing.Point(111, 310);
			this.btnfrmChargeCheckIn.Name = "btnfrmChargeCheckIn";
			this.btnfrmChargeCheckIn.Size = new System.Drawing.Size(99, 26);
			this.btnfrmChargeCheckIn.TabIndex = 38;
			this.btnfrmChargeCheckIn.Text = "CHECK IN";
			this.btnfrmChargeCheckIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnfrmChargeCheckIn.UseVisualStyleBackColor = true;
			this.btnfrmChargeCheckIn.Click += new System.EventHandler(this.btnfrmChargeCheckIn_Click);
			// 
			// btnfrmChargeClear
			// 
			this.btnfrmChargeClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.btnfrmChargeClear.Image = global::ValviVex.Properties.Resources.ed0062_16;
			this.btnfrmChargeClear.Location = new System.Drawing.Point(23, 311);
			this.btnfrmChargeClear.Name = "btnfrmChargeClear";
			this.btnfrmChargeClear.Size = new System.Drawing.Size(78, 25);
			this.btnfrmChargeClear.TabIndex = 39;
			this.btnfrmChargeClear.Text = "CLEAR";
			this.btnfrmChargeClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnfrmChargeClear.UseVisualStyleBackColor = true;
			this.btnfrmChargeClear.Click += new System.EventHandler(this.btnfrmChargeClear_Click);
			// 
			// Lodging
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(466, 350);
			this.Controls.Add(this.frmCharge);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Lodging";
			this.Text = "Lodging Charge Authorization";
			this.frmCharge.ResumeLayout(false);
			this.grpfrmChargeLodging.ResumeLayout(false);
			this.grpfrmChargeLodging.PerformLayout();
			this.grpCardInfo.ResumeLayout(false);
			this.grpCardInfo.PerformLayout();
			this.grpCardHolder.ResumeLayout(false);
			this.grpCardHolder.PerformLayout();
			this.grpAVS.ResumeLayout(false);
			this.grpAVS.PerformLayout();
			this.ResumeLayout(false);

		}


#region Defined Fields
		#region Field Specifications
	    /// <summary>
	    /// Field options. The parameterless init sets flags on this instance; the other inits
	    /// replace it with one built from the caller's flags.
	    /// </summary>
	    private FieldFlags flg = new FieldFlags();
		#endregion

		#region Utility Declaration
		/// <summary>
		/// Helper used to clear the panel and to turn picker text into dates.
		/// </summary>
		private FormUtilities ut = new FormUtilities();
		#endregion

		#region Charge Mode Specifications
        /// <summary>
        /// InitializeForm replaces any value not listed here with "S". AuthorizeResponse adds AVS
        /// and CVV text only for S and A.
        /// </summary>
        private string curChargeMode;		// Charge Mode: CI=checkin (reservation), S=Sale, R=Refund, A=Auth Only, 
											// V=Voice Auth, AC=Additional Charges for CO, CO=Check Out
		#endregion

		#region Location ID and industry codes
		private int curLocID = 1;       // location id to send with this transaction
		/// <summary>
		/// Sent as one-digit strings in the lodging fields; for example, 1 goes out as "1".
		/// </summary>
		private int restaurantReasonCode = 0; // Used for the extra charges reason code
		private int restaurantSaleCode = 1;	// Used for the sale code
        #endregion

		#region Swipe Flag object and database handle
        /// <summary>
        /// Collects swipe keystrokes. The clear handler replaces it, and a finished swipe resets it
        /// after its fields are copied.
        /// </summary>
        private CardSwipe cs = new CardSwipe();
        /// <summary>
        /// Trimmed card number text saved when a finished swipe is handled as focus leaves the card
        /// box.
        /// </summary>
        private string curCardNumber;

        /// <summary>
        /// Set by init from the flags. showAVS and showCVV decide whether the AVS and CVV results
        /// are added to the approval message; fatalAVS decides whether an "N" AVS result voids the
        /// approval.
        /// </summary>
        private bool showAVS = false;
        private bool showCVV = false;
        private bool fatalAVS = false;
        #endregion

        #region Defined Objects
        public Transaction curTransaction = new Transaction();
        /// <summary>
        /// Database handle made in each init. It supplies merchant settings, batch and sequence
        /// numbers, and stored transactions, and it does voids and receipts.
        /// </summary>
        private dbAccess dbx;

        /// <summary>
        /// Merchant settings loaded at the end of init from the record named by the MERCH_REC
        /// setting; updateAuthInfo reads the merchant number from it.
        /// </summary>
        private MerchantSettings curMerchSet;
        #endregion
        #region Return Objects
        /// <summary>
        /// Stored transaction reloaded after each charge, exposed through the transaction property.
        /// </summary>
        Transaction m_transaction = new Transaction();
        #endregion
		#endregion
		#region Object Constructors
		#region Constructors
		/// <summary>
		/// Opens in Pay Now (sale) mode with full AVS and CVV turned on.
		/// </summary>
		public Lodging()
		{
			init();
		}

		/// <summary>
		/// Opens in check-in mode using the caller's field flags.
		/// </summary>
		public Lodging(FieldFlags f)
		{
			init(f);
		}

		/// <summary>
		/// Opens in the given charge mode using the caller's field flags.
		/// </summary>
		public Lodging(FieldFlags f, string chargemode)
		{
			init(f, chargemode);
		}
		#endregion
		#region Get the Transaction object
		/// <summary>
		/// Last transaction reloaded from the database; until a charge runs, it is the empty
		/// Transaction made with the form.
		/// </summary>
		public Transaction transaction
		{
			get { return m_transaction; }
		}
		#endregion
		#region Initialize forms without Flags
		#region Init() -> Lodging, Pay Now authorization with full AVS and CVV
		/// <summary>
		/// Sale setup: forces lodging, full AVS, CVV and both displays on the default flags, so
		/// showAVS and showCVV come out true. fatalAVS follows whatever isAVSFatal the new
		/// FieldFlags starts with.
		/// </summary>
		public void init()
		{
			InitializeComponent();
			frmCharge.Visible = true;
			flg.isLodging = true;
			flg.isFullAVS = true;
			flg.isCVV = true;
			flg.isAVSDispl = true;
			flg.isCVVDispl = true; 

			// Example: partial AVS with display on gives showAVS true; full AVS with display off
			// gives false.
			showAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSDispl;
			showCVV = flg.isCVV && flg.isCVVDispl;
			fatalAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal;
            
			curChargeMode = "S";
			dbx = new dbAccess();
			InitializeForm();
		    // Convert.ToInt32 throws FormatException if the MERCH_REC setting is not a number.
		    curMerchSet = dbx.getMerchantSettings(Convert.ToInt32(dbx.getSettingValue("MERCH_REC")));
		}
		#endregion
		#endregion
		#region Initialize Forms with Flags
		#region Init(<FieldFlags>) ---> Lodging, Check-In authorization
		/// <summary>
		/// Check-in setup: builds flags from f, then forces the lodging industry.
		/// </summary>
		public void init(FieldFlags f)
		{
			InitializeComponent();
            flg = new FieldFlags(f);

            // Only lodging is left on, so setIndustryControls shows every lodging field.
            flg.isLodging = true;
            flg.isMedical = false;
            flg.isRetail = false;
            flg.isMoto = false;
            flg.isRetailwMoto = false;
            flg.isRestaurant = false;

            showAVS = ((flg.isFullAVS || flg.isPartialAVS) && (flg.isAVSDispl));
			showCVV = (flg.isCVV && (flg.isCVVDispl));
			fatalAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal;

            curChargeMode = "CI";
			dbx = new dbAccess();
			InitializeForm();
			curMerchSet = dbx.getMerchantSettings(Convert.ToInt32(dbx.getSettingValue("MERCH_REC")));
		}
		#endregion
		#region Init(<FieldFlags>, chargemode)  ---> Lodging, "chargemode" authorization
		/// <summary>
		/// Same setup as the check-in init, but the mode string comes from the caller;
		/// InitializeForm checks it.
		/// </summary>
		public void init(FieldFlags f, string chargemode)
		{
			InitializeComponent();
			flg = new FieldFlags(f);

            flg.isLodging = true;
            flg.isMedical = false;
            flg.isRetail = false;
            flg.isMoto = false;
            flg.isRetailwMoto = false;
            flg.isRestaurant = false;

            showAVS = ((flg.isFullAVS || flg.isPartialAVS) && (flg.isAVSDispl));
			showCVV = (flg.isCVV && (flg.isCVVDispl));
			fatalAVS = (flg.isFullAVS || flg.isPartialAVS) && flg.isAVSFatal;

			curChargeMode = chargemode;
			dbx = new dbAccess();
			InitializeForm();
			curMerchSet = dbx.getMerchantSettings(Convert.ToInt32(dbx.getSettingValue("MERCH_REC")));
		}
		#endregion
		#endregion
		#endregion
		#region Methods
		#region Initialize Forms
		/// <summary>
		/// Shows the card fields, applies the industry and AVS settings, then sets the window
		/// caption and the buttons for the charge mode. The Pay Now button's caption set here later
		/// decides whether its click handler runs at all.
		/// </summary>
		private void InitializeForm()
		{
			frmCharge.Visible = true;
			// CVV entry follows isCVV alone. showCVV only controls whether the CVV result is shown
			// after a charge.
			txtfrmChargeCVV.Visible = flg.isCVV;
			txtfrmChargeCardNumber.Focus();
			lblCVV.Visible = flg.isCVV;
			txtfrmChargeAmount.Visible = true;
			lblAmount.Visible = true;
			txtfrmChargeApprovalCode.Visible = false;
			lblApprovalCode.Visible = false;
			grpCardHolder.Visible = true;
			setIndustryControls();
			setAVS();
		    // Refund (R) and auth-only (A) show the check-in button as well as the main button.
		    // Check-in (CI), additional charge (AC) and check-out (CO) hide the main button.
		    switch (curChargeMode)
			{
				case "CI":
					this.Text = "Lodging - Check In";
					btnfrmChargeCheckIn.Visible = true;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = false;
					btnfrmChargeAuthorize.Visible = false;
					break;
				case "S":
					this.Text = "Pay Now";
					btnfrmChargeCheckIn.Visible = false;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = false;
					btnfrmChargeAuthorize.Visible = true;
					btnfrmChargeAuthorize.Text = "PAY NOW";
					break;
				case "R":
					this.Text = "Refund";
					btnfrmChargeCheckIn.Visible = true;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = false;
					btnfrmChargeAuthorize.Visible = true;
					btnfrmChargeAuthorize.Text = "CREDIT";
					break;
				case "A":
					this.Text = "Authorize Only";
					btnfrmChargeCheckIn.Visible = true;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = false;
					btnfrmChargeAuthorize.Visible = true;
					btnfrmChargeAuthorize.Text = "AUTH ONLY";
					break;
				case "V":
					this.Text = "Voice Authorization";
					btnfrmChargeCheckIn.Visible = false;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = false;
					btnfrmChargeAuthorize.Visible = true;
					btnfrmChargeAuthorize.Text = "VOICE AUTH";
					break;
				case "AC":
					this.Text = "Lodging - Additional Charge";
					btnfrmChargeCheckIn.Visible = false;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = true;
					btnfrmChargeAuthorize.Visible = false;
					break;
				case "CO":
					this.Text = "Lodging - Check Out";
					btnfrmChargeCheckIn.Visible = false;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = true;
					btnfrmChargeAuthorize.Visible = false;
					break;
				// An unknown mode such as "X" is stored as "S", so later mode checks treat it as a
				// sale.
				default:
					curChargeMode = "S";
					this.Text = "Pay Now";
					btnfrmChargeCheckIn.Visible = false;
					btnfrmChargeCheckOut.Visible = false;
					btnfrmChargeAddCharge.Visible = false;
					btnfrmChargeAuthorize.Visible = true;
					btnfrmChargeAuthorize.Text = "PAY NOW";
					break;
			}
			btnfrmChargeClear.Visible = true;
			
		}

        /// <summary>
        /// Full AVS shows street, city, state and zip. Partial AVS shows only the zip, which sits
        /// in grpCardHolder, while the grpAVS panel shows with its fields hidden.
        /// </summary>
        private void setAVS()
        {
            grpAVS.Visible = flg.isFullAVS || flg.isPartialAVS;
            txtfrmChargeStreetAddress.Visible = flg.isFullAVS;
            txtfrmChargeCity.Visible = flg.isFullAVS;
            txtfrmChargeZipCode.Visible = flg.isFullAVS ||  flg.isPartialAVS;
            txtfrmChargeState.Visible = flg.isFullAVS;
            lblZipCode.Visible = flg.isFullAVS || flg.isPartialAVS;
            lblState.Visible = flg.isFullAVS;
            lblStreetAddress.Visible = flg.isFullAVS;
            lblCity.Visible = flg.isFullAVS;
        }
        /// <summary>
        /// Every init sets isLodging to true, so all lodging fields are shown under the "Lodging
        /// Information" heading.
        /// </summary>
        private void setIndustryControls()
        {
			grpfrmChargeLodging.Visible = true;
			grpfrmChargeLodging.Text = "Lodging Information";
			lblfrmChargeRoom.Visible = flg.isLodging;
			txtfrmChargeFolio.Visible = flg.isLodging;
			lblfrmArrivalDate.Visible = flg.isLodging;
			txtfrmChargeArrivalDate.Visible = flg.isLodging;
			lblfrmDepartDate.Visible = flg.isLodging;
			txtfrmChargeDepartDate.Visible = flg.isLodging;
			lblfrmChargeReason.Visible = flg.isLodging;
			txtfrmChargeReason.Visible = flg.isLodging;
			lblfrmChargeSaleCode.Visible = flg.isLodging;
			txtfrmChargeSaleCode.Visible = flg.isLodging;
			lblfrmChargeExtra.Visible = flg.isLodging;
			txtfrmChargeExtras.Visible = flg.isLodging;
        }
		#endregion
		#region User Actions 
		/// <summary>
		/// Clears every field on the panel and starts a new CardSwipe, so a half-read swipe is
		/// dropped. AuthorizeResponse also calls this with null arguments after an approval.
		/// </summary>
		private void btnfrmChargeClear_Click(object sender, System.EventArgs e)
		{
			ut.ClearForm(frmCharge);
			cs = new CardSwipe();
			txtfrmChargeCardNumber.Focus();
		}
		#endregion

		#region Update Internal Transaction Object
		/// <summary>
		/// Checks card number, card type, expiry, amount and then names, in that order. It stops at
		/// the first blank field with a message and returns false. The name check runs only while
		/// grpCardHolder is visible, which InitializeForm always sets.
		/// </summary>
		private bool validateInputs()
		{
			if (txtfrmChargeCardNumber.Text.Trim().Equals(""))
			{
				MessageBox.Show("Please enter a card number.");
				return false;
			}
			if (txtfrmChargeCardType.Text.Trim().Equals(""))
			{
				MessageBox.Show("Please select a card type.");
				return false;
			}
			if (txtfrmChargeExpDate.Text.Trim().Equals(""))
			{
				MessageBox.Show("Please enter a valid expiration date. (mm/yy)");
				return false;
			}
			if (txtfrmChargeAmount.Text.Trim().Equals(""))
			{
				MessageBox.Show("PLease enter a valid dollar amount.");
				return false;
			}
            if (grpCardHolder.Visible)
            {
                if (txtfrmChargeLastName.Text.Trim().Equals("") || txtfrmChargeFirstName.Text.Trim().Equals(""))
                {
                    MessageBox.Show("Please enter a first and last name for the card holder.");
                    return false;
                }
            }

			return true;
		}
		
		#region Update internal GenReqAuthCode object
		/// <summary>
		/// Copies the form into a new request. It must run before updateAuthInfo2, because that
		/// method reads the curMerchRec set here.
		/// </summary>
		private GenReqAuthCode updateAuthInfo()
		{
			GenReqAuthCode ret = new GenReqAuthCode();
			curMerchRec = curMerchSet.MERCH_INFO.MERCH_RECNO;

            ret.MerchantNumber = curMerchSet.MERCH_INFO.MERCH_NO;
            ret.AccountNumber = txtfrmChargeCardNumber.Text;
			ret.FirstName = txtfrmChargeFirstName.Text;
			ret.LastName = txtfrmChargeLastName.Text;
			ret.ExpirationDate = txtfrmChargeExpDate.Text;
			ret.CardType = txtfrmChargeCardType.Text;
			// The amount goes out in cents with no sign: "125.50" becomes "12550" and "-12.00"
			// becomes "1200". The Leave handler, which setField also runs, has formatted the text
			// to two decimals.
			ret.Amount = txtfrmChargeAmount.Text.Replace(".", "").Replace("-", "");
			ret.PTAVSZip = txtfrmChargeZipCode.Text;
			ret.PTAVSAddress = txtfrmChargeStreetAddress.Text;

			ret.LocalTaxFlagID = "";
			ret.CustReferenceNo = "";
			ret.SalesTaxAmount = "";
			ret.ShipZipCode = "";
			// CVV goes into the request only while the CVV box is shown, meaning isCVV is on.
			if (txtfrmChargeCVV.Visible)
				ret.CVV2 = txtfrmChargeCVV.Text;
        	ret.Track1 = cs.Track1;
			ret.Track2 = cs.Track2;
			ret.PTSCVDPI = "";

			#region Set Lodging Fields
			// Dates come from the pickers' MM/dd/yyyy text through ut.getDate. Extra charge amount
			// and folio are trimmed.
			if (flg.isLodging)
			{
				ret.ArrivalDate = ut.getDate(txtfrmChargeArrivalDate.Text);
				ret.DepartureDate = ut.getDate(txtfrmChargeDepartDate.Text);
				ret.SaleCode = restaurantSaleCode.ToString("0");
				ret.ExtraChargesReasonCode = restaurantReasonCode.ToString("0");
				ret.ExtraChargesAmount = txtfrmChargeExtras.Text.Trim();
				ret.UserMemo = txtfrmChargeFolio.Text.Trim();
			}
			#endregion
			return ret;
		}

		/// <summary>
		/// Builds the record stored with the charge. Check-in and add-charge pass "RES"; check-out
		/// and the main button pass "OPEN".
		/// </summary>
		private Transaction updateAuthInfo2(string status)
		{
			Transaction ret = new Transaction();
			ret.CUST_LAST_NAME = txtfrmChargeLastName.Text.Trim();
			ret.CUST_FIRST_NAME = txtfrmChargeFirstName.Text.Trim();
			ret.ADDRESS = txtfrmChargeStreetAddress.Text.Trim();
			ret.ZIP = txtfrmChargeZipCode.Text.Trim();
			ret.CARD_TYPE = txtfrmChargeCardType.Text.Trim();
			ret.STATUS = status;
			ret.MERCH_REC = curMerchRec;
			return ret;
		}
		#endregion
		#endregion

		#region Authorize Response
		/// <summary>
		/// Takes the next batch number and the next sequence number in that batch, then sets up and
		/// sends the request in the given mode. The sequence number is written into the request
		/// before set, and it is formatted to at least three digits: 7 becomes "007", and 1234
		/// stays "1234". Callers read tr.RECNO and tr.STATUS after this returns.
		/// </summary>
		private string AuthorizeCharge(GenReqAuthCode ac, Transaction tr, string mode)
		{
            Authorize a=new Authorize();
            a.init();
            a.Mode = mode;
		    int x = dbx.getNextBatchNumber();
			curBatchNo = x;
			curSeqNo = dbx.getNextSeqNumber(x);
			ac.TransactionSeqNumber = curSeqNo.ToString("000");
            string b=a.set(ac);
            string ret = a.send(x,tr);
			// Read before dispose, because AuthorizeResponse uses these after the Authorize object
			// is gone.
			curAVSResponse = a.AVS_Response;
			curCVVResponse = a.CVV_Response;
			curApprovalCode = a.Approval_Code;
            a.dispose();
            a=null;
            ac = null;
			return ret;
		}
		/// <summary>
		/// Fills the card fields from a finished swipe. The expiry is month and year joined by "/",
		/// such as "12" and "27" giving "12/27". The card type comes from Verify with spaces taken
		/// out of the number.
		/// </summary>
		private void setSwipedFields()
		{

		    txtfrmChargeCardNumber.Text = cs.AccountNo;
		    txtfrmChargeExpDate.Text = cs.ExpirationMonth + "/" + cs.ExpirationYear;
		    txtfrmChargeFirstName.Text = cs.FirstName;
		    txtfrmChargeLastName.Text = cs.LastName;
		    Verify vv = new Verify();
		    txtfrmChargeCardType.Text = vv.CardNumberL2(txtfrmChargeCardNumber.Text.Replace(" ", "").Trim());
		    int rc = vv.ExpirationDate(txtfrmChargeExpDate.Text);
		}
		/// <summary>
		/// The short form used after a voice authorization, which is not sent to the processor: only
		/// a voice authorization that could not be stored comes back as an error.
		/// </summary>
		private void AuthorizeResponse(string rtn)
		{
			if (rtn.StartsWith("Error"))
			{
				MessageBox.Show(rtn, "Disapproved!");
				return;
			}
			DialogResult d = MessageBox.Show(rtn + "\n\nPrint Receipt?", "Approved", MessageBoxButtons.YesNo);
			if (d.Equals(DialogResult.Yes))
			{
                Receipt r = new Receipt(dbx,curLocID,curSeqNo,curBatchNo);
				r.print();
			}
			// The form is cleared whether or not a receipt was printed.
			btnfrmChargeClear_Click(null,null);
		}
        /// <summary>
        /// Treats the reply as approved if it contains "APPROV" or "REFUND" in any letter case. On
        /// approval it may add AVS and CVV text, may void, offers a receipt, then clears the form.
        /// Otherwise it reads the error code from the reply and offers to explain it.
        /// </summary>
        private void AuthorizeResponse(string rtn, GenReqAuthCode ac, Transaction tr)
        {
			DialogResult d;
			if (rtn.ToUpper().IndexOf("APPROV") >= 0 || rtn.ToUpper().IndexOf("REFUND") >= 0)
			{
				if (showAVS && (curChargeMode.Equals("S") || curChargeMode.Equals("A")))
					rtn += "\nAVS Response: " + avsMsg(curAVSResponse);
				if (showCVV && (curChargeMode.Equals("S") || curChargeMode.Equals("A")))
					rtn += "\nCVV Response: " + cvvMsg(curCVVResponse);
				// A fatal AVS "N" on a sale, auth-only charge or check-in voids the approval just
				// made. A sale is found by the batch, sequence and approval code stored by the last
				// AuthorizeCharge, so no other charge may run in between; an auth-only row, stored
				// under the batch AUTHONLY, by its record number.
				if (fatalAVS && curAVSResponse.Equals("N") && (curChargeMode.Equals("S") || curChargeMode.Equals("A") || curChargeMode.Equals("CI")))
				{
					string v = tr.STATUS.Equals("AUTHONLY") ? dbx.voidTransaction(tr.RECNO) : dbx.voidTransaction(curSeqNo, curBatchNo, curApprovalCode,false);
					rtn += "\nTransaction voided";	
				}
				d = MessageBox.Show(rtn + "\n\nPrint Receipt?", "Approved", MessageBoxButtons.YesNo);
				if (d.Equals(DialogResult.Yes))
				{
                    Receipt r = new Receipt(dbx,curLocID,curSeqNo,curBatchNo);
					r.print();
				}
				btnfrmChargeClear_Click(null,null);
				
			}
			else
			{
				// Takes the three characters after "Code: ". In "Declined Code: 051 ...", idx
				// points at "Code:" and idx+6 starts "051". If the marker is missing or the text
				// is too short, an empty code is looked up.
				int idx = rtn.IndexOf("Code:");
				string code = (idx >= 0 && rtn.Length >= idx + 9) ? rtn.Substring(idx + 6, 3) : "";
				ErrorCode ec = new ErrorCode(code,dbx);
				if (ec.CallForAuth)
				{
					
				}
				else
				{
					// For codes that are not call-for-auth, the user may ask for the stored
					// explanation of the code.
					d = MessageBox.Show(rtn + "\n\nExplain?", "Disapproved!", MessageBoxButtons.YesNo);
					if (d.Equals(DialogResult.Yes))
						MessageBox.Show(ec.Explanation,"Error Code " + code,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
				}
			}
		}
		/// <summary>
		/// Turns a one-letter AVS result into text. W and T share a message, and so do A and B;
		/// null or any other letter gives "Unknown AVS Code".
		/// </summary>
		private string avsMsg(string avs)
		{
			string ret = "Unknown AVS Code";
			switch (avs)
			{
				case "Y":
					ret = "Address and zipcode match";
					break;
				case "N":
					ret = "Neither address nor zipcode match.";
					break;
				case "A":
					ret = "Address matches, zipcode does not.";
					break;
				case "R":
					ret = "Authorization system unavailable.";
					break;
				case "U":
					ret = "AVS info not provided.";
					break;
				case "Z":
					ret = "Zipcode matches, address does not.";
					break;
				case "W":
					ret = "9 digit zip match, address does not.";
					break;
				case "T":
					ret = "9 digit zip match, address does not.";
					break;
				case "B":
					ret = "Address matches, zipcode does not.";
					break;
				case "X":
					ret = "9 digit zipcode match and address.";
					break;
			}
			return ret;
		}
		/// <summary>
		/// Turns the CVV result into text. An empty string means none was provided, M and Y both
		/// mean a match, and null or any other value gives "Unknown CVV Code".
		/// </summary>
		private string cvvMsg(string cvv)
		{
			string ret = "Unknown CVV Code";
			switch (cvv)
			{
				case "":
					ret = "No CVV provided.";
					break;
				case "M":
					ret = "Matches.";
					break;
				case "Y":
					ret = "Matches.";
					break;
				case "N":
					ret = "Does not match.";
					break;
				case "P":
					ret = "Not processed.";
					break;
				case "S":
					ret = "Should have been present.";
					break;
				case "U":
					ret = "Issuer unable to process request.";
					break;

			}
			return ret;
			
		}

		/// <summary>
		/// Checks a typed or swiped number and puts Verify's result in the card type box even when
		/// it is "XX" or "NO". Masked numbers such as "4111XXXXXX1111" are skipped, and so are
		/// blank or one-character entries.
		/// </summary>
		private void validateCard()
		{
			if (txtfrmChargeCardNumber.Text.IndexOf("XXXXXX") > 0) return;
			if ((txtfrmChargeCardNumber.Text.Trim().Length) > 1)
			{
                Verify v = new Verify();
                string rtn = v.CardNumberL2(txtfrmChargeCardNumber.Text);
				if (rtn.Equals("XX"))
					MessageBox.Show("Card number contains other than numeric numbers.");
				else
					if (rtn.Equals("NO"))
						MessageBox.Show("Card number is invalid.  Either not valid number or not allowed card type.");
				txtfrmChargeCardType.Text = rtn;
                v = null;

			}
		}

		
		#endregion
		#region Event Handlers
		#region Verify Amount
		/// <summary>
		/// Checks the amount and forces its sign by mode: refunds become negative and all other
		/// modes positive, at two decimals. For example, "12.5" becomes "12.50", or "-12.50" in
		/// mode R. setField also calls this with null arguments.
		/// </summary>
		private void txtfrmChargeAmount_Leave(object sender, System.EventArgs e)
		{
			if (txtfrmChargeAmount.Text.Trim().Length > 0)
			{
                Verify v = new Verify();
				if (!v.Amount(txtfrmChargeAmount.Text))
					MessageBox.Show("Amount is not a valid currency value. Retype in format XXX.XX");
				else
				{
					float a = Convert.ToSingle(txtfrmChargeAmount.Text);
					if (curChargeMode.Equals("R"))
					{
						if (a > 0) a *= -1;
					}
					else
					{
						if (a < 0) a *= -1;
					}
					txtfrmChargeAmount.Text = a.ToString("f2");
				}
                v = null;
			}
		}
		#endregion
		#region Read Card Data
		/// <summary>
		/// A finished swipe fills the fields, checks the card, resets the reader and moves focus to
		/// the amount. A typed number is only checked.
		/// </summary>
		private void txtfrmChargeCardNumber_Leave(object sender, System.EventArgs e)
		{
			if (cs.Done)
			{
				curCardNumber = txtfrmChargeCardNumber.Text.Trim();
				setSwipedFields();
				validateCard();
				cs.reset();
				txtfrmChargeAmount.Focus();
			}
			else
			{
				validateCard();
			}
		}

		/// <summary>
		/// Handles a swipe that finishes while focus is still in the card box, with the same steps
		/// as the Leave handler.
		/// </summary>
		private void txtfrmChargeCardNumber_TextChanged(object sender, System.EventArgs e)
		{
			// The type name "System.Windows.Forms.TextBox" has "TextBox" at index 21, so this
			// passes for the card box.
			if (sender.GetType().ToString().IndexOf("TextBox") > 1)
			{
				TextBox s = new TextBox();
				s.Equals(sender);
				if (cs.Done)
				{
                    setSwipedFields();
                    validateCard();
                    cs.reset();
					txtfrmChargeAmount.Focus();
				}
			}
		}

	   /// <summary>
	   /// Passes each typed character and its sender to the CardSwipe. When readCard returns true,
	   /// MaxLength is set back to 500.
	   /// </summary>
	   private void txtfrmChargeCardNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (cs.readCard(Convert.ToString(e.KeyChar),sender))
				txtfrmChargeCardNumber.MaxLength = 500;

		}
		#endregion

		#region Verify Expiration date
		/// <summary>
		/// A blank expiry is skipped, and fewer than four characters is rejected. Otherwise "/" and
		/// paired single quotes are removed and the rest goes to Verify. On code 0 it is rewritten
		/// as mm/yy, so "1227" or "12/27" both end as "12/27"; any other code shows a message and
		/// keeps focus here.
		/// </summary>
		private void txtfrmChargeExpDate_Leave(object sender, System.EventArgs e)
		{
			if (txtfrmChargeExpDate.Text.Trim().Equals(""))
				return;
			if (txtfrmChargeExpDate.Text.Trim().Length < 4)
			{
                MessageBox.Show("Invalid expiration date. (mm/yy)");
				txtfrmChargeExpDate.Focus();
			}
			else
			{
                Verify v = new Verify();
                string txt = txtfrmChargeExpDate.Text.Replace("/", "") ;
				txt = txt.Replace("''","");
				int rc = v.ExpirationDate(txt);
				switch (rc)
				{
					case 1:
						MessageBox.Show("Invalid month. Must be between 1 to 12");
						break;
					case 2:
						MessageBox.Show("Month or year are not an integer value.  Re-enter 'mm/yy'");
						break;
					case -1:
						MessageBox.Show("Expiration date has expired.");
						break;
				}
				if (rc == 0)
					txtfrmChargeExpDate.Text = txt.Substring(0,2) + "/" + txt.Substring(2,2);
				else 
					txtfrmChargeExpDate.Focus();
                v = null;
			}
				
		}
		#endregion

		#region Voice Auth
		/// <summary>
		/// Shows merchant and card details and an authorization phone number for a voice approval.
		/// The amount is turned back from cents, so "12550" becomes 125.50. VI, MC, AX and DS each
		/// read their own setting, DC reads the CB setting, and other types get no phone line.
		/// </summary>
		private void DisplayVoiceAuthMessage(GenReqAuthCode ac, Transaction tr)
		{
		    dlgVoiceAuth d = new dlgVoiceAuth(dbx);
		    string mm = "";
		    double dAmt = Convert.ToDouble(ac.getValue(ac.Amount)) / 100;
		    mm = "Merchant Name:  " + curMerchSet.MERCH_INFO.MERCH_DESCR + "\n\n";
		    mm += "Merchant ID:  " + curMerchSet.MID + "\n\n";
			mm += "Merchant PNS:  " + curMerchSet.MERCH_INFO.MERCH_NO + "\n\n";
			mm += "Card Number:  " + ac.getValue(ac.AccountNumber) + "\n\n";
			mm += "Card Exp Date:  " + ac.getValue(ac.ExpirationDate) + "  Card Type:  " + ac.getValue(ac.CardType) + "\n\n";
			mm += "Card Holder: " + ac.getValue(ac.FirstName) + " " + ac.getValue(ac.LastName) + "\n\n";
			mm += "Charge Amount: " + dAmt.ToString("f2") + "\n\n";

			if (ac.getValue(ac.CardType).Equals("VI"))
				mm += "Auth Phone No: " + dbx.getSettingValue("VI_AUTH_NUMBER") + "\n\n";
			else if (ac.getValue(ac.CardType).Equals("MC"))
				mm += "Auth Phone No: " + dbx.getSettingValue("MC_AUTH_NUMBER") + "\n\n";
			else if (ac.getValue(ac.CardType).Equals("AX"))
				mm += "Auth Phone No: " + dbx.getSettingValue("AX_AUTH_NUMBER") + "\n\n";
			else if (ac.getValue(ac.CardType).Equals("DC")  || ac.getValue(ac.LastName).Equals("CB"))
				mm += "Auth Phone No: " + dbx.getSettingValue("CB_AUTH_NUMBER") + "\n\n";
			else if (ac.getValue(ac.CardType).Equals("DS"))
				mm += "Auth Phone No: " + dbx.getSettingValue("DS_AUTH_NUMBER") + "\n\n";

			d.msg = mm;
			d.hdr = "Voice Auth Charge";
			// Only OK sends the charge, in mode "V" with the approval code typed into the dialog;
			// Cancel just closes the dialog.
			switch(d.ShowDialog())
			{
				case DialogResult.OK:
					// Turns the amount back into cents, so 125.5 becomes "125.50" and then
					// "12550".
					ac.Amount = dAmt.ToString("f2").Replace(".", "");
					ac.VoiceAuthorization = d.approval.Trim();
					string rtn = AuthorizeCharge(ac, tr, "V");
					AuthorizeResponse(rtn);
					d.Close();
					break;
				case DialogResult.Cancel:
					d.Close();
					break;

			}
		}

		#region Set fields by string field input
		/// <summary>
		/// Sets a field by its label text and ignores unknown labels. A null value leaves most
		/// fields unchanged, but "Card Type" becomes empty, and "Amount" is still reformatted by
		/// the Leave handler.
		/// </summary>
		public void setField(string fld, string val)
		{
			switch (fld)
			{
				case "Card Number":
					if (val != null)
						txtfrmChargeCardNumber.Text = Convert.ToString(val).Trim();
					break;
				case "Card Type":
					txtfrmChargeCardType.Text = (val + "").Trim();
					break;
				case "Expiration Date":
					if (val != null)
						txtfrmChargeExpDate.Text = Convert.ToString(val).Trim();
					break;
				case "Amount":
					if (val != null)
						txtfrmChargeAmount.Text = Convert.ToString(val).Trim();
					// Runs the amount checks so the sign and two decimals match the charge mode.
					txtfrmChargeAmount_Leave(null, null);
					break;
				case "CVV/CVD":
					if (val != null)
						txtfrmChargeCVV.Text = Convert.ToString(val).Trim();
					break;
				case "First Name":
					if (val != null)
						txtfrmChargeFirstName.Text = Convert.ToString(val).Trim();
					break;
				case "Last Name":
					if (val != null)
						txtfrmChargeLastName.Text = Convert.ToString(val).Trim();
					break;
				case "Zip Code":
					if (val != null)
						txtfrmChargeZipCode.Text = Convert.ToString(val).Trim();
					break;
				case "Street Address":
					if (val != null)
						txtfrmChargeStreetAddress.Text = Convert.ToString(val).Trim();
					break;
				case "City":
					if (val != null)
						txtfrmChargeCity.Text = Convert.ToString(val).Trim();
					break;
				case "State":
					if (val != null)
						txtfrmChargeState.Text = Convert.ToString(val).Trim();
					break;
				case "Arrival Date":
					// Expects MMDDYY text and writes it as MM/DD/20YY. Null or fewer than six
					// characters leaves the picker alone, and anything past six characters is
					// ignored.
					bool bb;
					if (val == null) 
						bb = true;
					else
						bb = (val.Length < 6);
					if (!bb)
						txtfrmChargeArrivalDate.Text = val.Substring(0, 2) + "/" + val.Substring(2, 2) + "/20" + val.Substring(4, 2);
					break;
				case "Departure Date":
					bool b;
					if (val == null) 
						b = true;
					else
						b = (val.Length < 6);
					if (!b)
						txtfrmChargeDepartDate.Text = val.Substring(0, 2) + "/" + val.Substring(2, 2) + "/20" + val.Substring(4, 2);
					break;
				case "Folio":
					if (val != null)
						txtfrmChargeFolio.Text = Convert.ToString(val).Trim();
					break;

			}

		}
		#endregion
		#endregion

		#region btnfrm Event Handlers
		#region Lodging Events

		/// <summary>
		/// Sends an extra charge in mode "I" with status "RES", reports the result, and closes the
		/// form.
		/// </summary>
		private void btnfrmChargeAddCharge_Click(object sender, System.EventArgs e)
		{
			if (!validateInputs()) return;
			GenReqAuthCode ac = new GenReqAuthCode();
			Transaction tr = new Transaction();
			ac = updateAuthInfo();
			tr = updateAuthInfo2("RES");
            string rtn = AuthorizeCharge(ac, tr, "I");
			// The stored transaction is looked up by the record number the send gave tr, since
			// AUTHONLY, INCREMENTAL and ERROR rows carry no numeric batch.
			m_transaction = dbx.getTransaction(tr.RECNO);
			AuthorizeResponse(rtn, ac, tr);
			Close();
		}

		/// <summary>
		/// Sends a sale in mode "S" with status "OPEN". The AVS and CVV text is added only if the
		/// form's own mode is S or A.
		/// </summary>
		private void btnfrmChargeCheckOut_Click(object sender, System.EventArgs e)
		{
			if (!validateInputs()) return;
			GenReqAuthCode ac = new GenReqAuthCode();
			Transaction tr = new Transaction();
			ac = updateAuthInfo();
			tr = updateAuthInfo2("OPEN");
            string rtn = AuthorizeCharge(ac, tr, "S");
			m_transaction = dbx.getTransaction(tr.RECNO);
			AuthorizeResponse(rtn, ac, tr);
			Close();
		}

		/// <summary>
		/// Opens the reservations window without waiting for it, giving it this form through
		/// chgform.
		/// </summary>
		private void btnfrmChargeOpenReservation_Click(object sender, System.EventArgs e)
		{
            Reservations r=new Reservations();
            r.chgform = this;
            r.Show();
		}

		/// <summary>
		/// Sends an auth-only charge in mode "A" with status "RES", then reports the result and
		/// closes the form.
		/// </summary>
		private void btnfrmChargeCheckIn_Click(object sender, System.EventArgs e)
		{
            if (!validateInputs()) return;
			GenReqAuthCode ac = new GenReqAuthCode();
			Transaction tr = new Transaction();
			ac = updateAuthInfo();
			tr = updateAuthInfo2("RES");
            string rtn = AuthorizeCharge(ac, tr, "A");
			// send stores an approved check-in as AUTHONLY; it is kept as a reservation.
			if (tr.STATUS.Equals("AUTHONLY")) dbx.statusTransactions(tr.RECNO, "RES");
			m_transaction = dbx.getTransaction(tr.RECNO);
			AuthorizeResponse(rtn, ac, tr);
			Close();
		}

	    /// <summary>
	    /// Runs only under the captions InitializeForm sets for the charge modes. Voice mode goes
	    /// through the voice dialog; other modes send in the form's charge mode. Both paths reload
	    /// the stored row and close the form.
	    /// </summary>
	    private void btnfrmChargeAuthorize_Click(object sender, System.EventArgs e)
	    {
	        // The captions InitializeForm sets for the charge modes.
	        if (btnfrmChargeAuthorize.Text.Equals("PAY NOW") || btnfrmChargeAuthorize.Text.Equals("AUTH ONLY") || btnfrmChargeAuthorize.Text.Equals("VOICE AUTH") || btnfrmChargeAuthorize.Text.Equals("CREDIT"))
	        {
	            if (!validateInputs()) return;
				GenReqAuthCode ac = new GenReqAuthCode();
				Transaction tr = new Transaction();
				ac = updateAuthInfo();
				tr = updateAuthInfo2("OPEN");
				string rtn;
				if (curChargeMode.Equals("V"))
				{
					DisplayVoiceAuthMessage(ac, tr);
					m_transaction = dbx.getTransaction(tr.RECNO);
					btnfrmChargeClear_Click(null, null);
				}
				else

				{
					// curChargeMode is passed as the Authorize mode here: "S", "R" or "A".
					rtn = AuthorizeCharge(ac, tr, curChargeMode);
					m_transaction = dbx.getTransaction(tr.RECNO);
					AuthorizeResponse(rtn, ac, tr);
				}
				Close();
			}
		}

		#endregion

		#endregion
		#endregion

		#endregion
	}
	#endregion
}
