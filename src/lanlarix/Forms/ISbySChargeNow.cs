/*
 * Describes a charge form with the same four init overloads as IEPChargeNow, adding User, current
 * merchant and location properties, init_SYS and getTransactionRecNo.
 */
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix.Forms
{
	public interface ISbySChargeNow
	{
		Transaction transaction { get; }
		FieldFlags flg { get; set; }
		string User { get; set; }
		int    curMerchantLocID { get; set; }
		int    curMerchRec { get; set; }

		void init();
		void init(string cnn);
		void init(int merchrec, int locid);
		void init(string cnn, int merchrec, int locid);
		void init_ht(string chargemode);
		void init_medical();
		void init_SYS();
		void InitializeForm();
		void setField([MarshalAs(UnmanagedType.BStr)] string fld,
					  [MarshalAs(UnmanagedType.BStr)] string val);
		/// <summary>
		/// This overload adds rdonly, which is marshalled as a COM BOOL and passed along with the
		/// two BSTR strings.
		/// </summary>
		void setField([MarshalAs(UnmanagedType.BStr)] string fld,
					  [MarshalAs(UnmanagedType.BStr)] string val,
					  [MarshalAs(UnmanagedType.Bool)] bool rdonly);
		int  getTransactionRecNo();
	}
}
