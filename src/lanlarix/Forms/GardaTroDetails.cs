using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVex.lanlarix;

namespace ValviVex.lanlarix.Forms
{
public class GardaTroDetails : System.Windows.Forms.Form
{

  /// <summary>
  /// Shows one consent as a list of captions and values, read through GardaTro.setGardaTro. The
  /// flags decide which optional fields are listed (AVS address and ZIP, e-mail, phone), as they
  /// do on the charge window.
  /// </summary>
  public dbAccess dbx;
  private int m_cnstid;
  private int m_merchrec;
  private FieldFlags m_flg;
  FormUtilities ut = new FormUtilities();

#region "Windows Form Designer generated code "

  /// <summary>
  /// A null db makes the form create its own dbAccess; otherwise the caller's instance serves both
  /// the consent lookup and the setting captions.
  /// </summary>
  public GardaTroDetails(int cnstid, int merchRec, FieldFlags flags, dbAccess db) :  base()
  {
	//This call is required by the Windows Form Designer.
	InitializeComponent();
	m_cnstid = cnstid;
	m_merchrec = merchRec;
	m_flg = flags;
	if(db == null)
		dbx = new dbAccess();
	else
		dbx = db;
  }

  //Form overrides dispose to clean up the component list.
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

  //Required by the Windows Form Designer
  private System.ComponentModel.IContainer components;

  //NOTE: The following procedure is required by the Windows Form Designer
  //It can be modified using the Windows Form Designer.  
  //Do not modify it using the code editor.
  public System.Windows.Forms.ListView lvDetails;
  internal System.Windows.Forms.ColumnHeader colItem;
  internal System.Windows.Forms.ColumnHeader colValue;
  public System.Windows.Forms.Button Close_Button;
#endregion

	private void Close_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		this.Close();
	}

	private void GardaTroDetails_Load(Object eventSender, System.EventArgs eventArgs)
	{
		GardaTro ep = new GardaTro(dbx, m_merchrec);
		// A false return means no consent matched this ID and merchant. The return stops any rows
		// from being added to the closing form.
		if (!ep.setGardaTro(m_cnstid))
		{
			MessageBox.Show("GardaTro Consent not found in database.");
			this.Close();
			return;
		}

		addRow("Consent ID", ep.ConsentID.ToString());
		addRow("Consent Type", ut.consenttypeWord(ep.Type));
		// The code is trimmed before the lookup, so a padded status code maps to the same word as
		// the bare letter.
		addRow("Status", ut.statusWord(ep.ConsentStatus.Trim()));
		// These two captions come from settings, so the reference and purchaser rows carry
		// whatever names are configured.
		addRow(dbx.getSettingValue("REFERENCE_TEXT"), ep.CardInfo.ReferenceID);
		addRow(dbx.getSettingValue("PURCHASER_TEXT"), ep.CardInfo.CustFirstName + " " + ep.CardInfo.CustLastName);
		// Payment type "A" lists account rows. Any other value is treated as a card and also adds
		// the card type and expiry.
		if (ep.PaymentType.Equals("A"))
		{
			addRow("Acct Name", ep.CardInfo.FirstName + " " + ep.CardInfo.LastName);
			addRow("Acct Number", ep.CardInfo.AcctNo);
		}
		else
		{
			addRow("Card Holder", ep.CardInfo.FirstName + " " + ep.CardInfo.LastName);
			addRow("Card Number", ep.CardInfo.AcctNo);
			addRow("Card Type", ep.CardInfo.CardType);
			addRow("Card Exp Date", ep.CardInfo.ExpDate);
		}
		if (m_flg.isFullAVS) addRow("Street Address", ep.CardInfo.Address);
		// ZIP is shown for full or partial AVS, and the street address only for full AVS.
		if (m_flg.isFullAVS || m_flg.isPartialAVS) addRow("Zip Code", ep.CardInfo.ZIP);

		// Types "O" and "A" read the one-time and annual parts, and "F" and "V" read the recurring
		// part. Any other type lists only the rows above.
		if (ep.Type.Equals("O"))
			addConsentRows(ep.OneTime.MaxAmount, ep.OneTime.Days, ep.OneTime.StartDate, ep.OneTime.EndDate,
				ep.OneTime.ServiceDesc, ep.OneTime.Email, ep.OneTime.Phone);
		else if (ep.Type.Equals("A"))
			addConsentRows(ep.Annual.MaxAmount, ep.Annual.Days, ep.Annual.StartDate, ep.Annual.EndDate,
				ep.Annual.ServiceDesc, ep.Annual.Email, ep.Annual.Phone);
		else if (ep.Type.Equals("F") || ep.Type.Equals("V"))
		{
			// Amounts use two decimals, so 12.5 shows as "12.50".
			addRow("Total Amount", ep.Recurring.TotalAmount.ToString("f2"));
			addRow("No. Payments", ep.Recurring.NoPayments.ToString());
			addRow("Frequency", ep.getPeriod(ep.Recurring.Period));
			addRow("Payment Amount", ep.Recurring.PaymentAmount.ToString("f2"));
			addRow("Last Payment", ep.Recurring.LastPayment.ToString("f2"));
			addRow("Start Date", ep.Recurring.StartDate.ToString("d"));
			addRow("End Date", ep.Recurring.EndDate.ToString("d"));
			addRow("Service", ep.Recurring.ServiceDesc);
			if (m_flg.isEmail) addRow("Email", ep.Recurring.Email);
			if (m_flg.isPhone) addRow("Phone", ep.Recurring.Phone);
		}
		ep = null;
	}

	/// <summary>
	/// The rows shared by one-time and annual consents.
	/// </summary>
	private void addConsentRows(float maxamt, int days, DateTime sdate, DateTime edate, string svc, string email, string phone)
	{
		addRow("Not To Exceed", maxamt.ToString("f2"));
		addRow("Days", days.ToString());
		addRow("Start Date", sdate.ToString("d"));
		addRow("End Date", edate.ToString("d"));
		addRow("Service", svc);
		if (m_flg.isEmail) addRow("Email", email);
		if (m_flg.isPhone) addRow("Phone", phone);
	}

	/// <summary>
	/// Rows appear in call order, with the value in the second column.
	/// </summary>
	private void addRow(string item, string val)
	{
		ListViewItem li = new ListViewItem(item);
		li.SubItems.Add(val);
		lvDetails.Items.Add(li);
	}

	private void InitializeComponent()
	{
		this.lvDetails = new System.Windows.Forms.ListView();
		this.colItem = new System.Windows.Forms.ColumnHeader();
		this.colValue = new System.Windows.Forms.ColumnHeader();
		this.Close_Button = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// lvDetails
		// 
		this.lvDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.lvDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
		this.colItem,
		this.colValue});
		this.lvDetails.FullRowSelect = true;
		this.lvDetails.GridLines = true;
		this.lvDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.lvDetails.Location = new System.Drawing.Point(12, 12);
		this.lvDetails.MultiSelect = false;
		this.lvDetails.Name = "lvDetails";
		this.lvDetails.Size = new System.Drawing.Size(400, 380);
		this.lvDetails.TabIndex = 0;
		this.lvDetails.UseCompatibleStateImageBehavior = false;
		this.lvDetails.View = System.Windows.Forms.View.Details;
		// 
		// colItem
		// 
		this.colItem.Text = "Item";
		this.colItem.Width = 140;
		// 
		// colValue
		// 
		this.colValue.Text = "Value";
		this.colValue.Width = 255;
		// 
		// Close_Button
		// 
		this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Close_Button.Location = new System.Drawing.Point(345, 402);
		this.Close_Button.Name = "Close_Button";
		this.Close_Button.Size = new System.Drawing.Size(67, 23);
		this.Close_Button.TabIndex = 2;
		this.Close_Button.Text = "Close";
		this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
		// 
		// GardaTroDetails
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.Close_Button;
		this.ClientSize = new System.Drawing.Size(424, 437);
		this.Controls.Add(this.lvDetails);
		this.Controls.Add(this.Close_Button);
		this.Name = "GardaTroDetails";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "GardaTro Consent Details";
		this.Load += new System.EventHandler(this.GardaTroDetails_Load);
		this.ResumeLayout(false);

	}
}

}
