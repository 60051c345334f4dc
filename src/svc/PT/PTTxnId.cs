/*
 * Offers a static get() that always returns zero; hidden from COM.
 */
namespace ValviVex.svc.PT
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PTTxnId
	{
		public static int get()
		{
			return 0;
		}
	}
}
