/*
 * Holds the map manager's shared constants and the Bing, connection and projection helpers.
 * Read-only properties expose static column names, coordinate system identifiers and drawing
 * defaults. Bing use is limited by counting the current user's Transaction rows for today and
 * checking the licence. Geocoding queries run on a worker task that calls the Bing Locations REST
 * service and parses its XML reply. Shapes are converted between coordinate systems through a
 * projection chain that goes via long/lat. The only per-instance state here is the SQL manager
 * that ConnectToDatabase replaces and the GDAL wrapper that is created lazily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using NHibernate;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HoleBASESI.GDAL;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map {

    public sealed partial class MapManager : IDisposable {

        private static ThinkGeo.BingMapLayer BING_MAP_LAYER;
        private static readonly MapOffsetPosition DEFAULT_LOCATION_GROUP_MAP_OFFSET_POSITION = MapOffsetPosition.BottomLeft;
        private static readonly MapOffsetPosition DEFAULT_SAVED_SEARCH_MAP_OFFSET_POSITION = MapOffsetPosition.MiddleLeft;

        /// <summary>
        /// Lazy creates the comparer on first access to Value, and that single instance is then
        /// shared by every MapManager.
        /// </summary>
        private static readonly Lazy<FeatureEqualityComparer> FEATURE_EQUALITY_COMPARER = new Lazy<FeatureEqualityComparer>();
        private static readonly String LAYER_COLUMN_NAME = "Layer";

        private MapCoordinateSystem _longLatMapCoordinateSystem;
        private Dictionary<GeometryProperty, CancellationTokenSource> _rebuildSpatialIndexesCancellationTokenSources
            = new Dictionary<GeometryProperty, CancellationTokenSource>();

        private static GeoColor SELECTION_COLOUR = GeoColor.StandardColors.Red;

        private static readonly String SHP_TABLE_COLUMN_SUFFIX = "_HBSI";
        private static readonly String STYLE_COLUMN_NAME = "Style";
        private DirectSQLManagerBase _sqlManager;
        private static readonly String SYS_ACTION_DESC = "Map";
        private static readonly String TEXT_COLUMN_NAME = "Text";
        internal static readonly String THE_COLOUR_BLACK = "000000";
        /// <summary>
        /// Static, so one cache is shared by all instances.
        /// </summary>
        private static MapThemeCache _mapThemeCache;

        /// <summary>
        /// AlternativeBingCrss returns this same array instance, so a change to its elements is
        /// seen by every caller.
        /// </summary>
        private static readonly String[] ALTERNATIVE_BING_CRSS = { "EPSG:3785", "EPSG:900913", "EPSG:102100" };

        private static readonly String[] ALTERNATIVE_LONG_LAT_CRSS = { "CRS:84" };

        private static String BING_BOUNDS_GEOMETRY_COLUMN = "BingBounds";
        private static String BING_CENTROID_GEOMETRY_COLUMN = "BingCentroid";
        private static String BING_GEOMETRY_GEOMETRY_COLUMN = "BingGeometry";

        /// <summary>
        /// Fixed key passed to LoadMapCoordinateSystem in GetBingMapCoordinateSystem to fetch the
        /// Bing coordinate system record.
        /// </summary>
        private static Guid BING_MAP_COORDINATE_SYSTEM_KNOWN_GUID = Guid.Parse("96FAD435-0D94-4B37-B6BB-6CD5708991AC");
        private static String BOUNDS_GEOMETRY_COLUMN = "Bounds";
        private static String CENTROID_GEOMETRY_COLUMN = "Centroid";
        private static readonly GeoFont DEFAULT_GEOFONT = new GeoFont("Consolas", 0);

        private static readonly String DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT = "{0}";

        private static readonly float DRAW_SAMPLE_BORDER_SCALE_FACTOR = 13;
        private static String GEOMETRY_GEOMETRY_COLUMN = "Geometry";
        private static String IDENTIFIER_COLUMN = "Id";
        private IGdal _iGdal;
        private static readonly GeoPen LABEL_HALO_PEN = new GeoPen(GeoColor.StandardColors.White, 1f);
        private static String LONG_LAT_BOUNDS_GEOMETRY_COLUMN = "LongLatBounds";
        private static String LONG_LAT_CENTROID_GEOMETRY_COLUMN = "LongLatCentroid";
        private static String LONG_LAT_GEOMETRY_GEOMETRY_COLUMN = "LongLatGeometry";
        /// <summary>
        /// Counterpart of the Bing GUID, identifying the long/lat coordinate system record.
        /// </summary>
        private static Guid LONG_LAT_MAP_COORDINATE_SYSTEM_KNOWN_GUID = Guid.Parse("2D4448D7-09EC-4663-A560-3BBDF236BA7B");
        private static String MAPDATASET_ROTATION_COLUMN = "Rotation";
        private static int MAXIMUM_MAP_SELECTION = 1000;

        private static readonly String ROOT_TABLE_ALIAS = "[0]";

        /// <summary>
        /// A new GUID is appended once, when the type is initialised, so the name is unlikely to
        /// match a real column. It differs on every process start, so it only has meaning within
        /// the running process.
        /// </summary>
        private static String SELECTED_INDEX_FEATURE_COLUMN = "SELECTED_INDEX_" + Guid.NewGuid();

        private static readonly String WMS_LAYER_FEATUREINFO_FORMAT = "text/xml";

        private static readonly String BRITISH_NATIONAL_GRID_CRS = "SR-ORG:6971";

        /// <summary>
        /// These getters hand out the static constants through the instance, so callers reach them
        /// via the manager.
        /// </summary>
        public String[] AlternativeBingCrss {
            get { return ALTERNATIVE_BING_CRSS; }
        }

        public String[] AlternativeLongLatCrss {
            get { return ALTERNATIVE_LONG_LAT_CRSS; }
        }

        public String BingBoundsGeometryColumn {
            get { return BING_BOUNDS_GEOMETRY_COLUMN; }
        }

        public String BingCentroidGeometryColumn {
            get { return BING_CENTROID_GEOMETRY_COLUMN; }
        }

        public string BingGeometryGeometryColumn {
            get { return BING_GEOMETRY_GEOMETRY_COLUMN; }
        }

        public Guid BingMapCoordinateSystemKnownGuid {
            get { return BING_MAP_COORDINATE_SYSTEM_KNOWN_GUID; }
        }

        public String BoundsGeometryColumn {
            get { return BOUNDS_GEOMETRY_COLUMN; }
        }

        public String CentroidGeometryColumn {
            get { return CENTROID_GEOMETRY_COLUMN; }
        }

        public GeoFont DefaultGeoFont {
            get { return DEFAULT_GEOFONT; }
        }

        public String DefaultMapLayerThemeTooltipFormat {
            get { return DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT; }
        }

        public float DrawSampleBorderScaleFactor {
            get { return DRAW_SAMPLE_BORDER_SCALE_FACTOR; }
        }

        public String GeometryGeometryColumn {
            get { return GEOMETRY_GEOMETRY_COLUMN; }
        }

        public String IdentifierColumn {
            get { return IDENTIFIER_COLUMN; }
        }

        /// <summary>
        /// Created on first access, and only for the PROFESSIONAL product code. For any other
        /// product it stays null and null is returned, so callers must allow for that.
        /// </summary>
        public IGdal IGdal {
            get {
                if ((_iGdal == null) && (ServiceLocator.ProductCode == ProductCode.PROFESSIONAL)) {
                    _iGdal = GdalFactory.Create();
                }
                return _iGdal;
            }
        }

        public GeoPen LabelHaloPen {
            get { return LABEL_HALO_PEN; }
        }

        public String LongLatBoundsGeometryColumn {
            get { return LONG_LAT_BOUNDS_GEOMETRY_COLUMN; }
        }

        public String LongLatCentroidGeometryColumn {
            get { return LONG_LAT_CENTROID_GEOMETRY_COLUMN; }
        }

        public String LongLatGeometryGeometryColumn {
            get { return LONG_LAT_GEOMETRY_GEOMETRY_COLUMN; }
        }

        public Guid LongLatMapCoordinateSystemKnownGuid {
            get { return LONG_LAT_MAP_COORDINATE_SYSTEM_KNOWN_GUID; }
        }

        public String MapDatasetRotationColumn {
            get { return MAPDATASET_ROTATION_COLUMN; }
        }

        public int MaximumMapSelection {
            get { return MAXIMUM_MAP_SELECTION; }
        }

        public String RootTableAlias {
            get { return ROOT_TABLE_ALIAS; }
        }

        public String SelectedIndexFeatureColumn {
            get { return SELECTED_INDEX_FEATURE_COLUMN; }
        }

        /// <summary>
        /// Null until ConnectToDatabase has run, and replaced on each later call.
        /// </summary>
        internal DirectSQLManagerBase SqlManager {
            get { return _sqlManager; }
        }

        public String WmsLayerFeatureInfoFormat {
            get { return WMS_LAYER_FEATUREINFO_FORMAT; }
        }

        public String BritishNationalGridCRS {
            get { return BRITISH_NATIONAL_GRID_CRS; }
        }

        /// <summary>
        /// When no licence is granted, the result depends on how many of today's Transaction rows
        /// belong to the current user. With 10 rows the result is LIMITED_USE, and with 11 it is
        /// LIMIT_REACHED.
        /// </summary>
        public BingMapStatus GetBingMapStatus() {
            //Check if we have used to many in a day
            Guid? user = ServiceLocator.Manager.Auth.CurrentUserId;
            DateTime today = DateTime.Now.Date;

            // The stored DateTime is cast to a date so that every time on the same local day
            // matches today's midnight value.
            DetachedCriteria dc = DetachedCriteria.For(typeof(Transaction))
                .Add(Restrictions.Eq("User", user))
                .Add(Expression.Eq(Projections.Cast(NHibernateUtil.Date, Projections.Property("DateTime")), today))
                .SetProjection(Projections.RowCount());

            // A row-count projection yields a single row, so index 0 holds the count.
            int cnt = ServiceLocator.Persistance.List<int>(dc)[0];

            //Check if app is Licenced for Bing use
            LicenseStatus licenseStatus = LicenseStatus.NULL;

            // The licence is only queried when steam powered. Otherwise the status stays NULL and
            // the daily limit applies.
            if (ServiceLocator.IsSteamPowered) {
                licenseStatus = ServiceLocator.Manager.BingLicence.GetLicense();
            }

            if (licenseStatus != LicenseStatus.OK) {

                if (cnt > 10) {
                    return BingMapStatus.LIMIT_REACHED;
                } else {
                    return BingMapStatus.LIMITED_USE;
                }

            } else {
                // Only a licence that was granted counts, and the daily count is then ignored.
                return BingMapStatus.LICENCED;
            }
        }

        /// <summary>
        /// Each saved row is one of the rows GetBingMapStatus counts, so every recorded call uses
        /// up part of that user's daily allowance. Both methods use local time, so the day
        /// boundaries match.
        /// </summary>
        public void RecordBingTrasaction(Guid user) {
            //Record the Transaction in DB
            Transaction transaction = new Transaction {
                DateTime = DateTime.Now,
                User = user
            };

            ServiceLocator.Persistance.Save(transaction);
        }

        /// <summary>
        /// Runs QueryBingAsync on a worker task, passing the request as its state and its token for
        /// cancellation. Faults are logged, and the same task is returned so the caller can still
        /// observe the result or exception.
        /// </summary>
        public Task<LocationsBingMapRestApiResponse> QueryBing(LocationsBingMapRestApiRequest locationsBingMapRestApiRequest) {
            Task<LocationsBingMapRestApiResponse> queryBingTask = Tasks.StartNew(QueryBingAsync, locationsBingMapRestApiRequest, locationsBingMapRestApiRequest.CancellationToken);
            queryBingTask.OnFaultedLogError();
            return queryBingTask;
        }

        /// <summary>
        /// Runs synchronously on the worker thread: it builds the request, blocks for the web
        /// result and parses the XML. Cancellation is checked before the request, when there is no
        /// stream, and after parsing. A null return therefore means no successful stream came back
        /// and cancellation was not requested.
        /// </summary>
        private static LocationsBingMapRestApiResponse QueryBingAsync(LocationsBingMapRestApiRequest locationsBingMapRestApiRequest) {
            locationsBingMapRestApiRequest.CancellationToken.ThrowIfCancellationRequested();
            Task<IWebResult> getWebResultTask;
            String culture = locationsBingMapRestApiRequest.Culture.Name;
            int maxResults = (int)locationsBingMapRestApiRequest.MaxResults;
            using (WebResultBuilder webResultBuilder = new WebResultBuilder()) {
                webResultBuilder.CancellationToken = locationsBingMapRestApiRequest.CancellationToken;
                // The o=xml parameter asks for an XML reply, which the XDocument parsing below
                // depends on.
                webResultBuilder.QueryParameters["c"] = culture;
                webResultBuilder.QueryParameters["key"] = locationsBingMapRestApiRequest.Key;
                webResultBuilder.QueryParameters["maxRes"] = maxResults.ToString();
                webResultBuilder.QueryParameters["o"] = "xml";
                webResultBuilder.QueryParameters["query"] = locationsBingMapRestApiRequest.Query;
                webResultBuilder.QueryParameters["ss"] = Boolean.TrueString;
                webResultBuilder.SetUri("http://dev.virtualearth.net/REST/v1/Locations");
                getWebResultTask = webResultBuilder.Build();
            }
            // Reading Result blocks until the web call ends. Any result that is not a
            // SuccessWebResult turns into a null stream.
            SuccessWebResult successWebResult = getWebResultTask.Result as SuccessWebResult;
            Stream stream = (successWebResult == null) ? null : successWebResult.Stream;
            if (stream == null) {
                // Throws if cancellation caused the empty result, so cancellation is not reported
                // as a plain null.
                locationsBingMapRestApiRequest.CancellationToken.ThrowIfCancellationRequested();
                return null;
            }
            LocationsBingMapRestApiResponse locationsBingMapRestApiResponse = new LocationsBingMapRestApiResponse();
            // Every element lookup must use this namespace. A name without it finds nothing, and
            // the conversions below then fail or return null.
            XNamespace xmlNamespace = "http://schemas.microsoft.com/search/local/ws/rest/v1";
            XDocument xDocument = XDocument.Load(stream);
            XElement xResponse = xDocument.Element(xmlNamespace + "Response");
            // Converting an XElement to int throws when the element is missing, so a reply without
            // StatusCode faults the task.
            locationsBingMapRestApiResponse.StatusCode = (HttpStatusCode)(int)xResponse.Element(xmlNamespace + "StatusCode");
            locationsBingMapRestApiResponse.StatusDescription = (string)xResponse.Element(xmlNamespace + "StatusDescription");
            foreach (XElement xResources in xDocument.Descendants(xmlNamespace + "Resources")) {
                foreach (XElement xLocation in xResources.Elements(xmlNamespace + "Location")) {
                    BingMapRestApiLocation bingMapRestApiLocation = new BingMapRestApiLocation();
                    XElement xAddress = xLocation.Element(xmlNamespace + "Address");
                    // String conversions of missing elements give null rather than throwing, so
                    // absent address parts are simply left null.
                    bingMapRestApiLocation.Address.AddressLine = (string)xAddress.Element(xmlNamespace + "AddressLine");
                    bingMapRestApiLocation.Address.AdminDistrict = (string)xAddress.Element(xmlNamespace + "AdminDistrict");
                    bingMapRestApiLocation.Address.AdminDistrict2 = (string)xAddress.Element(xmlNamespace + "AdminDistrict2");
                    bingMapRestApiLocation.Address.CountryRegion = (string)xAddress.Element(xmlNamespace + "CountryRegion");
                    bingMapRestApiLocation.Address.CountryRegionIso2 = (string)xAddress.Element(xmlNamespace + "CountryRegionIso2");
                    bingMapRestApiLocation.Address.FormattedAddress = (string)xAddress.Element(xmlNamespace + "FormattedAddress");
                    bingMapRestApiLocation.Address.Landmark = (string)xAddress.Element(xmlNamespace + "Landmark");
                    bingMapRestApiLocation.Address.Locality = (string)xAddress.Element(xmlNamespace + "Locality");
                    bingMapRestApiLocation.Address.Neighborhood = (string)xAddress.Element(xmlNamespace + "Neighborhood");
                    bingMapRestApiLocation.Address.PostalCode = (string)xAddress.Element(xmlNamespace + "PostalCode");
                    XElement xBoundingBox = xLocation.Element(xmlNamespace + "BoundingBox");
                    // Double conversions use invariant XML number parsing and throw if the element
                    // is missing.
                    double southLatitude = (double)xBoundingBox.Element(xmlNamespace + "SouthLatitude");
                    double westLongitude = (double)xBoundingBox.Element(xmlNamespace + "WestLongitude");
                    double northLatitude = (double)xBoundingBox.Element(xmlNamespace + "NorthLatitude");
                    double eastLongitude = (double)xBoundingBox.Element(xmlNamespace + "EastLongitude");
                    // RectangleShape takes the upper-left corner and then the lower-right corner.
                    // A box spanning latitudes 51 to 52 and longitudes -1 to 0 therefore becomes
                    // (-1, 52, 0, 51).
                    bingMapRestApiLocation.BoundingBox = new RectangleShape(westLongitude, northLatitude, eastLongitude, southLatitude);
                    XElement xConfidence = xLocation.Element(xmlNamespace + "Confidence");
                    // Enum.Parse is case-sensitive and throws for text that is not a member, or
                    // for a missing element, which faults the whole query.
                    bingMapRestApiLocation.Confidence = (BingMapRestApiConfidence)Enum.Parse(typeof(BingMapRestApiConfidence), (string)xConfidence);
                    XElement xEntityType = xLocation.Element(xmlNamespace + "EntityType");
                    bingMapRestApiLocation.EntityType = (BingMapRestApiEntityType)Enum.Parse(typeof(BingMapRestApiEntityType), (string)xEntityType);
                    foreach (XElement xGeocodePoint in xLocation.Elements(xmlNamespace + "GeocodePoint")) {
                        BingMapRestApiGeocodePoint bingMapRestApiGeocodePoint = new BingMapRestApiGeocodePoint();
                        XElement xCalculationMethod = xGeocodePoint.Element(xmlNamespace + "CalculationMethod");
                        bingMapRestApiGeocodePoint.CalculationMethod = (BingMapRestApiCalculationMethod)Enum.Parse(typeof(BingMapRestApiCalculationMethod), (string)xCalculationMethod);
                        double latitude = (double)xGeocodePoint.Element(xmlNamespace + "Latitude");
                        double longitude = (double)xGeocodePoint.Element(xmlNamespace + "Longitude");
                        // Points take x as longitude and y as latitude, the reverse of the order
                        // the values are read in.
                        bingMapRestApiGeocodePoint.Point = new PointShape(longitude, latitude);
                        bingMapRestApiLocation.GeocodePoints.Add(bingMapRestApiGeocodePoint);
                    }
                    XElement xMatchCode = xLocation.Element(xmlNamespace + "MatchCode");
                    bingMapRestApiLocation.MatchCode = (BingMapRestApiMatchCode)Enum.Parse(typeof(BingMapRestApiMatchCode), (string)xMatchCode);
                    XElement xName = xLocation.Element(xmlNamespace + "Name");
                    bingMapRestApiLocation.Name = (string)xName;
                    XElement xPoint = xLocation.Element(xmlNamespace + "Point");
                    {
                        double latitude = (double)xPoint.Element(xmlNamespace + "Latitude");
                        {
                            double longitude = (double)xPoint.Element(xmlNamespace + "Longitude");
                            bingMapRestApiLocation.Point = new PointShape(longitude, latitude);
                            // The location is added only after all its fields have parsed, so a
                            // failure aborts the whole call instead of adding a partial entry.
                            locationsBingMapRestApiResponse.Locations.Add(bingMapRestApiLocation);
                        }
                    }
                }
            }
            // Even a fully parsed response is dropped, by throwing, if cancellation was requested
            // during parsing.
            locationsBingMapRestApiRequest.CancellationToken.ThrowIfCancellationRequested();
            return locationsBingMapRestApiResponse;
        }

        /// <summary>
        /// The mapping connection is read before the old manager is disposed, so if reading it
        /// throws, the current manager stays in place. Calling this again swaps in a new manager
        /// for the current configuration.
        /// </summary>
        public void ConnectToDatabase() {
            DatabaseConnection connection = ServiceLocator.GlobalConfiguration.GetMappingConnection();
            DisposeSqlManager();
            _sqlManager = DirectSQLManagerBase.GetSQLManager(connection);
        }

        /// <summary>
        /// DXF datasets use the mapping database, and the definition itself is not consulted.
        /// </summary>
        internal static DatabaseConnection GetConnectionString(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition) {
            return GetMappingDatabaseConnectionString(dxfDatasetMapLayerDefinition);
        }

        private static DatabaseConnection GetMappingDatabaseConnectionString(IDatasetMapLayerDefinition iDatasetMapLayerDefinition) {
            return ServiceLocator.GlobalConfiguration.GetMappingConnection();
        }

        /// <summary>
        /// The definition's concrete type decides, through the visitor, which database connection
        /// is returned.
        /// </summary>
        public DatabaseConnection GetConnectionString(ISqlMapLayerDefinition iSqlMapLayerDefinition) {
            return ConnectionStringSqlMapLayerDefinitionVisitor.Visit(iSqlMapLayerDefinition);
        }

        /// <summary>
        /// Location, location group, project and saved-search layers use the core connection,
        /// whereas DXF and SHP datasets use the mapping one. The argument is ignored.
        /// </summary>
        private static DatabaseConnection GetCoreDatabaseConnectionString(ISqlMapLayerDefinition iSqlMapLayerDefinition) {
            return ServiceLocator.GlobalConfiguration.GetConnection();
        }

        internal static DatabaseConnection GetConnectionString(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition) {
            return GetCoreDatabaseConnectionString(locationCentroidSqlMapLayerDefinition);
        }

        internal static DatabaseConnection GetConnectionString(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition) {
            return GetCoreDatabaseConnectionString(locationGroupBoundsSqlMapLayerDefinition);
        }

        internal static DatabaseConnection GetConnectionString(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition) {
            return GetCoreDatabaseConnectionString(locationGroupCentroidSqlMapLayerDefinition);
        }

        internal static DatabaseConnection GetConnectionString(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition) {
            return GetCoreDatabaseConnectionString(projectBoundsSqlMapLayerDefinition);
        }

        internal static DatabaseConnection GetConnectionString(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition) {
            return GetCoreDatabaseConnectionString(projectCentroidSqlMapLayerDefinition);
        }

        internal static DatabaseConnection GetConnectionString(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition) {
            return GetCoreDatabaseConnectionString(savedSearchCentroidSqlMapLayerDefinition);
        }

        internal static DatabaseConnection GetConnectionString(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition) {
            return ServiceLocator.GlobalConfiguration.GetMappingConnection();
        }

        /// <summary>
        /// When the Ids are equal, the input is returned unchanged. Otherwise the shape is
        /// projected source, then long/lat, then target, and the long/lat step is skipped when
        /// either end already is long/lat. For example, a grid system to Bing uses three
        /// projections, while long/lat to Bing uses two. A conversion failure is logged at debug
        /// level and gives null and false.
        /// </summary>
        public Boolean Convert(BaseShape baseShape, MapCoordinateSystem sourceMapCoordinateSystem, MapCoordinateSystem targetMapCoordinateSystem, out BaseShape convertedBaseShape) {
            if (sourceMapCoordinateSystem.Id == targetMapCoordinateSystem.Id) {
                convertedBaseShape = baseShape;
            } else {
                List<String> projs = new List<String>(2);
                projs.Add(sourceMapCoordinateSystem.Proj);
                if (!IsLongLatMapCoordinateSystem(sourceMapCoordinateSystem) && !IsLongLatMapCoordinateSystem(targetMapCoordinateSystem)) {
                    projs.Add(GetLongLatMapCoordinateSystem().Proj);
                }
                projs.Add(targetMapCoordinateSystem.Proj);
                CompositeProjection compositeProjection = new CompositeProjection(projs.ToArray());
                // The projection must be opened before converting. Close still runs after a caught
                // failure, but not if Open itself throws.
                compositeProjection.Open();
                try {
                    convertedBaseShape = compositeProjection.ConvertToExternalProjection(baseShape);
                } catch (Exception exception) {
                    Log.Debug("Could not convert shape. projections : {0}. shape : {1}", exception, String.Join(" -> ", projs), baseShape.GetWellKnownText());
                    convertedBaseShape = null;
                }
                compositeProjection.Close();
                compositeProjection = null;
            }
            return (convertedBaseShape != null);
        }

        public Boolean Convert(LineShape lineShape, MapCoordinateSystem sourceMapCoordinateSystem, MapCoordinateSystem targetMapCoordinateSystem, out LineShape convertedLineShape) {
            BaseShape convertedBaseShape;
            bool convert = Convert(lineShape, sourceMapCoordinateSystem, targetMapCoordinateSystem, out convertedBaseShape);
            // If the converted shape is not a LineShape, the result is false and the output is
            // null.
            convertedLineShape = convertedBaseShape as LineShape;
            return convert && (convertedLineShape != null);
        }

        public Boolean Convert(PointShape pointShape, MapCoordinateSystem sourceMapCoordinateSystem, MapCoordinateSystem targetMapCoordinateSystem, out PointShape convertedPointShape) {
            BaseShape convertedBaseShape;
            bool convert = Convert(pointShape, sourceMapCoordinateSystem, targetMapCoordinateSystem, out convertedBaseShape);
            convertedPointShape = convertedBaseShape as PointShape;
            return convert && (convertedPointShape != null);
        }

        /// <summary>
        /// The GUID is read through ServiceLocator.Manager.Map, and it comes from a static field,
        /// so it is the same whatever instance is reached.
        /// </summary>
        public MapCoordinateSystem GetBingMapCoordinateSystem() {
            MapCoordinateSystem bingMapCoordinateSystem;
            ServiceLocator.CPM.Map.LoadMapCoordinateSystem(ServiceLocator.Manager.Map.BingMapCoordinateSystemKnownGuid, out bingMapCoordinateSystem);
            return bingMapCoordinateSystem;
        }

        /// <summary>
        /// Always chains three projections, source then long/lat then Bing, even when the source is
        /// already one of those. The projection is returned without being opened.
        /// </summary>
        private Projection GetBingProjection(MapCoordinateSystem mapCoordinateSystem) {
            String[] projs = new String[]{
                mapCoordinateSystem.Proj,
                GetLongLatMapCoordinateSystem().Proj,
                GetBingMapCoordinateSystem().Proj
            };
            return new CompositeProjection(projs);
        }

        /// <summary>
        /// Returns the long/lat pair first and the Bing pair second, each naming the column that
        /// its projection's output belongs in. For example, Centroid gives ("LongLatCentroid",
        /// long/lat projection) and then ("BingCentroid", Bing projection). Any other suffix throws
        /// NotImplementedException.
        /// </summary>
        internal Tuple<String, Projection>[] GetCoordinateConversionProjectionsToLongLatAndBing(MapCoordinateSystem sourceCoordinateSystem, GeometryColumnSuffix geometryColumnSuffix) {
            String longLatColumn, bingColumn;
            switch (geometryColumnSuffix) {
                case GeometryColumnSuffix.Bounds:
                    longLatColumn = LONG_LAT_BOUNDS_GEOMETRY_COLUMN;
                    bingColumn = BING_BOUNDS_GEOMETRY_COLUMN;
                    break;

                case GeometryColumnSuffix.Centroid:
                    longLatColumn = LONG_LAT_CENTROID_GEOMETRY_COLUMN;
                    bingColumn = BING_CENTROID_GEOMETRY_COLUMN;
                    break;

                case GeometryColumnSuffix.Geometry:
                    longLatColumn = LONG_LAT_GEOMETRY_GEOMETRY_COLUMN;
                    bingColumn = BING_GEOMETRY_GEOMETRY_COLUMN;
                    break;

                default:
                    throw new NotImplementedException();
            }
            return new Tuple<String, Projection>[] {
                Tuple.Create(longLatColumn, GetLongLatProjection(sourceCoordinateSystem)),
                Tuple.Create(bingColumn, GetBingProjection(sourceCoordinateSystem)) };
        }
    }
}
