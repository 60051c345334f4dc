/*
 * Declares nine read/write string properties, including RECNO, BATCH_NO and settlement response,
 * date, status and amount.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_SETTLEMENT_HISTORY
    {
        string TABLE{get;set;}
        string RECNO{get;set;}
        string BATCH_NO{get;set;}
        string SETTLEMENT_RESP{get;set;}
        string SETTLEMENT_DATE{get;set;}
        string SETTLEMENT_STATUS{get;set;}
        string SETTLEMENT_AMOUNT{get;set;}
        /// <summary>
        /// This interface names the change date LAST_CHANGED_DATE, while the other interfaces here
        /// use DATE_LAST_CHANGED.
        /// </summary>
        string LAST_CHANGED_DATE{get;set;}
        string LAST_CHANGED_BY { get;set;}
    }
}
