using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters
{
    /// <summary>
    /// Used when a data item is sandwiched by splitter values. A new line character replaces all instance
    /// of a link character. Ie 'Pie' => 'P' + '\n' + 'ie'.
    /// </summary>
    public class Splitter : ISplitter
    {
        private string _splitter;
        private string _replacementString;

        public Splitter(string splitter, bool splitAfter = false)
        {
            _splitter = splitter;
            // splitAfter keeps the splitter at the end of the first line; otherwise it starts the
            // next line. Example with ",": "a,b" gives "a," + newline + "b" or "a" + newline +
            // ",b".
            _replacementString = splitAfter ? splitter + Environment.NewLine : Environment.NewLine + splitter;
        }

        /// <summary>
        /// Replaces any instances of the specified splitter with a new line character.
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
        /// Assuming the splitter was "," and things enclosed in square brackets are colours.
        /// </summary>
        public string GetFormattedValue(string oldValue)
        {
            return oldValue.Replace(_splitter, _replacementString);
        }
    }
}
