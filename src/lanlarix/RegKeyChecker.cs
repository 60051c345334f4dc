using System;
using System.Security.Cryptography;
namespace ValviVex.lanlarix
{
	/// <summary>
	/// RegKeyChecker checks a string against two different hashed forms of the merchant
	/// number; if there is a match then the class returns true, otherwise it returns false.
	/// This class is intended to interface with the registry/license key system to compare
	/// user input against the client's actual license key.
	/// </summary>
	public class RegKeyChecker
	{
		/// <summary>
		/// C'tor
		/// </summary>
		/// <returns>new RegKeyChecker</returns>
		public RegKeyChecker()
		{   // nothing to do, no private variables
		}
		/// <summary>
		/// Takes the merchant number and a license key, computes the key from the merchant
		/// number and then verifies if the key is valid (matches the license key)
		/// </summary>
		/// <params name="merchantNumber">The client's merchant number; must be 12 digits long</params>
		/// <params name="licenseKey">String with the format XXXX-XXXX-XXXX-XXXX where X is an alphanumeric character (A-Z,0-9)</params>
		/// <returns>Bool value with match of computed key to provided license key</returns> 
		public bool checkLicense(string merchantNumber, string licenseKey) 
		{
			// typically when using this method, the client will have already checked the length,
			//   but to be safe we'll do it again
			if (merchantNumber.Length != 12) return false;
			// A non-digit character makes Convert.ToByte throw; any such error is wrapped in
			// RegKeyException.
			try 
			{
				//build the key
				string buildkeyrtn = "";	// return value from buildkeyX
				// The key is accepted if either algorithm reproduces it; the comparison is exact
				// and case-sensitive.
				buildkeyrtn = buildkey1(merchantNumber); //try one algorithm
				// if there is no match then try the second algorithm
				if(!buildkeyrtn.Equals(licenseKey)) 
				{
					buildkeyrtn = buildkey2(merchantNumber);
					// if still no match then return false, no match
					if(!buildkeyrtn.Equals(licenseKey)) 
					{
						return false;  
					} 
						// found a match with second algorithm return true;
					else return true;
				} 
					// found a match with first algorithm return true;
				else return true;
			}
			// rethrow RegKeyException
			catch (RegKeyException rke) 
			{
				throw rke;
			}
			// rethrow a new RegKeyException
			catch (Exception e) 
			{
				throw new RegKeyException(e);
			}
		}
		/// <summary>
		/// Algorithm to match the key of the merchant number; uses an MD5 based
		/// PKCS1 mask generation on the merchant digits, which returns a key. No salt.
		/// </summary>
		/// <returns>The key from the merchant number</returns>
		private string buildkey1(string merch) 
		{
			//parse merchant number into an array of ints
			byte[] merch_b = new byte[12];
			// Loops over merch.Length, which checkLicense has already fixed at 12; each byte holds
			// one digit value 0-9.
			for(int i = 0;i < merch.Length;i++) 
			{
				merch_b[i] = Convert.ToByte(merch.Substring(i,1));
			}
			
			PKCS1MaskGenerationMethod my_mb = new PKCS1MaskGenerationMethod();
			my_mb.HashName = "MD5";
			// A 16-byte mask is exactly what setString consumes.
			return setString(my_mb.GenerateMask(merch_b,16));  
		}
		/// <summary>
		/// Takes a byte[] and returns a string for processing; maps the first 16 bytes to
		/// an alphanumeric string to match against user input
		/// </summary>
		/// <param name="finalkey">input byte[], at least 16 bytes long</param>
		/// <returns>String with format as XXXX-XXXX-XXXX-XXXX</returns>
		private string setString(byte[] finalkey) 
		{
			string nums = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
			string pre = "";
			int i = 0;
			for(i = 0;i < 16;i++) 
			{
				// nums has 46 characters, so the remainder always indexes it; e.g. byte 200 gives
				// 200 % 46 = 16, which is 'G'. The input array is overwritten.
				finalkey[i]=Convert.ToByte((Convert.ToInt32(finalkey[i])) % 46);
				// Dashes go before indexes 4, 8 and 12, giving 16 characters plus three dashes.
				if(i % 4 == 0 && i != 0) pre+="-";
				pre+=nums[finalkey[i]];
			}
			return pre;
		}
		/// <summary>
		/// SHA1 based key for the merchant number
		/// </summary>
		/// <params name="merch">Merchant Number</params>
		/// <returns>Key XXXX-XXXX-XXXX-XXXX where X is 0-9 or A-Z</returns>
		private string buildkey2(string merch) 
		{
			//convert merch to byte array for SHA1 parsing
			byte[] merch_b = new byte[12];
			for(int i = 0;i < 12;i++) 
			{
				merch_b[i] = Convert.ToByte(merch.Substring(i,1));
			}
			SHA1Managed sha = new SHA1Managed();
			// SHA-1 yields 20 bytes; setString reads only the first 16.
			return setString(sha.ComputeHash(merch_b));
		}
	}
}
