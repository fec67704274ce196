// Stand-in for the LumenWorks CSV reader (not the original): the members part 008 calls. Lines are
// split by the framework's Microsoft.VisualBasic.FileIO.TextFieldParser. A line that the parser
// rejects, or whose field count differs from the first record's, is a parse error, handled as
// DefaultParseErrorAction (or the ParseError handler) says.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace LumenWorks.Framework.IO.Csv
{
    public enum ValueTrimmingOptions
    {
        None = 0,
        UnquotedOnly = 1,
        All = 3
    }

    public enum ParseErrorAction
    {
        RaiseEvent = 0,
        AdvanceToNextLine = 1,
        ThrowException = 2
    }

    public class MalformedCsvException : Exception
    {
        public MalformedCsvException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class ParseErrorEventArgs : EventArgs
    {
        public ParseErrorEventArgs(MalformedCsvException error, ParseErrorAction defaultAction)
        {
            Error = error;
            Action = defaultAction;
        }

        public MalformedCsvException Error { get; private set; }

        public ParseErrorAction Action { get; set; }
    }

    public class CsvReader : IDataReader
    {
        private readonly TextFieldParser _parser;
        private readonly bool _hasHeaders;
        private string[] _headers;
        private int _fieldCount = -1;
        private bool _closed;
        protected string[] _record;

        public CsvReader(TextReader reader, bool hasHeaders)
            : this(reader, hasHeaders, ',', '"', '"', '#', ValueTrimmingOptions.UnquotedOnly)
        {
        }

        /// <summary>
        /// Of the quote and escape arguments, only whether quote is '\0' is read. TextFieldParser
        /// knows only the double quote, so another quote character has no effect here, and neither
        /// does an escape other than a doubled quote. LumenWorks uses the characters given, for
        /// example a backslash before a quote inside a quoted field.
        /// </summary>
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, ValueTrimmingOptions trimmingOptions)
        {
            _parser = new TextFieldParser(reader);
            _parser.TextFieldType = FieldType.Delimited;
            _parser.Delimiters = new[] { delimiter.ToString() };
            // TextFieldParser reads "" inside a quoted field as one quote: the escape the callers use.
            _parser.HasFieldsEnclosedInQuotes = quote != '\0';
            _parser.CommentTokens = comment == '\0' ? new string[0] : new[] { comment.ToString() };
            // UnquotedOnly and All are treated alike here, as both switch on the parser's
            // trimming. In LumenWorks, UnquotedOnly leaves the values of quoted fields untrimmed.
            _parser.TrimWhiteSpace = trimmingOptions != ValueTrimmingOptions.None;
            _hasHeaders = hasHeaders;
            DefaultParseErrorAction = ParseErrorAction.RaiseEvent;
        }

        public event EventHandler<ParseErrorEventArgs> ParseError;

        public ParseErrorAction DefaultParseErrorAction { get; set; }

        public int FieldCount
        {
            get
            {
                EnsureInitialized();
                return _fieldCount;
            }
        }

        public string[] GetFieldHeaders()
        {
            EnsureInitialized();
            return _headers == null ? new string[0] : (string[])_headers.Clone();
        }

        public void CopyCurrentRecordTo(string[] array)
        {
            _record.CopyTo(array, 0);
        }

        public virtual bool ReadNextRecord()
        {
            EnsureInitialized();
            _record = _pending ?? ReadRecord();
            _pending = null;
            return _record != null;
        }

        private string[] _pending;

        private void EnsureInitialized()
        {
            if (_fieldCount >= 0)
            {
                return;
            }
            string[] first = ParseLine();
            if (_hasHeaders)
            {
                _headers = first;
            }
            else
            {
                _pending = first;
            }
            _fieldCount = first == null ? 0 : first.Length;
        }

        /// <summary>
        /// The next well-formed record, or null at the end of the data.
        /// </summary>
        private string[] ReadRecord()
        {
            while (true)
            {
                string[] fields;
                try
                {
                    fields = ParseLine();
                }
                catch (MalformedLineException ex)
                {
                    HandleParseError(new MalformedCsvException(ex.Message, ex));
                    continue;
                }
                if (fields == null || fields.Length == _fieldCount)
                {
                    return fields;
                }
                HandleParseError(new MalformedCsvException("A record has " + fields.Length + " fields, expected " + _fieldCount + ".", null));
            }
        }

        private string[] ParseLine()
        {
            return _parser.EndOfData ? null : _parser.ReadFields();
        }

        private void HandleParseError(MalformedCsvException error)
        {
            ParseErrorAction action = DefaultParseErrorAction;
            if (action == ParseErrorAction.RaiseEvent)
            {
                var args = new ParseErrorEventArgs(error, ParseErrorAction.ThrowException);
                ParseError?.Invoke(this, args);
                action = args.Action;
            }
            if (action != ParseErrorAction.AdvanceToNextLine)
            {
                throw error;
            }
        }

        #region IDataReader

        public bool Read()
        {
            return ReadNextRecord();
        }

        public bool NextResult()
        {
            return false;
        }

        public void Close()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            if (!_closed)
            {
                _closed = true;
                _parser.Dispose();
            }
        }

        public bool IsClosed
        {
            get { return _closed; }
        }

        public int Depth
        {
            get { return 0; }
        }

        public int RecordsAffected
        {
            get { return -1; }
        }

        public DataTable GetSchemaTable()
        {
            var schema = new DataTable("SchemaTable");
            schema.Columns.Add(SchemaTableColumn.ColumnName, typeof(string));
            schema.Columns.Add(SchemaTableColumn.ColumnOrdinal, typeof(int));
            schema.Columns.Add(SchemaTableColumn.ColumnSize, typeof(int));
            schema.Columns.Add(SchemaTableColumn.DataType, typeof(Type));
            schema.Columns.Add(SchemaTableColumn.AllowDBNull, typeof(bool));
            for (int i = 0; i < FieldCount; i++)
            {
                schema.Rows.Add(GetName(i), i, int.MaxValue, typeof(string), true);
            }
            return schema;
        }

        public string GetName(int i)
        {
            EnsureInitialized();
            return _headers != null ? _headers[i] : "Column" + i;
        }

        /// <summary>
        /// An unknown name gives -1 here, and so does any name when the file has no headers, so the
        /// string indexer then fails on index -1. LumenWorks throws ArgumentException for a name
        /// that is not a header.
        /// </summary>
        public int GetOrdinal(string name)
        {
            EnsureInitialized();
            return _headers == null ? -1 : Array.IndexOf(_headers, name);
        }

        public Type GetFieldType(int i)
        {
            return typeof(string);
        }

        public string GetDataTypeName(int i)
        {
            return typeof(string).FullName;
        }

        public object GetValue(int i)
        {
            return _record[i];
        }

        public int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, _record.Length);
            Array.Copy(_record, values, count);
            return count;
        }

        public object this[string name]
        {
            get { return _record[GetOrdinal(name)]; }
        }

        object IDataRecord.this[int i]
        {
            get { return _record[i]; }
        }

        public string GetString(int i)
        {
            return _record[i];
        }

        public bool IsDBNull(int i)
        {
            return _record[i] == null;
        }

        public bool GetBoolean(int i) { return Convert.ToBoolean(_record[i]); }
        public byte GetByte(int i) { return Convert.ToByte(_record[i]); }
        public char GetChar(int i) { return Convert.ToChar(_record[i]); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(_record[i]); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(_record[i]); }
        public double GetDouble(int i) { return Convert.ToDouble(_record[i]); }
        public float GetFloat(int i) { return Convert.ToSingle(_record[i]); }
        public Guid GetGuid(int i) { return new Guid(_record[i]); }
        public short GetInt16(int i) { return Convert.ToInt16(_record[i]); }
        public int GetInt32(int i) { return Convert.ToInt32(_record[i]); }
        public long GetInt64(int i) { return Convert.ToInt64(_record[i]); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public IDataReader GetData(int i) { throw new NotSupportedException(); }

        #endregion
    }

    /// <summary>
    /// A CsvReader that keeps the records it has read, so MoveToStart can go over them again.
    /// </summary>
    public class CachedCsvReader : CsvReader
    {
        private readonly List<string[]> _records = new List<string[]>();
        private int _index = -1;

        public CachedCsvReader(TextReader reader, bool hasHeaders) : base(reader, hasHeaders)
        {
        }

        public CachedCsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, ValueTrimmingOptions trimmingOptions)
            : base(reader, hasHeaders, delimiter, quote, escape, comment, trimmingOptions)
        {
        }

        public override bool ReadNextRecord()
        {
            if (_index + 1 < _records.Count)
            {
                _record = _records[++_index];
                return true;
            }
            if (!base.ReadNextRecord())
            {
                return false;
            }
            _records.Add(_record);
            _index = _records.Count - 1;
            return true;
        }

        public void MoveToStart()
        {
            _index = -1;
            _record = null;
        }
    }
}
