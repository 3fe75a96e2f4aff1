using System;
using System.IO;
using System.Security.Cryptography;

namespace ReBot
{
	internal static class Crypto
	{
		/// <summary>
		/// The salt of the key that is derived from the shared secret.
		/// </summary>
		private static readonly byte[] salt = { 0xca, 0x4b, 0xeb, 0x69, 0x59, 0xa0, 0xe7, 0x55, 0xee, 0x0c, 0xf0, 0x22, 0x88, 0x54, 0xa1, 0xd1 };

		/// <summary>
		/// AES with a key derived from the shared secret. The random IV of each new Aes stands
		/// before the ciphertext, and the whole is Base64 text.
		/// </summary>
		internal static string EncryptStringAES(string plainText, string sharedSecret)
		{
			using (Rfc2898DeriveBytes secret = new Rfc2898DeriveBytes(sharedSecret, salt))
			using (Aes aes = Aes.Create())
			{
				aes.Key = secret.GetBytes(aes.KeySize / 8);
				MemoryStream output = new MemoryStream();
				output.Write(aes.IV, 0, aes.IV.Length);
				using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
				using (StreamWriter writer = new StreamWriter(crypto))
				{
					writer.Write(plainText);
				}
				return Convert.ToBase64String(output.ToArray());
			}
		}
	}
}
