/*
 * Describes a forecast form whose init overloads can take a dbAccess, a merchant record and a
 * location ID, or none of them.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface IForecast
	{
		int   curMerchantLocID { get; set; }
		int   curMerchRec { get; set; }

		void init();
		void init(dbAccess db);
		void init(int merchrec, int merchLocID);
		void init(dbAccess db, int merchrec, int merchLocID);
		void InitializeForm();
	}
}
