/*
 * Checks ReBot's static helpers one rule at a time: text and file wrappers, settings stores, MD5
 * text, AES encryption and type tokens, the last checked by an independent decryptor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Xunit;
using Bot = global::ReBot.ReBot;

namespace ReBot.Tests
{
	public class HelperTests
	{
		[Fact]
		public void TextAndFileHelpersKeepTheirStatedRules()
		{
			// A null replacement removes every match, so "a-b-c" loses both dashes.
			Assert.Equal("abc", Bot.ReplaceText("a-b-c", "-", null));
			Assert.Equal(new[] { "a", "", "b" }, (string[])Bot.Split("a,,b", new[] { ',' }));
			// Only Boolean literals parse; "yes" throws instead of giving false.
			Assert.Throws<FormatException>(() => Bot.ToBoolean("yes"));
			Assert.Equal("a:5", Bot.Format("{0}:{1}", "a", 5));
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "one.txt");
			File.WriteAllText(file, "x");
			// Matches come back as full paths, not bare names.
			Assert.Equal(new[] { file }, (string[])Bot.GetFiles(folder, "*.txt"));
			Assert.True(Bot.FileExists(file));
			Bot.DeleteFile(file);
			// A second delete of a missing file must not throw.
			Bot.DeleteFile(file);
			Assert.False(Bot.FileExists(file));
			Assert.Empty((string[])Bot.GetFiles(folder, "*.txt"));
			Directory.Delete(folder);
		}

		[Fact]
		public void SettingsAreReadBackFromTheirFile()
		{
			string path = Path.GetTempFileName();
			object store = Bot.OpenSettings(path);
			// The value holds '=', so only a line's first '=' may split key from value.
			Bot.SetSetting(store, "name", "a=b");
			Bot.SetSectionSetting(store, "window", "width", "640");
			Bot.SaveSettings(store);
			object again = Bot.OpenSettings(path);
			Assert.Equal("a=b", Bot.GetSetting(again, "name"));
			Assert.Equal("640", ((Dictionary<string, string>)Bot.GetSettingsSection(again, "window"))["width"]);
			File.Delete(path);
		}

		[Fact]
		public void SettingsGiveNullForWhatIsMissingAndOneOwnStore()
		{
			object store = Bot.OpenSettings(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
			Bot.SetSectionSetting(store, "window", "width", "640");
			Assert.Null(Bot.GetSetting(store, "width"));
			Assert.Null(Bot.GetSettingsSection(store, "missing"));
			// The default store is made once and handed back on each call.
			Assert.Same(Bot.GetDefaultSettings(), Bot.GetDefaultSettings());
		}

		[Fact]
		public void Md5IsLowercaseHex()
		{
			// The well-known MD5 of "abc", as 32 lowercase hex digits.
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Bot.GetMd5Hex(Bot.CreateMd5(), "abc"));
		}

		[Fact]
		public void EncryptedTextDecryptsWithTheSameSecretOnly()
		{
			string sealedText = (string)Bot.EncryptText("plain text", "secret");
			// Each call draws a new IV, so equal inputs give different text.
			Assert.NotEqual(sealedText, Bot.EncryptText("plain text", "secret"));
			Assert.Equal("plain text", Decrypt(sealedText, "secret"));
			string wrong;
			// A wrong key mostly fails the padding check and throws, but may yield garbage, so
			// either outcome passes unless the plain text comes back.
			try
			{
				wrong = Decrypt(sealedText, "other");
			}
			catch (CryptographicException)
			{
				wrong = null;
			}
			Assert.NotEqual("plain text", wrong);
		}

		[Fact]
		public void TypeTokenResolvesInTheProgramsModule()
		{
			Assert.Equal(typeof(Bot), Type.GetTypeFromHandle(Bot.GetTypeHandle(typeof(Bot).MetadataToken)));
			// ThrowsAny also accepts derived argument exceptions for a token that names no type.
			Assert.ThrowsAny<ArgumentException>(() => Bot.GetTypeHandle(0x02ffffff));
		}

		/// <summary>
		/// Reads what EncryptText wrote: the IV, then the ciphertext, under the key that the secret gives.
		/// </summary>
		private static string Decrypt(string sealedText, string secret)
		{
			byte[] data = Convert.FromBase64String(sealedText);
			// The private salt is read by reflection so the key matches without copying the bytes.
			byte[] salt = (byte[])typeof(Crypto).GetField("salt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(secret, salt))
			using (Aes aes = Aes.Create())
			{
				aes.Key = key.GetBytes(aes.KeySize / 8);
				byte[] iv = new byte[16];
				// The first 16 bytes, one AES block, are the IV.
				Array.Copy(data, iv, 16);
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					return System.Text.Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
				}
			}
		}
	}
}
