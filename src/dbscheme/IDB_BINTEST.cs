/*
 * Declares read/write string properties: TABLE plus seven others, BINLO and BINHI among them. LEN
 * is also typed as string.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_BINTEST
    {
        string TABLE { get; set; }
        string RECNO { get; set; }
        string BINLO { get; set; }
        string BINHI { get; set; }
        string CARDTYPE { get; set; }
        string LEN { get; set; }
        string CATEGORY { get; set; }
        string ENABLED { get; set; }
    }
}
