using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    public class MapMendsTests
    {
        public MapMendsTests()
        {
            Start.Initialise();
        }

        // A sibling layer inherits its parent's settings, not the earlier sibling's (GetWmsCapabilities.GetLayer)
        [Fact]
        public async Task ALaterSiblingLayerInheritsFromItsParentOnly()
        {
            const string capabilities =
                "<WMS_Capabilities version=\"1.3.0\" xmlns=\"http://www.opengis.net/wms\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">" +
                "<Service><Name>WMS</Name><Title>Geology</Title></Service>" +
                "<Capability><Request>" +
                "<GetCapabilities><Format>text/xml</Format></GetCapabilities>" +
                "<GetMap><Format>image/png</Format></GetMap>" +
                "<GetFeatureInfo><Format>text/xml</Format></GetFeatureInfo>" +
                "</Request><Exception><Format>XML</Format></Exception>" +
                "<Layer><Title>Root</Title><CRS>EPSG:27700</CRS>" +
                "<BoundingBox CRS=\"EPSG:27700\" minx=\"0\" miny=\"0\" maxx=\"700000\" maxy=\"1300000\"/>" +
                "<Layer queryable=\"1\"><Name>Bedrock</Name><Title>Bedrock</Title><CRS>EPSG:4326</CRS>" +
                "<BoundingBox CRS=\"EPSG:4326\" minx=\"49\" miny=\"-8\" maxx=\"61\" maxy=\"2\"/></Layer>" +
                "<Layer><Name>Superficial</Name><Title>Superficial</Title></Layer>" +
                "</Layer></Capability></WMS_Capabilities>";
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var http = new HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                var serve = http.GetContextAsync().ContinueWith(t =>
                {
                    var body = Encoding.UTF8.GetBytes(capabilities);
                    t.Result.Response.ContentType = "text/xml";
                    t.Result.Response.OutputStream.Write(body, 0, body.Length);
                    t.Result.Response.Close();
                });
                var entity = new WmsMapLayerEntity(new System.Uri("http://127.0.0.1:" + port + "/wms"));
                var result = await GetWmsCapabilities.Get(new WmsCapabilitiesAsyncParameter(entity));
                await serve;

                var superficial = Assert.IsType<SuccessWmsCapabilitiesResult>(result).WmsCapabilities.LayersFlat.Single(l => l.Name == "Superficial");
                Assert.False(superficial.Queryable);
                Assert.Equal(new[] { "EPSG:27700" }, superficial.CrsWithBoundingBoxs.Keys);
            }
        }
    }
}
