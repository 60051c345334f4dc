/*
 * Declares nine read/write string properties: TABLE, NAME, PORT, BAUDRATE and NEWLINE, plus
 * INITIALIZE, DIAL, HANGUP and RESET.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_MODEM_SETTINGS
    {
        string TABLE { get; set; }
        string NAME { get; set; }
        string PORT { get; set; }
        string BAUDRATE { get; set; }
        string NEWLINE { get; set; }
        string INITIALIZE { get; set; }
        string DIAL { get; set; }
        string HANGUP { get; set; }
        string RESET { get; set; }
    }
}
