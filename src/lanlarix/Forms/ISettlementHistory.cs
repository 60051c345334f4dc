/*
 * Describes a settlement history form keyed by merchant record, whose init overloads can also take
 * a cnn string or a dbAccess.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface ISettlementHistory
	{
		string   cnn { get; set; }
		int   curMerchantLocID { get; set; }
		int   curMerchRec { get; set; }

		void init();
		void init(int merchrec);
		void init(string cnn, int merchrec);
		void init(dbAccess db, int merchrec);
		void init_SYS();
		void InitializeForm();
	}
}
