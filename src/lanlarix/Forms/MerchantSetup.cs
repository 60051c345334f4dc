/*
 * Lets a user add, update and delete merchant settings or merchant locations through a dbAccess
 * object, and export or import one merchant as an XML file. The caller sets MOPT and may pass a
 * database link through one of the init overloads before showing the form; if it does not, Load
 * opens a default link. Load calls InitializeForm, which applies the window and color settings and
 * shows one of two groups. That group's VisibleChanged handler sets curMerchMode, renames the
 * shared list view's columns and fills the list. Selecting a row copies the record into the edit
 * fields, and the ADD/UPDATE and DELETE buttons write it back and reload the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValviVex.Properties;

namespace ValviVex.lanlarix.Forms
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public partial class MerchantSetup : Form
	{
		/// <summary>
		/// Used to center the panel and to test whether the location ID label holds a number.
		/// </summary>
		private FormUtilities ut = new FormUtilities();
		/// <summary>
		/// Stays true until one of the init overloads assigns dbx, so Load knows whether it must
		/// open a default database link.
		/// </summary>
		private bool NOINIT = true;
		const string FILLER = "00";
		/// <summary>
		/// Chooses which group InitializeForm shows. Set it before the form loads, because Load and
		/// InitializeForm read it then.
		/// </summary>
		public enum MOPTION
		{
			Settings = 1,
			Locations = 2
		}


		public MerchantSetup()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			NOINIT = true;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// members
		private string curMerchMode;
		/// <summary>
		/// Set to "MERCHANT" by both the Export and Import buttons and passed to ImportExport when
		/// a file dialog is confirmed.
		/// </summary>
		private string curImportMode;
		/// <summary>
		/// Record number of the merchant selected in the list. The update button sends it as
		/// MERCH_RECNO.
		/// </summary>
		int curSelMerch;
		/// <summary>
		/// Filled by reference in listMerchants. Only the first res entries are read.
		/// </summary>
		MerchInfo[] merchs;
		private dbAccess dbx;
		/// <summary>
		/// Defaults to the enum's zero value, which is neither member, so InitializeForm takes its
		/// Settings branch unless MOPT is Locations.
		/// </summary>
		public MOPTION MOPT;
		private string m_cnn;
		/// <summary>
		/// Connection value read by init_SYS, so it must be set before init_SYS is called.
		/// </summary>
		public string cnn
		{
			get { return m_cnn; }
			set { m_cnn = value; }
		}

		/// <summary>
		/// Each init overload assigns dbx and clears NOINIT. Call one before the form loads to
		/// choose how the database is reached. This overload and the int overload both build a
		/// default dbAccess.
		/// </summary>
		public void init()
		{
			dbx = new dbAccess();
			NOINIT = false;
		}
		public void init(int merchrec)
		{
			dbx = new dbAccess();
			NOINIT = false;
		}
		public void init(string cnn)
		{
			dbx = new dbAccess(cnn);
			NOINIT = false;
		}
		/// <summary>
		/// Builds a default dbAccess and then initializes it from the cnn property with "DSN".
		/// </summary>
		public void init_SYS()
		{
			dbx = new dbAccess();
			dbx.init(cnn, "DSN");
			NOINIT = false;
		}
		public void init(dbAccess db)
		{
			dbx = db;
			NOINIT = false;
		}

		/// <summary>
		/// Runs before InitializeForm, so the database link exists before any setting is read.
		/// </summary>
		private void MerchantSetup_Load(object sender, EventArgs e)
		{
			if (NOINIT) init();
			bool showhelp = dbx.getSettingValue("GARDATRO_HELP").Trim().ToUpper().Equals("TRUE");
			if (MOPT == MOPTION.Settings)
				lblfrmmerchants.Text = "Add New Merchant Settings";
			else
				lblfrmmerchants.Text = "Add New Merchant Location";
			// The help button appears only when the GARDATRO_HELP setting reads TRUE, in any case
			// and with surrounding spaces.
			btnfrmMerchSettingHelp.Visible = showhelp;
			// Sets the title again for the chosen mode and shows the matching group.
			InitializeForm();
		}

		/// <summary>
		/// Reads the window and color settings, then shows the locations group or the settings
		/// group. Making a group visible fires its VisibleChanged handler, which also loads the
		/// list.
		/// </summary>
		public void InitializeForm()
		{
			string[] str_arr = new string[3];
			string maximize = dbx.getSettingValue("WINDOW_MAXIMIZE");
			string minimize = dbx.getSettingValue("WINDOW_MINIMIZE");
			string bkcolor = dbx.getSettingValue("BACKGROUND_COLOR");
			string txtcolor = dbx.getSettingValue("TEXT_COLOR");

			if (maximize.ToUpper().Trim().Equals("TRUE"))
				MaximizeBox = true;
			if (minimize.ToUpper().Trim().Equals("TRUE"))
				MinimizeBox = true;
			// Colors are stored as "R,G,B". For example, "240,240,230" gives Color.FromArgb(240,
			// 240, 230). Fewer than three parts, a part that is not a number, or a value outside 0
			// to 255 makes this line throw.
			if (!bkcolor.Trim().Equals(""))
			{
				str_arr = bkcolor.Split(',');
				this.frmMerchant.BackColor = Color.FromArgb(Convert.ToInt32(str_arr[0]), Convert.ToInt32(str_arr[1]), Convert.ToInt32(str_arr[2]));
				this.BackColor = Color.FromArgb(Convert.ToInt32(str_arr[0]), Convert.ToInt32(str_arr[1]), Convert.ToInt32(str_arr[2]));
			}
			if (!txtcolor.Trim().Equals(""))
			{
				str_arr = txtcolor.Split(',');
				this.frmMerchant.ForeColor = Color.FromArgb(Convert.ToInt32(str_arr[0]), Convert.ToInt32(str_arr[1]), Convert.ToInt32(str_arr[2]));
				this.ForeColor = Color.FromArgb(Convert.ToInt32(str_arr[0]), Convert.ToInt32(str_arr[1]), Convert.ToInt32(str_arr[2]));
			}
			this.frmMerchant.Visible = true;
			ut.positionPanel(frmMerchant);

			// curMerchMode is set before the group's visibility changes, and the load methods
			// check it, so it must match the group being shown.
			if (MOPT == MOPTION.Locations)
			{
				curMerchMode = "Locations";
				lblfrmmerchants.Text = "Add New Merchant Location";
				grpMerchSet.Visible = false;
				grpMerchLoc.Visible = true;
				btnfrmMerchantImport.Visible = false;
				btnfrmMerchantExport.Visible = false;
				clearMerchLocSettings();
				loadMerchLocations();
			}
			else
			{
				curMerchMode = "Settings";
				lblfrmmerchants.Text = "Add New Merchant Settings";
				grpMerchLoc.Visible = false;
				grpMerchSet.Visible = true;
				btnfrmMerchantImport.Visible = true;
				btnfrmMerchantExport.Visible = true;
				clearMerchantSettings();
				loadMerchants();
			}
		}

		/// <summary>
		/// Refills the shared list view with one row per merchant (record number, merchant number,
		/// description) and refills the client number drop-down. It does nothing unless the form is
		/// in Settings mode.
		/// </summary>
		private void loadMerchants()
		{
			if (curMerchMode.Equals("Settings"))
			{
				string[] str_arr = new string[3];
				// res is the number of merchants, and merchs receives them. With zero, the list
				// and drop-down are left empty.
				int res = dbx.listMerchants(ref merchs);
				lvfrmMerchant.Items.Clear();
				btnfrmMerchantDelete.Visible = false;
				btnfrmMerchantUpdate.Enabled = true;
				txtfrmMerchantClientNo.Items.Clear();
				if (res > 0)
				{
					for (int i = 0; i < res; i++)
					{
						str_arr[0] = merchs[i].MERCH_RECNO.ToString();
						str_arr[1] = merchs[i].MERCH_NO;
						str_arr[2] = merchs[i].MERCH_DESCR;
						// Each ListViewItem takes its sub-item text from the array when it is
						// built, so str_arr can be refilled for the next row.
						lvfrmMerchant.Items.Add(new ListViewItem(str_arr));
						txtfrmMerchantClientNo.Items.Add(merchs[i].CLIENT_NUM);
					}
					// Even rows (0, 2, 4, ...) get the stripe color and odd rows stay transparent.
					// Rows 0 to 2 come out yellow, clear, yellow.
					Color zebrastripe = Color.LightGoldenrodYellow;
					foreach (ListViewItem item in lvfrmMerchant.Items)
					{
						if (item.Index % 2 == 0)
							item.BackColor = zebrastripe;
						else
							item.BackColor = Color.Transparent;
					}
				}
			}

		}

		/// <summary>
		/// Empties the location fields and puts the update button back into ADD mode with delete
		/// disabled. The state field is not cleared here.
		/// </summary>
		private void clearMerchLocSettings()
		{
			txtfrmMerchLocLocation.Text = "";
			txtfrmMerchLocAddress.Text = "";
			txtfrmMerchLocCity.Text = "";
			txtfrmMerchLocZip.Text = "";
			txtfrmMerchLocPhone.Text = "";
			txtfrmMerchLocEmail.Text = "";
			lblMerchLocID.Text = "";
			btnfrmMerchLocDelete.Enabled = false;
			btnfrmMerchLocUpdate.Enabled = true;
			btnfrmMerchLocUpdate.Text = "ADD";
		}

		/// <summary>
		/// Lists the locations of the merchant whose description is shown in the merchant
		/// drop-down. Column 0 holds LOCATION_ID, and column 2 joins address, city and state with
		/// commas.
		/// </summary>
		private void loadMerchLocations()
		{
			if (curMerchMode.Equals("Locations"))
			{
				MerchLocation[] locs;
				string[] str_arr = new string[3];
				// The merchant is identified by its description text as listed in the drop-down,
				// not by record number.
				locs = dbx.listMerchantLocations(txtfrmMerchLocSelectMerchant.Text);
				lvfrmMerchant.Items.Clear();
				btnfrmMerchLocDelete.Enabled = false;
				btnfrmMerchLocUpdate.Enabled = true;
				if (locs.Length > 0)
				{
					for (int i = 0; i < locs.Length; i++)
					{
						str_arr[0] = locs[i].LOCATION_ID.ToString();
						str_arr[1] = locs[i].LOCATION;
						str_arr[2] = locs[i].ADDRESS + ", " + locs[i].CITY + ", " + locs[i].STATE;
						lvfrmMerchant.Items.Add(new ListViewItem(str_arr));
					}
					Color zebrastripe = Color.LightGoldenrodYellow;
					foreach (ListViewItem item in lvfrmMerchant.Items)
					{
						if (item.Index % 2 == 0)
							item.BackColor = zebrastripe;
						else
							item.BackColor = Color.Transparent;
					}
				}
			}

		}

		/// <summary>
		/// Clears every merchant field, hides the ACH and gift credential fields, and returns the
		/// button to ADD.
		/// </summary>
		private void clearMerchantSettings()
		{
			txtfrmMerchantMerchID.Text = "";
			txtfrmMerchantClientNo.Text = "";
			txtfrmMerchantMerchName.Text = "";
			txtfrmMerchantTerminalID.Text = "";
			txtfrmMerchantPassword.Text = "";
			txtfrmMerchantUsername.Text = "";
			txtfrmMerchantIndustryCode.Text = "";
			lblfrmMerchantRecNo.Text = "";
			txtfrmMerchantRegKey.Text = "";
			txtfrmMerchantMID.Text = "";
			txtfrmMerchantBankID.Text = "";
			txtfrmMerchantVIMC.Text = "";
			txtfrmMerchantDS.Text = "";
			txtfrmMerchantAE.Text = "";
			txtfrmMerchantACHUsername.Text = "";
			txtfrmMerchantACHPassword.Text = "";
			txtfrmMerchantGiftUsername.Text = "";
			txtfrmMerchantGiftPassword.Text = "";
			// Changing these boxes fires their CheckedChanged handlers. The box is not focused
			// then, so the handler shows the credential fields. The hide lines below must come
			// after these assignments to undo that.
			chkACH.Checked = false;
			chkGift.Checked = false;
			txtfrmMerchantACHUsername.Visible = false;
			txtfrmMerchantACHPassword.Visible = false;
			txtfrmMerchantGiftUsername.Visible = false;
			txtfrmMerchantGiftPassword.Visible = false;
			lblfrmMerchantACHUsername.Visible = false;
			lblfrmMerchantACHPassword.Visible = false;
			lblfrmMerchantGiftUsername.Visible = false;
			lblfrmMerchantGiftPassword.Visible = false;
			btnfrmMerchantDelete.Visible = false;
			btnfrmMerchantUpdate.Enabled = true;
			btnfrmMerchantUpdate.Text = "ADD";
		}

		/// <summary>
		/// Loads the selected row's record into the edit fields for whichever mode is active.
		/// Column 0 of each row holds the record number. Any failure is shown in a message box
		/// instead of being thrown.
		/// </summary>
		private void lvfrmMerchant_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (curMerchMode.Equals("Settings"))
				{
					// The loop runs once per selected item, so with no selection (for example
					// while the selection is being cleared) the fields keep their old values.
					foreach (ListViewItem item in lvfrmMerchant.SelectedItems)
					{
						int recno = Convert.ToInt32(item.SubItems[0].Text);
						MerchantSettings merch = new MerchantSettings();
						merch = dbx.getMerchantSettings(recno);
						txtfrmMerchantMerchID.Text = merch.MERCH_INFO.MERCH_NO;
						txtfrmMerchantClientNo.Text = merch.MERCH_INFO.CLIENT_NUM;
						txtfrmMerchantMerchName.Text = merch.MERCH_INFO.MERCH_DESCR;
						txtfrmMerchantTerminalID.Text = merch.TERMINAL_ID;
						txtfrmMerchantPassword.Text = merch.PASSWORD;
						txtfrmMerchantUsername.Text = merch.USERNAME;
						txtfrmMerchantIndustryCode.Text = merch.INDUSTRY_CODE;
						lblfrmMerchantRecNo.Text = merch.MERCH_INFO.MERCH_RECNO.ToString();
						curSelMerch = merch.MERCH_INFO.MERCH_RECNO;
						txtfrmMerchantRegKey.Text = merch.MERCH_INFO.REGKEY;
						txtfrmMerchantMID.Text = merch.MID;
						txtfrmMerchantVIMC.Text = merch.VCEMIDVIMC;
						txtfrmMerchantDS.Text = merch.VCEMIDDS;
						txtfrmMerchantAE.Text = merch.VCEMIDAE;
						txtfrmMerchantBankID.Text = merch.BANK_ID;
						chkACH.Checked = merch.DOES_ACH;
						chkGift.Checked = merch.DOES_GIFT;
						// Setting Checked above has already fired chkACH_CheckedChanged. These
						// explicit visibility settings decide the final state either way.
						if (chkACH.Checked)
						{
							txtfrmMerchantACHUsername.Text = merch.ACH_USERNAME;
							txtfrmMerchantACHPassword.Text = merch.ACH_PASSWORD;
							txtfrmMerchantACHUsername.Visible = true;
							txtfrmMerchantACHPassword.Visible = true;
							lblfrmMerchantACHUsername.Visible = true;
							lblfrmMerchantACHPassword.Visible = true;
						}
						else
						{
							txtfrmMerchantACHUsername.Visible = false;
							txtfrmMerchantACHPassword.Visible = false;
							lblfrmMerchantACHUsername.Visible = false;
							lblfrmMerchantACHPassword.Visible = false;
						}
						if (chkGift.Checked)
						{
							txtfrmMerchantGiftUsername.Text = merch.GIFT_USERNAME;
							txtfrmMerchantGiftPassword.Text = merch.GIFT_PASSWORD;
							txtfrmMerchantGiftUsername.Visible = true;
							txtfrmMerchantGiftPassword.Visible = true;
							lblfrmMerchantGiftUsername.Visible = true;
							lblfrmMerchantGiftPassword.Visible = true;
						}
						else
						{
							txtfrmMerchantGiftUsername.Visible = false;
							txtfrmMerchantGiftPassword.Visible = false;
							lblfrmMerchantGiftUsername.Visible = false;
							lblfrmMerchantGiftPassword.Visible = false;
						}
						btnfrmMerchantDelete.Visible = true;
						btnfrmMerchantUpdate.Enabled = true;
						btnfrmMerchantUpdate.Text = "UPDATE";
						lblfrmmerchants.Text = "Update/Delete Merchant Settings";
					}
				}
				else if (curMerchMode.Equals("Locations"))
				{
					foreach (ListViewItem item in lvfrmMerchant.SelectedItems)
					{
						// Location rows carry LOCATION_ID in column 0, so this is a location ID
						// rather than a merchant record number.
						int recno = Convert.ToInt32(item.SubItems[0].Text);
						MerchLocation loc = new MerchLocation();
						loc = dbx.getMerchantLocation(recno);
						txtfrmMerchLocLocation.Text = loc.LOCATION;
						txtfrmMerchLocAddress.Text = loc.ADDRESS;
						txtfrmMerchLocCity.Text = loc.CITY;
						txtfrmMerchLocState.Text = loc.STATE;
						txtfrmMerchLocZip.Text = loc.ZIP;
						txtfrmMerchLocPhone.Text = loc.PHONE;
						txtfrmMerchLocEmail.Text = loc.EMAIL;
						lblMerchLocID.Text = loc.LOCATION_ID.ToString();
						btnfrmMerchLocDelete.Enabled = true;
						btnfrmMerchLocUpdate.Enabled = true;
						btnfrmMerchLocUpdate.Text = "UPDATE";
						lblfrmmerchants.Text = "Update/Delete Location Settings";
					}
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}

		/// <summary>
		/// Builds a MerchantSettings from the trimmed field values and stores it with addMerchant.
		/// The same call handles both ADD and UPDATE, and the record number comes from curSelMerch.
		/// </summary>
		private void btnfrmMerchantUpdate_Click(object sender, EventArgs e)
		{
			MerchantSettings merch = new MerchantSettings();
			merch.MERCH_INFO.MERCH_RECNO = curSelMerch;
			merch.MERCH_INFO.MERCH_NO = txtfrmMerchantMerchID.Text.Trim();
			merch.MERCH_INFO.MERCH_DESCR = txtfrmMerchantMerchName.Text.Trim();
			merch.MERCH_INFO.CLIENT_NUM = txtfrmMerchantClientNo.Text.Trim();
			merch.MERCH_INFO.REGKEY = txtfrmMerchantRegKey.Text.Trim();
			merch.INDUSTRY_CODE = txtfrmMerchantIndustryCode.Text.Trim();
			merch.USERNAME = txtfrmMerchantUsername.Text.Trim();
			merch.PASSWORD = txtfrmMerchantPassword.Text.Trim();
			merch.TERMINAL_ID = txtfrmMerchantTerminalID.Text.Trim();
			merch.BANK_ID = txtfrmMerchantBankID.Text.Trim();
			merch.MID = txtfrmMerchantMID.Text.Trim();
			merch.VCEMIDVIMC = txtfrmMerchantVIMC.Text.Trim();
			merch.VCEMIDDS = txtfrmMerchantDS.Text.Trim();
			merch.VCEMIDAE = txtfrmMerchantAE.Text.Trim();
			merch.TERMINAL_ID = txtfrmMerchantTerminalID.Text.Trim();
			// Unchecked ACH or gift options are saved with empty user names and passwords, so
			// turning a box off drops the stored credentials on the next save.
			if (chkACH.Checked)
			{
				merch.DOES_ACH = true;
				merch.ACH_USERNAME = txtfrmMerchantACHUsername.Text.Trim();
				merch.ACH_PASSWORD = txtfrmMerchantACHPassword.Text.Trim();
			}
			else
			{
				merch.DOES_ACH = false;
				merch.ACH_USERNAME = String.Empty;
				merch.ACH_PASSWORD = String.Empty;
			}
			if (chkGift.Checked)
			{
				merch.DOES_GIFT = true;
				merch.GIFT_USERNAME = txtfrmMerchantGiftUsername.Text.Trim();
				merch.GIFT_PASSWORD = txtfrmMerchantGiftPassword.Text.Trim();
			}
			else
			{
				merch.DOES_GIFT = false;
				merch.GIFT_USERNAME = String.Empty;
				merch.GIFT_PASSWORD = String.Empty;
			}
			string ok;
			// addMerchant reports success as the exact string "OK". Any other text is treated as
			// an error message and shown to the user.
			ok = dbx.addMerchant(merch);
			if (ok.Equals("OK"))
			{
				loadMerchants();
				// Copies back whatever record number the merchant object holds after the call, so
				// export and delete act on that record.
				curSelMerch = merch.MERCH_INFO.MERCH_RECNO;
				lblfrmMerchantRecNo.Text = merch.MERCH_INFO.MERCH_RECNO.ToString();
				btnfrmMerchantUpdate.Text = "UPDATE";
				btnfrmMerchantDelete.Visible = true;
				MessageBox.Show("Merchant updated successfully");
			}
			else
				MessageBox.Show("Error modifying merchant table: " + ok);
			btnfrmMerchantUpdate.Enabled = true;
		}

		/// <summary>
		/// Asks for confirmation, then deletes by the record number shown in the label. On success
		/// it reloads and clears the form.
		/// </summary>
		private void btnfrmMerchantDelete_Click(object sender, EventArgs e)
		{
			if (curMerchMode.Equals("Settings"))
			{
				DialogResult drm = MessageBox.Show("Are you sure?", "Delete Merchant?", MessageBoxButtons.YesNo);
				if (drm == DialogResult.Yes)
				{
					string ok;
					// The delete button is visible only after a selection or a successful save,
					// both of which fill this label with a number.
					ok = dbx.deleteMerchant(Convert.ToInt32(lblfrmMerchantRecNo.Text));
					if (ok.Equals("OK"))
					{
						loadMerchants();
						clearMerchantSettings();
						btnfrmMerchantDelete.Visible = false;
						MessageBox.Show("Merchant deleted successfully");
					}
					else
					{
						MessageBox.Show("Error deleting from merchant table: " + ok);
					}
				}
			}
		}

		/// <summary>
		/// Fires on both show and hide. Only showing switches to Settings mode, renames the three
		/// shared columns and reloads merchants.
		/// </summary>
		private void grpMerchSet_VisibleChanged(object sender, EventArgs e)
		{
			if (grpMerchSet.Visible)
			{
				curMerchMode = "Settings";
				lvfrmMerchant.Columns[0].Text = "Rec No";
				lvfrmMerchant.Columns[1].Text = "Paymentech PNS";
				lvfrmMerchant.Columns[2].Text = "Description";
				loadMerchants();
				lblfrmMerchantRecNo.Text = "";
				// Reloading clears the list, so this check normally finds no selection and the
				// form returns to ADD mode.
				if (lvfrmMerchant.SelectedItems.Count < 1)
					clearMerchantSettings();
				else
					btnfrmMerchantUpdate.Text = "UPDATE";
			}
		}

		private void btnfrmMerchantExport_Click(object sender, EventArgs e)
		{
			// No record number means no stored merchant is selected.
			if (lblfrmMerchantRecNo.Text.Trim().Length == 0)
			{
				MessageBox.Show("Please select a merchant to export.");
				return;
			}

			// The save dialog's FileOk handler does the actual export. Showing the dialog only
			// starts that step.
			curImportMode = "MERCHANT";
			dlgSaveFile.Filter = "xml File (*.xml)|*.xml";
			dlgSaveFile.ShowDialog();
		}

		/// <summary>
		/// Import runs in dlgOpenFile_FileOk after the user picks an XML file.
		/// </summary>
		private void btnfrmMerchantImport_Click(object sender, EventArgs e)
		{
			curImportMode = "MERCHANT";
			dlgOpenFile.Filter = "xml File (*.xml)|*.xml";
			dlgOpenFile.ShowDialog();
		}

		/// <summary>
		/// Switches to Locations mode and fills the merchant drop-down with descriptions. Selecting
		/// the first entry fires its SelectedIndexChanged handler, which also loads locations
		/// before the explicit reload below.
		/// </summary>
		private void grpMerchLoc_VisibleChanged(object sender, EventArgs e)
		{
			if (grpMerchLoc.Visible)
			{
				curMerchMode = "Locations";
				// This local array hides the merchs field, which stays as loadMerchants left it.
				MerchInfo[] merchs = dbx.listMerchants();
				txtfrmMerchLocSelectMerchant.Items.Clear();
				for (int i = 0; i < merchs.Length; i++)
					txtfrmMerchLocSelectMerchant.Items.Add(merchs[i].MERCH_DESCR);
				if (txtfrmMerchLocSelectMerchant.Items.Count > 0)
					txtfrmMerchLocSelectMerchant.SelectedIndex = 0;
				lvfrmMerchant.Columns[0].Text = "Loc ID";
				lvfrmMerchant.Columns[1].Text = "Location";
				lvfrmMerchant.Columns[2].Text = "Address";
				// With no merchants the drop-down is empty, so locations are requested for empty
				// text.
				loadMerchLocations();
				lblMerchLocID.Text = "";
				if (lvfrmMerchant.SelectedItems.Count < 1)
					clearMerchLocSettings();
				else
					btnfrmMerchLocUpdate.Text = "UPDATE";
			}
		}

		/// <summary>
		/// Saves the location fields for the merchant named in the drop-down. A non-numeric ID
		/// label, such as the empty label after clearMerchLocSettings, sends LOCATION_ID 0.
		/// </summary>
		private void btnfrmMerchLocUpdate_Click(object sender, EventArgs e)
		{
			MerchLocation loc = new MerchLocation();
			if (curMerchMode.Equals("Locations"))
			{
				if (ut.isNumeric(lblMerchLocID.Text))
					loc.LOCATION_ID = Convert.ToInt32(lblMerchLocID.Text);
				else
					loc.LOCATION_ID = 0;
				loc.LOCATION = txtfrmMerchLocLocation.Text.Trim();
				// getMerchantRec turns the selected description back into the merchant record
				// number the location is stored under.
				loc.MERCH_RECNO = dbx.getMerchantRec(txtfrmMerchLocSelectMerchant.Text.Trim());
				loc.ADDRESS = txtfrmMerchLocAddress.Text.Trim();
				loc.CITY = txtfrmMerchLocCity.Text.Trim();
				loc.STATE = txtfrmMerchLocState.Text.Trim();
				loc.ZIP = txtfrmMerchLocZip.Text.Trim();
				loc.PHONE = txtfrmMerchLocPhone.Text.Trim();
				loc.EMAIL = txtfrmMerchLocEmail.Text.Trim();
				bool ok;
				ok = dbx.addMerchLocation(loc);
				if (!ok)
				{
					MessageBox.Show("Database Error: Unable to update merchant location.");
				}
				else
				{
					loadMerchLocations();
					MessageBox.Show("Merchant Location updated successfully");
				}
			}
		}

		/// <summary>
		/// Deletes the location of the first selected list row, not the ID in lblMerchLocID. If
		/// nothing is selected, the confirmation is shown and nothing else happens.
		/// </summary>
		private void btnfrmMerchLocDelete_Click(object sender, EventArgs e)
		{
			if (curMerchMode.Equals("Locations"))
			{
				DialogResult drm = MessageBox.Show("Are you sure?", "Delete Location?", MessageBoxButtons.YesNo);
				if (drm == DialogResult.Yes)
				{
					if (lvfrmMerchant.SelectedItems.Count > 0)
					{
						bool ok;
						ok = dbx.deleteMerchLocation(Convert.ToInt32(lvfrmMerchant.SelectedItems[0].SubItems[0].Text));
						if (!ok)
						{
							MessageBox.Show("Database Error: Unable to delete merchant location.");
						}
						else
						{
							loadMerchLocations();
							clearMerchLocSettings();
							MessageBox.Show("Merchant Location deleted");
						}
					}
				}
			}
		}

		/// <summary>
		/// Changing the merchant reloads its locations and empties the edit fields, so a location
		/// is never edited under the wrong merchant.
		/// </summary>
		private void txtfrmMerchLocSelectMerchant_SelectedIndexChanged(object sender, EventArgs e)
		{
			loadMerchLocations();
			clearMerchLocSettings();
		}

		/// <summary>
		/// Runs only when the user confirms a file name. It exports the merchant whose record
		/// number the label shows, in the mode stored in curImportMode.
		/// </summary>
		private void dlgSaveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string fn = dlgSaveFile.FileName;
			ImportExport ie = new ImportExport(dbx);
			// Export uses the record number that the selection or a successful update shows.
			int recno = Convert.ToInt32(lblfrmMerchantRecNo.Text);
			// exportFile returns true on success, and the message reports the chosen path.
			if (ie.exportFile(fn, curImportMode, recno))
				MessageBox.Show("Data has been exported to " + fn);
			else
				MessageBox.Show("Data failed to export properly.");
			ie = null;
		}

		/// <summary>
		/// Imports the chosen file in the stored mode. The list is not reloaded here, so imported
		/// merchants appear only after the next reload.
		/// </summary>
		private void dlgOpenFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string fn = dlgOpenFile.FileName;
			ImportExport ie = new ImportExport(dbx);
			if (ie.importFile(fn, curImportMode))
				MessageBox.Show("Data is updated.");
			else
				MessageBox.Show("Data failed to update properly.");
			ie = null;
		}

		/// <summary>
		/// The prompt appears only when the user unchecks the box while it has focus. Changes made
		/// in code skip it and take the else branch, which shows the fields even when the box was
		/// set false.
		/// </summary>
		private void chkACH_CheckedChanged(object sender, EventArgs e)
		{
			if (!chkACH.Checked && chkACH.Focused)
			{
				DialogResult drm = MessageBox.Show("This will remove ACH settings.\n\nAre you sure?", "ACH Settings", MessageBoxButtons.YesNo);
				// Answering No sets Checked back to true, which fires this handler again and takes
				// the else branch.
				if (drm.Equals(DialogResult.Yes))
				{
					txtfrmMerchantACHUsername.Text = "";
					txtfrmMerchantACHPassword.Text = "";
					txtfrmMerchantACHUsername.Visible = false;
					txtfrmMerchantACHPassword.Visible = false;
					lblfrmMerchantACHUsername.Visible = false;
					lblfrmMerchantACHPassword.Visible = false;
				}
				else
					chkACH.Checked = true;
			}
			else
			{
				txtfrmMerchantACHUsername.Visible = true;
				txtfrmMerchantACHPassword.Visible = true;
				lblfrmMerchantACHUsername.Visible = true;
				lblfrmMerchantACHPassword.Visible = true;
			}
		}

		/// <summary>
		/// Same rules as chkACH_CheckedChanged, applied to the gift credential fields and their
		/// labels.
		/// </summary>
		private void chkGift_CheckedChanged(object sender, EventArgs e)
		{
			if (!chkGift.Checked && chkGift.Focused)
			{
				DialogResult drm = MessageBox.Show("This will remove Gift/Loyalty settings.\n\nAre you sure?", "Gift/Loyalty Settings", MessageBoxButtons.YesNo);
				if (drm.Equals(DialogResult.Yes))
				{
					txtfrmMerchantGiftUsername.Text = "";
					txtfrmMerchantGiftPassword.Text = "";
					txtfrmMerchantGiftUsername.Visible = false;
					txtfrmMerchantGiftPassword.Visible = false;
					lblfrmMerchantGiftUsername.Visible = false;
					lblfrmMerchantGiftPassword.Visible = false;
				}
				else
					chkGift.Checked = true;
			}
			else
			{
				txtfrmMerchantGiftUsername.Visible = true;
				txtfrmMerchantGiftPassword.Visible = true;
				lblfrmMerchantGiftUsername.Visible = true;
				lblfrmMerchantGiftPassword.Visible = true;
			}
		}
		private void chkACH_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void chkGift_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void btnfrmMerchSettingHelp_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Help is coming soon");
		}
	}
}
