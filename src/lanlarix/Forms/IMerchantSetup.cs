/*
 * Describes a merchant setup form whose init overloads take nothing, a merchant record, a cnn
 * string or a dbAccess.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface IMerchantSetup
	{
		string cnn { get; set; }

		void init();
		void init(int merchrec);
		void init(string cnn);
		void init(dbAccess db);
		void init_SYS();
		void InitializeForm();
	}
}
