/*
 * Modal dialog that collects a dollar amount for an authorization or a credit. Before showing it,
 * the caller sets msg and hdr, and for a credit also creditmode, isLimit and amount. Load applies
 * the stored colors, shows the prompt and, in credit mode, pre-fills the box. Leaving the box
 * normalizes a credit amount. The buttons close the dialog with OK, Retry or Cancel, and after OK
 * the entered value is in amount.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVex.lanlarix;

namespace ValviVex.lanlarix.Forms
{
public class dlgAuthorize : System.Windows.Forms.Form
{

  /// <summary>
  /// Load copies msg to lblAuthorize and hdr to the window title, so both must be set before the
  /// dialog is shown.
  /// </summary>
  public String msg;
  public String hdr;
  /// <summary>
  /// In credit mode the caller passes the charge here in cents. After a successful OK it holds the
  /// parsed dollar value.
  /// </summary>
  public float amount;
  /// <summary>
  /// Derived in Load from amount, e.g. 1250 becomes 12.50; it is the ceiling that the Leave handler
  /// checks a credit against.
  /// </summary>
  public float creditlimit;
  FormUtilities ut = new FormUtilities();
  public dbAccess dbx;
  public Boolean creditmode = false;
  /// <summary>
  /// When true, an over-limit credit is cut down to creditlimit; when false, it only triggers a
  /// warning.
  /// </summary>
  public Boolean isLimit = false;

#region "Windows Form Designer generated code "

  public dlgAuthorize() : base() 
  {

    //This call is required by the Windows Form Designer.
    InitializeComponent();
  }
  /// <summary>
  /// A null db makes the dialog create its own dbAccess for reading color settings.
  /// </summary>
  public dlgAuthorize(dbAccess db) :  base()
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
  public System.Windows.Forms.TextBox TextBox1;
  public System.Windows.Forms.Button Cancel_Button;
  public System.Windows.Forms.Button btndlgAuthorizeVoiceAuth;
  public System.Windows.Forms.Button OK_Button;
  public System.Windows.Forms.Label lblAuthorize;
#endregion

	/// <summary>
	/// When focus moves to this button, Leave runs first, so in credit mode the box already holds
	/// the sign-flipped, limited text before it is parsed here.
	/// </summary>
	private void OK_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		// Empty or non-numeric text keeps the dialog open. Cancel clears the box and skips this step.
		float parsed;
		if (!Single.TryParse(TextBox1.Text, out parsed))
		{
			MessageBox.Show("Improper format, enter a dollar amount. Format xxx.xx");
			return;
		}
		DialogResult = System.Windows.Forms.DialogResult.OK;
		amount = parsed;
	}

	/// <summary>
	/// Retry is the result that identifies this button to the caller, but Load hides the button, so
	/// it is only reachable if a caller makes it visible again.
	/// </summary>
	private void btndlgAuthorizeVoiceAuth_Click(Object eventSender, System.EventArgs eventArgs)
	{
		DialogResult = System.Windows.Forms.DialogResult.Retry;
	}

	/// <summary>
	/// The designer also gives this button DialogResult.Cancel; clearing the text leaves nothing
	/// for a caller that reads TextBox1 afterwards.
	/// </summary>
	private void Cancel_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		DialogResult = System.Windows.Forms.DialogResult.Cancel;
		TextBox1.Text = "";
	}

	/// <summary>
	/// Blank text is ignored. Outside credit mode, numeric text is left untouched and only OK
	/// stores it in amount.
	/// </summary>
	private void TextBox1_Leave(Object eventSender, System.EventArgs eventArgs)
	{
		if(TextBox1.Text.Trim().Length > 0)
		{
			if (!ut.isNumeric(TextBox1.Text))
			{
				MessageBox.Show("Improper format, enter a dollar amount. Format xxx.xx"); 
				amount = 0;
			}
			else
			{ 
				if(creditmode)
				{
					amount = Convert.ToSingle(TextBox1.Text);
					// A negative credit is flipped to positive, e.g. -5 becomes 5.00, so the limit
					// check below compares magnitudes.
					if(amount < 0)
					{
						amount = -1 * amount;
						TextBox1.Text = amount.ToString("f2");
					}
					// Example: creditlimit 12.50 and entry 15 with isLimit set gives a message and
					// 12.50 in the box; without isLimit, 15.00 stays after a warning.
					if(amount > creditlimit) 
					{
						if(isLimit)
						{
							MessageBox.Show("You cannot credit more than the initial charged amount.");
							amount = creditlimit;
						} else
						MessageBox.Show("Warning! You are crediting more than the initial charge.");
					}
					TextBox1.Text = amount.ToString("f2");
				}
			}
		}
	}

	/// <summary>
	/// Color settings are read as three comma-separated integers such as "240,240,240". Fewer parts
	/// or non-numeric parts throw, and values outside 0 to 255 are rejected by Color.FromArgb.
	/// </summary>
	private void dlgAuthorize_Load(Object eventSender, System.EventArgs eventArgs)
	{
		if(dbx == null) 
			dbx = new dbAccess();

		String[] txtcolor = new String[3];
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
		

		lblAuthorize.Text = msg;
		this.Text = hdr;
		// The voice-auth button is always hidden here, so the visible choices are Authorize and
		// Cancel.
		btndlgAuthorizeVoiceAuth.Visible = false;
		if(creditmode)
		{
			// Converting cents to dollars through double keeps the division in floating point. The
			// result also becomes the initial entry.
			creditlimit = Convert.ToSingle((Convert.ToDouble(amount) / 100));  
			TextBox1.Text = creditlimit.ToString("f2");
		}
	}

	private void InitializeComponent()
	{
		this.TextBox1 = new System.Windows.Forms.TextBox();
		this.Cancel_Button = new System.Windows.Forms.Button();
		this.Label1 = new System.Windows.Forms.Label();
		this.btndlgAuthorizeVoiceAuth = new System.Windows.Forms.Button();
		this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.OK_Button = new System.Windows.Forms.Button();
		this.lblAuthorize = new System.Windows.Forms.Label();
		this.TableLayoutPanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// TextBox1
		// 
		this.TextBox1.Location = new System.Drawing.Point(149, 183);
		this.TextBox1.Name = "TextBox1";
		this.TextBox1.Size = new System.Drawing.Size(125, 20);
		this.TextBox1.TabIndex = 7;
		this.TextBox1.Leave += new System.EventHandler(this.TextBox1_Leave);
		// 
		// Cancel_Button
		// 
		this.Cancel_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.Cancel_Button.Location = new System.Drawing.Point(181, 3);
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
		this.Label1.Location = new System.Drawing.Point(60, 186);
		this.Label1.Name = "Label1";
		this.Label1.Size = new System.Drawing.Size(83, 13);
		this.Label1.TabIndex = 6;
		this.Label1.Text = "Enter Amount";
		// 
		// btndlgAuthorizeVoiceAuth
		// 
		this.btndlgAuthorizeVoiceAuth.Location = new System.Drawing.Point(92, 3);
		this.btndlgAuthorizeVoiceAuth.Name = "btndlgAuthorizeVoiceAuth";
		this.btndlgAuthorizeVoiceAuth.Size = new System.Drawing.Size(83, 23);
		this.btndlgAuthorizeVoiceAuth.TabIndex = 1;
		this.btndlgAuthorizeVoiceAuth.Text = "Voice Auth";
		this.btndlgAuthorizeVoiceAuth.UseVisualStyleBackColor = true;
		this.btndlgAuthorizeVoiceAuth.Click += new System.EventHandler(this.btndlgAuthorizeVoiceAuth_Click);
		// 
		// TableLayoutPanel1
		// 
		this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.TableLayoutPanel1.ColumnCount = 3;
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
		this.TableLayoutPanel1.Controls.Add(this.btndlgAuthorizeVoiceAuth, 1, 0);
		this.TableLayoutPanel1.Controls.Add(this.OK_Button, 0, 0);
		this.TableLayoutPanel1.Controls.Add(this.Cancel_Button, 2, 0);
		this.TableLayoutPanel1.Location = new System.Drawing.Point(22, 218);
		this.TableLayoutPanel1.Name = "TableLayoutPanel1";
		this.TableLayoutPanel1.RowCount = 1;
		this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.Size = new System.Drawing.Size(252, 29);
		this.TableLayoutPanel1.TabIndex = 4;
		// 
		// OK_Button
		// 
		this.OK_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.OK_Button.Location = new System.Drawing.Point(3, 3);
		this.OK_Button.Name = "OK_Button";
		this.OK_Button.Size = new System.Drawing.Size(83, 23);
		this.OK_Button.TabIndex = 0;
		this.OK_Button.Text = "Authorize";
		this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
		// 
		// lblAuthorize
		// 
		this.lblAuthorize.AutoSize = true;
		this.lblAuthorize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblAuthorize.Location = new System.Drawing.Point(19, 20);
		this.lblAuthorize.Name = "lblAuthorize";
		this.lblAuthorize.Size = new System.Drawing.Size(73, 13);
		this.lblAuthorize.TabIndex = 5;
		this.lblAuthorize.Text = "lblAuthorize";
		// 
		// dlgAuthorize
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(292, 266);
		this.Controls.Add(this.TextBox1);
		this.Controls.Add(this.Label1);
		this.Controls.Add(this.TableLayoutPanel1);
		this.Controls.Add(this.lblAuthorize);
		this.Name = "dlgAuthorize";
		this.Text = "dlgAuthorize";
		this.Load += new System.EventHandler(this.dlgAuthorize_Load);
		this.TableLayoutPanel1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}

}
