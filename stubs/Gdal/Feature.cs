// Stand-in for OSGeo.OGR.Feature and OSGeo.OGR.Geometry of the GDAL/OGR C# bindings: one row of a
// CSV layer, its field values as written in the file and its WKT geometry.
using System.Globalization;

namespace OSGeo.OGR
{
    public class Feature
    {
        private readonly long _fid;
        private readonly string[] _values;
        private readonly Geometry _geometry;
        private readonly string _style;

        internal Feature(long fid, string[] values, Geometry geometry, string style)
        {
            _fid = fid;
            _values = values;
            _geometry = geometry;
            _style = style;
        }

        public long GetFID()
        {
            return _fid;
        }

        public Geometry GetGeometryRef()
        {
            return _geometry;
        }

        public string GetStyleString()
        {
            return _style;
        }

        public bool IsFieldSet(int id)
        {
            return _values[id] != null;
        }

        public string GetFieldAsString(int id)
        {
            return _values[id] ?? string.Empty;
        }

        public int GetFieldAsInteger(int id)
        {
            return _values[id] == null ? 0 : int.Parse(_values[id], NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public double GetFieldAsDouble(int id)
        {
            return _values[id] == null ? 0.0 : double.Parse(_values[id], NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    public class Geometry
    {
        private readonly string _wkt;

        internal Geometry(string wkt)
        {
            _wkt = wkt;
        }

        /// <summary>
        /// Returns 0, OGR's "no error".
        /// </summary>
        public int ExportToWkt(out string argout)
        {
            argout = _wkt;
            return 0;
        }
    }
}
