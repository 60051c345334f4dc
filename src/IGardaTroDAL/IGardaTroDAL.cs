/*
 * Declares the data-access members for named settings, merchants, settlement batches, card number
 * checks and stored transactions. Most lookups take either an int record number or a string key,
 * such as a batch number, a MID or a description. Results come back as bool flags, int counts or
 * record numbers, a DataSet, or single records and arrays of the ValviVex record types.
 */
using System.Data;

namespace ValviVex.IGardaTroDAL
{
	/// <summary>
	/// Same member list as GardaTroAccessLayer in ValviVex.cyviRix; keep both signatures aligned
	/// when either changes.
	/// </summary>
	public interface IGardaTroDAL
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
		/// This overload also returns a bool through an out parameter, so an implementation must
		/// assign level2 on every return path before it returns the string.
		/// </summary>
		string   validateCard(string cardno, out bool level2);
		bool     addSettlementHistory(ValviVex.SettleHistory sth, string user);
		int      getNextBatchNumber();
		int      getNextSettlementDetailRecNo();
		int      getNextSeqNo();
		ValviVex.ErrorCode   getErrorDetails(string code);
		/// <summary>
		/// trn is passed by ref, so an implementation may replace the caller's Transaction
		/// reference and not only change its fields; c is a lanlarix.Cypher passed in by the
		/// caller.
		/// </summary>
		bool     addSettlementDetail(ref ValviVex.Transaction trn, ValviVex.lanlarix.Cypher c, string user);
		bool     deleteSettlements(string batchno);
		bool     policeSettlements(string batchno);
		bool     policeSettlementsByRecNo(int recno);
		bool     resetBatchNo(string batchno, int merchrec);
		bool     resetBatchNoByRecNo(string batchno, int recno);
		bool     restoreBatchNo();
		ValviVex.SettleDetails   getSettlement(int recno);
		/// <summary>
		/// These two getSettlements overloads take an array created by the caller and return an
		/// int, while the one-argument overload returns a new array.
		/// </summary>
		int      getSettlements(string batchno, ValviVex.SettleDetails [] details);
		int      getSettlements(int recno, ValviVex.SettleDetails [] details);
		ValviVex.Transaction  getTransaction(int recno);
		bool     deleteTransaction(int recno);
		bool     policeTransactions(string batchno);
		bool     voidTransaction(int recno);
	}
}
