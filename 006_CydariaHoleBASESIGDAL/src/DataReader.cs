/*
 * Supplies a reader-parameter bag and an abstract IDataReader base for OGR readers. The base
 * leaves Read, Close, IsClosed and GetSchemaTable to subclasses. It takes field names, ordinals
 * and the field count from the columns of the DataTable that GetSchemaTable returns. The typed
 * getters, GetValue included, throw NotSupportedException until a subclass overrides them.
 * GetValues, IsDBNull and the integer indexer all go through GetValue, so overriding GetValue
 * makes all three work. It presents a single result set: NextResult is false, Depth is 1 and
 * RecordsAffected is -1.
 */
using System;
using System.Data;
namespace Cydaria.HoleBASESI.GDAL
{
    /// <summary>
    /// Mutable option bag passed to IGdal.GetIOgrDataReader; Clone gives a copy with its own Fields
    /// array but shares every other reference.
    /// </summary>
    public sealed class OgrDataReaderParameter
    {
        #region Construct

        public OgrDataReaderParameter()
        {
        }

        #endregion Construct

        #region Method

        public OgrDataReaderParameter Clone()
        {
            // MemberwiseClone copies each property value as is, so FileInfo and the logger stay
            // shared with the original.
            var clone = this.MemberwiseClone() as OgrDataReaderParameter;
            if (this.Fields != null)
            {
                // Fields gets a fresh array, so setting clone.Fields[0] = "x" leaves the original
                // untouched; a null Fields stays null on the clone.
                clone.Fields = new string[this.Fields.Length];
                Array.Copy(this.Fields, clone.Fields, this.Fields.Length);
            }
            return clone;
        }

        #endregion Method

        #region Property

        public string ColumnNameSuffix { get; set; }

        public string[] Fields { get; set; }

        public System.IO.FileInfo FileInfo { get; set; }

        public string GeometryColumnName { get; set; }

        public string IdColumnName { get; set; }

        public Shared.Utilities.Diagnostics.Logging.ICytezaLogger ICytezaLogger { get; set; }

        public int? NormaliseTextField { get; set; }

        public string PrecisionExtendedPropertyName { get; set; }

        public string RotationColumnName { get; set; }

        public string StyleColumnName { get; set; }

        public string WidthExtendedPropertyName { get; set; }

        #endregion Property
    }

    public abstract class DataReader : IDataReader
    {
        #region Method

        public abstract void Close();

        /// <summary>
        /// Only suppresses finalization and does not call Close, so subclasses holding resources
        /// override it.
        /// </summary>
        public virtual void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public virtual bool GetBoolean(int i)
        {
            throw new NotSupportedException();
        }

        public virtual byte GetByte(int i)
        {
            throw new NotSupportedException();
        }

        public virtual long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public virtual char GetChar(int i)
        {
            throw new NotSupportedException();
        }

        public virtual long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public virtual IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        public virtual string GetDataTypeName(int i)
        {
            throw new NotSupportedException();
        }

        public virtual DateTime GetDateTime(int i)
        {
            throw new NotSupportedException();
        }

        public virtual decimal GetDecimal(int i)
        {
            throw new NotSupportedException();
        }

        public virtual double GetDouble(int i)
        {
            throw new NotSupportedException();
        }

        public virtual Type GetFieldType(int i)
        {
            throw new NotSupportedException();
        }

        public virtual float GetFloat(int i)
        {
            throw new NotSupportedException();
        }

        public virtual Guid GetGuid(int i)
        {
            throw new NotSupportedException();
        }

        public virtual short GetInt16(int i)
        {
            throw new NotSupportedException();
        }

        public virtual int GetInt32(int i)
        {
            throw new NotSupportedException();
        }

        public virtual long GetInt64(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the name from the schema table's columns, so an out-of-range i throws from the
        /// DataTable column collection.
        /// </summary>
        public virtual string GetName(int i)
        {
            var schema = GetSchemaTable();
            return schema.Columns[i].ColumnName;
        }

        /// <summary>
        /// Looks the name up in the schema table's columns; an unknown name makes the collection
        /// return null, and reading Ordinal then throws NullReferenceException.
        /// </summary>
        public virtual int GetOrdinal(string name)
        {
            var schema = GetSchemaTable();
            return schema.Columns[name].Ordinal;
        }

        public abstract DataTable GetSchemaTable();

        public virtual string GetString(int i)
        {
            throw new NotSupportedException();
        }

        public virtual object GetValue(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills exactly values.Length slots through this[i] and returns that length; a 3-slot
        /// array asks for fields 0, 1 and 2 whatever FieldCount is.
        /// </summary>
        public virtual int GetValues(object[] values)
        {
            var count = values.Length;
            for (var i = 0; i < count; i++)
            {
                values[i] = this[i];
            }
            return count;
        }

        /// <summary>
        /// True only when GetValue returns DBNull.Value; a plain null is not reported as DBNull.
        /// </summary>
        public virtual bool IsDBNull(int i)
        {
            return DBNull.Value.Equals(this.GetValue(i));
        }

        public virtual bool NextResult()
        {
            return false;
        }

        public abstract bool Read();

        /// <summary>
        /// Guard for subclass members: throws InvalidOperationException once IsClosed is true.
        /// </summary>
        protected void ThrowIfClosed()
        {
            if (this.IsClosed)
            {
                throw new InvalidOperationException("The System.Data.IDataReader is closed.");
            }
        }

        #endregion Method

        #region Property

        /// <summary>
        /// Name-based access is unsupported here even though GetOrdinal exists; a subclass has to
        /// override this indexer to offer it.
        /// </summary>
        public virtual object this[string name]
        {
            get { throw new NotSupportedException(); }
        }

        public virtual object this[int i]
        {
            get { return this.GetValue(i); }
        }

        public virtual int Depth
        {
            get { return 1; }
        }

        /// <summary>
        /// Counts the schema table's columns, so it matches the range of i that GetName accepts.
        /// </summary>
        public virtual int FieldCount
        {
            get { return this.GetSchemaTable().Columns.Count; }
        }

        public abstract bool IsClosed { get; }

        public virtual int RecordsAffected
        {
            get { return -1; }
        }

        #endregion Property
    }
}
