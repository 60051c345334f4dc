/*
 * Describes a setup form initialised with nothing, a cnn string or a dbAccess.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface ISetups
	{
		string cnn { get; set; }

		void init();
		void init(string cnn);
		void init(dbAccess db);
		void init_SYS();
		void InitializeForm();
	}
}
