/*
 * Splits an OGR style string into named tool parts, each with an ordered list of name:value
 * parameters, by moving one shared reader forward. Enumeration is lazy: LexStyleParts finds a tool
 * name, LexToolParams reads the bracketed list, LexToolParam reads one name and value, and
 * LexDelimited reads quoted or braced values whole. Each step leaves the reader on what the next
 * step expects, and malformed input throws a plain Exception.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    using System;
    using System.Collections.Generic;

    internal sealed class OgrStyleLexer : IDisposable, IEnumerable<StylePart>
    {
        /// <summary>
        /// All lexing methods share this reader, so a second enumeration continues from the current
        /// position instead of restarting.
        /// </summary>
        private StringReader _reader = null;
        private string[] _tools;

        public OgrStyleLexer(string ogrStyleString, string[] tools)
        {
            _reader = new StringReader(ogrStyleString);
            _tools = tools;
        }

        /// <summary>
        /// Enumerate before disposing, because afterwards _reader is null and any later enumeration
        /// fails on its first access.
        /// </summary>
        public void Dispose()
        {
            _reader.Dispose();
            _reader = null;
            _tools = null;
            GC.SuppressFinalize(this);
        }

        public IEnumerator<StylePart> GetEnumerator()
        {
            return LexStyleParts();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// When a tool name matches, its parameters are lexed at once and the part is yielded; the
        /// break restarts the search at the first entry of _tools for the next part.
        /// </summary>
        private IEnumerator<StylePart> LexStyleParts()
        {
            while (_reader.HasCurrent)
            {
                foreach (string toolName in _tools)
                {
                    if (_reader.Match(toolName))
                    {
                        StylePart part = new StylePart { Name = toolName, ToolParams = LexToolParams() };
                        yield return part;
                        // Parts are separated by ";", which is stepped over before the next name.
                        if (_reader.HasCurrent && _reader.Current == ";")
                        {
                            _reader.Advance();
                        }
                        break;
                    }
                }
            }

            yield break;
        }
        /// <summary>
        /// Expects "(", then one or more comma-separated parameters, then ")": PEN(c:#FF0000,w:2px)
        /// gives the two parameters c and w, and a missing bracket throws.
        /// </summary>
        private LinkedList<ToolParam> LexToolParams()
        {
            LinkedList<ToolParam> toolParams = new LinkedList<ToolParam>();

            if (_reader.Match("("))
            {
                do
                {
                    ToolParam param = LexToolParam();
                    toolParams.AddLast(param);
                }
                while (_reader.Match(","));

                if (!_reader.Match(")"))
                {
                    throw new Exception();
                }
            }
            else
            {
                throw new Exception();
            }

            return toolParams;
        }
        private ToolParam LexToolParam()
        {
            // Skips whitespace before the name, such as after ", ".
            while (string.IsNullOrWhiteSpace(_reader.Current))
            {
                _reader.Advance();
            }

            ToolParam param = new ToolParam { Name = _reader.ReadUntil(":") };

            // Steps past the colon; if input ends right after the name, this throws.
            if (_reader.Advance())
            {
                switch (_reader.Current)
                {
                    case "\"":
                        param.Value = LexDelimited("\"", @"\");
                        break;
                    case "{":
                        param.Value = LexDelimited("{", @"\", "}");
                        break;
                    // Unquoted values run up to, but not including, the next "," or ")", which is
                    // left current for LexToolParams to match.
                    default:
                        do
                        {
                            param.Value += _reader.Current;
                        }
                        while (_reader.Advance() && _reader.Current != "," && _reader.Current != ")");
                        break;
                }
            }
            else
            {
                throw new Exception();
            }

            return param;
        }
        /// <summary>
        /// Returns the value with both delimiters and leaves the reader past the closing one; a
        /// delimiter after the escape is not counted. For braces each unescaped "{" adds depth, so
        /// {a{b}c} is read whole, and "a,b" is not cut at its comma.
        /// </summary>
        private string LexDelimited(string delimiter, string escape, string endDelimiter = null)
        {
            string result = null;

            if (string.Equals(_reader.Current, delimiter))
            {
                endDelimiter = endDelimiter ?? delimiter;

                bool doesDelimiterMatter = !string.Equals(delimiter, endDelimiter);

                int delimiterCount = 1;

                do
                {
                    result += _reader.Current;

                    // Keeps the opening delimiter from being counted again, since delimiterCount
                    // already starts at 1.
                    if (result.Length > 1)
                    {
                        if (_reader.HasLast && _reader.Last != escape)
                        {
                            if (doesDelimiterMatter && _reader.Current == delimiter)
                            {
                                delimiterCount++;
                            }
                            else if (_reader.Current == endDelimiter)
                            {
                                delimiterCount--;
                            }
                        }
                    }
                }
                while (_reader.Advance() && delimiterCount != 0);
            }
            else
            {
                throw new Exception();
            }

            return result;
        }
    }
}
