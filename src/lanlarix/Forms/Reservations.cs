/*
 * Lists transactions of one status (default "RES") between two dates, optionally filtered by
 * customer name or card number, and lets the user act on a selected row through a context menu.
 * Search and Report read the same criteria and adjust the dates the same way before calling
 * GardaTro. Search fills the list view, and its last column holds each row's record number. The
 * menu handlers parse that number back to load or void the record through dbx. Add Charges and
 * Check Out use chgform without a null check, so it must be assigned before either is clicked.
 */
using System;
using ValviVex.evnerix.util;
using System.Data;

namespace ValviVex.lanlarix.Forms {
	public partial class Reservations : System.Windows.Forms.Form {
		/// <summary>
		/// The designer leaves the panel hidden, and Search returns early while it is hidden, so it
		/// is made visible here; dbx is created before any handler can use it.
		/// </summary>
		public Reservations() {
			InitializeComponent();
			frmTransaction.Visible = true;
			dbx = new dbAccess();
			loadTxnSearchBy();
			// A first search with the default status "RES" and today's dates runs when the window is
			// shown (its panel counts as visible only then), so the list is filled on open.
			Shown += new EventHandler(btnfrmTransactionsSearch_Click);
		}

		#region "Form Level Variables"
		public int curMerchRec = 1;
		public int curMerchantLocID = 1;
		/// <summary>
		/// When false, Search and Report return without querying anything.
		/// </summary>
		public bool curMerchGood = true;
		/// <summary>
		/// Passed as the status filter to every search and put in front of the report title, e.g.
		/// "RES Transactions Report".
		/// </summary>
		public string curTransStatus = "RES";
		public Lodging chgform = null;
		private dbAccess dbx = null;

		#endregion

		/// <summary>
		/// Search and Report pass the chosen item's text, trimmed, as the search field; with
		/// nothing chosen that text is empty.
		/// </summary>
		private void loadTxnSearchBy() {
			txtfrmTransactionsSearchBy.Items.Clear();
			txtfrmTransactionsSearchBy.Items.Add("Customer Name");
			txtfrmTransactionsSearchBy.Items.Add("Card Number");
		}

		private void btnfrmTransactionsSearch_Click(System.Object sender, System.EventArgs e) {
			if (!frmTransaction.Visible)
				return;
			if (!curMerchGood)
				return;
			string searchby = txtfrmTransactionsSearchBy.Text.Trim();
			string searchvalue = txtfrmTransactionsSearchValue.Text.Trim();
			DateTime fromdate;
			if (IsDate(txtfrmTransactionsFromDate.Text)) {
				fromdate = Convert.ToDateTime(txtfrmTransactionsFromDate.Text);
				// While the Search button is hidden, the From Date is moved back one calendar
				// month before querying.
				if (!btnfrmTransactionsSearch.Visible)
					fromdate = fromdate.AddMonths(-1);
			} else {
				fromdate = DateTime.Today;
			}
			DateTime todate;
			if (IsDate(txtfrmTransactionsToDate.Text)) {
				todate = Convert.ToDateTime(txtfrmTransactionsToDate.Text);
			} else {
				todate = DateTime.Today;
			}
			// searchTransactions fills this array by reference and returns how many entries are
			// valid; only that many are read below.
			Transaction[] txn = new Transaction[20];
			GardaTro epay = new GardaTro(curMerchRec);
			String[] outx = new string[8];
			int numtxn = epay.searchTransactions(searchby, searchvalue, curTransStatus, fromdate, todate, ref txn);
			lvfrmTransactions.Visible = true;
			// Cleared first so a search with no matches leaves an empty list rather than old rows.
			lvfrmTransactions.Items.Clear();
			if (numtxn > 0) {
				for (int j = 0; j < numtxn; j++) {
					outx[0] = txn[j].TXN_DATE;
					outx[1] = txn[j].CUST_FIRST_NAME;
					outx[2] = txn[j].CUST_LAST_NAME;
					outx[3] = MsgUtil.cardLast4(txn[j].ACCT_NO);
					outx[4] = txn[j].CARD_TYPE;
					// The stored amount is in hundredths: 12345 becomes 123.45, shown with two
					// decimals; zero skips the division and shows 0.00.
					double amt = Convert.ToSingle(txn[j].SETTLE_DETAILS.AMOUNT);
					if (amt != 0)
						amt = amt / 100;
					outx[5] = amt.ToString("f2");
					outx[6] = txn[j].STATUS;
					// The context-menu handlers convert this column back to an int to find the
					// record.
					outx[7] = txn[j].RECNO.ToString();
					lvfrmTransactions.Items.Add(new System.Windows.Forms.ListViewItem(outx));
				}
				// Rows with even indexes (0, 2, 4…) are shaded and odd rows are transparent,
				// giving banded rows.
				System.Drawing.Color colorx = System.Drawing.Color.LightGoldenrodYellow;
				int x;
				foreach (System.Windows.Forms.ListViewItem item in lvfrmTransactions.Items) {
					x = item.Index % 2;
					if (x == 0)
						item.BackColor = colorx;
					else
						item.BackColor = System.Drawing.Color.Transparent;
				}
			}
		}
		private void txtfrmTransactionsSearchBy_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
			txtfrmTransactionsSearchValue.Text = "";
		}
		private void btnfrmTransactionsReport_Click(System.Object sender, System.EventArgs e) {
			if (!curMerchGood)
				return;
			string searchby = txtfrmTransactionsSearchBy.Text.Trim();
			string searchvalue = txtfrmTransactionsSearchValue.Text.Trim();
			DateTime fromdate;
			if (IsDate(txtfrmTransactionsFromDate.Text)) {
				fromdate = Convert.ToDateTime(txtfrmTransactionsFromDate.Text);
				if (!btnfrmTransactionsSearch.Visible)
					fromdate = fromdate.AddMonths(-1);
			} else {
				fromdate = DateTime.Today;
			}
			DateTime todate;
			if (IsDate(txtfrmTransactionsToDate.Text)) {
				todate = Convert.ToDateTime(txtfrmTransactionsToDate.Text);
			} else {
				todate = DateTime.Today;
			}
			GardaTro epay = new GardaTro(curMerchRec);
			System.Data.DataSet dsx = epay.searchTransactions(searchby, searchvalue, curTransStatus, fromdate, todate);
			// These names are set on the DataSet and its first table before it is handed to
			// ListReport.
			dsx.Namespace = "DataSet1";
			dsx.Tables[0].TableName = "SETTLEMENT_DETAILS";
			dsx.DataSetName = "DataSet1";
			ValviVex.lanlarix.Receipt rpt = new ValviVex.lanlarix.Receipt(dbx, curMerchantLocID);
			rpt.ListReport(dsx, curTransStatus + " Transactions Report", "T");
			rpt = null;
		}
		/// <summary>
		/// Returns true only when Convert.ToDateTime parses the text; any SystemException it throws
		/// gives false.
		/// </summary>
		private bool IsDate(string str) {
			bool ok = false;
			try {
				DateTime dt = Convert.ToDateTime(str);
				ok = true;
			} catch (System.SystemException sex) {
				ok = false;
			}
			return ok;
		}

		/// <summary>
		/// The three button settings run even with nothing selected; the fields are filled only for
		/// a selected row. Card number, arrival, departure and folio are taken from AUTH_MSG with
		/// codes "30", "230", "231" and "18".
		/// </summary>
		private void addChargesToolStripMenuItem_Click(object sender, EventArgs e) {
			ValviVex.Transaction curTransaction = new ValviVex.Transaction();
			chgform.btnfrmChargeAddCharge.Visible = true;
			chgform.btnfrmChargeCheckOut.Visible = false;
			chgform.btnfrmChargeCheckIn.Visible = false;
			int nsel = lvfrmTransactions.SelectedIndices.Count;
			if (nsel > 0) {
				int RECNO = Convert.ToInt32(lvfrmTransactions.Items[lvfrmTransactions.SelectedIndices[0]].SubItems[7].Text);
				curTransaction = dbx.getTransaction(RECNO);
				chgform.curTransaction = curTransaction;

				chgform.setField("Card Number", MsgUtil.getCode(curTransaction.SETTLE_DETAILS.AUTH_MSG, "30"));

				chgform.setField("First Name", curTransaction.ACCT_FIRST_NAME);
				chgform.setField("Last Name", curTransaction.ACCT_LAST_NAME);
				chgform.setField("Card Type", curTransaction.CARD_TYPE);
				chgform.setField("Expiration Date", curTransaction.EXP_DATE);
				chgform.setField("Street Address", curTransaction.ADDRESS);
				chgform.setField("Zip Code", curTransaction.ZIP);

				chgform.setField("Arrival Date", MsgUtil.getCode(curTransaction.SETTLE_DETAILS.AUTH_MSG, "230"));
				chgform.setField("Departure Date", MsgUtil.getCode(curTransaction.SETTLE_DETAILS.AUTH_MSG, "231"));

				chgform.setField("Folio", MsgUtil.getCode(curTransaction.SETTLE_DETAILS.AUTH_MSG, "18"));
			}
		}

		/// <summary>
		/// Only switches chgform to show its Check Out button; no record is loaded here.
		/// </summary>
		private void checkOutToolStripMenuItem_Click(object sender, EventArgs e) {
			chgform.btnfrmChargeAddCharge.Visible = false;
			chgform.btnfrmChargeCheckOut.Visible = true;
			chgform.btnfrmChargeCheckIn.Visible = false;
		}

		/// <summary>
		/// MultiSelect is off, so at most one row is voided; the list is not refreshed afterwards.
		/// </summary>
		private void voidToolStripMenuItem1_Click(object sender, EventArgs e) {
			int nsel = lvfrmTransactions.SelectedIndices.Count;
			if (nsel > 0) {
				int RECNO;
				for (int i = 0; i < nsel; i++) {
					RECNO = Convert.ToInt32(lvfrmTransactions.Items[lvfrmTransactions.SelectedIndices[i]].SubItems[7].Text);
					dbx.voidTransaction(RECNO);
				}
			}
		}

		private void creditToolStripMenuItem_Click(object sender, EventArgs e) {

		}

		private void adjustToolStripMenuItem_Click(object sender, EventArgs e) {

		}
	}
}
