using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVex.lanlarix.Forms
{
public class Report : System.Windows.Forms.Form
{

  /// <summary>
  /// Receipt fills the viewer's local report (data sources, embedded .rdlc name and parameters)
  /// before it shows this form. Each binding source is the Value of the report data source whose
  /// name matches a dataset in the .rdlc, and gets its rows after it is bound.
  /// </summary>
  public dbAccess dbx;

#region "Windows Form Designer generated code "

  public Report(dbAccess db) :  base()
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
  public Microsoft.Reporting.WinForms.ReportViewer rpv1;
  public System.Windows.Forms.BindingSource settleHistoryBindingSource;
  public System.Windows.Forms.BindingSource ReconcilliationBindingSource;
  public System.Windows.Forms.BindingSource ePGardaTroBindingSource;
  public System.Windows.Forms.BindingSource forecastReportBindingSource;
  public System.Windows.Forms.BindingSource SETTLEMENT_DETAILSBindingSource;
#endregion

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.rpv1 = new Microsoft.Reporting.WinForms.ReportViewer();
		this.settleHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
		this.ReconcilliationBindingSource = new System.Windows.Forms.BindingSource(this.components);
		this.ePGardaTroBindingSource = new System.Windows.Forms.BindingSource(this.components);
		this.forecastReportBindingSource = new System.Windows.Forms.BindingSource(this.components);
		this.SETTLEMENT_DETAILSBindingSource = new System.Windows.Forms.BindingSource(this.components);
		((System.ComponentModel.ISupportInitialize)(this.settleHistoryBindingSource)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ReconcilliationBindingSource)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ePGardaTroBindingSource)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.forecastReportBindingSource)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.SETTLEMENT_DETAILSBindingSource)).BeginInit();
		this.SuspendLayout();
		// 
		// rpv1
		// 
		this.rpv1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.rpv1.Location = new System.Drawing.Point(0, 0);
		this.rpv1.Name = "rpv1";
		this.rpv1.Size = new System.Drawing.Size(784, 562);
		this.rpv1.TabIndex = 0;
		// 
		// Report
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(784, 562);
		this.Controls.Add(this.rpv1);
		this.Name = "Report";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Report";
		((System.ComponentModel.ISupportInitialize)(this.settleHistoryBindingSource)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ReconcilliationBindingSource)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.ePGardaTroBindingSource)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.forecastReportBindingSource)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.SETTLEMENT_DETAILSBindingSource)).EndInit();
		this.ResumeLayout(false);

	}
}

}
