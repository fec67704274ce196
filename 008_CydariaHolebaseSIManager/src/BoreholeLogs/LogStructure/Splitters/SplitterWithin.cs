using System;
using System.Text.RegularExpressions;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters
{
    /// <summary>
    /// Used to replace instances of the splitter when within the specified start- and end points.
    /// </summary>
    public class SplitterWithin : ISplitter
    {
        private string _splitter;
        private string _replacementString;
        private string _startsWith;
        private string _endsWith;

        public SplitterWithin(string splitter, string startsWith, string endsWith, bool splitAfter = false)
        {
            _splitter = splitter;
            _replacementString = splitAfter ? splitter + Environment.NewLine : Environment.NewLine + splitter;
            _startsWith = startsWith;
            _endsWith = endsWith;
        }

        /// <summary>
        /// Replaces any instances of the specified splitter with a new line character, but only within enclosed instances of
        /// <see cref="_startsWith"/> and <see cref="_endsWith"/> variables.
        /// <para/>
        /// Ie: <code>[-40] Silt [brown] sand, [micaceous] gravel</code>
        /// <para/>
        /// To
        /// <para/>
        /// <code>[-40] Silt [brown]</code><para/>
        /// <code>sand,</code><para/>
        /// <code>[micaceous]</code><para/>
        /// <code>gravel</code>
        /// <para/>
        /// Assuming the splitter was ",", the <see cref="_startsWith"/> was "[" and <see cref="_endsWith"/> was "]".
        /// <para/>
        /// Be ware that there should be an appropriate pair of start/ end points, else this doesn't function.
        /// </summary>
        public string GetFormattedValue(string oldValue)
        {
            string formattedValue = oldValue;
            string subString = null;
            string replacementString = null;
            // Start and end characters are escaped with a backslash, so this assumes each is a
            // single character; the end one is also placed unescaped inside the character class.
            var expression = $"\\{_startsWith}([^{_endsWith}]*)\\{_endsWith}";//regular expression for string in between given characters
            // Regex.Match returns the first bracketed match and NextMatch each following one; group 0
            // holds the whole bracket text and group 1 its inner text without brackets.
            var matches = Regex.Match(oldValue, expression); //these two lines should yield all appropriate matchings
            for (; matches.Success; matches = matches.NextMatch())
            {
                var groupCollection = matches.Groups;
                for (var i = 0; i < groupCollection.Count; i++)
                {
                    subString = groupCollection[i].Value;
                    // Only a group that still has both delimiters, in practice group 0, is rewritten;
                    // the inner capture group fails this test.
                    if (!string.IsNullOrWhiteSpace(subString) && subString.StartsWith(_startsWith) && subString.EndsWith(_endsWith))
                    {
                        replacementString = subString.Replace(_splitter, _replacementString);
                        // Every identical bracketed substring in the value is replaced, not only the
                        // one that was matched.
                        formattedValue = formattedValue.Replace(subString, replacementString);
                    }
                }
            }

            return formattedValue;
        }
    }
}
