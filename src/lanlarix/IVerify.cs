/*
 * Declares checks for an expiration date, an amount and a card number.
 */
namespace ValviVex.lanlarix
{
	public interface IVerify
	{
		bool           Level2 { get; set; }
		/// <summary>
		/// dbx has only a setter, so callers can assign it but never read it back.
		/// </summary>
		dbAccess dbx { set; }
		int     ExpirationDate(string exp);
		bool    Amount(string amt);
		string  CardNumber(string cn);
	}
}
