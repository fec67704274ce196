namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Documents
{
    using System;
    using System.IO;
    using System.Threading.Tasks;

    using Cydaria.HoleBASESI.Web.SDK.Common;
    using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
    
    using Newtonsoft.Json;

    /// <summary>
    /// The <see cref="DocumentDownloader"/> class provides a method to transfer data between a server and the 
    /// client application through HTTP.
    /// </summary>
    public class DocumentDownloader
    {
        /// <summary>
        /// The document download path.
        /// </summary>
        private const string DOWNLOAD_URL = "/api/transfer/documents/{0}/Download";

        /// <summary>
        /// Downloads the specified document asynchronously.
        /// </summary>
        /// <param name="documentId">The document identifier.</param>
        /// <param name="destinationStream">The destination stream.</param>
        public async Task DownloadAsync(Guid documentId, Stream destinationStream)
        {
            // The document GUID fills the single placeholder of the download path.
            var url = string.Format(DOWNLOAD_URL, documentId);

            // The response body is written into the caller's stream, which is neither rewound nor
            // closed here. ConfigureAwait(false) avoids resuming on the caller's synchronisation
            // context.
            await Http.ReadResponseIntoStreamAsync(
                CydariaSDK.WebAPIURL,
                url,
                destinationStream,
                CydariaSDK.AccessCredentials
                ).ConfigureAwait(false);
        }
    }
}
