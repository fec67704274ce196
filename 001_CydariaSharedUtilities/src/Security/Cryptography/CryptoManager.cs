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

        private static string PRIVATE_KEY = "<RSA_PRIVATE_KEY_XML_PLACEHOLDER>";
        private static int CHUNK_SIZE = 40;
        private static string SEPERATOR = "!$£";

        private static RSACryptoServiceProvider _crypotoProvider;
        /// <summary>
        /// Gets a new RSACryptoServiceProvider initialized with the public and private key.
        /// </summary>
        /// <value>The crypoto provider.</value>
        private static RSACryptoServiceProvider CrypotoProvider
        {
            get
            {
                if (_crypotoProvider == null)
                {
                    _crypotoProvider = new RSACryptoServiceProvider();
                    _crypotoProvider.FromXmlString(PRIVATE_KEY);
                }
                return _crypotoProvider;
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
            int noOfChunks = (int)Math.Truncate((decimal)(plainData.Length / CHUNK_SIZE)) + 1;
            string segmentedData = string.Empty;

            StringBuilder encryptedData = new StringBuilder();
            encryptedData.Append("HBENC");

            int lengthToExtract = 0;

            for (int i = 0; i < noOfChunks; i++)
            {
                if (i == noOfChunks - 1 || plainData.Length < CHUNK_SIZE)
                {
                    lengthToExtract = plainData.Length - (i * CHUNK_SIZE);
                }
                else
                {
                    lengthToExtract = CHUNK_SIZE;
                }

                segmentedData = plainData.Substring(i * CHUNK_SIZE, lengthToExtract);

                string encryptedChunk = EncryptChunk(segmentedData);

                encryptedData.Append(encryptedChunk);
                encryptedData.Append(SEPERATOR);
            }

            encryptedData.Remove(encryptedData.Length - SEPERATOR.Length, SEPERATOR.Length);

            return encryptedData.ToString();
        }

        /// <summary>
        /// Decrypts encrypted data to a plain string.
        /// </summary>
        /// <param name="encryptedText">Encrypted data to be decrypted.</param>
        /// <returns>Decrypted data, or the input unchanged if it is not encrypted.</returns>
        public static string Decrypt(string encryptedText)
        {
            if (encryptedText == null || encryptedText.Length < 5 || encryptedText.Substring(0, 5) != "HBENC")
                return encryptedText;

            //Remove prefix 
            encryptedText = encryptedText.Remove(0, 5);

            string[] encryptedData = encryptedText.Split(new string[] { SEPERATOR }, StringSplitOptions.RemoveEmptyEntries);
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
            byte[] decryptedBytes = CrypotoProvider.Decrypt(bytesToBeDecrypted, true);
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

            byte[] valueInBytes = Encoding.UTF8.GetBytes(value);
            byte[] encryptedBytes = CrypotoProvider.Encrypt(valueInBytes, true);
            string encryptedValue = Convert.ToBase64String(encryptedBytes);

            return encryptedValue;
        }

    }
}
