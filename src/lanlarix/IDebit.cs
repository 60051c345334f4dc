/*
 * Declares a debit contract with the same six init overloads as IAuthorize (but no init_sa). set
 * takes a GenDebitReqCode, send takes both batchno and seqno, and dispose ends it.
 */
using ValviVex.dbscheme;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for EPS/TIPNet VISA debit transaction
    /// </summary>
    public interface IDebit
    {
        void init();
        void init(Schema s);
        void init(string cnn, string dbtype, int merchrec);
        void init(string cnn);
        void init(dbAccess db);
        void init(string cnn, int merchrec);
        string set(GenDebitReqCode auth);
        string send(int batchno, int seqno);
        void dispose();
    }
}
