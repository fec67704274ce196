/*
 * Turns strings into WPF FormattedText for the borehole logs. It supports inline markup of the
 * form "[TextStyle key=value|key=value]span[TextStyle]" that sets weight, colour or style on part
 * of the text. GetPartialTextFormattings strips the tags from the string through a ref parameter.
 * It returns spans whose start and length refer to the stripped text, and ApplyPartialFormattings
 * then applies them to a FormattedText built from that same stripped text. The GetText overloads
 * differ in null handling, in whether width and alignment come from a TextPresentation, and in
 * whether leading characters are dropped before the text is built. A helper also converts
 * System.Drawing images to frozen WPF bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers
{
    public static class DrawingUtilities
    {      
        #region Core

        /// <summary>
        /// Plain text, no markup parsing; a null string is drawn as the literal word "null" rather
        /// than failing.
        /// </summary>
        public static FormattedText GetText(string text, Brush textColour, double size, Typeface typeFace)
        {
            if (text == null)
            { text = "null"; }

            return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeFace, size, textColour);
        }

        /// <summary>
        /// Blank or whitespace-only text returns null, so callers must handle a missing
        /// FormattedText.
        /// </summary>
        public static FormattedText GetText(string text, TextPresentation textStyle, double size, double textWidth)
        {
            if (string.IsNullOrWhiteSpace(text))
            { return null; }

            return GetStyledText(text, textStyle, size, textWidth);
        }

        /// <summary>
        /// Text is passed by ref because tag removal rewrites it; after the call the caller holds
        /// the displayed string without markup.
        /// </summary>
        public static FormattedText GetText(ref string text, TextStyle textStyle)
        {
            FormattedText ft = null;

            if (text == null)
                text = string.Empty;

            var partialFormattings = GetPartialTextFormattings(ref text);
            if (text != null)
            {
                ft = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, textStyle.Typeface, textStyle.FontSize, textStyle.ForegroundColour);
                ft.Trimming = TextTrimming.None;
                ApplyPartialFormattings(ft, partialFormattings);
            }
            return ft;
        }

        /// <summary>
        /// With subStringIndex above zero, that many leading characters of the already stripped
        /// text are dropped and the spans are shifted to match. An index at or past the end leaves
        /// empty text and no spans.
        /// </summary>
        public static StyledFormattedText GetText(ref string text, TextStyle textStyle, int subStringIndex)
        {
            FormattedText ft = null;

            if (text == null)
                text = string.Empty;

            var partialFormattings = GetPartialTextFormattings(ref text);

            if(subStringIndex > 0)
            {
                partialFormattings = ApplySubstringIndex(partialFormattings, ref text, subStringIndex);
            }

            if (text != null)
            {
                ft = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, textStyle.Typeface, textStyle.FontSize, textStyle.ForegroundColour);
                ft.Trimming = TextTrimming.None;
                ApplyPartialFormattings(ft, partialFormattings);
            }
            return new StyledFormattedText(text, textStyle, ft, partialFormattings);
        }

        /// <summary>
        /// Needs non-null text: the tag parser calls IndexOf on it directly. The GetText overload
        /// that takes a TextPresentation filters out null and blank text first.
        /// </summary>
        internal static FormattedText GetStyledText(string text, TextPresentation textPresentation, double descriptionFontSize, double imageWidth)
        {
            var partialFormattings = GetPartialTextFormattings(ref text);

            var formattedText = GetFormattedText(text, textPresentation, descriptionFontSize, imageWidth);

            ApplyPartialFormattings(formattedText, partialFormattings);

            return formattedText;
        }

        /// <summary>
        /// The image is encoded to PNG in memory and decoded back as a WPF BitmapImage.
        /// </summary>
        public static ImageSource ImageToImageSource(System.Drawing.Image image)
        {
            if (image == null)
                return  null;

            BitmapImage bmp = new BitmapImage();

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                 image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the stream position at the end, so it must be rewound before the
                // bitmap reads it.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                 bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = ms;
                // OnLoad reads all pixel data during EndInit; the stream is disposed when the
                // using block ends, so a lazy load would have nothing to read.
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.EndInit();
                bmp.Freeze();
                ms.Close();
            }

            return bmp;
        }

        #endregion Core

        #region Supporting Methods
        /// <summary>
        /// MaxTextWidth wraps lines at textWidth, and the alignment applies within that width.
        /// </summary>
        private static FormattedText GetFormattedText(string text, TextPresentation textStyle, double size, double textWidth)
        {
            if (text == null)
            {
                text = string.Empty;
            }

            var formattedText = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, textStyle.CellTypeface, size, textStyle.ForegroundColour)
            {
                Trimming = TextTrimming.None,
                MaxTextWidth = textWidth,
                TextAlignment = textStyle.HorizontalTextAlignment
            };

            return formattedText;
        }

        public static void ApplyPartialFormattings(FormattedText ft, List<TextFormatting> partialFormattings)
        {
            if (partialFormattings != null && ft != null)
            {
                foreach (var partialFormatting in partialFormattings)
                {
                    // Spans starting at or beyond the end of the text are skipped, since the
                    // FormattedText range setters reject out-of-range indices.
                    if (partialFormatting.StartIndex < ft.Text.Length)
                        ApplyPartialFormatting(ft, partialFormatting);
                }
            }
        }

        private static void ApplyPartialFormatting(FormattedText text, TextFormatting formatting)
        {
            // The span is clipped to the characters left; e.g. start 5, count 10 in an 8-character
            // text gives 3.
            var count = Math.Min(formatting.Count, text.Text.Length - formatting.StartIndex);
            if (formatting.FontStyle.HasValue)
            {
                text.SetFontStyle(formatting.FontStyle.Value, formatting.StartIndex, count);
            }

            if (formatting.FontColour != null)
            {
                text.SetForegroundBrush(formatting.FontColour, formatting.StartIndex, count);
            }

            if (formatting.FontWeight.HasValue)
            {
                text.SetFontWeight(formatting.FontWeight.Value, formatting.StartIndex, count);
            }
        }

        /// <summary>
        /// Worked example: "ab[TextStyle FontWeight=700]cd[TextStyle]ef". The 26-character start
        /// tag at 2 is removed, giving "abcd[TextStyle]ef", and the span starts at 2. The end tag
        /// is found at 4, so the count is 2, and removing the end tag leaves "abcdef" with "cd"
        /// bold. Returns null when no tag is recognised.
        /// </summary>
        private static List<TextFormatting> GetPartialTextFormattings(ref string text)
        {
            List<TextFormatting> textFormattings = null;

            var endTag = "[TextStyle]";

            var startTag = "[TextStyle ";
            var index = text.IndexOf(startTag, StringComparison.Ordinal);

            if (index > -1)
            {
                while (index > -1)
                {
                    var style = text.Substring(index + startTag.Length);
                    // A start tag with no ']' after it gives -1 here, and the tag is left as plain
                    // text.
                    var endIndex = style.IndexOf(']');
                    if (endIndex < 0)
                        break;

                    // Properties inside one tag are separated by '|'.
                    var splits = style.Substring(0, endIndex).Split('|');

                    var textFormatting = new TextFormatting();

                    for (int i = 0; i < splits.Length; i++)
                    {
                        var subsplits = splits[i].Split('=');
                        // A pair counts only if it is exactly key=value with both sides non-empty.
                        // Malformed pairs and unknown keys (the switch is case-sensitive) are
                        // ignored.
                        if (subsplits != null && subsplits.Length == 2 && !string.IsNullOrEmpty(subsplits[0]) && !string.IsNullOrEmpty(subsplits[1]))
                        {
                            switch (subsplits[0])
                            {
                                case "FontWeight":
                                    textFormatting.FontWeight = GetFontWeight(subsplits[1]);
                                    break;
                                case "FontColour":
                                    textFormatting.FontColour = PenBuilder.GetColour(subsplits[1]);
                                    break;
                                case "FontStyle":
                                    textFormatting.FontStyle = GetFontStyle(subsplits[1]);
                                    break;
                            }
                        }
                    }

                    // If TextFormatting.IsSet is false, the tag is left in the text as literal
                    // characters.
                    if (textFormatting.IsSet)
                    {
                        // The removed length covers "[TextStyle ", the properties and the closing
                        // ']'.
                        text = text.Remove(index, endIndex + startTag.Length + 1);

                        textFormatting.StartIndex = index;

                        // Offset of the first closing tag relative to the span start; it is zero
                        // or negative when no closing tag follows.
                        var tempIndex = text.IndexOf(endTag, StringComparison.Ordinal) - index;

                        if (tempIndex > 0)
                        {
                            textFormatting.Count = tempIndex;
                            if (text.Substring(tempIndex + index).StartsWith(endTag))
                            {
                                text = text.Remove(tempIndex + index, endTag.Length);
                            }
                        }
                        else
                        {
                            // Without a closing tag after the start, the span runs to the end of
                            // the text.
                            textFormatting.Count = text.Length - index;
                        }
                        
                        if (textFormattings == null)
                        { textFormattings = new List<TextFormatting>(); }
                        textFormattings.Add(textFormatting);
                    }

                    // After a removal the next tag can start at the same index. When the tag was
                    // kept, the search moves one character on so the same tag is not found again.
                    index = text.IndexOf(startTag, textFormatting.IsSet ? index : index + 1, StringComparison.Ordinal);
                }
            }
            return textFormattings;
        }

        /// <summary>
        /// Each span's shift is delegated to TextFormatting.Substring, and spans for which it
        /// returns null are dropped. E.g. "abcdef" with index 2 leaves "cdef".
        /// </summary>
        private static List<TextFormatting> ApplySubstringIndex(List<TextFormatting> textFormattings, ref string text, int subStringIndex)
        {
            if (subStringIndex >= text.Length)
            {
                text = string.Empty;
                return null;
            }

            List<TextFormatting> newTextFormattings = null;

            if(textFormattings != null)
            {
                newTextFormattings = new List<TextFormatting>();
                foreach(TextFormatting textFormatting in textFormattings)
                {
                    TextFormatting newTextFormatting = textFormatting.Substring(subStringIndex);
                    if(newTextFormatting != null)
                    {
                        newTextFormattings.Add(newTextFormatting);
                    }
                }
            }

            text = text.Substring(subStringIndex);

            return newTextFormattings;
        }

        /// <summary>
        /// Only exact, case-sensitive names are recognised. Anything else returns null, so that
        /// span keeps its style; "Normal" explicitly resets italics.
        /// </summary>
        private static FontStyle? GetFontStyle(string fontStyleString)
        {
            switch (fontStyleString)
            {
                case "Italic":
                    return FontStyles.Italic;
                case "Oblique":
                    return FontStyles.Oblique;
                case "Normal":
                    return FontStyles.Normal;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert the incoming string to FontWeight, clamped to the OpenType weight range 1-999.
        /// </summary>
        private static FontWeight? GetFontWeight(string fontWeightString)
        {
            int value;
            // Only integer text is accepted, so a named weight such as "Bold" yields null. E.g.
            // "1200" becomes 999 and "0" becomes 1.
            if (int.TryParse(fontWeightString, out value) == true)
            {
                if (value > 999)
                    value = 999;
                if (value < 1)
                    value = 1;
                return FontWeight.FromOpenTypeWeight(value);
            }
            return null;
        }

        #endregion Supporting Methods
    }
}
