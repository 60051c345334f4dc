/*
 * Declares two string-in, string-out helpers that take card number text.
 */
namespace ValviVex.evnerix.util
{
    public interface IMsgUtil
    {
        string maskCardNum(string sCardNum);
        string cardLast4(string str);
    }
}
