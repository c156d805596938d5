/*
 * Adds a string extension that hashes the text with SHA-1 and returns the 20-byte digest as a
 * 40-character uppercase hex string.
 */
using System.Text;
using System.Security.Cryptography;

namespace CIG.Extensions
{
	public static class SecurityUtils
	{
		public static string ToHashedString(this string text)
		{
			// Encoding.ASCII turns each non-ASCII character into '?' before hashing.
			var byteString = Encoding.ASCII.GetBytes(text);
            var sha = new SHA1CryptoServiceProvider();
            var hash = sha.ComputeHash(byteString);
            var hashHex = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as two uppercase hex digits, so 10 becomes "0A".
                hashHex.Append(hash[i].ToString("X2"));
            }
            return hashHex.ToString();
		}
	}
}
