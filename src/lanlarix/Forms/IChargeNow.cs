/*
 * Describes a charge form configured through settable properties and init methods, exposing the
 * resulting transaction and its record number.
 */
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix.Forms
{
	public interface IChargeNow
	{
		Transaction transaction { get; }
		FieldFlags flg { get; set; }
		int    CM { get; set; }
		int    PM { get; set; }
		int    EPL { get; set; }
		int    PT { get; set; }
		string cnn { get; set; }
		string User { get; set; }
		int    curMerchantLocID { get; set; }
		int    curMerchRec { get; set; }
		float Process_Amount { get; set; }

		void init();
		void init_ht(string chargemode);
		void init_medical();
		void init_SYS();
		void InitializeForm();
		/// <summary>
		/// Both arguments are marshalled as COM BSTR strings, so COM clients can call setField.
		/// </summary>
		void setField([MarshalAs(UnmanagedType.BStr)] string fld,
					  [MarshalAs(UnmanagedType.BStr)] string val);
		int  getTransactionRecNo();
	}
}
