/*
 * A small Windows form for picking a source and a target database file, then asking BuildAccess to
 * create tables in the target and initialize them using both. The two Find buttons share one
 * OpenFileDialog. Each button first points txtbuf at its own text box, so the FileOk handler knows
 * which box gets the chosen path. The Build button registers each path as a DSN file under
 * dsnpath, then passes those DSN names to BuildAccess. A message box appears when a step does not
 * return "OK".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVex.lanlarix.DataBase
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class BuildDB : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog dlgOpenFile;
		private System.Windows.Forms.Button btnSource;
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.Button btnTarget;
		private System.Windows.Forms.TextBox txtTarget;
		private System.Windows.Forms.Button btnBuild;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Folder where the two DSN files are written and later opened, joined to the file names
		/// with a backslash.
		/// </summary>
		private string dsnpath = @"C:\Program Files\Common Files\ODBC\Data Sources";
		public BuildAccess ba;
		private TextBox txtbuf;

		public BuildDB()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ba = new BuildAccess();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.btnSource = new System.Windows.Forms.Button();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.btnTarget = new System.Windows.Forms.Button();
            this.txtTarget = new System.Windows.Forms.TextBox();
            this.btnBuild = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenFile_FileOk);
            // 
            // btnSource
            // 
            this.btnSource.Location = new System.Drawing.Point(22, 17);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(135, 26);
            this.btnSource.TabIndex = 0;
            this.btnSource.Text = "Find Source Database";
            this.btnSource.UseVisualStyleBackColor = true;
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(25, 58);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(227, 20);
            this.txtSource.TabIndex = 1;
            // 
            // btnTarget
            // 
            this.btnTarget.Location = new System.Drawing.Point(25, 99);
            this.btnTarget.Name = "btnTarget";
            this.btnTarget.Size = new System.Drawing.Size(132, 26);
            this.btnTarget.TabIndex = 2;
            this.btnTarget.Text = "Find Target Database";
            this.btnTarget.UseVisualStyleBackColor = true;
            this.btnTarget.Click += new System.EventHandler(this.btnTarget_Click);
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new System.Drawing.Point(25, 141);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Size = new System.Drawing.Size(227, 20);
            this.txtTarget.TabIndex = 3;
            // 
            // btnBuild
            // 
            this.btnBuild.Location = new System.Drawing.Point(86, 194);
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Size = new System.Drawing.Size(109, 24);
            this.btnBuild.TabIndex = 4;
            this.btnBuild.Text = "Build Database";
            this.btnBuild.UseVisualStyleBackColor = true;
            this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // BuildDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 244);
            this.Controls.Add(this.btnBuild);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.btnTarget);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.btnSource);
            this.Name = "BuildDB";
            this.Text = "Build Database";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void btnSource_Click(object sender, System.EventArgs e)
		{
			// txtbuf must be set before ShowDialog. Otherwise the shared FileOk handler would
			// write into whichever box was picked last. If the dialog is cancelled, FileOk does
			// not fire and the box keeps its old text.
			txtbuf = txtSource;
			dlgOpenFile.ShowDialog();
		}

		private void btnTarget_Click(object sender, System.EventArgs e)
		{
			txtbuf = txtTarget;
			dlgOpenFile.ShowDialog();
		}

		private void btnBuild_Click(object sender, System.EventArgs e)
		{
			// The source is registered as "olddsn.dsn" and the target as "newdsn.dsn", written in
			// dsnpath where they are opened. Tables are created in the target first;
			// initializeTables gets both and runs only if creation returned exactly "OK".
			string retval = "olddsn.dsn";	// out dsn
			string result = "newdsn.dsn";	// in dsn
			ba.buildDSN(txtSource.Text.Trim(), dsnpath + "\\" + retval);
			ba.buildDSN(txtTarget.Text.Trim(), dsnpath + "\\" + result);
            string x = ba.buildTables(result,dsnpath);
			if (x.Equals("OK")) {
				// good
				x = ba.initializeTables(retval, result, dsnpath);
				if (!x.Equals("OK")) {
					MessageBox.Show("Failed to initialize new tables.\n\nReason: " + x);
				}
			}
			else {
				MessageBox.Show("Failed creating tables in the new database.\n\nReason: " + x);
			}
		}

		private void dlgOpenFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Copies the full chosen path into the text box selected by the button that opened the
			// dialog.
			txtbuf.Text = dlgOpenFile.FileName;
		}
	}
}
