using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace ValviVex.lanlarix
{
	/// <summary>
	/// Checks of the card fields before a charge: the card number against the card-range table,
	/// the expiry date and the amount. Without a database (the parameterless constructor) one with
	/// the default connection is opened when a card number is first checked.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Verify : IVerify
	{
		private dbAccess m_dbx;
		private bool m_Level2;

		public Verify()
		{
			m_dbx = null;
			m_Level2 = false;
		}

		public Verify(dbAccess dbx)
		{
			m_dbx = dbx;
			m_Level2 = false;
		}

		#region Properties
		public dbAccess dbx
		{
			set
			{
				m_dbx = value;
			}
		}

		/// <summary>
		/// True when the last CardNumberL2 matched a range of category "L2" (purchase cards).
		/// </summary>
		public bool Level2
		{
			get
			{
				return m_Level2;
			}
			set
			{
				m_Level2 = value;
			}
		}
		#endregion

		#region Expiration date
		/// <summary>
		/// Checks an expiry given as mmyy; a slash is ignored, so "12/25" and "1225" are the same.
		/// Returns 0 when the card is good through that month, 1 for a month outside 1-12, 2 when
		/// the text is not four digits, and -1 when the month has passed.
		/// </summary>
		public int ExpirationDate(string exp)
		{
			string txt = exp.Replace("/", "").Trim();
			int mm, yy;

			if (txt.Length != 4)
				return 2;
			if (!Int32.TryParse(txt.Substring(0, 2), NumberStyles.None, CultureInfo.InvariantCulture, out mm) ||
				!Int32.TryParse(txt.Substring(2, 2), NumberStyles.None, CultureInfo.InvariantCulture, out yy))
				return 2;
			if (mm < 1 || mm > 12)
				return 1;

			// A card expires after the last day of its month; yy is a year of this century.
			DateTime now = DateTime.Now;
			int year = 2000 + yy;
			if (year < now.Year || (year == now.Year && mm < now.Month))
				return -1;

			return 0;
		}
		#endregion

		#region Amount
		/// <summary>
		/// True for a currency value with at most two decimals in the current culture, such as
		/// "12", "-5.5" or "1,250.00", which the callers then read with Convert.ToSingle.
		/// </summary>
		public bool Amount(string amt)
		{
			decimal d;
			NumberStyles st = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
							  NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint |
							  NumberStyles.AllowThousands;

			if (!Decimal.TryParse(amt, st, CultureInfo.CurrentCulture, out d))
				return false;
			return Decimal.Truncate(d * 100) == d * 100;
		}
		#endregion

		#region Card number
		/// <summary>
		/// Returns the card type of the range the number falls in (dbAccess.validateCard), "XX" when
		/// the number, spaces removed, is shorter than six characters or holds a non-digit, and "NO"
		/// when its check digit is wrong or no range of its length covers it.
		/// </summary>
		public string CardNumber(string cn)
		{
			string num = cn.Replace(" ", "").Trim();
			string chk = checkNumber(num);
			if (chk != null)
				return chk;
			return getDb().validateCard(num);
		}

		/// <summary>
		/// Like CardNumber, but only enabled ranges count, and Level2 tells whether the matched
		/// range is a purchase card (category "L2").
		/// </summary>
		public string CardNumberL2(string cn)
		{
			m_Level2 = false;
			string num = cn.Replace(" ", "").Trim();
			string chk = checkNumber(num);
			if (chk != null)
				return chk;
			bool l2;
			string cardtype = getDb().validateCard(num, out l2);
			m_Level2 = l2;
			return cardtype;
		}

		/// <summary>
		/// CardNumberL2 against the given database, which this instance keeps using.
		/// </summary>
		public string CardNumberL2(string cn, dbAccess db)
		{
			m_dbx = db;
			return CardNumberL2(cn);
		}

		/// <summary>
		/// "XX" for fewer than six characters or a non-digit, "NO" for a wrong Luhn (mod 10) check
		/// digit, null for a number the card-range table has to decide.
		/// </summary>
		private string checkNumber(string num)
		{
			if (num.Length < 6)
				return "XX";
			for (int i = 0; i < num.Length; i++)
			{
				if (num[i] < '0' || num[i] > '9')
					return "XX";
			}

			// Every second digit from the right is doubled (less 9 when over 9); the sum must be a
			// multiple of 10, e.g. 4111111111111111.
			int sum = 0;
			bool dbl = false;
			for (int i = num.Length - 1; i >= 0; i--)
			{
				int d = num[i] - '0';
				if (dbl)
				{
					d *= 2;
					if (d > 9) d -= 9;
				}
				sum += d;
				dbl = !dbl;
			}
			if (sum % 10 != 0)
				return "NO";

			return null;
		}

		private dbAccess getDb()
		{
			if (m_dbx == null)
				m_dbx = new dbAccess();
			return m_dbx;
		}
		#endregion
	}
}
