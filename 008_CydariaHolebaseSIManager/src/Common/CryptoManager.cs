using System;
using System.Security.Cryptography;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Common
{
	public static class CryptoManager
	{
		private static string PRIVATE_KEY = "<RSAKeyValue>RSA_PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";
		private static int CHUNK_SIZE = 40;
		private static string SEPERATOR = "!$£";

		public static string Encrypt(string plainData)
		{
			return CryptoManager.Encrypt(plainData, null);
		}

		public static string Encrypt(string plainData, string keyContainerName)
		{
			StringBuilder result = new StringBuilder();

			using (RSACryptoServiceProvider provider = GetProvider(keyContainerName))
			{
				int numberOfChunks = (int)Math.Truncate((decimal)(plainData.Length / CHUNK_SIZE)) + 1;

				result.Append("HBENC");
				int chunkLength = 0;
				for (int i = 0; i < numberOfChunks; i++)
				{
					if (i == numberOfChunks - 1 || plainData.Length < CHUNK_SIZE)
					{
						chunkLength = plainData.Length - (i * CHUNK_SIZE);

					}
					else
					{
						chunkLength = CHUNK_SIZE;
					}
					string tempEncryptedChunk = EncryptChunk(plainData.Substring(i * CHUNK_SIZE, chunkLength), provider);
					result.Append(tempEncryptedChunk);
					result.Append(SEPERATOR);
				}

				result.Remove(result.Length - SEPERATOR.Length, SEPERATOR.Length);

			}
			return result.ToString();
		}

		public static string Decrypt(string encryptedText)
		{
			return CryptoManager.Decrypt(encryptedText, null);
		}

		public static string Decrypt(string encryptedText, string keyContainerName)
		{
			StringBuilder result = new StringBuilder();

			using (RSACryptoServiceProvider provider = GetProvider(keyContainerName))
			{
				// Check if the text is encypted, old encypted text will not have the prefix. We can just return the value as the text does
				// not need to be decrypted
				if (encryptedText == null || encryptedText.Length < 5 || !encryptedText.Substring(0, 5).Equals("HBENC"))
				{
					return encryptedText;
				}

				encryptedText = encryptedText.Remove(0, 5);

				string[] chunks = encryptedText.Split(new string[] { SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);

				foreach (string chunk in chunks)
				{
					string decryptedChunk = DecryptChunk(chunk, provider);
					result.Append(decryptedChunk);
				}
			}
			return result.ToString();
		}

		public static string EncryptUsersPassword(string username, string password)
		{
			return CalculateSHA256(CalculateMD5Hash(username.ToLower()) + password);
		}

		private static RSACryptoServiceProvider GetProvider(string keyContainer)
		{
			if (keyContainer == null)
			{
				RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
				provider.FromXmlString(PRIVATE_KEY);
				provider.PersistKeyInCsp = false;
				return provider;
			}
			else
			{
				return new RSACryptoServiceProvider(new CspParameters() { KeyContainerName = keyContainer });
			}
		}

		private static string CalculateSHA256(string input)
		{
			byte[] aBytes = System.Text.Encoding.ASCII.GetBytes(input);
			byte[] hash;
			using (SHA256 mySHA256 = SHA256Managed.Create())
			{
				hash = mySHA256.ComputeHash(aBytes);
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				sb.Append(hash[i].ToString("X2"));
			}

			return sb.ToString();
		}

		private static string CalculateMD5Hash(string input)
		{
			// step 1, calculate MD5 hash from input
			MD5 md5 = System.Security.Cryptography.MD5.Create();
			byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
			byte[] hash = md5.ComputeHash(inputBytes);

			// step 2, convert byte array to hex string
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				sb.Append(hash[i].ToString("X2"));
			}
			return sb.ToString();
		}

		private static string DecryptChunk(string value, RSACryptoServiceProvider crypotoProvider)
		{
			byte[] encodedString = Convert.FromBase64String(value);
			byte[] decryptedValue = crypotoProvider.Decrypt(encodedString, true);
			return Encoding.UTF8.GetString(decryptedValue);
		}

		private static string EncryptChunk(string value, RSACryptoServiceProvider crypotoProvider)
		{
			byte[] encodedString = Encoding.UTF8.GetBytes(value);
			return Convert.ToBase64String(crypotoProvider.Encrypt(encodedString, true));
		}
	}
}
