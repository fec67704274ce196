// Stand-in for OSGeo.OGR.Layer, FeatureDefn, FieldDefn and FieldType of the GDAL/OGR C# bindings:
// the layer of one CSV file that Ogr.Open read, its field definitions and its features.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace OSGeo.OGR
{
    public enum FieldType
    {
        OFTInteger = 0,
        OFTReal = 2,
        OFTString = 4
    }

    public class FieldDefn
    {
        private readonly string _name;
        private readonly FieldType _type;
        private readonly int _width;
        private readonly int _precision;

        /// <summary>
        /// csvtType is a .csvt entry such as Integer, Real(10.2) or String(20); anything else is a
        /// String.
        /// </summary>
        internal FieldDefn(string name, string csvtType)
        {
            _name = name;
            var match = Regex.Match(csvtType ?? string.Empty, @"^\s*(\w+)\s*(?:\(\s*(\d+)\s*(?:\.\s*(\d+)\s*)?\))?\s*$");
            switch (match.Groups[1].Value.ToUpperInvariant())
            {
                case "INTEGER":
                    _type = FieldType.OFTInteger;
                    break;

                case "REAL":
                    _type = FieldType.OFTReal;
                    break;

                default:
                    _type = FieldType.OFTString;
                    break;
            }
            int.TryParse(match.Groups[2].Value, out _width);
            int.TryParse(match.Groups[3].Value, out _precision);
        }

        public string GetName()
        {
            return _name;
        }

        public FieldType GetFieldType()
        {
            return _type;
        }

        public int GetWidth()
        {
            return _width;
        }

        public int GetPrecision()
        {
            return _precision;
        }
    }

    public class FeatureDefn
    {
        private readonly List<FieldDefn> _fieldDefns;

        internal FeatureDefn(List<FieldDefn> fieldDefns)
        {
            _fieldDefns = fieldDefns;
        }

        public int GetFieldCount()
        {
            return _fieldDefns.Count;
        }

        public FieldDefn GetFieldDefn(int i)
        {
            return _fieldDefns[i];
        }

        /// <summary>
        /// Names match without regard to case; an unknown name gives -1.
        /// </summary>
        public int GetFieldIndex(string field_name)
        {
            return _fieldDefns.FindIndex(f => string.Equals(f.GetName(), field_name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class Layer
    {
        private const string WKT = "WKT";
        private const string OGR_STYLE = "OGR_STYLE";

        private readonly FeatureDefn _featureDefn;
        private readonly List<Feature> _features = new List<Feature>();
        private int _next;

        internal Layer(string[] names, string[] types, List<string[]> rows)
        {
            var wktColumn = Array.FindIndex(names, n => string.Equals(n, WKT, StringComparison.OrdinalIgnoreCase));
            var styleColumn = Array.FindIndex(names, n => string.Equals(n, OGR_STYLE, StringComparison.OrdinalIgnoreCase));
            var fieldColumns = new List<int>();
            var fieldDefns = new List<FieldDefn>();
            for (var i = 0; i < names.Length; i++)
            {
                if (i != wktColumn && i != styleColumn)
                {
                    fieldColumns.Add(i);
                    fieldDefns.Add(new FieldDefn(names[i], i < types.Length ? types[i] : null));
                }
            }
            _featureDefn = new FeatureDefn(fieldDefns);
            for (var r = 0; r < rows.Count; r++)
            {
                var row = rows[r];
                var values = fieldColumns.ConvertAll(c => Value(row, c)).ToArray();
                var wkt = Value(row, wktColumn);
                _features.Add(new Feature(r + 1, values, wkt == null ? null : new Geometry(wkt), Value(row, styleColumn)));
            }
        }

        /// <summary>
        /// A missing column, a short row and an empty value give null.
        /// </summary>
        private static string Value(string[] row, int column)
        {
            return column >= 0 && column < row.Length && row[column].Length > 0 ? row[column] : null;
        }

        /// <summary>
        /// The force argument is ignored, and the count of rows read is always returned. In OGR,
        /// force chooses whether a count that is costly to get is worked out or -1 is returned.
        /// </summary>
        public long GetFeatureCount(int force)
        {
            return _features.Count;
        }

        public FeatureDefn GetLayerDefn()
        {
            return _featureDefn;
        }

        /// <summary>
        /// Gives the features in file order, then null.
        /// </summary>
        public Feature GetNextFeature()
        {
            return _next < _features.Count ? _features[_next++] : null;
        }
    }
}
