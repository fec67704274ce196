using System;
using System.IO;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.Documents;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Document;
using Cydaria.HoleBASESI.Web.SDK.OAuth;
using Cydaria.HoleBASESI.Web.SDK.OAuth.Client;
using WebService;
using Xunit;

namespace Cydaria.HoleBASESI.Web.SDK.Tests
{
    public class DownloadMendsTests : IDisposable
    {
        private readonly WebServiceStandIn _server = new WebServiceStandIn();

        public DownloadMendsTests()
        {
            _server.AddUser("ada", "secret", "acme");
            CydariaSDK.Initialise(_server.Url, _server.Url, new AccessCredentials(new OAuthClient(_server.Url, "client", "acme").GetTokenAsync("ada", "secret").Result));
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        // Downloading over an older, longer file leaves exactly the document's bytes.
        [Fact]
        public async Task DownloadToDisk_OverALongerFile_GivesTheDocumentOnly()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            var options = new DocumentOptions { Id = Guid.NewGuid(), Name = "log", FileName = "log.pdf", Project = Guid.NewGuid() };
            await new Uploader().UploadAsync(path, options);
            File.WriteAllBytes(path, new byte[100]);

            await new Downloader().DownloadToDiskAsync(options.Id, path);

            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
            File.Delete(path);
        }
    }
}
