using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication; 
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack.Picklists;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Cydaria.HoleBASESI.Web.SDK.Document
{
    public class Downloader
    {
        private const string DOWNLOAD_PATH = "/api/document/{0}/Download";
        private const string FILESIZE_PATH = "/api/document/{0}/FileSize";
        private const string PICKLIST_IMAGE_PATH =
            "/api/document/projects/{0}/Image/PicklistGroups/{1}/Picklists/{2}";

        /// <summary>
        /// The empty delegate keeps the event non-null, so it can be raised even when nobody has
        /// subscribed.
        /// </summary>
        public event EventHandler<DownloadProgressEventArgs> DownloadProgressChanged = delegate { };

        /// <summary>
        /// Downloads the document.
        /// </summary>
        /// <param name="docId">The document id.</param>
        /// <returns>The file path to a file containing the document contents. This is a temporary file and will not be cleaned up by Cydaria</returns>
        /// <remarks>Uses a temporary file</remarks>
        public async Task<string> DownloadToDiskAsync(Guid docId)
        {
            // This creates an empty file on disk that the caller must delete; if the download
            // throws, the file stays behind and its path is never returned.
            var tempPath = Path.GetTempFileName();

            // ConfigureAwait(false) keeps continuations off the caller's synchronization context,
            // so a caller blocking on the task from a UI thread does not deadlock.
            await DownloadToDiskAsync(docId, tempPath).ConfigureAwait(false);

            return tempPath;
        }


        /// <summary>
        /// Downloads the document.
        /// </summary>
        /// <param name="docId">The document id.</param>
        /// <returns>The file contents as a MemoryStream.</returns>
        /// <remarks>Note that using this overload will entail allocating enough memory to save the file. If the file is large, consider 
        /// using another overload, or using larger chunks</remarks>
        public async Task<MemoryStream> DownloadAsync(Guid docId)
        {
            // The whole document is buffered in memory, and the caller owns and must dispose the
            // returned stream.
            var destinationStream = new MemoryStream();
            await DownloadAsync(docId, destinationStream).ConfigureAwait(false);
            return destinationStream;
        }


        /// <summary>
        /// Downloads the pik list image.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="group">The picklist group.</param>
        /// <param name="value">The picklist item id</param>
        /// <param name="destinationStream">The destination stream.</param>
        public async Task DownloadPicklistImage(Guid projectId, PicklistGroup group, string value, Stream destinationStream)
        {
            // Passing a null group throws NullReferenceException here, before any request is made.
            var route = string.Format(PICKLIST_IMAGE_PATH, projectId, group.Id, value);
            await Cydaria.HoleBASESI.Web.SDK.Common.Communication.Http.ReadResponseIntoStreamWithProgressAsync(
                CydariaSDK.WebAPIURL,
                route, destinationStream,
                CydariaSDK.AccessCredentials, DownloadProgressChanged).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the size of the file.
        /// </summary>
        /// <param name="docId">The doc id.</param>
        /// <returns></returns>
        public async Task<long> GetFileSizeAsync(Guid docId)
        {
            var route = string.Format(FILESIZE_PATH, docId);
            // The endpoint's response body is deserialized directly into a long byte count.
            return
                await
                        Http.GetDeserializedResponseAsync<long>(CydariaSDK.WebAPIURL,
                                                                         route,
                                                                         HttpVerb.Get, CydariaSDK.AccessCredentials).ConfigureAwait(false);
        }



        /// <summary>
        /// Downloads the specified doc id.
        /// </summary>
        /// <param name="docId">The doc id.</param>
        /// <param name="destinationStream">The destination stream.</param>
        /// <returns></returns>
        public async Task DownloadAsync(Guid docId, Stream destinationStream)
        {
            var route = string.Format(DOWNLOAD_PATH, docId);
            // The base URL and credentials are read from CydariaSDK on every call, so later
            // changes to them apply to subsequent downloads.
            await Http.ReadResponseIntoStreamWithProgressAsync(
                CydariaSDK.WebAPIURL,
                route, destinationStream,
                CydariaSDK.AccessCredentials, DownloadProgressChanged).ConfigureAwait(false);

        }
        /// <summary>
        /// Downloads the document to disk.
        /// </summary>
        /// <param name="docId">The document id.</param>
        /// <param name="path">The path.</param>
        public async Task DownloadToDiskAsync(Guid docId, string path)
        {
            // The file stream is disposed whether the download completes or throws.
            using (var destinationStream = File.Create(path))
            {
                await DownloadAsync(docId, destinationStream).ConfigureAwait(false);
            }
        }
    }
}
