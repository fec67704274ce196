/*
 * Runs the web SDK against a local server, _server: signing in and refreshing tokens, saving and
 * counting entities, and entity queries with projections. It also covers uploads in segments or
 * chunks with their downloads, following export tasks to completion or cancellation, and refused
 * requests surfacing as HttpException. xUnit makes a new instance per test, so each test has its
 * own server, user and project id, and the constructor signs in first. The SDK reads its
 * credentials from the static CydariaSDK, which one test re-initialises with a token the server
 * never issued.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Documents;
using Cydaria.HoleBASESI.Web.Model.Export;
using Cydaria.HoleBASESI.Web.Model.Query;
using Cydaria.HoleBASESI.Web.Model.Query.Searching;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HoleBASESI.Web.SDK.Data.Entity;
using Cydaria.HoleBASESI.Web.SDK.Document;
using Cydaria.HoleBASESI.Web.SDK.OAuth;
using Cydaria.HoleBASESI.Web.SDK.OAuth.Client;
using Cydaria.HoleBASESI.Web.SDK.Query.Handlers;
using Cydaria.HoleBASESI.Web.SDK.Security;
using Cydaria.HoleBASESI.Web.SDK.Statistics;
using Cydaria.HoleBASESI.Web.SDK.Tasks;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Documents;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Projects;
using WebService;
using Xunit;
using TaskStatus = Cydaria.HoleBASESI.Web.Model.TaskStatus;

namespace Cydaria.HoleBASESI.Web.SDK.Tests
{
    /// <summary>
    /// The SDK's jobs against the web service stand-in, signed in as the program does it: a token
    /// from OAuthClient, handed to CydariaSDK.Initialise with the stand-in's address.
    /// </summary>
    public class WebSdkTests : IDisposable
    {
        /// <summary>
        /// Disposed in Dispose, after each test.
        /// </summary>
        private readonly WebServiceStandIn _server = new WebServiceStandIn();
        private readonly OAuthClient _oauth;
        /// <summary>
        /// A fresh project id per instance keeps each test's entities apart from other tests.
        /// </summary>
        private readonly Guid _project = Guid.NewGuid();
        private readonly Guid _userId;

        public WebSdkTests()
        {
            _userId = _server.AddUser("ada", "secret", "acme");
            _oauth = new OAuthClient(_server.Url, "client", "acme");
            // Constructors can't await, so .Result blocks for the token. The token response
            // becomes the AccessCredentials passed to Initialise with the server's URL for both
            // addresses.
            CydariaSDK.Initialise(_server.Url, _server.Url, new AccessCredentials(_oauth.GetTokenAsync("ada", "secret").Result));
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public async Task SigningIn_GivesTokensThatReadTheUserAndRefresh()
        {
            // The user read with the new token must be the one AddUser created.
            Assert.Equal(_userId, (await new Users().CurrentAsync()).Id);

            // The refresh token works once: the first refresh succeeds, and reusing the same token
            // is an error.
            var refreshed = await _oauth.RefreshTokenAsync(CydariaSDK.AccessCredentials.RefreshToken);
            Assert.False(refreshed.IsError);
            Assert.True((await _oauth.RefreshTokenAsync(CydariaSDK.AccessCredentials.RefreshToken)).IsError);

            // A wrong password gives an HTTP error with a reason text, and credentials built from
            // that response hold no access token.
            var refused = await _oauth.GetTokenAsync("ada", "wrong");
            Assert.True(refused.IsError && refused.IsHttpError);
            Assert.Equal("Unauthorised. Credentials were not usable.", refused.HttpErrorReason);
            Assert.Null(new AccessCredentials(refused).AccessToken);
        }

        [Fact]
        public async Task SavedEntity_IsReadBackByCountsUntilDeleted()
        {
            var handler = new EntityHandler();
            var entity = new WebEntity { type = "Location" };
            entity.Properties["LocationID"] = "BH1";
            // Create returns the new id. The update then sends the same object with LocationID
            // changed to BH2.
            Guid id = await handler.CreateProjectLevelEntityAsync(_project, entity);
            entity.Properties["LocationID"] = "BH2";
            await handler.UpdateProjectLevelEntityAsync(_project, id, entity);

            // Count takes the URL and credentials directly rather than through CydariaSDK.
            var count = new Count(_server.Url, CydariaSDK.AccessCredentials);
            var search = new SearchDefinition();
            // With one ANDed filter, LocationID equals BH2 matches 1 record after the update, and
            // BH1 matches 0.
            search.FilterGroup.And = true;
            search.FilterGroup.Filters.Add(new Filter { Property = "LocationID", Operator = Operator.Equals, Value = "BH2" });
            Assert.Equal(1, await count.GetForEntity(_project, "Location", search));
            search.FilterGroup.Filters[0].Value = "BH1";
            Assert.Equal(0, await count.GetForEntity(_project, "Location", search));

            await handler.DeleteProjectLevelEntityAsync(_project, new[] { id }, "Location");
            // With no search, Count counts every Location in the project, which is 0 after the
            // delete.
            Assert.Equal(0, await count.GetForEntity(_project, "Location"));
        }

        [Fact]
        public async Task EntityQuery_ReturnsTheProjectedPropertiesOfTheProjectsRecords()
        {
            var handler = new EntityHandler();
            var location = new WebEntity { type = "LocationDetails" };
            location.Properties["LocationID"] = "BH1";
            location.Properties["uui_LocationType"] = "CP";
            location.Properties["Remarks"] = "not asked for";
            Guid id = await handler.CreateProjectLevelEntityAsync(_project, location);
            // The same entity saved under another project must not appear in a query limited to
            // _project.
            await handler.CreateProjectLevelEntityAsync(Guid.NewGuid(), location);

            var query = new EntityQuery { Entity = "LocationDetails", Projects = new List<Guid> { _project } };
            query.Projections.Add(new Projection { Entity = query.Entity, Property = "LocationID" });
            query.Projections.Add(new Projection { Entity = query.Entity, Property = "uui_LocationType" });
            var found = Assert.Single(await new EntityQueryHandler().EntityQueryAsync(query));

            Assert.Equal(id, found.Id);
            // Keys take the form Entity.Property and drop the uui_ prefix, so uui_LocationType
            // comes back as LocationDetails.LocationType. Remarks wasn't projected and is absent.
            Assert.Equal(new[] { "LocationDetails.LocationID", "LocationDetails.LocationType" }, found.Properties.Keys);
            Assert.Equal(new object[] { "BH1", "CP" }, found.Properties.Values);
        }

        [Fact]
        public async Task TransferUpload_SendsSegmentsThatDownloadAsTheSameBytes()
        {
            // WriteFile returns the bytes it wrote, 5 MiB plus 1000, for comparison with the
            // download.
            var data = WriteFile(out string path);
            var uploader = new DocumentUploader();
            var segments = new List<SegmentUploadResult>();
            // Each progress event carries one finished segment, so the list shows how the file was
            // split.
            uploader.UploadProgressChanged += (s, e) => segments.Add(e.Segment);

            var result = await uploader.UploadFileAsync(path, "site.zip");

            Assert.Equal(DocumentUploadStatus.Success, result.Status);
            // The first segment is 5 * 1024 * 1024 = 5242880 bytes, and the second holds the
            // remaining 1000.
            Assert.Equal(new long[] { 5 * 1024 * 1024, 1000 }, segments.Select(s => s.Length));
            var downloaded = new MemoryStream();
            // The bytes are read back by the DocumentId that the upload result returned.
            await new DocumentDownloader().DownloadAsync(result.RequestResponse.DocumentId.Value, downloaded);
            Assert.Equal(data, downloaded.ToArray());
            File.Delete(path);
        }

        [Fact]
        public async Task DocumentUpload_SendsChunksThatDownloadAsTheSameBytes()
        {
            var data = WriteFile(out string path);
            // The caller chooses Id, and the same id is used for the size check and the download.
            var options = new DocumentOptions { Id = Guid.NewGuid(), Name = "log", FileName = "log.pdf", Project = _project };
            var uploader = new Uploader();
            var chunks = new List<ChunkUploadResult>();
            uploader.UploadProgressChanged += (s, e) => chunks.Add(e.Result);

            await uploader.UploadAsync(path, options);

            // Only successful chunks count, and they sit at positions 1 and 2 for the 5243880-byte
            // file.
            Assert.Equal(new[] { 1, 2 }, chunks.Where(c => c.Success).Select(c => c.Position));
            var downloader = new Downloader();
            // GetFileSizeAsync must report the whole length, 5242880 + 1000 = 5243880 bytes.
            Assert.Equal(data.LongLength, await downloader.GetFileSizeAsync(options.Id));
            Assert.Equal(data, (await downloader.DownloadAsync(options.Id)).ToArray());
            File.Delete(path);
        }

        // Downloading over an older, longer file leaves exactly the document's bytes.
        [Fact]
        public async Task DownloadToDisk_OverALongerFile_GivesTheDocumentOnly()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            var options = new DocumentOptions { Id = Guid.NewGuid(), Name = "log", FileName = "log.pdf", Project = _project };
            await new Uploader().UploadAsync(path, options);
            // The 100 zero bytes are longer than the 3-byte document, so anything left past byte 3
            // would show the old file wasn't cut.
            File.WriteAllBytes(path, new byte[100]);

            await new Downloader().DownloadToDiskAsync(options.Id, path);

            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
            File.Delete(path);
        }

        [Fact]
        public async Task FailedUpload_IsAbortedAndReportedAsFailed()
        {
            // An empty file sends no parts, so the service refuses to finalise it.
            string path = Path.GetTempFileName();
            var options = new DocumentOptions { Id = Guid.NewGuid(), Name = "log", FileName = "log.pdf", Project = _project };

            // The failed upload surfaces as an HttpException whose message is "File Upload
            // failed.".
            var failed = await Assert.ThrowsAsync<HttpException>(() => new Uploader().UploadAsync(path, options));

            Assert.Equal("File Upload failed.", failed.Message);
            File.Delete(path);
        }

        [Fact]
        public async Task StartedTask_IsFollowedToItsEnd()
        {
            var exporter = new ProjectExporter();
            // ExportAsync queues a task and returns its TaskId. Here the format is a version 4 AGS
            // file.
            var queued = await exporter.ExportAsync(_project, new ExportOptions { Format = ExportOptions.FileFormat.Ags4File });
            var client = new TaskClient();
            var seen = new List<TaskStatus>();
            // Each progress event's status is recorded, so the exact sequence of states can be
            // checked.
            client.PollTaskProgressChanged += (s, e) => seen.Add(e.Status);

            // PollTaskAsync returns the final state, whose progress must be 100.
            var final = await client.PollTaskAsync(queued.TaskId);

            Assert.Equal(new[] { TaskStatus.Pending, TaskStatus.Running, TaskStatus.Completed }, seen.ToArray());
            Assert.Equal(100, final.Progress);
            var status = await exporter.GetStatusAsync(_project, queued.TaskId);
            // Once complete, the export's status Details must hold Status "Completed" and a
            // Document entry.
            Assert.Equal("Completed", status.Details["Status"].ToString());
            Assert.True(status.Details.ContainsKey("Document"));
        }

        [Fact]
        public async Task CancelledTask_IsFollowedUntilCancelled()
        {
            var queued = await new ProjectExporter().ExportAsync(_project, new ExportOptions());
            var client = new TaskClient();
            var seen = new List<TaskStatus>();
            client.PollTaskProgressChanged += (s, e) => seen.Add(e.Status);

            // Cancelling before polling means the poll sees Cancelling then Cancelled, with no
            // Pending or Running before them.
            await client.CancelTaskAsync(queued.TaskId);
            await client.PollTaskAsync(queued.TaskId);

            Assert.Equal(new[] { TaskStatus.Cancelling, TaskStatus.Cancelled }, seen.ToArray());
        }

        [Fact]
        public async Task FailedStatus_BecomesHttpExceptionWithThatStatus()
        {
            // An unknown task id gives NotFound in httpStatusCode.
            var missing = await Assert.ThrowsAsync<HttpException>(() => new TaskClient().GetStatusAsync(Guid.NewGuid()));
            Assert.Equal(HttpStatusCode.NotFound, missing.httpStatusCode);

            // Re-initialising replaces the signed-in credentials for the rest of this test. Both
            // an entity save and the user read then fail with Unauthorized.
            CydariaSDK.Initialise(_server.Url, _server.Url, new AccessCredentials { AccessToken = "never-issued" });
            var refused = await Assert.ThrowsAsync<HttpException>(() => new EntityHandler().CreateProjectLevelEntityAsync(_project, new WebEntity()));
            Assert.Equal(HttpStatusCode.Unauthorized, refused.httpStatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await Assert.ThrowsAsync<HttpException>(() => new Users().CurrentAsync())).httpStatusCode);
        }

        /// <summary>
        /// Just over 5 MiB, so an upload takes two parts.
        /// </summary>
        private static byte[] WriteFile(out string path)
        {
            // The fixed seed 7 gives the same bytes on every run. The caller deletes the temp
            // file.
            var data = new byte[5 * 1024 * 1024 + 1000];
            new Random(7).NextBytes(data);
            path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            return data;
        }
    }
}
