/*
 * Holds the base for typed style values plus the small lexing helpers the style parser uses.
 * OgrValue<T> stores a value that only subclasses set, normally in FromString, and converts
 * implicitly to T. StringReader is a forward cursor over a string with one-character lookbehind
 * and lookahead. StylePart and ToolParam carry a lexed tool name and its name/value pairs into
 * OgrStylePart.FromString. ParamValue holds three delimiter strings.
 */
using System;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public abstract class OgrValue<T> : IParamValue
    {
        #region Construct

        /// <summary>
        /// Represents a OGR value <see cref="T"/>.
        /// </summary>
        protected OgrValue()
        {
            _value = default(T);
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// A null OgrValue converts to default(T), such as 0 for decimal, so unset properties can
        /// be read without null checks.
        /// </summary>
        public static implicit operator T(OgrValue<T> ogrValue)
        {
            return ogrValue == null ? default(T) : ogrValue._value;
        }

        public abstract void FromString(string value);

        public abstract override string ToString();

        #endregion Method

        #region Field

        private T _value;

        #endregion Field

        #region Property

        public T Value
        {
            get
            {
                return _value;
            }
            // Protected setter: outside code changes a value only through FromString.
            protected set
            {
                _value = value;
            }
        }

        #endregion Property
    }

    /// <summary>
    /// The cursor starts at index 0 and only moves forward, through Advance, Match or ReadUntil.
    /// </summary>
    internal class StringReader : IDisposable
    {
        #region Construct

        private string _string;
        private int _index = 0;

        public StringReader(string @string)
        {
            // Null input is treated as empty, so HasCurrent is false at once.
            this._string = @string ?? string.Empty;
        }

        #endregion Construct

        #region Method

        public bool Advance()
        {
            // Moves first, then reports whether the new index is still inside the string; on "ab"
            // from index 1 it returns false with the cursor at 2.
            return (++this._index) < this._string.Length;
        }

        public void Dispose()
        {
            // Dropping the string makes any later call throw NullReferenceException.
            this._string = null;
            GC.SuppressFinalize(this);
        }

        public bool Match(string @string)
        {
            // Compares the next @string.Length characters ignoring case and consumes them only on
            // a match; fewer remaining characters than the pattern makes Substring throw
            // ArgumentOutOfRangeException.
            var substring = this._string.Substring(this._index, @string.Length);
            var match = substring.Equals(@string, StringComparison.OrdinalIgnoreCase);
            if (match)
            {
                this._index += @string.Length;
            }
            return match;
        }

        /// <summary>
        /// Collects characters up to the terminator and leaves the cursor on it, unconsumed.
        /// Current is one character, so only a one-character terminator can match. On "abc)" from
        /// 0, ReadUntil(")") returns "abc" with the cursor at 3; with no terminator, Current throws
        /// once the end is passed.
        /// </summary>
        public string ReadUntil(string @string)
        {
            var value = string.Empty;
            while (!this.Current.Equals(@string, StringComparison.OrdinalIgnoreCase))
            {
                value += this.Current;
                this.Advance();
            }
            return value;
        }

        #endregion Method

        #region Property

        public bool HasCurrent
        {
            get { return this._index < this._string.Length; }
        }

        public string Current
        {
            get { return this._string.Substring(this._index, 1); }
        }

        public bool HasLast
        {
            get { return (this._index - 1) < this._string.Length; }
        }

        public string Last
        {
            // Character before the cursor; at index 0 Substring throws.
            get { return this._string.Substring(this._index - 1, 1); }
        }

        public bool HasNext
        {
            get { return (this._index + 1) < this._string.Length; }
        }

        public string Next
        {
            // Character after the cursor; check HasNext first.
            get { return this._string.Substring(this._index + 1, 1); }
        }

        #endregion Property
    }

    internal class StylePart
    {
        #region Construct

        public StylePart()
        {
        }

        #endregion Construct

        #region Property

        public string Name { get; set; }

        /// <summary>
        /// Consumed by OgrStylePart.FromString, which applies the pairs in order.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ToolParam> ToolParams { get; set; }

        #endregion Property
    }

    public sealed class ParamValue
    {
        internal ParamValue()
        {
        }

        public string Delimited { get; set; }

        public string Delimiter { get; set; }

        public string EndDelimiter { get; set; }
    }

    public sealed class ToolParam
    {
        #region Construct

        internal ToolParam()
        {
        }

        #endregion Construct

        #region Property

        /// <summary>
        /// Short key such as "c" or "w", matched against Param attribute names.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Raw text handed to the property's IParamValue.FromString.
        /// </summary>
        public string Value { get; set; }

        #endregion Property
    }
}
