using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure 
{
    /// <summary>
    /// This is the class that contains the formatting characteristics for a part of a cell's text.
    /// </summary>
    public class TextFormatting
    {
        /// <summary>
        /// Returns whether the <see cref="TextFormatting"/> has had a styling property set (and therefore will have some effect 
        /// on how the text is represented).
        /// </summary>
        public bool IsSet
        {
            get
            {
                return FontStyle.HasValue || FontWeight.HasValue || FontColour != null;
            }
        }

        /// <summary>
        /// <inheritdoc cref="FontWeight" />
        /// </summary>
        public FontWeight? FontWeight { get; set; }

        /// <summary>
        /// <inheritdoc cref="FontStyle" />
        /// </summary>
        public FontStyle? FontStyle { get; set; }

        public Brush FontColour { get; set; }

        public int StartIndex { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Gives this formatting relative to text that begins at the given index, or null when the
        /// run ends at or before it. Example: StartIndex 2, Count 5, substring 4 gives StartIndex
        /// 0, Count 3.
        /// </summary>
        public TextFormatting Substring(int substring)
        {
            if (substring >= StartIndex + Count)
            {
                return null;
            }

            var startIndex = 0;
            var count = Count;
            if (StartIndex < substring)
            {
                startIndex = 0;
                // The part of the run before the cut is dropped, so the count shrinks by the
                // overlap.
                count -= substring - StartIndex;
            }
            else if (StartIndex > substring)
            {
                // A run that starts after the cut keeps its full count and shifts left by the cut
                // position.
                startIndex = StartIndex - substring;
            }

            return new TextFormatting
            {
                StartIndex = startIndex,
                Count = count,
                FontColour = FontColour,
                FontStyle = FontStyle,
                FontWeight = FontWeight
            };
        }
    }
}
