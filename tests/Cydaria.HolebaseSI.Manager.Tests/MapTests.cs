/*
 * Tests for the map manager's condition types and constraints for a text column, for icon themes
 * reading pick-list values on the in-memory database, for range-style visibility, and for reading
 * WMS capabilities from a local HTTP server. Each test builds its own MapManager inside a using
 * block. The pick-list test checks the SQL the in-memory manager recorded rather than any drawn
 * result. The capabilities tests join a shared document start to their own layer tree. They read
 * it back through a helper that answers one request.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Documents;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;
using ThinkGeo.MapSuite.Core;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    public class MapTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so Start.Initialise runs before every test.
        /// </summary>
        public MapTests()
        {
            Start.Initialise();
        }

        /// <summary>
        /// Each call returns a new string-typed property on the "Name" column, so no test shares or
        /// changes another's instance.
        /// </summary>
        private static TableColumnMapLayerProperty TextColumn()
        {
            return new TableColumnMapLayerProperty("SHP_T", new TableColumn("Name", null), new StringMapLayerPropertyType(), "Name", "Name");
        }

        [Fact]
        public void TextColumnOffersTextConditionsAndFreeTextConstraints()
        {
            using (var mapManager = new MapManager())
            {
                // Text offers BeginsWith but no ordering conditions, which the GreaterThan check
                // below depends on.
                var types = mapManager.GetMapLayerThemeConditionTypes(TextColumn(), null).ToList();
                Assert.Contains(MapLayerThemeConditionType.BeginsWith, types);
                Assert.DoesNotContain(MapLayerThemeConditionType.GreaterThan, types);

                var beginsWith = mapManager.GetMapLayerPropertyConstraints(null, TextColumn(), null, new BeginsWithMapLayerThemeCondition { Value = "BH" });
                Assert.IsType<StringMapLayerPropertyConstraints>(beginsWith);
                // An ordering condition on text is not offered, so it gets no constraints.
                Assert.Null(mapManager.GetMapLayerPropertyConstraints(null, TextColumn(), null, new GreaterThanMapLayerThemeCondition()));
            }
        }

        // A count of a text column is a whole number: the aggregate asked for chooses the
        // constraints, not the one the condition was saved with
        [Fact]
        public void ConstraintsFollowTheAggregateAskedFor()
        {
            using (var mapManager = new MapManager())
            {
                // The aggregate argument is Count here, not the null passed in the previous test,
                // and that alone turns the text column's constraints into whole-number ones.
                var constraints = mapManager.GetMapLayerPropertyConstraints(null, TextColumn(), MapLayerPropertyAggregate.Count, new GreaterThanMapLayerThemeCondition());
                Assert.IsType<NaturalNumberMapLayerPropertyConstraints>(constraints);
            }
        }

        // Two icon themes of one layer, on different pick-list properties, each read the values in
        // use of their own property
        [Fact]
        public void EachIconThemeReadsItsOwnPropertysValues()
        {
            var sql = new InMemorySqlManager();
            // No audit is needed, so StartRecording is asked not to make one.
            var persistance = StartRecording(sql, audit: false);
            var location = new EntityDefinition("LocationDetails", "Location");
            // The entity and property definitions must be held before ReadModel, because ReadModel
            // reads them to build the dynamic mapping for LocationDetails.
            sql.Add(new EntityDefinition("Project", "Project"), location);
            sql.Add(new PropertyDefinition(location, "uui_LocationType") { Type = DataType.PickList, DisplayType = DisplayType.PickList },
                new PropertyDefinition(location, "uui_Contractor") { Type = DataType.PickList, DisplayType = DisplayType.PickList });
            ReadModel();
            var types = new PickListGroupDefinition("Types");
            var contractors = new PickListGroupDefinition("Contractors");
            // The pick-list groups and lists are added after the model is read; the in-memory
            // manager reads its rows only when a query runs.
            sql.Add(types, contractors);
            sql.Add(new PickListDefinition("LocationDetails", "LocationType", types), new PickListDefinition("LocationDetails", "Contractor", contractors));

            var layer = new LocationCentroidSqlMapLayerDefinition();
            // Save puts the layer in Written, where a load by its Id finds the last record written
            // with that Id.
            persistance.Save(layer);

            // The icons' links are read from the session's database, which holds none; the
            // documents' own store is not opened
            ServiceLocator.Manager.Document = new DocumentsManager();
            using (var mapManager = new MapManager())
            {
                System.Collections.Generic.IEnumerable<string> projections;
                mapManager.GetMapLayerStyleGroups(layer, new MapLayerTheme[]
                {
                    new PointMapLayerTheme { Name = "Type", Property = "uui_LocationType", Size = 8, uui_MapLayerDefinition = layer.Id },
                    new PointMapLayerTheme { Name = "Contractor", Property = "uui_Contractor", Size = 8, uui_MapLayerDefinition = layer.Id }
                }, out projections);
            }
            // ServiceLocator is static and shared across tests, so the documents manager is
            // cleared here.
            ServiceLocator.Manager.Document = null;

            // Statements holds every SQL text the manager received, so finding one DISTINCT select
            // per mapped column shows that each theme queried its own property.
            Assert.Contains(sql.Statements, s => s.StartsWith("SELECT DISTINCT [dbo].[COR_LocationDetails].[LocationType] AS "));
            Assert.Contains(sql.Statements, s => s.StartsWith("SELECT DISTINCT [dbo].[COR_LocationDetails].[Contractor] AS "));
        }

        [Fact]
        public void RangeStyleShowsAreasFromItsMinimumUpToItsMaximum()
        {
            // MinimumValue and MaximumValue bound the Depth value that shows the area style.
            var style = new RangeConditionCustomStyle { ColumnName = "Depth", MinimumValue = 1, MaximumValue = 10, Style = new AreaCustomStyle() };
            var square = BaseShape.CreateShapeFromWellKnownData("POLYGON((0 0, 0 2, 2 2, 2 0, 0 0))");
            // A depth of 1 equals the minimum and is shown.
            Assert.True(style.IsVisible(new Feature(square, new System.Collections.Generic.Dictionary<string, string> { { "Depth", "1" } })));
            // A depth of 10 equals the maximum and is not shown, so the range includes its lower
            // end and excludes its upper end.
            Assert.False(style.IsVisible(new Feature(square, new System.Collections.Generic.Dictionary<string, string> { { "Depth", "10" } })));
            // A depth of 5 lies inside the range, but a point is not shown by an area style.
            Assert.False(style.IsVisible(new Feature(BaseShape.CreateShapeFromWellKnownData("POINT(1 1)"), new System.Collections.Generic.Dictionary<string, string> { { "Depth", "5" } })));
        }

        /// <summary>
        /// Holds the service title, the request formats and the exception format; each test appends
        /// its own Layer tree and the closing Capability and WMS_Capabilities tags.
        /// </summary>
        private const string CapabilitiesStart =
            "<WMS_Capabilities version=\"1.3.0\" xmlns=\"http://www.opengis.net/wms\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">" +
            "<Service><Name>WMS</Name><Title>Geology</Title></Service>" +
            "<Capability><Request>" +
            "<GetCapabilities><Format>text/xml</Format></GetCapabilities>" +
            "<GetMap><Format>image/png</Format></GetMap>" +
            "<GetFeatureInfo><Format>text/xml</Format></GetFeatureInfo>" +
            "</Request><Exception><Format>XML</Format></Exception>";

        // Serves the capabilities document once on a local port and reads it as the map does.
        private static async Task<WmsCapabilities> ReadCapabilities(string capabilities)
        {
            // Binding to port 0 lets the operating system choose a free port; the listener is
            // stopped so HttpListener can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var http = new HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                // Only the first request is answered: the body is written as UTF-8 XML and the
                // response is closed so the reader sees the end of the document.
                var serve = http.GetContextAsync().ContinueWith(t =>
                {
                    var body = Encoding.UTF8.GetBytes(capabilities);
                    t.Result.Response.ContentType = "text/xml";
                    t.Result.Response.OutputStream.Write(body, 0, body.Length);
                    t.Result.Response.Close();
                });
                var entity = new WmsMapLayerEntity(new System.Uri("http://127.0.0.1:" + port + "/wms"));
                var result = await GetWmsCapabilities.Get(new WmsCapabilitiesAsyncParameter(entity));
                // Awaiting the serving task lets it finish, and any error it hit surface, before
                // the HttpListener is disposed.
                await serve;
                // Assert.IsType fails the test on any other result type and returns the cast
                // result.
                return Assert.IsType<SuccessWmsCapabilitiesResult>(result).WmsCapabilities;
            }
        }

        [Fact]
        public async Task CapabilitiesAreReadIntoLayersWithInheritedSettings()
        {
            // Only the root layer sets queryable, the CRS and the bounding box; Bedrock sets none
            // of them.
            var wmsCapabilities = await ReadCapabilities(CapabilitiesStart +
                "<Layer queryable=\"1\"><Title>Root</Title><CRS>EPSG:27700</CRS>" +
                "<BoundingBox CRS=\"EPSG:27700\" minx=\"0\" miny=\"0\" maxx=\"700000\" maxy=\"1300000\"/>" +
                "<Layer><Name>Bedrock</Name><Title>Bedrock</Title></Layer>" +
                "</Layer></Capability></WMS_Capabilities>");

            Assert.Equal("Geology", wmsCapabilities.Title);
            Assert.Contains("text/xml", wmsCapabilities.FeatureInfoFormats);
            var bedrock = wmsCapabilities.LayersFlat.Single(l => l.Name == "Bedrock");
            // The child layer inherits its parent's CRS box and queryable flag.
            Assert.True(bedrock.Queryable);
            // The inherited box keeps the root's maxx, 700000, as the X of its lower-right point.
            Assert.Equal(700000, bedrock.CrsWithBoundingBoxs["EPSG:27700"].LowerRightPoint.X);
        }

        // A sibling layer inherits its parent's settings, not the earlier sibling's (GetWmsCapabilities.GetLayer)
        [Fact]
        public async Task ALaterSiblingLayerInheritsFromItsParentOnly()
        {
            // Bedrock adds its own EPSG:4326 box and the queryable flag; Superficial follows it
            // and declares neither.
            var wmsCapabilities = await ReadCapabilities(CapabilitiesStart +
                "<Layer><Title>Root</Title><CRS>EPSG:27700</CRS>" +
                "<BoundingBox CRS=\"EPSG:27700\" minx=\"0\" miny=\"0\" maxx=\"700000\" maxy=\"1300000\"/>" +
                "<Layer queryable=\"1\"><Name>Bedrock</Name><Title>Bedrock</Title><CRS>EPSG:4326</CRS>" +
                "<BoundingBox CRS=\"EPSG:4326\" minx=\"49\" miny=\"-8\" maxx=\"61\" maxy=\"2\"/></Layer>" +
                "<Layer><Name>Superficial</Name><Title>Superficial</Title></Layer>" +
                "</Layer></Capability></WMS_Capabilities>");

            var superficial = wmsCapabilities.LayersFlat.Single(l => l.Name == "Superficial");
            // Superficial is not queryable, because the flag came from Bedrock and not from the
            // root.
            Assert.False(superficial.Queryable);
            // Only the root's EPSG:27700 box is inherited, not Bedrock's EPSG:4326.
            Assert.Equal(new[] { "EPSG:27700" }, superficial.CrsWithBoundingBoxs.Keys);
        }
    }
}
