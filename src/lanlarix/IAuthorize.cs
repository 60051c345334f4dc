/*
 * Declares an authorization contract. The init overloads take nothing, a Schema, a dbAccess, or a
 * connection string with an optional db type and merchant number. set takes a GenReqAuthCode or a
 * string, set_ac takes neither, and send takes nothing, a batch number, or a batch number and a
 * Transaction. dispose is a plain method; the interface does not extend IDisposable, so a using
 * block cannot call it.
 */
using ValviVex.dbscheme;


namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for EPS/TIPNet payment transaction
    /// </summary>
    public interface IAuthorize
    {
        string Mode { get; set; }
        Schema schema { get; set; }
        GenReqAuthCode ac { get; set; }
        string AVS_Response { get; }
        string CVV_Response { get; }
        int Transaction_RECNO { get; }
        string Approval_Code { get; }
        string Error_Code { get; }
        string Error_Message { get; }
        string Usr { get; set; }

        void init();
        void init(Schema s);
        void init(string cnn, string dbtype, int merchrec);
        /// <summary>
        /// init_sa has the same parameters as the three-argument init, so the choice between them
        /// is made by name alone.
        /// </summary>
        void init_sa(string cnn, string dbtype, int merchrec);
        void init(string cnn);
        void init(dbAccess db);
        void init(string cnn, int merchrec);
        string set(GenReqAuthCode auth);
        string set(string auth);
        string set_ac();
        string send();
        string send(int batchno);
        string send(int batchno, Transaction m_tr);
        void dispose();
    }
}
