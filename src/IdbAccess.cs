/*
 * Declares the data access layer: settings and merchant records, the current merchant, batch and
 * sequence numbers, settlements, settlement history and transactions, and account, person, consent
 * and schedule records. Each list call returns an int, and each add, delete, update and void call
 * returns a string.
 */
using ValviVex.ACHNOW;
using Microsoft.VisualBasic;
namespace ValviVex
{
    public interface IdbAccess
    {
        string setSettingValue(string param, string val);
        /// <summary>
        /// getSettings and getDialupSettings return void and fill the Settings object passed in, so
        /// the caller must create it first.
        /// </summary>
        void getSettings(Settings st);
        void getDialupSettings(Settings st);
        /// <summary>
        /// One overload fills a caller's MerchSettings and returns a bool; the other returns a
        /// MerchantSettings.
        /// </summary>
        bool getMerchantSettings(int merchrecno, MerchSettings mst);
        MerchantSettings getMerchantSettings(int merchrecno);
        string addMerchant(MerchSettings ms);
        string deleteMerchant(int recno);
        /// <summary>
        /// setCurrentMerchant accepts either a merchant record number or a MID string;
        /// getCurrentMerchant returns an int.
        /// </summary>
        void setCurrentMerchant(int merchrec);
        void setCurrentMerchant(string mid);
        int getCurrentMerchant();
        MerchLocation getMerchantLocation(int locid);
        int getMerchLocID(int merchrec, string merchantloc);
        int getNextSeqNumber(int batchno);
        int getMerchantRec();
        int getNextNo();
        /// <summary>
        /// Without ref, an implementer can fill elements of the caller's array but cannot hand back
        /// a different array, so the caller must size it beforehand.
        /// </summary>
        int listMerchants(MerchInfo[] merchs);
        /// <summary>
        /// With ref, the implementer may replace the array, so the caller's variable can refer to a
        /// different array after the call.
        /// </summary>
        int getSettlements(string batchno, ref SettleDetails[] details);
        SettleInfo getLastSettlement();
        int getSettlements(int recno, ref SettleDetails[] details);
        int listSettlements(SettleInfo[] si);
        int listSettlements(string batchno, ref SettleInfo[] si);
        int listSettlementBatches(string[] batches);
        int listSettlementHistory(SettleHistory[] sh);
        int listSettlementHistory(string batchno, SettleHistory[] sh);
        int listSettlementHistory(System.DateTime dat, SettleHistory[] sh);
        int listSettlementHistory(System.DateTime strtdat, System.DateTime enddat, SettleHistory[] sh);
        int listTransactions(Transaction[] tr);
        int listTransactions(Transaction[] tr, string status);
        string addSettlementDetail(SettleInfo stl);
        string addSettlementDetail(Transaction tr);
        string addSettlementDetail(Transaction tr, string usr);
        string deleteSettlements(string batchno);
        string deleteSettlements(int recno);
        string policeSettlements(string batchno);
        string policeSettlements(int recno, string batchno);
        string voidSettlements(int recno);
        string addSettlementHistory(SettleHistory sth);
        string addSettlementHistory(SettleHistory sth, string usr);
        int getNextBatchNumber();
        string getLastSettlementBatch();
        int getSettlementCount(int batchno);
        int getSettlementCount(string mysql);
        int getACHSettlementCount();
        string getSettingValue(string param);
        bool getAccount(EP_Accounts acct);
        bool getPerson(EP_People ppl);
        bool getConsent(EP_Consent cnst);
        /// <summary>
        /// Both GardaTro calls return void and write into a caller-supplied two-dimensional string
        /// table, the same shape that IEP_GardaTro.EP_Format takes.
        /// </summary>
        void getGardaTroByStatus_s(string stat, string[,] eps);
        void getGardaTro_s(System.DateTime fdate, System.DateTime tdate, string fname, string lname, string cardno, string refid, string type, string stat, bool custnamesok, bool cardnamesok, string[,] eps);
        bool getSchedule(int consentid, int merch, EP_Schedule[] sch);
        string updateAccount(EP_Accounts acct);
        string updatePerson(EP_People ppl);
        string updateConsent(EP_People cnst);
        string updateSchedule(EP_People sch);
        string voidTransaction(int seqno, int batchno, string appcode, bool disp);
        string setODBCConnection(string cnn);
        void getErrorInfo(ErrorCode er);
        void init();
    }
}
