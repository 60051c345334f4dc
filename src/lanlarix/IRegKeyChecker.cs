 
namespace ValviVex.lanlarix
{
    /// <summary>
    /// Interface to check License
    /// </summary>
    public interface IRegKeyChecker
    {
        void checkLicense();

    }
}
