/*
 * Declares a settlement contract. The init overloads take nothing, a Schema, or a Schema with
 * connection string, db type and merchant number, and init_sa takes the same parameters. send is
 * called bare or with auth, response and amount strings. Amount (a double) and Count are
 * read-only.
 */
using ValviVex.dbscheme;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface for Settlement Transation
    /// </summary>
    public interface ISettle
    {
        string Mode { get; set; }
        string History { get; set; }
        bool TIPS { get; set; }
        int Item { get; set; }
        int Batch { get; set; }
        double Amount { get;}
        int Count { get; }

        void init();
        void init(Schema schema);
        void init(Schema schema, string cnn, string dbtype, int merchrec);
        void init_sa(Schema schema, string cnn, string dbtype, int merchrec);
        string send();
        string send(string auth, string resp, string amt);
        string closeout();
        string CloseOutBatch();
    }
}
