// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): coordinate projections.
// ManagedProj4Projection converts between two coordinate systems written as proj4 strings
// (long/lat, transverse Mercator, UTM and Mercator, on the named or given ellipsoids, with a
// +towgs84 datum shift), handing the arithmetic on to ProjNET. Images are not reprojected: only
// their extent is.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NetTopologySuite.Geometries;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// Opening ManagedProj4Projection builds a ProjNET transform in each direction from coordinate
    /// systems that Proj4 assembles out of the parsed proj4 parameters, and closing it drops both
    /// transforms. A shape is converted by passing every coordinate of a copied NetTopologySuite
    /// geometry through one of these transforms.
    /// </summary>
    public class RasterProjectionResult
    {
        public RasterProjectionResult(GeoImage image, RectangleShape imageExtent)
        {
            Image = image;
            ImageExtent = imageExtent;
        }

        public GeoImage Image { get; }

        public RectangleShape ImageExtent { get; }
    }

    public abstract class Projection
    {
        public bool IsOpen { get; private set; }

        public bool CanConvertRasterToExternalProjection { get; set; }

        protected virtual bool CanReproject => true;

        public void Open()
        {
            OpenCore();
        }

        public void Close()
        {
            CloseCore();
        }

        protected virtual void OpenCore()
        {
            IsOpen = true;
        }

        protected virtual void CloseCore()
        {
            IsOpen = false;
        }

        public Projection CloneDeep()
        {
            return CloneDeepCore();
        }

        protected abstract Projection CloneDeepCore();

        public Vertex ConvertToExternalProjection(double x, double y)
        {
            return ConvertToExternalProjectionCore(new[] { x }, new[] { y })[0];
        }

        public Vertex ConvertToInternalProjection(double x, double y)
        {
            return ConvertToInternalProjectionCore(new[] { x }, new[] { y })[0];
        }

        public BaseShape ConvertToExternalProjection(BaseShape baseShape)
        {
            return Convert(baseShape, ConvertToExternalProjectionCore);
        }

        public BaseShape ConvertToInternalProjection(BaseShape baseShape)
        {
            return Convert(baseShape, ConvertToInternalProjectionCore);
        }

        public RasterProjectionResult ConvertToExternalProjection(GeoImage image, RectangleShape imageExtent)
        {
            return ConvertToExternalProjectionCore(image, imageExtent);
        }

        /// <summary>
        /// The image as it is, with the box around its converted extent.
        /// </summary>
        protected virtual RasterProjectionResult ConvertToExternalProjectionCore(GeoImage image, RectangleShape imageExtent)
        {
            return new RasterProjectionResult(image, Convert(imageExtent, ConvertToExternalProjectionCore).GetBoundingBox());
        }

        protected abstract Vertex[] ConvertToExternalProjectionCore(double[] x, double[] y);

        protected abstract Vertex[] ConvertToInternalProjectionCore(double[] x, double[] y);

        public GeographyUnit GetInternalGeographyUnit()
        {
            return GetInternalGeographyUnitCore();
        }

        public GeographyUnit GetExternalGeographyUnit()
        {
            return GetExternalGeographyUnitCore();
        }

        protected abstract GeographyUnit GetInternalGeographyUnitCore();

        protected abstract GeographyUnit GetExternalGeographyUnitCore();

        private static BaseShape Convert(BaseShape baseShape, Func<double[], double[], Vertex[]> convert)
        {
            Geometry geometry = baseShape.ToGeometry().Copy();
            var coordinates = geometry.Coordinates;
            var vertices = convert(coordinates.Select(c => c.X).ToArray(), coordinates.Select(c => c.Y).ToArray());
            for (int i = 0; i < coordinates.Length; i++)
            {
                coordinates[i].X = vertices[i].X;
                coordinates[i].Y = vertices[i].Y;
            }
            geometry.GeometryChanged();
            var converted = Nts.ToShape(geometry);
            converted.Id = baseShape.Id;
            return converted;
        }
    }

    public class ManagedProj4Projection : Projection
    {
        private MathTransform _toExternal;
        private MathTransform _toInternal;

        public ManagedProj4Projection(string internalProjectionParametersString, string externalProjectionParametersString)
        {
            InternalProjectionParametersString = internalProjectionParametersString;
            ExternalProjectionParametersString = externalProjectionParametersString;
            CanConvertRasterToExternalProjection = true;
        }

        public string InternalProjectionParametersString { get; set; }

        public string ExternalProjectionParametersString { get; set; }

        protected override void OpenCore()
        {
            var internalSystem = Proj4.CreateCoordinateSystem(InternalProjectionParametersString);
            var externalSystem = Proj4.CreateCoordinateSystem(ExternalProjectionParametersString);
            var factory = new CoordinateTransformationFactory();
            _toExternal = factory.CreateFromCoordinateSystems(internalSystem, externalSystem).MathTransform;
            _toInternal = factory.CreateFromCoordinateSystems(externalSystem, internalSystem).MathTransform;
            base.OpenCore();
        }

        protected override void CloseCore()
        {
            _toExternal = null;
            _toInternal = null;
            base.CloseCore();
        }

        protected override Projection CloneDeepCore()
        {
            return new ManagedProj4Projection(InternalProjectionParametersString, ExternalProjectionParametersString);
        }

        protected override Vertex[] ConvertToExternalProjectionCore(double[] x, double[] y)
        {
            return Transform(_toExternal, x, y);
        }

        protected override Vertex[] ConvertToInternalProjectionCore(double[] x, double[] y)
        {
            return Transform(_toInternal, x, y);
        }

        private Vertex[] Transform(MathTransform mathTransform, double[] x, double[] y)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The projection is not open.");
            }
            var vertices = new Vertex[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                var (tx, ty) = mathTransform.Transform(x[i], y[i]);
                vertices[i] = new Vertex(tx, ty);
            }
            return vertices;
        }

        protected override GeographyUnit GetInternalGeographyUnitCore()
        {
            return Proj4.GetGeographyUnit(InternalProjectionParametersString);
        }

        protected override GeographyUnit GetExternalGeographyUnitCore()
        {
            return Proj4.GetGeographyUnit(ExternalProjectionParametersString);
        }

        /// <summary>
        /// The proj4 string of a coordinate system written as well-known text (an ESRI .prj file).
        /// </summary>
        public static string ConvertPrjToProj4(string prjString)
        {
            return Proj4.FromWkt(prjString);
        }
    }

    /// <summary>
    /// Reading and writing proj4 strings.
    /// </summary>
    internal static class Proj4
    {
        private static readonly Dictionary<string, double[]> ELLIPSOIDS = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase)
        {
            // semi-major axis, inverse flattening
            { "WGS84", new[] { 6378137, 298.257223563 } },
            { "GRS80", new[] { 6378137, 298.257222101 } },
            { "airy", new[] { 6377563.396, 299.3249646 } },
            { "mod_airy", new[] { 6377340.189, 299.3249646 } },
            { "intl", new[] { 6378388, 297.0 } },
            { "bessel", new[] { 6377397.155, 299.1528128 } },
            { "clrk66", new[] { 6378206.4, 294.9786982 } },
            { "clrk80", new[] { 6378249.145, 293.4663 } }
        };

        private static readonly Dictionary<string, string> DATUMS = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "WGS84", "+ellps=WGS84 +towgs84=0,0,0" },
            { "NAD83", "+ellps=GRS80 +towgs84=0,0,0" },
            { "NAD27", "+ellps=clrk66 +towgs84=-8,160,176" },
            { "OSGB36", "+ellps=airy +towgs84=446.448,-125.157,542.06,0.15,0.247,0.842,-20.489" }
        };

        internal static Dictionary<string, string> Parse(string proj4)
        {
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var token in proj4.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var text = token.TrimStart('+');
                int equals = text.IndexOf('=');
                parameters[equals < 0 ? text : text.Substring(0, equals)] = equals < 0 ? string.Empty : text.Substring(equals + 1);
            }
            string datum;
            // A datum name missing from the table is silently ignored here, whereas the proj4
            // library rejects an unknown datum.
            if (parameters.TryGetValue("datum", out datum) && DATUMS.ContainsKey(datum))
            {
                foreach (var pair in Parse(DATUMS[datum]))
                {
                    if (!parameters.ContainsKey(pair.Key))
                    {
                        parameters[pair.Key] = pair.Value;
                    }
                }
            }
            return parameters;
        }

        private static double Number(Dictionary<string, string> parameters, string name, double defaultValue)
        {
            string value;
            return parameters.TryGetValue(name, out value) ? double.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        private static bool IsLongLat(Dictionary<string, string> parameters)
        {
            string proj;
            parameters.TryGetValue("proj", out proj);
            return proj == "longlat" || proj == "latlong" || proj == "lonlat" || proj == "latlon";
        }

        private static double MetresPerUnit(Dictionary<string, string> parameters)
        {
            string units;
            if (parameters.TryGetValue("units", out units))
            {
                switch (units)
                {
                    case "ft": return 0.3048;
                    case "us-ft": return 1200.0 / 3937.0;
                    case "km": return 1000;
                }
            }
            return Number(parameters, "to_meter", 1);
        }

        internal static GeographyUnit GetGeographyUnit(string proj4)
        {
            var parameters = Parse(proj4);
            if (IsLongLat(parameters))
            {
                return GeographyUnit.DecimalDegree;
            }
            double metresPerUnit = MetresPerUnit(parameters);
            return Math.Abs(metresPerUnit - 1) < 1e-9 ? GeographyUnit.Meter : Math.Abs(metresPerUnit - 0.3048) < 1e-4 ? GeographyUnit.Feet : GeographyUnit.Unknown;
        }

        internal static CoordinateSystem CreateCoordinateSystem(string proj4)
        {
            var parameters = Parse(proj4);
            var factory = new CoordinateSystemFactory();
            string proj;
            parameters.TryGetValue("proj", out proj);

            double a, inverseFlattening;
            string ellps;
            if (parameters.ContainsKey("a"))
            {
                a = Number(parameters, "a", 0);
                double b = Number(parameters, "b", 0);
                inverseFlattening = parameters.ContainsKey("rf") ? Number(parameters, "rf", 0)
                    : parameters.ContainsKey("f") ? 1 / Number(parameters, "f", 0)
                    : (b == 0 || b == a) ? 0 : a / (a - b);
            }
            else
            {
                // An unknown or absent ellipsoid name falls back to WGS84 here without an error,
                // whereas the proj4 library rejects an unknown ellipsoid name.
                var ellipsoid = parameters.TryGetValue("ellps", out ellps) && ELLIPSOIDS.ContainsKey(ellps) ? ELLIPSOIDS[ellps] : ELLIPSOIDS["WGS84"];
                a = ellipsoid[0];
                inverseFlattening = ellipsoid[1];
            }

            if (proj == "merc" && inverseFlattening == 0 && a == 6378137)
            {
                return ProjectedCoordinateSystem.WebMercator;
            }

            var datumShift = new Wgs84ConversionInfo();
            string towgs84;
            if (parameters.TryGetValue("towgs84", out towgs84))
            {
                var values = towgs84.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToList();
                while (values.Count < 7)
                {
                    values.Add(0);
                }
                datumShift = new Wgs84ConversionInfo(values[0], values[1], values[2], values[3], values[4], values[5], values[6]);
            }
            var ellipsoidObject = inverseFlattening == 0
                ? factory.CreateEllipsoid("ellipsoid", a, a, LinearUnit.Metre)
                : factory.CreateFlattenedSphere("ellipsoid", a, inverseFlattening, LinearUnit.Metre);
            var datum = factory.CreateHorizontalDatum("datum", DatumType.HD_Geocentric, ellipsoidObject, datumShift);
            var geographic = factory.CreateGeographicCoordinateSystem("geographic", AngularUnit.Degrees, datum, PrimeMeridian.Greenwich,
                new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));
            if (IsLongLat(parameters))
            {
                return geographic;
            }

            string className;
            double lat0 = Number(parameters, "lat_0", 0), lon0 = Number(parameters, "lon_0", 0), k = Number(parameters, "k", Number(parameters, "k_0", 1));
            double x0 = Number(parameters, "x_0", 0), y0 = Number(parameters, "y_0", 0);
            switch (proj)
            {
                case "tmerc":
                    className = "transverse_mercator";
                    break;
                case "utm":
                    className = "transverse_mercator";
                    lat0 = 0;
                    lon0 = Number(parameters, "zone", 0) * 6 - 183;
                    k = 0.9996;
                    x0 = 500000;
                    y0 = parameters.ContainsKey("south") ? 10000000 : 0;
                    break;
                case "merc":
                    className = "mercator_1sp";
                    break;
                default:
                    // Only tmerc, utm and merc are projected here, besides the long/lat forms
                    // handled above; every other proj4 projection throws, although the proj4
                    // library supports many more.
                    throw new NotSupportedException("proj4 projection not supported: " + proj4);
            }
            var projection = factory.CreateProjection(proj, className, new List<ProjectionParameter>
            {
                new ProjectionParameter("latitude_of_origin", lat0),
                new ProjectionParameter("central_meridian", lon0),
                new ProjectionParameter("scale_factor", k),
                new ProjectionParameter("false_easting", x0),
                new ProjectionParameter("false_northing", y0)
            });
            double metresPerUnit = MetresPerUnit(parameters);
            var unit = Math.Abs(metresPerUnit - 1) < 1e-12 ? LinearUnit.Metre : new LinearUnit(metresPerUnit, "unit", "", 0, "", "", "");
            return factory.CreateProjectedCoordinateSystem("projected", geographic, projection, unit,
                new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
        }

        internal static string FromWkt(string wkt)
        {
            var coordinateSystem = new CoordinateSystemFactory().CreateFromWkt(wkt);
            var text = new StringBuilder();
            GeographicCoordinateSystem geographic;
            var projected = coordinateSystem as ProjectedCoordinateSystem;
            if (projected != null)
            {
                // Only transverse Mercator, Mercator and geographic well-known text can be
                // converted here; any other projection class throws.
                string className = projected.Projection.ClassName.ToLowerInvariant().Replace(' ', '_');
                if (className.Contains("transverse_mercator"))
                {
                    text.Append("+proj=tmerc");
                }
                else if (className.Contains("mercator"))
                {
                    text.Append("+proj=merc");
                }
                else
                {
                    throw new NotSupportedException("Projection not supported: " + projected.Projection.ClassName);
                }
                Append(text, "lat_0", projected.Projection, "latitude_of_origin");
                Append(text, "lon_0", projected.Projection, "central_meridian");
                Append(text, "k", projected.Projection, "scale_factor");
                Append(text, "x_0", projected.Projection, "false_easting");
                Append(text, "y_0", projected.Projection, "false_northing");
                geographic = projected.GeographicCoordinateSystem;
            }
            else
            {
                geographic = (GeographicCoordinateSystem)coordinateSystem;
                text.Append("+proj=longlat");
            }
            var ellipsoid = geographic.HorizontalDatum.Ellipsoid;
            text.AppendFormat(CultureInfo.InvariantCulture, " +a={0} +rf={1}", ellipsoid.SemiMajorAxis, ellipsoid.InverseFlattening);
            var shift = geographic.HorizontalDatum.Wgs84Parameters;
            if (shift != null)
            {
                text.AppendFormat(CultureInfo.InvariantCulture, " +towgs84={0},{1},{2},{3},{4},{5},{6}", shift.Dx, shift.Dy, shift.Dz, shift.Ex, shift.Ey, shift.Ez, shift.Ppm);
            }
            if (projected != null)
            {
                double metresPerUnit = projected.LinearUnit.MetersPerUnit;
                text.Append(Math.Abs(metresPerUnit - 1) < 1e-12 ? " +units=m" : string.Format(CultureInfo.InvariantCulture, " +to_meter={0}", metresPerUnit));
            }
            text.Append(" +no_defs");
            return text.ToString();
        }

        private static void Append(StringBuilder text, string proj4Name, IProjection projection, string wktName)
        {
            for (int i = 0; i < projection.NumParameters; i++)
            {
                var parameter = projection.GetParameter(i);
                if (parameter.Name.Replace(' ', '_').Equals(wktName, StringComparison.OrdinalIgnoreCase))
                {
                    text.AppendFormat(CultureInfo.InvariantCulture, " +{0}={1}", proj4Name, parameter.Value);
                    return;
                }
            }
        }
    }
}
