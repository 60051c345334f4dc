/*
 * Declares checks on an expiration date, an amount and a card number, returning int, bool and
 * string.
 */
namespace ValviVex
{
    public interface Ixverify
    {
        int ExpirationDate(string exp);
        bool Amount(string amt);
        string CardNumber(string cn);
    }
}
