/*
 * Exposes the features of an OGR-readable file as a forward-only data reader. The constructor
 * opens the file, takes its first layer and builds a schema table whose column ordinals decide
 * what GetValue returns. Read moves _feature to the layer's next feature, and GetValue maps an
 * ordinal back to that feature's id, geometry, a chosen field, its style string or its label
 * angle. Close releases the data source and clears the layer and feature, after which IsClosed is
 * true; GetSchemaTable, GetValue and Read all go through ThrowIfClosed first.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using Cydaria.HoleBASESI.GDAL.Styles;
using Microsoft.SqlServer.Types;
using OSGeo.OGR;
namespace Cydaria.HoleBASESI.GDAL
{
    /// <summary>
    /// Reads the features of a file's first layer as rows. The columns are the id (the feature
    /// id, the primary key), the geometry as SqlGeometry, the chosen fields (all when Fields is
    /// null) with the suffix after their names and their width and precision as extended
    /// properties, then the style string and the LABEL angle when those column names are given.
    /// </summary>
    internal sealed class OgrDataReader : DataReader, IOgrDataReader
    {
        #region Construct

        public OgrDataReader(OgrDataReaderParameter ogrDataReaderParameter)
        {
            // The second argument 0 opens the file without update access, and only layer 0 is
            // read; any further layers are ignored.
            _dataSource = Ogr.Open(ogrDataReaderParameter.FileInfo.FullName, 0);
            _layer = _dataSource.GetLayerByIndex(0);
            var featureDefn = _layer.GetLayerDefn();
            // When Fields is null every layer field is taken in layer order, so a layer with
            // fields A and B yields A then B.
            var fields = ogrDataReaderParameter.Fields ?? Enumerable.Range(0, featureDefn.GetFieldCount()).Select(i => featureDefn.GetFieldDefn(i).GetName()).ToArray();

            _schemaTable = new DataTable();
            // The table starts empty, so the id column is always ordinal 0 and the geometry column
            // ordinal 1.
            var idColumn = _schemaTable.Columns.Add(ogrDataReaderParameter.IdColumnName, typeof(long));
            idColumn.AllowDBNull = false;
            _schemaTable.PrimaryKey = new[] { idColumn };
            this.IdColumnIndex = idColumn.Ordinal;
            this.GeometryColumnIndex = _schemaTable.Columns.Add(ogrDataReaderParameter.GeometryColumnName, typeof(SqlGeometry)).Ordinal;

            // Field columns run contiguously from here: field k of fields sits at ordinal 2 + k.
            // GetValue depends on this, which is why the style and rotation columns are added only
            // after the loop.
            _fieldColumnStartIndex = _schemaTable.Columns.Count;
            _fieldIndexes = new int[fields.Length];
            _fieldTypes = new FieldType[fields.Length];
            for (var i = 0; i < fields.Length; i++)
            {
                // _fieldIndexes and _fieldTypes are indexed by position in fields, not by column
                // ordinal or layer field index.
                _fieldIndexes[i] = featureDefn.GetFieldIndex(fields[i]);
                var fieldDefn = featureDefn.GetFieldDefn(_fieldIndexes[i]);
                _fieldTypes[i] = fieldDefn.GetFieldType();
                // OFTInteger maps to int, OFTReal to double and every other OGR type to string;
                // with suffix "_x", a field NAME becomes column NAME_x.
                var column = _schemaTable.Columns.Add(fields[i] + ogrDataReaderParameter.ColumnNameSuffix, GetType(_fieldTypes[i]));
                column.ExtendedProperties[ogrDataReaderParameter.WidthExtendedPropertyName] = fieldDefn.GetWidth();
                column.ExtendedProperties[ogrDataReaderParameter.PrecisionExtendedPropertyName] = fieldDefn.GetPrecision();
            }
            // NormaliseTextField indexes Fields; that text field's values are Unicode-normalised.
            _normaliseTextField = ogrDataReaderParameter.NormaliseTextField ?? -1;

            // -1 marks an absent column, an ordinal no real column has.
            this.StyleColumnIndex = ogrDataReaderParameter.StyleColumnName == null ? -1 : _schemaTable.Columns.Add(ogrDataReaderParameter.StyleColumnName, typeof(string)).Ordinal;
            _rotationColumnIndex = ogrDataReaderParameter.RotationColumnName == null ? -1 : _schemaTable.Columns.Add(ogrDataReaderParameter.RotationColumnName, typeof(double)).Ordinal;

            // The argument 1 asks OGR to count the features even when it has to scan the layer to
            // do so.
            this.FeatureCount = (int)_layer.GetFeatureCount(1);
            ogrDataReaderParameter.ICytezaLogger?.LogInfo("OGR reads {0} features from '{1}'", this.FeatureCount, ogrDataReaderParameter.FileInfo.FullName);
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// A second Close does nothing, because _dataSource is already null.
        /// </summary>
        public override void Close()
        {
            if (_dataSource != null)
            {
                _dataSource.Dispose();
                _dataSource = null;
                _layer = null;
                _feature = null;
            }
        }

        public override void Dispose()
        {
            Close();
            base.Dispose();
        }

        public override DataTable GetSchemaTable()
        {
            ThrowIfClosed();
            return _schemaTable;
        }

        private static Type GetType(FieldType fieldType)
        {
            switch (fieldType)
            {
                case FieldType.OFTInteger:
                    return typeof(int);

                case FieldType.OFTReal:
                    return typeof(double);

                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// An unset field, a missing geometry or style, and a style without a LABEL part give
        /// DBNull.
        /// </summary>
        public override object GetValue(int i)
        {
            ThrowIfClosed();
            object value = null;
            // Id, geometry, style and rotation are tested first; any other ordinal is treated as a
            // field column.
            if (i == this.IdColumnIndex)
            {
                value = _feature.GetFID();
            }
            else if (i == this.GeometryColumnIndex)
            {
                var geometry = _feature.GetGeometryRef();
                if (geometry != null)
                {
                    string wkt;
                    geometry.ExportToWkt(out wkt);
                    // The WKT is parsed with SRID 0, so the source coordinate system is not
                    // carried into the SqlGeometry.
                    value = SqlGeometry.STGeomFromText(new SqlChars(wkt), 0);
                }
            }
            else if (i == this.StyleColumnIndex)
            {
                value = _feature.GetStyleString();
            }
            else if (i == _rotationColumnIndex)
            {
                var style = _feature.GetStyleString();
                // Only the first LABEL part of the style counts; its angle is cast to double to
                // match the rotation column's type.
                var ogrLabelStyle = style == null ? null : OgrStyle.Parse(style).OgrStyleParts.OfType<OgrLabelStyle>().FirstOrDefault();
                if (ogrLabelStyle != null)
                {
                    value = (double)ogrLabelStyle.Angle;
                }
            }
            else
            {
                // With fields [A, B], ordinal 3 gives field 1, so the value comes from B's layer
                // index.
                var field = i - _fieldColumnStartIndex;
                var fieldIndex = _fieldIndexes[field];
                if (_feature.IsFieldSet(fieldIndex))
                {
                    switch (_fieldTypes[field])
                    {
                        case FieldType.OFTInteger:
                            value = _feature.GetFieldAsInteger(fieldIndex);
                            break;

                        case FieldType.OFTReal:
                            value = _feature.GetFieldAsDouble(fieldIndex);
                            break;

                        default:
                            var text = _feature.GetFieldAsString(fieldIndex);
                            // Normalize with no argument applies form C, and only to a text-typed
                            // field whose position in fields equals NormaliseTextField.
                            value = field == _normaliseTextField ? text.Normalize() : text;
                            break;
                    }
                }
            }
            return value ?? DBNull.Value;
        }

        public override bool Read()
        {
            ThrowIfClosed();
            // GetNextFeature gives null once the layer is exhausted, which makes Read return
            // false.
            _feature = _layer.GetNextFeature();
            return _feature != null;
        }

        #endregion Method

        #region Field

        private DataSource _dataSource;
        private Feature _feature;
        private readonly int _fieldColumnStartIndex;
        private readonly int[] _fieldIndexes;
        private readonly FieldType[] _fieldTypes;
        private Layer _layer;
        /// <summary>
        /// Holds -1 when no field is to be normalised, so no field position matches it.
        /// </summary>
        private readonly int _normaliseTextField;
        private readonly int _rotationColumnIndex;
        private readonly DataTable _schemaTable;

        #endregion Field

        #region Property

        public int FeatureCount { get; private set; }

        public int GeometryColumnIndex { get; private set; }

        public int IdColumnIndex { get; private set; }

        public override bool IsClosed
        {
            get { return _dataSource == null; }
        }

        public int StyleColumnIndex { get; private set; }

        #endregion Property
    }
}
