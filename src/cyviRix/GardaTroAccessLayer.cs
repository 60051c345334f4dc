/*
 * Declares, in the cyviRix namespace, a data-access surface for settings, merchants, settlement
 * batches, card checks and transactions. Members are keyed by int record numbers or by string keys
 * such as batch numbers, MIDs and descriptions. The return types are bool success flags, int
 * counts or record numbers, a DataSet, and the ValviVex record types and arrays.
 */
using System.Data;
using System.Data.SqlClient;

namespace ValviVex.cyviRix
{
	/// <summary>
	/// Data access contract for settings, merchants, settlements and transactions; it declares the
	/// same members as IGardaTroDAL, so a change to one should be mirrored in the other.
	/// </summary>
	public interface GardaTroAccessLayer
	{
		string   getSettingValue(string param);
		bool     setSettingValue(string param, string val);
		string   getSettingDescription(string param);
		string   getAuthMsg(int recno);
		DataSet  getSettingsList(string opt);
		ValviVex.MerchantSettings   getMerchantSettings(int merchrecno);
		ValviVex.MerchSettings      getMerchSettings(int merchrecno);
		bool     addMerchant(ValviVex.MerchantSettings ms);
		bool     deleteMerchant(int merchrec);
		int   getMerchantRecByMID(string mid);
		int   getMerchantRecByDescr(string descr);
		ValviVex.MerchInfo [] listMerchants();
		int   getSettlementCountByBatch(string batchno);
		int   getSettlementCountByStatus(string status);
		ValviVex.SettleDetails [] getSettlements(string batchno);
		ValviVex.SettleInfo [] getSettlementInfo(string batchno);
		string   validateCard(string cardno);
		/// <summary>
		/// The out parameter must be assigned by every implementation before it returns, so callers
		/// always get a level2 value along with the string result.
		/// </summary>
		string   validateCard(string cardno, out bool level2);
		bool     addSettlementHistory(ValviVex.SettleHistory sth, string user);
		/// <summary>
		/// getNextBatchNumber returns an int, but the batch-keyed members take batchno as a string,
		/// so the number has to be turned into a string before it is passed to them.
		/// </summary>
		int      getNextBatchNumber();
		int      getNextSettlementDetailRecNo();
		int      getNextSeqNo();
		ValviVex.ErrorCode   getErrorDetails(string code);
		/// <summary>
		/// trn is passed by ref, so the caller's variable may point to a different Transaction
		/// after the call.
		/// </summary>
		bool     addSettlementDetail(ref ValviVex.Transaction trn, ValviVex.lanlarix.Cypher c, string user);
		bool     deleteSettlements(string batchno);
		bool     policeSettlements(string batchno);
		bool     policeSettlementsByRecNo(int recno);
		bool     resetBatchNo(string batchno, int merchrec);
		bool     resetBatchNoByRecNo(string batchno, int recno);
		bool     restoreBatchNo();
		ValviVex.SettleDetails   getSettlement(int recno);
		int      getSettlements(string batchno, ValviVex.SettleDetails [] details);
		int      getSettlements(int recno, ValviVex.SettleDetails [] details);
		ValviVex.Transaction  getTransaction(int recno);
		bool     deleteTransaction(int recno);
		bool     policeTransactions(string batchno);
		bool     voidTransaction(int recno);
	}
}
