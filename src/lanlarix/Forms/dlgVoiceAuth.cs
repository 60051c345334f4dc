using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVex.lanlarix;

namespace ValviVex.lanlarix.Forms
{
public class dlgVoiceAuth : System.Windows.Forms.Form
{

  /// <summary>
  /// msg and hdr must be set before the form is shown, because Load copies them to the label and
  /// the title bar. msg holds what the clerk reads to the card issuer on the phone.
  /// </summary>
  public String msg;
  public String hdr;
  public dbAccess dbx;

  /// <summary>
  /// The approval code the card issuer gave over the phone, as typed. Read it after OK.
  /// </summary>
  public String approval
  {
	get { return txtApproval.Text; }
  }

#region "Windows Form Designer generated code "

  public dlgVoiceAuth(dbAccess db) :  base()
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
  public System.Windows.Forms.TextBox txtApproval;
  public System.Windows.Forms.Button Cancel_Button;
  public System.Windows.Forms.Button OK_Button;
  public System.Windows.Forms.Label lblVoiceAuth;
#endregion

	private void OK_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		// This closes the modal dialog. The caller should read approval only after OK.
		DialogResult = System.Windows.Forms.DialogResult.OK;
	}

	private void Cancel_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		DialogResult = System.Windows.Forms.DialogResult.Cancel;
		// The box is cleared so approval reads as an empty string after Cancel, even if a code was
		// typed. Escape runs this handler too, through CancelButton.
		txtApproval.Text = "";
	}

	private void dlgVoiceAuth_Load(Object eventSender, System.EventArgs eventArgs)
	{
		String[] txtcolor = new String[3];
		// The colours follow the same rule as the reschedule dialog: "red,green,blue", a blank
		// value keeps the default, and a malformed value throws from the indexing or the
		// conversion.
		String bc = dbx.getSettingValue("BACKGROUND_COLOR");
		String tc = dbx.getSettingValue("TEXT_COLOR");
		if(!bc.Trim().Equals(""))
		{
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

		lblVoiceAuth.Text = msg;
		this.Text = hdr;
	}

	private void InitializeComponent()
	{
		this.txtApproval = new System.Windows.Forms.TextBox();
		this.Cancel_Button = new System.Windows.Forms.Button();
		this.Label1 = new System.Windows.Forms.Label();
		this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.OK_Button = new System.Windows.Forms.Button();
		this.lblVoiceAuth = new System.Windows.Forms.Label();
		this.TableLayoutPanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// txtApproval
		// 
		this.txtApproval.Location = new System.Drawing.Point(149, 323);
		this.txtApproval.Name = "txtApproval";
		this.txtApproval.Size = new System.Drawing.Size(125, 20);
		this.txtApproval.TabIndex = 0;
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
		this.Label1.Location = new System.Drawing.Point(44, 326);
		this.Label1.Name = "Label1";
		this.Label1.Size = new System.Drawing.Size(99, 13);
		this.Label1.TabIndex = 6;
		this.Label1.Text = "Approval Code";
		// 
		// TableLayoutPanel1
		// 
		this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.TableLayoutPanel1.ColumnCount = 2;
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.Controls.Add(this.OK_Button, 0, 0);
		this.TableLayoutPanel1.Controls.Add(this.Cancel_Button, 1, 0);
		this.TableLayoutPanel1.Location = new System.Drawing.Point(114, 358);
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
		// lblVoiceAuth
		// 
		this.lblVoiceAuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblVoiceAuth.Location = new System.Drawing.Point(19, 20);
		this.lblVoiceAuth.Name = "lblVoiceAuth";
		this.lblVoiceAuth.Size = new System.Drawing.Size(255, 290);
		this.lblVoiceAuth.TabIndex = 5;
		this.lblVoiceAuth.Text = "lblVoiceAuth";
		// 
		// dlgVoiceAuth
		// 
		this.AcceptButton = this.OK_Button;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.Cancel_Button;
		this.ClientSize = new System.Drawing.Size(292, 406);
		this.Controls.Add(this.txtApproval);
		this.Controls.Add(this.Label1);
		this.Controls.Add(this.TableLayoutPanel1);
		this.Controls.Add(this.lblVoiceAuth);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "dlgVoiceAuth";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "dlgVoiceAuth";
		this.Load += new System.EventHandler(this.dlgVoiceAuth_Load);
		this.TableLayoutPanel1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}

}
