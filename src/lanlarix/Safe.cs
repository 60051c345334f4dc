using System;
using System.Security.Cryptography;

namespace ValviVex.lanlarix
{
	/// <summary>
	/// Key material for Cypher: the salt and password its TripleDES key is derived from, the
	/// padding and the key size. Each call returns a new array, because Cypher clears the arrays
	/// it is given once the key is derived.
	/// </summary>
	public class Safe
	{
		/// <summary>
		/// Salt for the key derivation.
		/// </summary>
		public static byte[] getControl1()
		{
			return new byte[] { 0x67, 0x0C, 0xFA, 0x19, 0x51, 0xC9, 0xAE, 0x03,
								0x0A, 0xA0, 0x86, 0x0A, 0x24, 0xA6, 0xDE, 0x9B };
		}

		/// <summary>
		/// Password bytes for the key derivation.
		/// </summary>
		public static byte[] getControl2()
		{
			return new byte[] { 0xE2, 0x43, 0xB6, 0x78, 0x99, 0x89, 0x12, 0xFF,
								0xF3, 0xB9, 0x03, 0xEB, 0x2D, 0x82, 0x5C, 0x35,
								0x12, 0xEA, 0x59, 0x31, 0xCC, 0xE2, 0xE6, 0x88 };
		}

		/// <summary>
		/// Padding of the encryptor; Decrypt always uses PKCS7, so Encrypt must as well.
		/// </summary>
		public static PaddingMode getControl3()
		{
			return PaddingMode.PKCS7;
		}

		/// <summary>
		/// TripleDES key size in bits; the key Cypher derives is 192 bits long.
		/// </summary>
		public static int getControl4()
		{
			return 192;
		}
	}
}
