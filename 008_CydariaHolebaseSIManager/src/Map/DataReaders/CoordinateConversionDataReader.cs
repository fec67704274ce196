/*
 * Wraps an IDataReader and exposes its fields plus one extra SqlGeometry column for each supplied
 * projection. Each extra column's value is the source geometry column, reprojected when it is
 * read. The constructor opens the projections and builds the widened schema table. Read, IsClosed
 * and Close pass straight through to the inner reader, and Dispose closes both the reader and the
 * projections. HasFailedRows latches true once a converted read sees a missing geometry or a zero
 * X or Y coordinate.
 */
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using System;
using System.Data;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.DataReaders
{
    public class CoordinateConversionDataReader : Cydaria.HoleBASESI.GDAL.DataReader
    {
        private int _convertedGeometryColumnStartIndex;
        private int _geometryColumnIndex;
        public IDataReader _iDataReader;
        /// <summary>
        /// Indexed by extra-column position: entry 0 serves field
        /// _convertedGeometryColumnStartIndex, entry 1 the next field, and so on.
        /// </summary>
        private Projection[] _projections;
        private DataTable _schemaTable;

        /// <summary>
        /// Each tuple's Item1 names an added column and Item2 is opened here and closed in Dispose,
        /// so the reader owns the projections from this point.
        /// </summary>
        public CoordinateConversionDataReader(IDataReader iDataReader, int geometryColumnIndex, Tuple<string, Projection>[] projections)
        {
            _iDataReader = iDataReader;
            _geometryColumnIndex = geometryColumnIndex;

            _projections = new Projection[projections.Length];
            DataTable dataTable = _iDataReader.GetSchemaTable();
            _schemaTable = dataTable.Clone();
            // The clone copies the schema table's structure without its rows, and the new geometry
            // columns start after the source reader's fields.
            _convertedGeometryColumnStartIndex = _iDataReader.FieldCount;
            _schemaTable.BeginInit();
            for (int i = 0; i < projections.Length; i++)
            {
                Tuple<string, Projection> tuple = projections[i];
                tuple.Item2.Open();
                _projections[i] = tuple.Item2;

                DataColumn dataColumn = new DataColumn
                {
                    AllowDBNull = true,
                    ColumnName = tuple.Item1,
                    DataType = typeof(Microsoft.SqlServer.Types.SqlGeometry),
                };
                _schemaTable.Columns.Add(dataColumn);

            }
            _schemaTable.EndInit();
        }

        public override bool IsClosed
        {
            get
            {
                return _iDataReader.IsClosed;
            }
        }

        /// <summary>
        /// Never reset, so it reports whether any converted read over the reader's lifetime was
        /// flagged, not just the current row.
        /// </summary>
        public bool HasFailedRows { get; private set; }

        public override void Close()
        {
            _iDataReader.Close();
        }

        /// <summary>
        /// The inner reader is closed and disposed before the projections are closed and the schema
        /// table is released.
        /// </summary>
        public override void Dispose()
        {
            Close();
            _iDataReader.Dispose();
            _iDataReader = null;
            for (int i = 0; i < _projections.Length; i++)
            {
                _projections[i].Close();
            }
            _projections = null;
            _schemaTable.Dispose();
            _schemaTable = null;
            base.Dispose();
        }

        public override DataTable GetSchemaTable()
        {
            ThrowIfClosed();
            return _schemaTable;
        }

        public override object GetValue(int i)
        {
            object value = null;
            // With a 5-field source and two projections, ordinals 5 and 6 are converted, using
            // _projections[0] and _projections[1]; ordinals 0 to 4 come from the inner reader
            // unchanged.
            if (i >= _convertedGeometryColumnStartIndex)
            {
                var projection = _projections[i - _convertedGeometryColumnStartIndex];
                var geometryValue = (_iDataReader.GetValue(_geometryColumnIndex) as Microsoft.SqlServer.Types.SqlGeometry);
                if (geometryValue == null)
                {
                    this.HasFailedRows = true;
                }
                else if ((geometryValue.STX.IsNull == false && geometryValue.STX.Value == 0.0)
                    || (geometryValue.STY.IsNull == false && geometryValue.STY.Value == 0.0))
                {
                    this.HasFailedRows = true;
                }

                // Flagged rows still reach the projection; the flag only records that they
                // occurred.
                value = projection.ConvertToExternalProjection(geometryValue);
            }
            else
            {
                value = _iDataReader.GetValue(i);
            }
            return value;
        }

        /// <summary>
        /// Only the inner reader advances, and converted values are computed on each GetValue call,
        /// so reading the same converted ordinal twice reprojects twice.
        /// </summary>
        public override bool Read()
        {
            return _iDataReader.Read();
        }
    }
}
