using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVex.lanlarix;

namespace ValviVex.lanlarix.Forms
{
public class dlgReschedule : System.Windows.Forms.Form
{

  public dbAccess dbx;

  /// <summary>
  /// Hdr is the title bar and Msg the text above the date picker. Both are shown as soon as they
  /// are set.
  /// </summary>
  public String Hdr
  {
	get { return this.Text; }
	set { this.Text = value; }
  }

  public String Msg
  {
	get { return lblReschedule.Text; }
	set { lblReschedule.Text = value; }
  }

  /// <summary>
  /// The date in the picker: set it to the current payment date before the form is shown, and
  /// read the new date after OK.
  /// </summary>
  public DateTime Thedate
  {
	// Setting a date outside the picker's MinDate to MaxDate range throws
	// ArgumentOutOfRangeException.
	get { return dtpDate.Value; }
	set { dtpDate.Value = value; }
  }

#region "Windows Form Designer generated code "

  public dlgReschedule(dbAccess db) :  base()
  {
	//This call is required by the Windows Form Designer.
	InitializeComponent();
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
  internal System.Windows.Forms.Label Label1;
  internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
  public System.Windows.Forms.DateTimePicker dtpDate;
  public System.Windows.Forms.Button Cancel_Button;
  public System.Windows.Forms.Button OK_Button;
  public System.Windows.Forms.Label lblReschedule;
#endregion

	private void OK_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		// Setting DialogResult closes the form when it is shown with ShowDialog. The caller then
		// reads Thedate.
		DialogResult = System.Windows.Forms.DialogResult.OK;
	}

	private void Cancel_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		DialogResult = System.Windows.Forms.DialogResult.Cancel;
	}

	private void dlgReschedule_Load(Object eventSender, System.EventArgs eventArgs)
	{
		String[] txtcolor = new String[3];
		// Each colour setting is "red,green,blue" in decimal, for example "255,255,224". A blank
		// or all-space setting keeps the default colour.
		String bc = dbx.getSettingValue("BACKGROUND_COLOR");
		String tc = dbx.getSettingValue("TEXT_COLOR");
		if(!bc.Trim().Equals(""))
		{
			// A value with fewer than three parts throws IndexOutOfRangeException. A part that
			// isn't a number throws FormatException, and a part outside 0–255 makes FromArgb throw
			// ArgumentException.
			txtcolor = bc.Split(',');
			this.BackColor = Color.FromArgb(Convert.ToInt32(txtcolor[0]),
				Convert.ToInt32(txtcolor[1]), Convert.ToInt32(txtcolor[2]));
		}
		if(!tc.Trim().Equals(""))
		{
			txtcolor = tc.Split(',');
			this.ForeColor = Color.FromArgb(Convert.ToInt32(txtcolor[0]),
				Convert.ToInt32(txtcolor[1]), Convert.ToInt32(txtcolor[2]));
		}
	}

	private void InitializeComponent()
	{
		this.dtpDate = new System.Windows.Forms.DateTimePicker();
		this.Cancel_Button = new System.Windows.Forms.Button();
		this.Label1 = new System.Windows.Forms.Label();
		this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.OK_Button = new System.Windows.Forms.Button();
		this.lblReschedule = new System.Windows.Forms.Label();
		this.TableLayoutPanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// dtpDate
		// 
		this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.dtpDate.Location = new System.Drawing.Point(149, 233);
		this.dtpDate.Name = "dtpDate";
		this.dtpDate.Size = new System.Drawing.Size(125, 20);
		this.dtpDate.TabIndex = 0;
		// 
		// Cancel_Button
		// 
		this.Cancel_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.Cancel_Button.Location = new System.Drawing.Point(89, 3);
		this.Cancel_Button.Name = "Cancel_Button";
		this.Cancel_Button.Size = new System.Drawing.Size(67, 23);
		this.Cancel_Button.TabIndex = 1;
		this.Cancel_Button.Text = "Cancel";
		this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
		// 
		// Label1
		// 
		this.Label1.AutoSize = true;
		this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Label1.Location = new System.Drawing.Point(75, 236);
		this.Label1.Name = "Label1";
		this.Label1.Size = new System.Drawing.Size(68, 13);
		this.Label1.TabIndex = 6;
		this.Label1.Text = "New Date";
		// 
		// TableLayoutPanel1
		// 
		this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.TableLayoutPanel1.ColumnCount = 2;
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.Controls.Add(this.OK_Button, 0, 0);
		this.TableLayoutPanel1.Controls.Add(this.Cancel_Button, 1, 0);
		this.TableLayoutPanel1.Location = new System.Drawing.Point(114, 268);
		this.TableLayoutPanel1.Name = "TableLayoutPanel1";
		this.TableLayoutPanel1.RowCount = 1;
		this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.Size = new System.Drawing.Size(160, 29);
		this.TableLayoutPanel1.TabIndex = 4;
		// 
		// OK_Button
		// 
		this.OK_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.OK_Button.Location = new System.Drawing.Point(6, 3);
		this.OK_Button.Name = "OK_Button";
		this.OK_Button.Size = new System.Drawing.Size(67, 23);
		this.OK_Button.TabIndex = 0;
		this.OK_Button.Text = "OK";
		this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
		// 
		// lblReschedule
		// 
		this.lblReschedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblReschedule.Location = new System.Drawing.Point(19, 20);
		this.lblReschedule.Name = "lblReschedule";
		this.lblReschedule.Size = new System.Drawing.Size(255, 200);
		this.lblReschedule.TabIndex = 5;
		this.lblReschedule.Text = "lblReschedule";
		// 
		// dlgReschedule
		// 
		this.AcceptButton = this.OK_Button;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.Cancel_Button;
		this.ClientSize = new System.Drawing.Size(292, 316);
		this.Controls.Add(this.dtpDate);
		this.Controls.Add(this.Label1);
		this.Controls.Add(this.TableLayoutPanel1);
		this.Controls.Add(this.lblReschedule);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "dlgReschedule";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "dlgReschedule";
		this.Load += new System.EventHandler(this.dlgReschedule_Load);
		this.TableLayoutPanel1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}

}
