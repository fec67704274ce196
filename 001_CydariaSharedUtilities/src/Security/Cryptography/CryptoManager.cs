/*
 * Provides reversible string encryption and a one-way password hash. Encrypt cuts the text into
 * 40-character chunks and RSA-encrypts each one with the key pair held in PRIVATE_KEY. It writes
 * each chunk as Base64, joins them with a separator and puts a fixed "HBENC" marker in front.
 * Decrypt reverses this only for strings carrying the marker and returns anything else untouched.
 * EncryptUsersPassword hashes with MD5 and SHA-256 and has nothing to do with the RSA path.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Cydaria.Shared.Utilities.Security.Cryptography
{
    /// <summary>
    /// CryptoManager is a class that encrypt and decrypt a string. Note that the Decrypt validates whether the text is encrypted based on a prefix. This validation procedure is used due to performance reasons.
    /// </summary>
    public static class CryptoManager
    {
        #region Constants

        private static string PRIVATE_KEY = "<RSAKeyValue><Modulus>jI4EGpIbzYfk3bfjU10Tu6NHdpR9epKdwggeVALkLlfGFgG05X4ZJyoKuSTlYvXRrKgQTxHg9U2MmLO+aFq8Ix1HbvkaEhD/040SITK6Im8fvBEeH+GBiN22W1FTxTW2ID/0xIuictz6Qk34vLfv4sdcD5mXZwPlN0JUxCPvneCzk1r8LPkMmwn9JJuata8fYk8lTejCAUh0BB/Y858DPTSGZsFT+7bI0llOyJGXnfeJjX9cIvMbWM3+qZikfw5NhtmaXUDJ4PMdxwPCb8TR4GCvsVs8ImPp+zYdqMlUBc/mG7Sbv2pSmw2rPXJvA0UHnQOGxIZ9nr67Rt7i6uf8YQ==</Modulus><Exponent>AQAB</Exponent><P>xW0l4QQT+4bvNvZA4itT+4vC011RfYk+QsLpNBQEFJ78I3+7J3LlH+41xPejXb8zqOrnWEG5gUWi5vhIdaKJ5biXMUoAtT38fteBNo35skwl4E81rrYyuopCe059Az2RYcGHi3z3W3od1D/uR7B+mTFlsDeS6IZ7DcoPdz0jkZM=</P><Q>tkFgjWdq2YEtworvmbHGkyA7q8x0p2u1mhnwAiIO2gxWENa1HjZYABxTtrsoOJVZbK8V5VUeSUR7xz1HJG2+ysNJ0n9ShIDuBmfXEnCizJ+YK48GEd7jDY0+g/0ySdWwzZSLPbQoNG4nEdh2zhnHVzGiTvBOnVutsdyFtUYAgrs=</Q><DP>ov9GcszHIrd48MvHLfPP1rLBG3jEOv0ApmX9271a0Ruh2D0w65T0jrRBOGmsO04M/L1UW42H9q7jnAYI7PZRG5SXX15Vz01qFd8fE0eMjCRKcTN0gtZyc4iK8vsOQ4qlaSw7GHMIVkIwNnjB5fZVz2z1I9P+OnQtTGky86NKpnk=</DP><DQ>lPQVrzvIbf9PoOHgNOLAglojqqMs6+/xugJcz8F6FedjJ9vypsCPZ3e/S2bm1mfpcBQgdw/78rGP4CRK0pEHD7xPx0Pb8wNUhdO0SRPZWhdNTLxVn6FkPB0l7MWwpfuJxlsS+dkVytQEBme9oXAcJT0hhBaOibj12pl6hc6yeCU=</DQ><InverseQ>Een1Uyh+ibTgDki7KbkH7gbm8tRNUcGXkU4GusBP9pBOl/GNwFLFEA9jfXxaKRVQVAR7uCU+NQAi+JXfNyDuVlA9t2qbvHII/1rq1bEOduty2aRPrBwujyVLXAyR1Fzq5ecWJvAch6S4SYKOlYzc0iWbsi/b2zVwyGYmzCBmSa4=</InverseQ><D>X3ng48O4SycymkHdk7U4QE+rras0iVyq+TDWmS7VnX1WO4CxRusfXvE6E4Yyo8Rjx6rqWSvF6hvhk6EViIGKJzguW/2ubfNKNIQxeoeg1N8zaWcfVXyzpyskQme+Rco0izempxRLJ0dgYEXi3x77Pss5iAdHR1zoCV9vgUT/8fe9Wh3gpTrGIXIK9KlBbNGOc6nZEdbJY6TagH2E8skC+A4KvLayyeeGdSSBONsl6J79YL5UzcuIWr3QIuI5SgHGqbsvXhETxWqdYhtjBTDlGPSZ4EIUhWo7rxhLJecWLRGCxEEmbC3wj829zWuB3iu5tVNdTVTqTBp9sOYhl98F+Q==</D></RSAKeyValue>";
        /// <summary>
        /// Limits each plaintext piece so its UTF-8 bytes stay small enough for a single RSA
        /// encryption call.
        /// </summary>
        private static int CHUNK_SIZE = 40;
        /// <summary>
        /// Contains characters that cannot occur in Base64, so splitting on it cannot cut an
        /// encrypted chunk apart.
        /// </summary>
        private static string SEPARATOR = "!$£";

        private static RSACryptoServiceProvider _cryptoProvider;
        /// <summary>
        /// Gets a new RSACryptoServiceProvider initialized with the public and private key.
        /// </summary>
        /// <value>The crypto provider.</value>
        private static RSACryptoServiceProvider CryptoProvider
        {
            get
            {
                // One provider is created on first use and then reused by every Encrypt and
                // Decrypt call.
                if (_cryptoProvider == null)
                {
                    _cryptoProvider = new RSACryptoServiceProvider();
                    _cryptoProvider.FromXmlString(PRIVATE_KEY);
                }
                return _cryptoProvider;
            }
        }
        #endregion

        /// <summary>
        /// Encrypts the plain data.
        /// </summary>
        /// <param name="plainData">The plain data.</param>
        /// <returns>string</returns>
        public static string Encrypt(string plainData)
        {
            // Integer division plus one: 85 characters give 85/40+1 = 3 chunks of 40, 40 and 5.
            // Exactly 80 characters also give 3 chunks, the last one empty, and empty input gives
            // one empty chunk. A null input throws when Length is read.
            int noOfChunks = (int)Math.Truncate((decimal)(plainData.Length / CHUNK_SIZE)) + 1;
            string segmentedData = string.Empty;

            StringBuilder encryptedData = new StringBuilder();
            encryptedData.Append("HBENC");

            int lengthToExtract = 0;

            for (int i = 0; i < noOfChunks; i++)
            {
                if (i == noOfChunks - 1 || plainData.Length < CHUNK_SIZE)
                {
                    // The last chunk takes whatever remains after the full chunks, which is zero
                    // when the length is an exact multiple of 40.
                    lengthToExtract = plainData.Length - (i * CHUNK_SIZE);
                }
                else
                {
                    lengthToExtract = CHUNK_SIZE;
                }

                segmentedData = plainData.Substring(i * CHUNK_SIZE, lengthToExtract);

                string encryptedChunk = EncryptChunk(segmentedData);

                encryptedData.Append(encryptedChunk);
                encryptedData.Append(SEPARATOR);
            }

            // Removes the separator added after the final chunk, so separators appear only between
            // chunks.
            encryptedData.Remove(encryptedData.Length - SEPARATOR.Length, SEPARATOR.Length);

            return encryptedData.ToString();
        }

        /// <summary>
        /// Decrypts encrypted data to a plain string.
        /// </summary>
        /// <param name="encryptedText">Encrypted data to be decrypted.</param>
        /// <returns>Decrypted data, or the input unchanged if it is not encrypted.</returns>
        public static string Decrypt(string encryptedText)
        {
            // Anything null, shorter than the marker or not starting with it is treated as plain
            // text and returned unchanged.
            if (encryptedText == null || encryptedText.Length < 5 || encryptedText.Substring(0, 5) != "HBENC")
                return encryptedText;

            //Remove prefix 
            encryptedText = encryptedText.Remove(0, 5);

            // RemoveEmptyEntries ignores doubled or trailing separators. Each remaining piece is
            // one Base64 RSA block, decrypted in order and concatenated.
            string[] encryptedData = encryptedText.Split(new string[] { SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder decryptedData = new StringBuilder();
            foreach (string encryptedChunk in encryptedData)
            {
                string decryptedChunk = DecryptChunk(encryptedChunk);
                decryptedData.Append(decryptedChunk);
            }

            return decryptedData.ToString();
        }

        /// <summary>
        /// Encrypts the users password.
        /// </summary>
        /// <param name="username">The username string value.</param>
        /// <param name="password">The password string value.</param>
        /// <returns>String</returns>
        public static string EncryptUsersPassword(string username, string password)
        {
            // The username is lowercased before hashing, so "Bob" and "bob" yield the same result
            // for the same password. The password itself is case-sensitive.
            string usernameMD5Hash = CalculateMD5Hash(username.ToLower());
            string encryptedPassword = CalculateSHA256(usernameMD5Hash + password);
            return encryptedPassword;
        }



        /// <summary>
        /// Converts a string to SHA256 hash string.
        /// </summary>
        /// <param name="input">The input string.</param>
        private static string CalculateSHA256(string input)
        {
            // step 1, calculate SHA256 hash from input
            byte[] inputBytes = ASCIIEncoding.ASCII.GetBytes(input);
            byte[] hash;

            using (SHA256 sha256 = new SHA256Managed())
            {
                hash = sha256.ComputeHash(inputBytes);
            }

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so SHA-256 yields a 64-character
                // string and MD5 a 32-character one.
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Calculates the MD5 hash of the given input string.
        /// </summary>
        /// <param name="input">The input string.</param>
        private static string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = ASCIIEncoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decrypts the prepared string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>String</returns>
        private static string DecryptChunk(string value)
        {
            string decryptedValue = null;

            byte[] bytesToBeDecrypted = Convert.FromBase64String(value);
            // The true flag selects OAEP padding, which must match the flag used in EncryptChunk
            // or decryption fails.
            byte[] decryptedBytes = CryptoProvider.Decrypt(bytesToBeDecrypted, true);
            decryptedValue = Encoding.UTF8.GetString(decryptedBytes);

            return decryptedValue;
        }


        /// <summary>
        /// Encrypts the prepared string.
        /// </summary>
        /// <param name="value">The data to be encrypted.</param>
        /// <returns>String</returns>
        private static string EncryptChunk(string value)
        {

            // UTF-8 bytes are encrypted, and DecryptChunk decodes with UTF-8 to restore the same
            // text.
            byte[] valueInBytes = Encoding.UTF8.GetBytes(value);
            byte[] encryptedBytes = CryptoProvider.Encrypt(valueInBytes, true);
            string encryptedValue = Convert.ToBase64String(encryptedBytes);

            return encryptedValue;
        }

    }
}
