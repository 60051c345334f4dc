/*
 * fm_Plugin exposes payment operations to COM clients, and each operation takes one pipe-delimited
 * string. Each method splits the string and converts the amount and receipt fields, using
 * FormUtilities.isNumeric to supply defaults. It then creates a Process, gives it the shared
 * dbAccess through init, and forwards selected fields to the matching Process method. The Process
 * status string is returned unchanged. Field layouts differ by method: Sale, AuthOnly and
 * ForcedAuth read up to index 12, Refund up to 11, ACH_Send up to 16 and Settle up to 1.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ValviVex.dbscheme;
using ValviVex.lanlarix;
using ValviVex.lanlarix.Forms;

namespace ValviVex.Plugins.FileMaker
{
	/// <summary>
	/// AutoDual makes COM generate a dual interface, so clients can call these methods late-bound
	/// through IDispatch or early-bound.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class fm_Plugin
	{
		dbAccess m_db;
		private FormUtilities ut;
		private string m_cnn;

		public fm_Plugin()
		{
			ut = new FormUtilities();
			m_db = new dbAccess();
		}

		/// <summary>
		/// A null value becomes "tipnet.dsn" and anything else is trimmed. The getter returns null
		/// until the setter has run, because m_cnn has no initializer.
		/// </summary>
		public string cnn 
		{
			get {
				return m_cnn;
			}
			set {
				if(value == null)
					m_cnn = "tipnet.dsn";
				else
					m_cnn = value.Trim();
			}
		}

		public string Sale(string parms)
		{
			string retStatus = "NO DICE";
			float fAmount;
			int iNoReceipt;
			// Split replaces this pre-sized array, so its real length depends on how many pipes
			// the caller sent. A string with fewer than 13 fields throws IndexOutOfRangeException
			// at the first missing index.
			string[] parm = new string[13];

			parm = parms.Split( '|' );

			Process prc = new Process();
			prc.init(m_db);

			// For example, "12.50" becomes 12.5f and a non-numeric amount becomes 0. The merchant
			// field at index 12 is converted without a check, so a non-numeric merchant throws
			// FormatException.
			if(ut.isNumeric(parm[10]))
				fAmount = Convert.ToSingle(parm[10]);
			else
				fAmount = 0;

			if(ut.isNumeric(parm[11]))
				iNoReceipt = Convert.ToInt32(parm[11]);
			else
				iNoReceipt = 1;

			// Fields 5 (transactionType), 7 (password), 8 (additionalAVSCodes), 9 (voiceAuth) and
			// 11 (noReceipt) have no parameter in Process.Sale.
			retStatus = prc.Sale(parm[0],				// cardholderName
								"",
								parm[3],				// cc
								parm[4],				// expDate
								"",
								parm[1],				// street
								"",
								"",
								parm[2],				// zip
								"",
								fAmount,				// amount
								Convert.ToInt32(parm[12]),	// merchent
								parm[6]);				// userID

			// Clean up
			prc = null;

			return retStatus;
		}

		/// <summary>
		/// AuthOnly uses the same 13-field layout and the same argument order as Sale, but forwards
		/// to Process.AuthOnly.
		/// </summary>
		public string AuthOnly(string parms)
		{
			string retStatus = "";

			Process prc = new Process();
			prc.init(m_db);

			float fAmount;
			int iNoReceipt;
			string[] parm = new string[13];

			parm = parms.Split( '|' );

			if(ut.isNumeric(parm[10]))
				fAmount = Convert.ToSingle(parm[10]);
			else
				fAmount = 0;

			if(ut.isNumeric(parm[11]))
				iNoReceipt = Convert.ToInt32(parm[11]);
			else
				iNoReceipt = 1;

			// Arguments are name (0), card number (3), expiry (4), street (1), zip (2), amount,
			// merchant (12) and user ID (6), with empty strings for the unused positions.
			retStatus = prc.AuthOnly(parm[0],
									"",
									parm[3],
									parm[4],
									"",
									parm[1],
									"",
									"",
									parm[2],
									"",
									fAmount,
									Convert.ToInt32(parm[12]),
									parm[6]);

			// Clean up
			prc = null;

			return retStatus;

		}

		/// <summary>
		/// Refund takes only 12 fields, the Sale layout without voiceAuth: the amount is at index 9,
		/// the receipt flag at 10 and the merchant at 11.
		/// </summary>
		public string Refund(string parms)
		{
			string retStatus = "";

			Process prc = new Process();
			prc.init(m_db);

			float fAmount;
			int iNoReceipt;
			string[] parm = new string[12];

			parm = parms.Split( '|' );

			if(ut.isNumeric(parm[9]))
				fAmount = Convert.ToSingle(parm[9]);
			else
				fAmount = 0;

			if(ut.isNumeric(parm[10]))
				iNoReceipt = Convert.ToInt32(parm[10]);
			else
				iNoReceipt = 1;

			// Unlike Sale, there is no empty string between the expiry date and the street here,
			// because the Process.Refund call takes one fewer argument in that position.
			retStatus = prc.Refund(parm[0],
									"",
									parm[3],
									parm[4],
									parm[1],
									"",
									"",
									parm[2],
									"",
									fAmount,
									Convert.ToInt32(parm[11]),
									parm[6]);

			// Clean up
			prc = null;

			return retStatus;


		}

		/// <summary>
		/// Uses the 13-field Sale layout; the voiceAuth field is the approval code.
		/// </summary>
		public string ForcedAuth(string parms)
		{
			string retStatus = "";

			Process prc = new Process();
			prc.init(m_db);

			float fAmount;
			int iNoReceipt;
			string[] parm = new string[13];

			parm = parms.Split( '|' );

			if(ut.isNumeric(parm[10]))
				fAmount = Convert.ToSingle(parm[10]);
			else
				fAmount = 0;

			if(ut.isNumeric(parm[11]))
				iNoReceipt = Convert.ToInt32(parm[11]);
			else
				iNoReceipt = 1;

			// The voiceAuth value from index 9 goes in just before the amount; the other fields
			// are positioned as in Sale.
			retStatus = prc.ForcedAuth(	parm[0],
					"",
					parm[3],
					parm[4],
					"",
					parm[1],
					"",
					"",
					parm[2],
					"",
					parm[9],						// voiceAuth
					fAmount,						// Amount
					Convert.ToInt32(parm[12]),		// merchent
					parm[6]);

			// Clean up
			prc = null;

			return retStatus;

		}

		/// <summary>
		/// Expects 17 fields with the amount at index 14, receipt flag at 15 and merchant at 16.
		/// </summary>
		public string ACH_Send(string parms)
		{
			// ACH_Send passes fields 0 to 13 through unchanged and in order, and always sends an
			// empty user ID.
			string retStatus = "";

			Process prc = new Process();
			prc.init(m_db);

			float fAmount;
			int iNoReceipt;
			string[] parm = new string[17];

			parm = parms.Split( '|' );

			if(ut.isNumeric(parm[14]))
				fAmount = Convert.ToSingle(parm[14]);
			else
				fAmount = 0;

			if(ut.isNumeric(parm[15]))
				iNoReceipt = Convert.ToInt32(parm[15]);
			else
				iNoReceipt = 1;

			retStatus = prc.ACH_Send(	parm[0],
										parm[1],
										parm[2],
										parm[3],
										parm[4],
										parm[5],
										parm[6],
										parm[7],
										parm[8],
										parm[9],
										parm[10],
										parm[11],
										parm[12],
										parm[13],
										fAmount,
										Convert.ToInt32(parm[16]),
										"");

			// Clean up
			prc = null;

			return retStatus;

		}

		/// <summary>
		/// Settle reads two fields: the receipt flag at index 0 and the merchant at index 1. For
		/// example, "1|42" calls Process.Settle(42, "").
		/// </summary>
		public string Settle(string parms)
		{
			string ret = "";

			Process prc = new Process();
			prc.init(m_db);

			int iNoReceipt;
			string[] parm = new string[2];

			parm = parms.Split( '|' );

			if(ut.isNumeric(parm[0]))
				iNoReceipt = Convert.ToInt32(parm[0]);
			else
				iNoReceipt = 1;

			ret = prc.Settle(Convert.ToInt32(parm[1]), "");

			prc = null;

			return ret;
		}
	}
}
