/*
 * Describes a client that sends ACH items and deletes checks, carrying a Transaction in TRN and a
 * current merchant record.
 */
namespace ValviVex.lanlarix
{
	public interface ITeledraft
	{
		Transaction   TRN { get; set; }
		int             curMerchRec { get; set; }		
		void            init();
		void            init(int merchrec);
		void            init(dbAccess dbx);
		void            init(dbAccess dbx, int merchrec);
		string          send(ACH ach);
		string          deleteCheck(int recno);
		/// <summary>
		/// getTransaction returns a TELEDRAFT_PROD.GetTransactionResponse, looked up either by
		/// record number or by a merchant record and a transaction ID.
		/// </summary>
		ValviVex.TELEDRAFT_PROD.GetTransactionResponse getTransaction(int recno);
		ValviVex.TELEDRAFT_PROD.GetTransactionResponse getTransaction(int merchrec, string TransactionID);
		/// <summary>
		/// getTransactions returns a string array, keyed either by an int record number or by a
		/// string merchant transaction ID.
		/// </summary>
		string [] getTransactions(int recno);
		string [] getTransactions(string merchtranid);
		int getTransactionRecNo();
		string   getTransactionID();
	}
}
