/*
 * Declares the members a transaction list form exposes: several init overloads, mode and
 * connection string properties, transaction lookups, counts, an authorized list readable whole or
 * by index, and field setting.
 */
namespace ValviVex.lanlarix.Forms
{
	public interface IListTransactions
	{
		int []		AuthorizedList { get; }
		int 		AuthorizedCount { get; }
		FieldFlags  flg { get; set; }
		string 		Action_Mode { get; set; }
		string 		EP_Mode { get; set; }
		string 		Lookup_Mode { get; set; }
		string 		cnn { get; set; }
		
		void init();
		void init(string cnn);
		void init(dbAccess db, int merchrec, int locid);
		void init_ADKAD(dbAccess db, int merchrec, int locid);
		void init_SYS();
		void InitializeForm();
		int  getTransactionRecNo(int indx);
		Transaction getTransaction(int recno);
		int  getScheduleCount();
		int  getScheduleCount(int merchrec);
		int  getSettlementCount();
		/// <summary>
		/// Because txns is passed by ref, an implementation can replace the caller's array itself,
		/// not only write into its elements.
		/// </summary>
		void getAuthorizedList(ref int [] txns);
		int  getAuthorizedList(int indx);
		void issueCredit(int recno);
		void setField(string fld, string val, bool rdonly);
		

	}
}
