/*
 * Declares SDK and database version strings, with getDBVersion overloaded to take no argument or a
 * connection string.
 */
namespace ValviVex
{
    public interface IVersions
    {
        string SDKVersion { get; set; }
        string DBVersion { get; set; }
        string getDBVersion();
        string getDBVersion(string conn);
    }
}
