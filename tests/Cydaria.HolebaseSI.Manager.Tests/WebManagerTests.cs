/*
 * Checks the web-side managers against a local WebServiceStandIn server, in a ServiceLocator
 * session of their own on a web connection. xUnit builds a new instance for each test, so each
 * test gets its own server, session id and project id. The constructor registers the session,
 * points the cloud URLs at the server, adds a user and signs in through the token manager. Dispose
 * undoes those steps. Most tests put records on the server at service paths and read them back
 * through a manager, or follow a flow such as a queued log report, a quicklog download, logout or
 * token refresh. One test instead runs its own TLS socket server on a loopback port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Serialization;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.BoreholeLogs;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HoleBASESI.Web.Model.ConfigurationPack;
using Cydaria.HoleBASESI.Web.Model.Reporting;
using LZ4Sharp;
using WebService;
using Xunit;
using MappingType = Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping.XMLMappingType;
using TaskStatus = Cydaria.HoleBASESI.Web.Model.TaskStatus;
using WebSearchDefinition = Cydaria.HoleBASESI.Web.Model.Query.Searching.SearchDefinition;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Part 008's web managers against the web service stand-in, in a session of their own on a web
    /// connection (so ServiceLocator hands out the web managers), signed in through the
    /// TokenManager as the program signs in, with a project open.
    /// </summary>
    public class WebManagerTests : IDisposable
    {
        /// <summary>
        /// Registered on the server in the constructor, then used to sign in, to delete the stored
        /// token and to sign in again in the refresh test.
        /// </summary>
        private const string USER = "ada";
        private const string PASSWORD = "secret";

        private readonly WebServiceStandIn _server = new WebServiceStandIn();
        private readonly Guid _session = Guid.NewGuid();
        private readonly Guid _project = Guid.NewGuid();
        /// <summary>
        /// Filled from AddUser, since the server gives the user its Id; the group links and the
        /// refresh test compare against it.
        /// </summary>
        private readonly Guid _userId;
        /// <summary>
        /// The constructor adds the user under this connection's customer id, and making it the
        /// current connection is what has ServiceLocator hand out the web managers.
        /// </summary>
        private readonly DatabaseConnectionWeb _connection = new DatabaseConnectionWeb("Cloud", "acme", TargetDatabase.Main);

        public WebManagerTests()
        {
            Start.Initialise();
            // The instance is added before GetSessionId returns this session, so every manager
            // looked up afterwards resolves in this fresh instance.
            ServiceLocator.Instances.Add(_session, new ServiceLocatorInstance());
            ServiceLocator.GetSessionId = () => _session;
            // The auth, API and portal URLs all point at the same local server, so every web call
            // in these tests reaches it.
            foreach (var key in new[] { "CLOUD_AUTH_URL", "CLOUD_API_URL", "CLOUD_PORTAL_URL" })
            {
                ServiceLocator.GlobalConfiguration.SetConfiguration(key, _server.Url, true);
            }

            _userId = _server.AddUser(USER, PASSWORD, _connection.CustomerId);
            ServiceLocator.DatabaseConnection = _connection;
            // Clears any token stored for this user and connection, so the login below has to go
            // to the server and get a new one.
            ServiceLocator.Manager.Token.DeleteToken(USER, _connection);
            // A constructor cannot await, so the login is blocked on with Result and must report
            // Successful before any test runs.
            Assert.Equal(TokenManager.AuthorisationResult.Successful, ServiceLocator.Manager.Token.LoginAsync(USER, PASSWORD, _connection).Result);
            // The project ids in the seeded service paths come from this replacement, such as
            // /api/configuration/projects/{id}/...
            ServiceLocator.Manager.Project.GetCurrentProject = () => new DynamicModel("Project", _project);
        }

        public void Dispose()
        {
            ServiceLocator.Manager.Token.DeleteToken(USER, _connection);
            // new Guid() is Guid.Empty, so later lookups no longer resolve to this test's session
            // before its instance is removed.
            ServiceLocator.GetSessionId = () => new Guid();
            ServiceLocator.Instances.Remove(_session);
            // The session's lock object is removed as well, so nothing keyed by this session stays
            // in ServiceLocator.
            ServiceLocator.Instances.LockObjects.Remove(_session);
            _server.Dispose();
        }

        [Fact]
        public async Task GroupMemberships_AreKeptUntilTheirGroupOrUserLinkIsDeleted()
        {
            var auth = ServiceLocator.Manager.Auth;
            Guid group = Guid.NewGuid(), otherGroup = Guid.NewGuid();

            // The user is linked to group in the project, moved to otherGroup, otherGroup gets a
            // role and is then deleted. Moving back to group afterwards is refused with exactly
            // one validation error.
            await auth.InsertProjectUserGroups(new[] { new AuthUserGroup(Guid.NewGuid()) { uui_AuthUser = _userId, uui_AuthGroup = group, uui_Project = _project } });
            await auth.UpdateUserGroupLinkForUserAndProject(_userId, _project, otherGroup);
            await auth.PersistRolesForGroup(otherGroup, new[] { new AuthRole(Guid.NewGuid(), "Edit", "Edits the project's data") });
            await auth.DeleteGroup(otherGroup);
            var refused = await Assert.ThrowsAsync<HBValidationFailedException>(() => auth.UpdateUserGroupLinkForUserAndProject(_userId, _project, group));
            Assert.Equal(1, refused.ValidationErrors.Count);

            // A system link has no uui_Project. It can be inserted and updated until
            // DeleteSystemGroupLinkForUser removes it, and then the same update throws.
            var systemLink = new AuthUserGroup(Guid.NewGuid()) { uui_AuthUser = _userId, uui_AuthGroup = group };
            await auth.InsertSystemUserGroups(new[] { systemLink });
            await auth.UpdateSystemUserGroups(new[] { systemLink });
            await auth.DeleteSystemGroupLinkForUser(_userId);
            await Assert.ThrowsAsync<HBValidationFailedException>(() => auth.UpdateSystemUserGroups(new[] { systemLink }));
        }

        [Fact]
        public async Task SavedSearches_AreLoadedFromTheCurrentProject()
        {
            var search = new WebSearchDefinition { Id = Guid.NewGuid(), Name = "Deep holes", EntityName = "LocationDetails", Project = _project };
            // LoadSearchDefinitionsAsync takes no project, so it can only find this record by
            // building the path from the current project set in the constructor.
            _server.AddTo("/api/query/projects/" + _project + "/SavedSearches", search);

            Assert.Equal("Deep holes", Assert.Single(await ServiceLocator.Manager.SavedSearch.LoadSearchDefinitionsAsync()).Name);
            Assert.Equal(search.Id, (await ServiceLocator.Manager.SavedSearch.LoadSearchDefinitionAsync(search.Id)).Id);
        }

        [Fact]
        public async Task BoreholeLogChoices_AreReadFromTheService()
        {
            // Each choice is seeded at its own path, two system-wide and two under the project,
            // and each read must return just that one record.
            _server.AddTo("/api/configuration/system/PaperSizes", new WebBasicPaperSize { Id = Guid.NewGuid(), Name = "A4", Width = 210, Height = 297 });
            _server.AddTo("/api/configuration/system/LogScales", new LogScale { A = 1, B = 50 });
            _server.AddTo("/api/configuration/projects/" + _project + "/Templates/BoreholeLogs", new WebBasicDocument { Id = Guid.NewGuid(), Name = "Standard log" });
            _server.AddTo("/api/configuration/projects/" + _project + "/LogReports/Profiles", new WebLogReportProfile { Id = Guid.NewGuid(), Name = "Site report" });
            var web = ServiceLocator.Manager.BoreholeLog.Web;

            Assert.Equal(297, Assert.Single(await web.GetPaperSizesAsync()).Height);
            Assert.Equal(50, Assert.Single(await web.GetLogScalesAsync()).B);
            Assert.Equal("Standard log", Assert.Single(await web.GetProjectBoreholeLogTemplatesAsync(_project)).Name);
            Assert.Equal("Site report", Assert.Single(await web.GetReportProfilesAsync(_project)).Name);
        }

        [Fact]
        public async Task QueuedLogReport_IsFollowedToTheViewerLinkOfItsDocument()
        {
            var web = ServiceLocator.Manager.BoreholeLog.Web;
            // Default options are enough for the server to queue a task; the result is the handle
            // that the status calls poll.
            var queued = await web.QueueLogReportGenerationAsync(new LogReportOptions());
            var seen = new List<TaskStatus?>();
            WebLogReportGenerationResult result;
            // Polls until the status is neither Pending nor Running. The server is expected to
            // report each of Pending, Running and Completed once, in that order.
            do
            {
                result = await web.GetLogReportGenerationStatus(queued);
                seen.Add(result.Status);
            }
            while (result.Status == TaskStatus.Pending || result.Status == TaskStatus.Running);

            Assert.Equal(new TaskStatus?[] { TaskStatus.Pending, TaskStatus.Running, TaskStatus.Completed }, seen);
            Assert.True(result.Success);
            // The viewer link is the document's download path followed by the access token
            // currently held by the token manager.
            Assert.EndsWith("/api/transfer/documents/" + result.DocumentId + "/Download&token=" + ServiceLocator.Manager.Token.GetToken().AccessToken, result.DocumentURL);
        }

        [Fact]
        public async Task Quicklog_IsGeneratedAndDownloaded()
        {
            var web = ServiceLocator.Manager.BoreholeLog.Web;
            var location = Guid.NewGuid();

            var result = await web.GenerateQuicklogAsync(new LogOptions { Location = location, Project = _project });
            // The temporary path is derived from the location id. The downloaded file must contain
            // that id, and the test deletes it afterwards.
            string path = web.GetTemporaryPath(location);
            await web.DownloadQuicklogAsync(result.ApiResponse.Document, path);

            Assert.True(result.Success);
            Assert.Contains(location.ToString(), File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public async Task ExportMappings_AreReadForTheCurrentProject()
        {
            _server.AddTo("/api/configuration/projects/" + _project + "/TransferMappings/Export",
                new WebTransferMapping { Id = Guid.NewGuid(), Name = "AGS 4 export", Type = XMLMappingType.ExportAGS4 });

            var mapping = Assert.Single(await ServiceLocator.Manager.Export.GetExportMappings());

            // The web mapping's XMLMappingType must come back converted to the model's
            // XMLMappingType of the same name.
            Assert.Equal(("AGS 4 export", MappingType.ExportAGS4), (mapping.Name, mapping.Type));
        }

        [Fact]
        public async Task LogOut_EndsTheToken()
        {
            var token = ServiceLocator.Manager.Token.GetToken();

            // The first logout of a token succeeds and a second one with the same token is
            // refused, so the server really ended it.
            Assert.True(await ServiceLocator.Manager.Token.LogoutAsync(token));
            Assert.False(await ServiceLocator.Manager.Token.LogoutAsync(token));
        }

        /// <summary>
        /// A self-signed certificate for the socket server's name (password "x"), whose root is
        /// only not installed here, as HBDBConnectionWeb.ValidateServerCertificate accepts.
        /// </summary>
        private const string SOCKET_CERTIFICATE = "MIIF9gIBAzCCBbwGCSqGSIb3DQEHAaCCBa0EggWpMIIFpTCCAn8GCSqGSIb3DQEHBqCCAnAwggJsAgEAMIICZQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIGtKJ8DjJA6ICAggAgIICOBZoT6XuZ98VLCYKCxv21qjcLKNe8S580Hp4ESPeEVlKzuihQRJE17aqA1rqeq7VXSeoBjNlJIigoCdO2+tB7eWzkMWZ4tifGjt6XmWBVRhlDVpm5I+mxpsp42HU1DiSFN8ViGL+bICuyL1GPkqiI5b1/G85Itq88Wrcqx6X4Doq34at+azshiUkBzEoSK2LFfwNHJzpRBiMksU3y8iSeM4zsOnvwyDdB0B2yTRMmwUMVmh2fDl4tI6uhEGI8ZVcfOhPPuhaAaYtqR1pDrY/5n/mbSXCVltHrhkxpb1kMfRRKBORo7UVsNiAb6i0DEDUiQQB0/aiNMRgBgUAj/BrFcVOGzWvl99MVxUAxyO6xi68c6DmVy7DWuxQAlBOdaxIL6z5TSrleuEvHNsg0gJAj0eV5pNtMOcteFK/Ip4eJeeVTtdXnKp1g33Qi89Uf660yvmwkbvU/7ZvvFKzbGdKZRZhpjz40/eJmn/l1CSVlfGAI22VhWiNT2C4GxOZWA6bnuA4wHnb/TAEQw71F/JCOKdek+lIV43l1tv6QoEi1xqI8np1AFngJ/CoyBsSlNX/n1Tl4hJAopskXRYr39qIGZe3OAJ33d+LJfDCsnLMlFfA0POf5vN8dh4oPrhDG2EKAyEY/yRFPZ5p6kFNDwg+3hlEX8EclQb/Nh1yLLpwpzKEOpFbJe5jn7JnsaY/wPZ1FhIYj1ysxZPatflC/8gZe4A2WFOitkGpOQfNZ+oR//dwZ8nUBNnzPTcwggMeBgkqhkiG9w0BBwGgggMPBIIDCzCCAwcwggMDBgsqhkiG9w0BDAoBAqCCAqYwggKiMBwGCiqGSIb3DQEMAQMwDgQIOXr/qhJZ1xECAggABIICgBRxE1l6nw2waFvnGW+5Wh+WwfwYZxcgFT1F0p5KXd3voxi5foIuLqFOG5f5G39ZpVIDlbbXlo0EKdchAeLS3hSMLcvRp5izLspoljE5BbvIg309vuxEBm5yBnjqP3LalgpsTG1wKW1zsYGwGEj5pXYcpEihJ1sPxhLJizz8qnXENM6DgIqN1Qha/7p3JsnVRIifSvt4kHyMzBz2zc1JQ95YHMWYUCcRaVPTgUMWevSTLXWnU0gLriZI05y8HJky349pN6LyS1taeMF3L8eGw0gQsGMlfVd37VuUDbHVG82gV01c8Ddx2pPCP3b7dYOYAopkn5u/u24BLT/xei+xaLguEr1yCCLsChtvv2Ti6rPlff1CNwoege+Syo9or04ELr2HAcE/ehyrQDgJpN1LDovfQskZ2WDfqVshFf3u5l1QdcRKi36/3DUCy4nsWDK+C0aDr1LTXpcy7pZWoCbnNbrBE2Ro72nyhRTgxlqkYMTDilPbf26DTHy++5dKZ0j0yvkaQQxpc3o06U1gy1ZNYd3hAqT9okaIOZDQEcdC7J07je2Czyjig4kkLMo9NRHGA4qConaN9tvcVIr4lXxjQmgI0g8sX3UjGr2o3BwWaopFQpIkM94GSj8QhwWHA1LKs7fiRzF1V699J/npXOJACFp5T7P3KJ75xbihySiBb+h00DTutNp13QZdo1ur/BUTBUEwR/t/qBneGX0XmiAf5fQIzr+m+6yKbdzLjWz0ARg5G2sh11Tofgw5tNAijiBSaIYfANqq2jpcWvWeAUoWgcw/8r3yIzLsyz+C6U6ShusNYQwBhN4wIl53ASWV0zgIVoe/SUu/8C8srv9+EW/HWMMxSjAjBgkqhkiG9w0BCRQxFh4UAEgAQgBTAEkAUwBvAGMAawBlAHQwIwYJKoZIhvcNAQkVMRYEFBCba0aq4UrrTWTxRv/IJtdCh5UhMDEwITAJBgUrDgMCGgUABBQTD8G1gOop1X/SylnfMTWj1B4u5wQITq9OA16xoEkCAggA";

        // The socket server answers the connect request with the database's name
        // (DirectSocketSQLManager.TestConnection, HBDBConnectionWeb.Open)
        [Fact]
        public void SocketConnection_ThatOpensTestsOk()
        {
            // Port 0 has the system pick a free port, and the socket URL below is built from the
            // port actually bound.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ServiceLocator.GlobalConfiguration.SetConfiguration("CLOUD_SOCKET_URL", "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port, true);
            // The server runs on its own task because TestConnection blocks until it gets its
            // answer.
            var server = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = new SslStream(client.GetStream()))
                {
                    // The certificate is loaded from the base64 PKCS#12 constant with its
                    // password, and the handshake runs over the accepted client stream.
                    stream.AuthenticateAsServer(new X509Certificate2(Convert.FromBase64String(SOCKET_CERTIFICATE), "x"));
                    // Stream.Read may return fewer bytes than asked for, so this loops until count
                    // bytes have arrived. A read of 0 means the client closed, and this throws
                    // rather than looping forever.
                    Func<int, byte[]> read = count =>
                    {
                        var data = new byte[count];
                        for (int done = 0, got; done < count; done += got)
                        {
                            if ((got = stream.Read(data, done, count - done)) == 0)
                            {
                                throw new IOException("The client closed the connection");
                            }
                        }
                        return data;
                    };
                    // Reads the 8-byte request header and takes its first four bytes as the body
                    // length. For example, a header starting with the Int32 120 makes it read and
                    // discard the next 120 bytes.
                    read(BitConverter.ToInt32(read(8), 0));
                    // The answer is the string "HB" binary-serialized and then LZ4-compressed, the
                    // database name the client expects back.
                    byte[] answer = LZ4CompressorFactory.CreateNew().Compress(Serialize.BinarySerialze("HB"));
                    // An 8-byte header like the request's is written first: the compressed length,
                    // then the Int32 1, and then the body.
                    stream.Write(BitConverter.GetBytes(answer.Length), 0, 4);
                    stream.Write(BitConverter.GetBytes(1), 0, 4);
                    stream.Write(answer, 0, answer.Length);
                }
            });

            // TestConnection opens the socket connection, sends its request and must read the
            // answer back as Ok.
            Assert.Equal(DatabaseConnectionStatus.Ok, new DirectSocketSQLManager(_connection).TestConnection().Status);
            // Waiting on the server task rethrows any exception it hit, so a failure on the server
            // side fails this test too.
            server.Wait();
            listener.Stop();
        }

        [Fact]
        public async Task RefusedToken_IsRefreshedAndTheUserReadAgain()
        {
            // Signed in again with a token that has expired by the time it is first used.
            ServiceLocator.Manager.Token.DeleteToken(USER, _connection);
            // A zero lifetime makes the new token already expired when it is first used. The
            // lifetime is restored before the next call so the refreshed token is live.
            _server.TokenLifetime = TimeSpan.Zero;
            await ServiceLocator.Manager.Token.LoginAsync(USER, PASSWORD, _connection);
            _server.TokenLifetime = TimeSpan.FromHours(1);

            // This first call with the expired token is refused. The test expects the token to be
            // refreshed and the user read again, ending in LoginSuccess for the same user Id.
            var result = await ServiceLocator.Manager.Auth.GetWebUserDetailsAsync(USER, false, _connection);

            Assert.Equal(LoginStatus.LoginSuccess, result.Status);
            Assert.Equal(_userId, result.User.Id);
        }
    }
}
