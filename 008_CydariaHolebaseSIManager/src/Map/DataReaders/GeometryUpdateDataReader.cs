/*
 * Presents a sequence of objects as a forward-only data reader with two columns, an identifier
 * Guid and a SqlGeometry, for consumers of HoleBASESI.GDAL.DataReader. The constructor fixes the
 * column names and ordinals in a schema table. Read advances the wrapped enumerator, and GetValue
 * calls the supplied delegates on the current object only when a column is requested. Close only
 * marks the reader closed, while Dispose releases the enumerator and the schema table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.Events;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Manager.Map.DataReaders
{
    public class GeometryUpdateDataReader<T> : HoleBASESI.GDAL.DataReader
    {
        #region Nested Types

        public delegate SqlGeometry GetGeometry(T @object);

        public delegate Guid GetIdentifier(T @object);

        #endregion //Nested Types

        #region Member Variables

        private GetGeometry _getGeometry;
        private GetIdentifier _getIdentifier;
        private readonly int _geometryColumn = -1;
        private readonly int _identifierColumn = -1;
        private IEnumerator<T> _iEnumerator;
        private System.Data.DataTable _schemaTable;
        private bool _isClosed;

        #endregion

        #region Constructor

        public GeometryUpdateDataReader(
            string identifierColumn,
            GetIdentifier getIdentifier,
            string geometryColumn,
            GetGeometry getGeometry,
            IEnumerable<T> objects)
        {
            _getGeometry = getGeometry;
            _getIdentifier = getIdentifier;
            _iEnumerator = objects.GetEnumerator();

            _schemaTable = new DataTable();
            _schemaTable.BeginInit();
            // Ordinals follow the order in which the columns are added: the identifier is 0 and
            // the geometry is 1, and GetValue matches on these numbers.
            _identifierColumn = _schemaTable.Columns.Add(identifierColumn, typeof(Guid)).Ordinal;
            _geometryColumn = _schemaTable.Columns.Add(geometryColumn, typeof(SqlGeometry)).Ordinal;
            _schemaTable.EndInit();
        }

        #endregion

        #region Overridden Members

        public override void Close()
        {
            if (!_isClosed)
            {
                _isClosed = true;
            }
        }

        public override DataTable GetSchemaTable()
        {
            this.ThrowIfClosed();
            return _schemaTable;
        }

        public override object GetValue(int i)
        {
            object value = null;

            // Any other ordinal, or a null current object, yields null. Geometries are passed
            // through MakeValid, and a null geometry stays null.
            if (_iEnumerator.Current != null)
            {
                T @object = this._iEnumerator.Current;

                if (i == _identifierColumn)
                {
                    value = _getIdentifier(@object);
                }
                else if (i == _geometryColumn)
                {
                    var sqlGeometry = _getGeometry(@object);
                    if (sqlGeometry != null) value = sqlGeometry.MakeValid();
                }
            }

            return value;
        }

        public override bool IsClosed
        {
            get { return _isClosed; }
        }

        public override bool Read()
        {
            bool hasRow = false;

            // After Close, Read returns false without advancing. A reader whose enumerator was
            // released by Dispose also returns false.
            if (!_isClosed && _iEnumerator != null)
            {
                hasRow = _iEnumerator.MoveNext();
            }

            return hasRow;
        }

        #endregion

        #region IDisposable Members

        public override void Dispose()
        {
            Close();
            _getGeometry = null;
            _getIdentifier = null;

            // Dispose closes the reader first, so IsClosed is true afterwards.
            _iEnumerator.Dispose();
            _iEnumerator = null;

            _schemaTable.Dispose();
            _schemaTable = null;

            base.Dispose();
        }

        #endregion
    }
}
