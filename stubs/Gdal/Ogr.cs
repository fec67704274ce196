// Stand-in for OSGeo.OGR.Ogr and OSGeo.OGR.DataSource of the GDAL/OGR C# bindings, which no
// registry serves. Its one driver reads a CSV file: a header row of field names, then one feature
// a row, numbered from 1. A column named WKT holds the geometry as well-known text and a column
// named OGR_STYLE the feature's style string; every other column is a field. An optional .csvt
// file beside it gives the field types in one row: Integer, Real or String, each with an optional
// (width.precision); without it every field is a String. An empty value leaves the field unset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace OSGeo.OGR
{
    public static class Ogr
    {
        private static bool _registered;

        public static void RegisterAll()
        {
            _registered = true;
        }

        /// <summary>
        /// Throws as the bindings do with exceptions on when no registered driver reads the file.
        /// </summary>
        public static DataSource Open(string utf8_path, int update)
        {
            if (!_registered || !string.Equals(Path.GetExtension(utf8_path), ".csv", StringComparison.OrdinalIgnoreCase))
            {
                throw new ApplicationException(string.Format("'{0}' not recognized as a supported file format.", utf8_path));
            }
            var rows = ReadRows(utf8_path);
            var csvtPath = Path.ChangeExtension(utf8_path, ".csvt");
            var types = File.Exists(csvtPath) ? ReadRows(csvtPath)[0] : new string[0];
            var names = rows[0];
            rows.RemoveAt(0);
            return new DataSource(new Layer(names, types, rows));
        }

        private static List<string[]> ReadRows(string path)
        {
            var rows = new List<string[]>();
            using (var parser = new TextFieldParser(path, Encoding.UTF8))
            {
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                while (!parser.EndOfData)
                {
                    rows.Add(parser.ReadFields());
                }
            }
            return rows;
        }
    }

    public class DataSource : IDisposable
    {
        private Layer _layer;

        internal DataSource(Layer layer)
        {
            _layer = layer;
        }

        /// <summary>
        /// A CSV file holds one layer, so only index 0 gives one.
        /// </summary>
        public Layer GetLayerByIndex(int index)
        {
            return index == 0 ? _layer : null;
        }

        public void Dispose()
        {
            _layer = null;
        }
    }
}
