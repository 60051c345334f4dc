/*
 * Describes a charge form with four init overloads: no arguments, a cnn string, a merchant record
 * and location ID, or all three.
 */
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix.Forms
{
	public interface IEPChargeNow
	{
		Transaction transaction { get; }
		FieldFlags  flg { get; set; }

		void init();
		void init(string cnn);
		void init(int merchrec, int locid);
		void init(string cnn, int merchrec, int locid);
		void init_ht(string chargemode);
		void init_medical();
		void InitializeForm();
		/// <summary>
		/// fld and val are marshalled as COM BSTR strings.
		/// </summary>
		void setField([MarshalAs(UnmanagedType.BStr)] string fld,
					  [MarshalAs(UnmanagedType.BStr)] string val);

	}
}
