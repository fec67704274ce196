/*
 * Encrypts strings with RSA by cutting them into 40-character pieces, encrypting each with OAEP
 * padding, Base64-encoding the results and joining them behind an "HBENC" marker with a separator
 * between chunks. Decrypt reverses this and returns any text without the marker unchanged. Both
 * directions get their provider from GetProvider, which loads the embedded key when no container
 * name is given or opens a named key container otherwise, so text must be decrypted with the same
 * key source it was encrypted with. A separate routine derives a stored password hash from SHA-256
 * over an MD5 of the username plus the password.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Common
{
	public static class CryptoManager
	{
		/// <summary>
		/// RSA key pair in the XML form that FromXmlString reads, used whenever no key container
		/// name is passed.
		/// </summary>
		private static string PRIVATE_KEY = "<RSAKeyValue><Modulus>jI4EGpIbzYfk3bfjU10Tu6NHdpR9epKdwggeVALkLlfGFgG05X4ZJyoKuSTlYvXRrKgQTxHg9U2MmLO+aFq8Ix1HbvkaEhD/040SITK6Im8fvBEeH+GBiN22W1FTxTW2ID/0xIuictz6Qk34vLfv4sdcD5mXZwPlN0JUxCPvneCzk1r8LPkMmwn9JJuata8fYk8lTejCAUh0BB/Y858DPTSGZsFT+7bI0llOyJGXnfeJjX9cIvMbWM3+qZikfw5NhtmaXUDJ4PMdxwPCb8TR4GCvsVs8ImPp+zYdqMlUBc/mG7Sbv2pSmw2rPXJvA0UHnQOGxIZ9nr67Rt7i6uf8YQ==</Modulus><Exponent>AQAB</Exponent><P>xW0l4QQT+4bvNvZA4itT+4vC011RfYk+QsLpNBQEFJ78I3+7J3LlH+41xPejXb8zqOrnWEG5gUWi5vhIdaKJ5biXMUoAtT38fteBNo35skwl4E81rrYyuopCe059Az2RYcGHi3z3W3od1D/uR7B+mTFlsDeS6IZ7DcoPdz0jkZM=</P><Q>tkFgjWdq2YEtworvmbHGkyA7q8x0p2u1mhnwAiIO2gxWENa1HjZYABxTtrsoOJVZbK8V5VUeSUR7xz1HJG2+ysNJ0n9ShIDuBmfXEnCizJ+YK48GEd7jDY0+g/0ySdWwzZSLPbQoNG4nEdh2zhnHVzGiTvBOnVutsdyFtUYAgrs=</Q><DP>ov9GcszHIrd48MvHLfPP1rLBG3jEOv0ApmX9271a0Ruh2D0w65T0jrRBOGmsO04M/L1UW42H9q7jnAYI7PZRG5SXX15Vz01qFd8fE0eMjCRKcTN0gtZyc4iK8vsOQ4qlaSw7GHMIVkIwNnjB5fZVz2z1I9P+OnQtTGky86NKpnk=</DP><DQ>lPQVrzvIbf9PoOHgNOLAglojqqMs6+/xugJcz8F6FedjJ9vypsCPZ3e/S2bm1mfpcBQgdw/78rGP4CRK0pEHD7xPx0Pb8wNUhdO0SRPZWhdNTLxVn6FkPB0l7MWwpfuJxlsS+dkVytQEBme9oXAcJT0hhBaOibj12pl6hc6yeCU=</DQ><InverseQ>Een1Uyh+ibTgDki7KbkH7gbm8tRNUcGXkU4GusBP9pBOl/GNwFLFEA9jfXxaKRVQVAR7uCU+NQAi+JXfNyDuVlA9t2qbvHII/1rq1bEOduty2aRPrBwujyVLXAyR1Fzq5ecWJvAch6S4SYKOlYzc0iWbsi/b2zVwyGYmzCBmSa4=</InverseQ><D>X3ng48O4SycymkHdk7U4QE+rras0iVyq+TDWmS7VnX1WO4CxRusfXvE6E4Yyo8Rjx6rqWSvF6hvhk6EViIGKJzguW/2ubfNKNIQxeoeg1N8zaWcfVXyzpyskQme+Rco0izempxRLJ0dgYEXi3x77Pss5iAdHR1zoCV9vgUT/8fe9Wh3gpTrGIXIK9KlBbNGOc6nZEdbJY6TagH2E8skC+A4KvLayyeeGdSSBONsl6J79YL5UzcuIWr3QIuI5SgHGqbsvXhETxWqdYhtjBTDlGPSZ4EIUhWo7rxhLJecWLRGCxEEmbC3wj829zWuB3iu5tVNdTVTqTBp9sOYhl98F+Q==</D></RSAKeyValue>";
		/// <summary>
		/// Characters per RSA block; each chunk's UTF-8 bytes must fit within what OAEP padding
		/// allows for the key size, or Encrypt throws.
		/// </summary>
		private static int CHUNK_SIZE = 40;
		/// <summary>
		/// Placed between Base64 chunks; none of its characters occur in Base64, so Decrypt can
		/// split on it without cutting into a chunk.
		/// </summary>
		private static string SEPARATOR = "!$£";

		public static string Encrypt(string plainData)
		{
			return CryptoManager.Encrypt(plainData, null);
		}

		public static string Encrypt(string plainData, string keyContainerName)
		{
			StringBuilder result = new StringBuilder();

			using (RSACryptoServiceProvider provider = GetProvider(keyContainerName))
			{
				// Integer division runs before the cast, so the count is length/40 + 1: 100
				// characters give 3 chunks of 40, 40 and 20, an exact multiple such as 80 gives a
				// third chunk of length 0, and empty input gives one empty chunk. Null input
				// throws here.
				int numberOfChunks = (int)Math.Truncate((decimal)(plainData.Length / CHUNK_SIZE)) + 1;

				result.Append("HBENC");
				int chunkLength = 0;
				for (int i = 0; i < numberOfChunks; i++)
				{
					if (i == numberOfChunks - 1 || plainData.Length < CHUNK_SIZE)
					{
						// The last chunk takes whatever remains, 0 to 39 characters; an empty
						// chunk still encrypts to a non-empty block that decrypts back to an empty
						// string.
						chunkLength = plainData.Length - (i * CHUNK_SIZE);

					}
					else
					{
						chunkLength = CHUNK_SIZE;
					}
					string tempEncryptedChunk = EncryptChunk(plainData.Substring(i * CHUNK_SIZE, chunkLength), provider);
					result.Append(tempEncryptedChunk);
					result.Append(SEPARATOR);
				}

				// Drops the separator after the final chunk; there is always at least one chunk,
				// so the builder always holds a separator to remove.
				result.Remove(result.Length - SEPARATOR.Length, SEPARATOR.Length);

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

			// The provider is built before the prefix check, so it is created even for null or
			// unmarked text.
			using (RSACryptoServiceProvider provider = GetProvider(keyContainerName))
			{
				// Check if the text is encypted, old encypted text will not have the prefix. We can just return the value as the text does
				// not need to be decrypted
				if (encryptedText == null || encryptedText.Length < 5 || !encryptedText.Substring(0, 5).Equals("HBENC"))
				{
					return encryptedText;
				}

				// Strips the 5-character marker so only chunks and separators remain.
				encryptedText = encryptedText.Remove(0, 5);

				// Chunks are decrypted in written order and concatenated, which rebuilds the text
				// because Encrypt cut it at fixed offsets.
				string[] chunks = encryptedText.Split(new string[] { SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);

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
			// MD5 of the lower-cased username gives 32 uppercase hex characters; the password is
			// appended and the SHA-256 of that is returned as 64 uppercase hex characters, so any
			// letter case of the same username yields the same hash. A null username throws.
			return CalculateSHA256(CalculateMD5Hash(username.ToLower()) + password);
		}

		private static RSACryptoServiceProvider GetProvider(string keyContainer)
		{
			if (keyContainer == null)
			{
				RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
				provider.FromXmlString(PRIVATE_KEY);
				// The embedded key is not kept in a key container once the provider is disposed.
				provider.PersistKeyInCsp = false;
				return provider;
			}
			else
			{
				// Uses the key held in the named container, which the provider creates if the
				// container does not exist yet.
				return new RSACryptoServiceProvider(new CspParameters() { KeyContainerName = keyContainer });
			}
		}

		private static string CalculateSHA256(string input)
		{
			// ASCII encoding turns each non-ASCII character into '?', so inputs differing only in
			// such characters hash alike.
			byte[] aBytes = System.Text.Encoding.ASCII.GetBytes(input);
			byte[] hash;
			using (SHA256 mySHA256 = SHA256Managed.Create())
			{
				hash = mySHA256.ComputeHash(aBytes);
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				// X2 writes each byte as two uppercase hex digits.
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
			// true selects OAEP padding, matching EncryptChunk; a chunk from a different key makes
			// this throw.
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
