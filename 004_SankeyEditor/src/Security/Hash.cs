using System;
using System.Security.Cryptography;
using System.Text;

namespace Security
{
	public class Hash
	{
		public enum HashType
		{
			MD5
		}

		/// <summary>
		/// Lowercase hex of the hash of the text's UTF-16 bytes, the encoding Client uses for the
		/// password.
		/// </summary>
		public static string GetHash(string text, HashType hashType)
		{
			HashAlgorithm algorithm = MD5.Create();
			byte[] hash = algorithm.ComputeHash(new UnicodeEncoding().GetBytes(text));
			StringBuilder hex = new StringBuilder();
			foreach(byte b in hash)
				hex.Append(b.ToString("x2"));
			return hex.ToString();
		}
	}
}
