/*
 * Declares a swipe reader fed one char per readCard call. It exposes read-only names, expiry
 * parts, account number and both tracks, a Done flag, and reset.
 */
namespace ValviVex.lanlarix
{
    /// <summary>
    /// Credit Card Swipe Interface
    /// </summary>
    public interface ICardSwipe
    {
        string Lastname { get; }
        string Firstname { get; }
        string ExpirationDate { get; }
        string ExpirationMonth { get; }
        string ExpirationYear { get; }
        string AccountNo { get; }
        string Track1 { get; }
        string Track2 { get; }
        bool Done { get; }

        bool readCard(char ch, object obj);
        void reset();
    }
}
