/*
 * Declares readable and writable dial-up connection settings: three phone numbers, parity, data
 * and stop bits, two baud rates, a dial attempt count and two timeouts.
 */
namespace ValviVex
{
    public interface IDialUpSettings
    {
        string PHONE_NUMBER_1 { get; set; }
        string PHONE_NUMBER_2 { get; set; }
        string PHONE_NUMBER_3 { get; set; }
        string PARITY { get; set; }
        int DATABITS { get; set; }
        int STOPBITS { get; set; }
        int BAUD_1 { get; set; }
        int BAUD_2 { get; set; }
        int DIAL_ATTEMPTS { get; set; }
        int DATA_TIMEOUT { get; set; }
        int CARRIER_TIMEOUT { get; set; }
    }
}
