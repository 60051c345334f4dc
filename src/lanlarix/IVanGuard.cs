/*
 * Declares the same init, send, deleteCheck and transaction-ID members as ITeledraft, but without
 * its getTransaction and getTransactions lookups.
 */
namespace ValviVex.lanlarix
{
	public interface IVanGuard
	{
		Transaction   TRN { get; set; }
		int             curMerchRec { get; set; }		
		void            init();
		void            init(int merchrec);
		void            init(dbAccess dbx);
		void            init(dbAccess dbx, int merchrec);
		string          send(ACH ach);
		string          deleteCheck(int recno);
		int getTransactionRecNo();
		string   getTransactionID();
	}
}
