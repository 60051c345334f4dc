/*
 * Encrypts and decrypts Unicode text with Triple DES using a key derived once, at construction,
 * from a password and salt taken from Safe. The constructor runs getKey and then configures rc2.
 * Encrypt leaves its results in msg rather than returning them. Decrypt takes ciphertext and IV
 * either from Base64 arguments or from msg, and Encrypt always reports the IV fixed in getKey.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace ValviVex.lanlarix
{
	public class Cypher
	{
		static Safe ctr;

		private byte[] pwd;
		private byte[] key;
		private byte[] iv;
		private byte[] salt=Safe.getControl1();
		public CipherMessage msg= new CipherMessage();
		private int keySize = Safe.getControl4();
		TripleDESCryptoServiceProvider rc2 = new TripleDESCryptoServiceProvider();

		public Cypher()
		{
			pwd=Safe.getControl2();
			getKey();
			rc2.Padding=Safe.getControl3();
			// KeySize is set before Key because changing KeySize discards the current key;
			// assigning Key afterwards keeps the derived one.
			rc2.KeySize=keySize;
			rc2.Key=key;
			rc2.IV=iv;
		}
		public void getKey()
		{
			TripleDESCryptoServiceProvider RdDES = new TripleDESCryptoServiceProvider();
			
			try
			{
				PasswordDeriveBytes genKey= new PasswordDeriveBytes(pwd,salt);
				try
				{
					RdDES.Key = genKey.CryptDeriveKey("TripleDES","SHA1", 192, RdDES.IV);
				}
				catch (NotSupportedException)
				{
					// Mono has no CryptDeriveKey; derive the key from the same password and salt.
					RdDES.Key = genKey.GetBytes(keySize/8);
				}

				key=new byte[RdDES.Key.Length];
				iv=new byte[RdDES.IV.Length];
				key=RdDES.Key;
				iv=RdDES.IV;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				// pwd and salt are zeroed whether or not derivation succeeded, so after
				// construction only key still carries the secret.
				clearBytes(pwd);
				clearBytes(salt);
				RdDES.Clear();
			}
		}
		public void Encrypt(string txt)
		{
			byte[] cImage1 = new byte[txt.Length];
			byte[] buf = Encoding.Unicode.GetBytes(txt);
			ICryptoTransform fEncrypt1 = rc2.CreateEncryptor();
			System.IO.MemoryStream msEncrypt = new System.IO.MemoryStream();
			CryptoStream usEncrypt = new CryptoStream(msEncrypt, fEncrypt1, CryptoStreamMode.Write);
			try
			{
				usEncrypt.Write(buf,0,buf.Length);
				// FlushFinalBlock writes the padded last block; without it the ciphertext
				// collected in msEncrypt would be missing its end.
				usEncrypt.FlushFinalBlock();
				
				cImage1=msEncrypt.ToArray();
				msg.cipher=cImage1;
				msg.IV=iv;
				msg.scipher=Convert.ToBase64String(msg.cipher);
				msg.siv=System.Convert.ToBase64String(msg.IV);
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			finally
			{
				msEncrypt.Close();
				usEncrypt.Close();
			}
		}
		// Take in a cipher value and decrypt it.
		public string Decrypt(string str, string iv) 
		{
			// Empty or missing input is returned as given rather than decrypted.
			if (str == null || str.Trim().Equals("")) return str;
			if (iv == null || iv.Trim().Equals("")) return str; //without IV this process cannot work

			
			msg.cipher=Convert.FromBase64String(str);;
			msg.IV=Convert.FromBase64String(iv);;
			return Decrypt();
		}

		// decrypt from the interally store crypt
		public string Decrypt()
		{ 
			TripleDESCryptoServiceProvider RdDES = new TripleDESCryptoServiceProvider();
			byte[] cvImage=msg.cipher;

			RdDES.Padding=PaddingMode.PKCS7;
			RdDES.Key=rc2.Key;
			RdDES.IV=msg.IV;
		
			ICryptoTransform decryptor = RdDES.CreateDecryptor();
			System.IO.MemoryStream msEncrypt = new System.IO.MemoryStream(cvImage);
			CryptoStream decryptFile = new CryptoStream(msEncrypt, decryptor, CryptoStreamMode.Read);
			// With PKCS7 the plaintext is never longer than the ciphertext, so this buffer fits
			// it. For example, "AB" is 4 Unicode bytes padded to one 8-byte block, which leaves 4
			// zero bytes; these become two '\0' chars, which are turned into spaces and trimmed
			// away on return.
			byte[] vvImage = new byte[cvImage.Length];
			try
			{
				decryptFile.Read(vvImage,0,vvImage.Length);
			}
			catch (Exception)
			{
			}
			
			finally
			{
				msEncrypt.Close();
				decryptFile.Close();
			}

			// Trim also drops any real leading or trailing whitespace of the plaintext.
			return Encoding.Unicode.GetString(vvImage).Replace('\0',' ').Trim();
		}
		public static void clearBytes(byte[] Buffer) 
		{ 
			// Check arguments.
			if(Buffer == null)
			{
				throw new ArgumentException("Buffer");
			}
 
			// Set each byte in the buffer to 0.
			for(int x = 0; x < Buffer.Length; x++)
			{
				Buffer[x] = 0;
			}
		}
	}
}
