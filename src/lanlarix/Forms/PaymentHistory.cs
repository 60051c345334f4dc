using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVex.lanlarix;

namespace ValviVex.lanlarix.Forms
{
public class PaymentHistory : System.Windows.Forms.Form
{

  /// <summary>
  /// Lists the scheduled payments of one recurring consent (EP_SCHEDULE rows of the consent and
  /// merchant, in payment order) with their status.
  /// </summary>
  public dbAccess dbx;
  private int m_cnstid;
  private int m_merchrec;

#region "Windows Form Designer generated code "

  public PaymentHistory(int cnstid, int merchRec, dbAccess db) :  base()
  {
	//This call is required by the Windows Form Designer.
	InitializeComponent();
	m_cnstid = cnstid;
	m_merchrec = merchRec;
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
  public System.Windows.Forms.DataGridView grdPaymentHistory;
  internal System.Windows.Forms.DataGridViewTextBoxColumn colPaymentNo;
  internal System.Windows.Forms.DataGridViewTextBoxColumn colScheduleDate;
  internal System.Windows.Forms.DataGridViewTextBoxColumn colPaymentDate;
  internal System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
  internal System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
  public System.Windows.Forms.Button Close_Button;
  public System.Windows.Forms.Label lblPaymentHistory;
#endregion

	private void Close_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		this.Close();
	}

	/// <summary>
	/// The payment date is shown only for paid items, because it is stamped when a payment is
	/// marked paid.
	/// </summary>
	private void PaymentHistory_Load(Object eventSender, System.EventArgs eventArgs)
	{
		EP_Schedule[] sch = new EP_Schedule[0];
		// cnt is the number of schedule rows filled into sch, and the loop reads only that many
		// entries.
		int cnt = dbx.getSchedule(m_cnstid, m_merchrec, ref sch);

		lblPaymentHistory.Text = "Consent ID:  " + m_cnstid.ToString();
		// The grid is cleared first so that row index j matches schedule index j as each row is
		// appended.
		grdPaymentHistory.Rows.Clear();
		for (int j = 0; j < cnt; j++)
		{
			grdPaymentHistory.Rows.Add();
			grdPaymentHistory.Rows[j].Cells[0].Value = sch[j].PaymentNo;
			grdPaymentHistory.Rows[j].Cells[1].Value = sch[j].ScheduleDate.ToString("d");
			// Any status other than "P" leaves the payment date cell empty.
			if (sch[j].Status.Equals("P"))
				grdPaymentHistory.Rows[j].Cells[2].Value = sch[j].PaymentDate.ToString("d");
			grdPaymentHistory.Rows[j].Cells[3].Value = sch[j].Amount.ToString("f2");
			grdPaymentHistory.Rows[j].Cells[4].Value = getScheduleStatus(sch[j].Status);
		}
		sch = null;
	}

	/// <summary>
	/// Maps the one-letter schedule codes to words. An unknown code or null returns an empty
	/// string, which leaves the status cell blank.
	/// </summary>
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

	private void InitializeComponent()
	{
		this.grdPaymentHistory = new System.Windows.Forms.DataGridView();
		this.colPaymentNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.colScheduleDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.colPaymentDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.Close_Button = new System.Windows.Forms.Button();
		this.lblPaymentHistory = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.grdPaymentHistory)).BeginInit();
		this.SuspendLayout();
		// 
		// grdPaymentHistory
		// 
		this.grdPaymentHistory.AllowUserToAddRows = false;
		this.grdPaymentHistory.AllowUserToDeleteRows = false;
		this.grdPaymentHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.grdPaymentHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
		this.colPaymentNo,
		this.colScheduleDate,
		this.colPaymentDate,
		this.colAmount,
		this.colStatus});
		this.grdPaymentHistory.Location = new System.Drawing.Point(12, 36);
		this.grdPaymentHistory.Name = "grdPaymentHistory";
		this.grdPaymentHistory.ReadOnly = true;
		this.grdPaymentHistory.RowHeadersVisible = false;
		this.grdPaymentHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.grdPaymentHistory.Size = new System.Drawing.Size(468, 300);
		this.grdPaymentHistory.TabIndex = 0;
		// 
		// colPaymentNo
		// 
		this.colPaymentNo.HeaderText = "Payment No";
		this.colPaymentNo.Name = "colPaymentNo";
		this.colPaymentNo.ReadOnly = true;
		this.colPaymentNo.Width = 80;
		// 
		// colScheduleDate
		// 
		this.colScheduleDate.HeaderText = "Scheduled Date";
		this.colScheduleDate.Name = "colScheduleDate";
		this.colScheduleDate.ReadOnly = true;
		// 
		// colPaymentDate
		// 
		this.colPaymentDate.HeaderText = "Payment Date";
		this.colPaymentDate.Name = "colPaymentDate";
		this.colPaymentDate.ReadOnly = true;
		// 
		// colAmount
		// 
		this.colAmount.HeaderText = "Amount";
		this.colAmount.Name = "colAmount";
		this.colAmount.ReadOnly = true;
		this.colAmount.Width = 80;
		// 
		// colStatus
		// 
		this.colStatus.HeaderText = "Status";
		this.colStatus.Name = "colStatus";
		this.colStatus.ReadOnly = true;
		this.colStatus.Width = 85;
		// 
		// Close_Button
		// 
		this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.Close_Button.Location = new System.Drawing.Point(413, 346);
		this.Close_Button.Name = "Close_Button";
		this.Close_Button.Size = new System.Drawing.Size(67, 23);
		this.Close_Button.TabIndex = 1;
		this.Close_Button.Text = "Close";
		this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
		// 
		// lblPaymentHistory
		// 
		this.lblPaymentHistory.AutoSize = true;
		this.lblPaymentHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblPaymentHistory.Location = new System.Drawing.Point(12, 12);
		this.lblPaymentHistory.Name = "lblPaymentHistory";
		this.lblPaymentHistory.Size = new System.Drawing.Size(110, 13);
		this.lblPaymentHistory.TabIndex = 2;
		this.lblPaymentHistory.Text = "lblPaymentHistory";
		// 
		// PaymentHistory
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.Close_Button;
		this.ClientSize = new System.Drawing.Size(492, 381);
		this.Controls.Add(this.grdPaymentHistory);
		this.Controls.Add(this.Close_Button);
		this.Controls.Add(this.lblPaymentHistory);
		this.Name = "PaymentHistory";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Payment History";
		this.Load += new System.EventHandler(this.PaymentHistory_Load);
		((System.ComponentModel.ISupportInitialize)(this.grdPaymentHistory)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}

}
