namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Documents
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;

    /// <summary>
    /// The checksum class provides a method to calculate a checksum for a chunk of a document (for upload) or a full document (for download).
    /// </summary>
    public static class Checksum
    {
        /// <summary>
        /// The delimiter between hex bytes produced by <see cref="BitConverter"/>.
        /// </summary>
        private const string MD5_DELIMITER = "-";

        /// <summary>
        /// The MD5 buffer.
        /// </summary>
        private const int MD5_BUFFER = 10 * 1024 * 1024;

        /// <summary>
        /// Computes an MD5 Checksum from a specified byte set of data.
        /// </summary>
        /// <param name="data">A byte set of data.</param>
        /// <param name="checkSumFunc">(optional)function perform on the checksum</param>
        /// <returns>The MD5 checksum.</returns>
        /// <example>
        /// <code source="Examples\ChecksumExamples.cs" region="Compute_Byte"/>
        /// </example>
        public static string Compute(byte[] data, Func<byte[], string> checkSumFunc = null)
        {
            // An empty array is allowed and still yields a 32-character hash.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // A new MD5 instance per call avoids sharing a non-thread-safe hash object between
            // concurrent callers.
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(data);

                // With no custom function, the result is uppercase hex without dashes, for example
                // bytes 0x0A,0xFF become "0AFF".
                return checkSumFunc == null
                ? GetChecksumValue(hash)
                : checkSumFunc(hash);
            }
        }

        /// <summary>
        /// Computes an MD5 Checksum from a specified stream of data.
        /// </summary>
        /// <param name="streamSource">The stream source.</param>
        /// <returns>The MD5 checksum.</returns>
        /// <example>
        /// <code source="Examples\ChecksumExamples.cs" region="Compute_Stream"/>
        /// </example>
        public static string Compute(Func<Stream> streamSource)
        {
            // The delegate is checked but its result is not, so a delegate that returns null fails
            // inside ComputeHash.
            if (streamSource == null)
            {
                throw new ArgumentNullException("streamSource");
            }

            using (var md5 = MD5.Create())
            {
                // The stream returned by the delegate is disposed here once it has been hashed.
                // Hashing starts at its current position.
                using (var stream = streamSource())
                {
                    var hash = md5.ComputeHash(stream);

                    return GetChecksumValue(hash);
                }
            }
        }

        /// <summary>
        /// Computes an MD5 Checksum from a specified <see cref="Stream"/>.
        /// </summary>
        /// <param name="streamSource">The stream source.</param>
        /// <param name="checkSumFunc">(optional)function perform on the checksum</param>
        /// <returns>The MD5 checksum.</returns>
        /// <example>
        /// <code source="Examples\ChecksumExamples.cs" region="Compute_StreamValue"/>
        /// </example>
        public static string Compute(Stream streamSource, Func<byte[], string> checkSumFunc = null)
        {
            if (streamSource == null)
            {
                throw new ArgumentNullException("streamSource");
            }

            using (var md5 = MD5.Create())
            {
                // Hashing reads from the stream's current position to the end and leaves the
                // stream at the end.
                var hash = md5.ComputeHash(streamSource);

                return checkSumFunc == null
                ? GetChecksumValue(hash)
                : checkSumFunc(hash);
            }
        }

        /// <summary>
        /// Gets a string containing a hex representation of the checksum elements.
        /// </summary>
        /// <param name="checksum">An array of bytes.</param>
        /// <returns>A string detailing the checksum elements.</returns>
        private static string GetChecksumValue(byte[] checksum)
        {
            // BitConverter gives "0A-FF". Removing the dashes gives "0AFF", the form compared
            // against the server checksum in DocumentUploader.
            return BitConverter.ToString(checksum).Replace(MD5_DELIMITER, string.Empty);
        }
    }
}
