/*
 * Declares five read/write string properties: TABLE, PARAMETERS, VALUE, OPTIONS and DESCRIPTION.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_CONNECTION_SETTINGS
    {
        string TABLE { get; set; }
        string PARAMETERS { get; set; }
        string VALUE { get; set; }
        string OPTIONS { get; set; }
        string DESCRIPTION { get; set; }
    }
}
