using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVex.lanlarix
{
public class LoadAdobe : System.Windows.Forms.Form
{

  /// <summary>
  /// Shown by MerchantApp.Display when Acrobat Reader cannot be started. Download opens the
  /// reader's download page in the default browser and closes the window.
  /// </summary>
  string url = "https://get.adobe.com/reader/";

#region "Windows Form Designer generated code "

  public LoadAdobe() : base() 
  {

    //This call is required by the Windows Form Designer.
    InitializeComponent();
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
  internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
  public System.Windows.Forms.Button Download_Button;
  public System.Windows.Forms.Button Close_Button;
  public System.Windows.Forms.Label lblLoadAdobe;
#endregion

	private void Download_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		// The form closes right after starting the page, without waiting for the browser.
		System.Diagnostics.Process.Start(url);
		this.Close();
	}

	private void Close_Button_Click(Object eventSender, System.EventArgs eventArgs)
	{
		// This closes without opening anything. Escape does the same through CancelButton.
		this.Close();
	}

	private void InitializeComponent()
	{
		this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.Download_Button = new System.Windows.Forms.Button();
		this.Close_Button = new System.Windows.Forms.Button();
		this.lblLoadAdobe = new System.Windows.Forms.Label();
		this.TableLayoutPanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// TableLayoutPanel1
		// 
		this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.TableLayoutPanel1.ColumnCount = 2;
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.Controls.Add(this.Download_Button, 0, 0);
		this.TableLayoutPanel1.Controls.Add(this.Close_Button, 1, 0);
		this.TableLayoutPanel1.Location = new System.Drawing.Point(132, 108);
		this.TableLayoutPanel1.Name = "TableLayoutPanel1";
		this.TableLayoutPanel1.RowCount = 1;
		this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.TableLayoutPanel1.Size = new System.Drawing.Size(180, 29);
		this.TableLayoutPanel1.TabIndex = 0;
		// 
		// Download_Button
		// 
		this.Download_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.Download_Button.Location = new System.Drawing.Point(6, 3);
		this.Download_Button.Name = "Download_Button";
		this.Download_Button.Size = new System.Drawing.Size(77, 23);
		this.Download_Button.TabIndex = 0;
		this.Download_Button.Text = "Download";
		this.Download_Button.Click += new System.EventHandler(this.Download_Button_Click);
		// 
		// Close_Button
		// 
		this.Close_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.Close_Button.Location = new System.Drawing.Point(96, 3);
		this.Close_Button.Name = "Close_Button";
		this.Close_Button.Size = new System.Drawing.Size(77, 23);
		this.Close_Button.TabIndex = 1;
		this.Close_Button.Text = "Close";
		this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
		// 
		// lblLoadAdobe
		// 
		this.lblLoadAdobe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblLoadAdobe.Location = new System.Drawing.Point(19, 20);
		this.lblLoadAdobe.Name = "lblLoadAdobe";
		this.lblLoadAdobe.Size = new System.Drawing.Size(293, 75);
		this.lblLoadAdobe.TabIndex = 2;
		this.lblLoadAdobe.Text = "Adobe Reader could not be started. A PDF reader is needed to view the merchant application.\n\nClick Download to get Adobe Reader.";
		// 
		// LoadAdobe
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.Close_Button;
		this.ClientSize = new System.Drawing.Size(332, 150);
		this.Controls.Add(this.TableLayoutPanel1);
		this.Controls.Add(this.lblLoadAdobe);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "LoadAdobe";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "PDF Reader Needed";
		this.TableLayoutPanel1.ResumeLayout(false);
		this.ResumeLayout(false);

	}
}

}
