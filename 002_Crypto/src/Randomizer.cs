/*
 * Builds a random string of uppercase ASCII letters from a cryptographic generator, lowercased on
 * request.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Crypto
{
	class Randomizer
	{
		public static string RandomString(int size, bool lowerCase)
		{
         	StringBuilder builder = new StringBuilder();
			using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
			{
				byte[] buffer = new byte[1];
				for (int i = 0; i < size; i++)
				{
				    // Rejecting bytes 234 and above keeps the modulo even: 234 is 9×26, so each
				    // letter gets exactly nine byte values.
				    do { random.GetBytes(buffer); } while (buffer[0] >= 234);
				    char ch = Convert.ToChar(buffer[0] % 26 + 65);
				    builder.Append(ch);
				}
			}
			if (lowerCase)
				return builder.ToString().ToLower();
			return builder.ToString();
		}
	}
}
