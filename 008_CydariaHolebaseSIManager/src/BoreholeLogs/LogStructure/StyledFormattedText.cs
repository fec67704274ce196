/*
 * Pairs a piece of text with the style, the WPF FormattedText and the per-range formatting used to
 * draw it. Also defines TypeAndFormat, a small value type joining a format string to a
 * configuration pack data type.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class StyledFormattedText
    {
        #region Properties

        private string _text;

        public string Text
        {
            get
            {
                return _text;
            }
        }

        private TextStyle _textStyle;

        public TextStyle TextStyle
        {
            get
            {
                return _textStyle;
            }
        }

        private FormattedText _formattedText;

        public FormattedText FormattedText
        {
            get { return _formattedText; }
        }

        private List<TextFormatting> _textFormattings;

        public List<TextFormatting> TextFormattings
        {
            get { return _textFormattings; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the given references as they are. The formatting list is not copied, so later
        /// changes the caller makes to it show through TextFormattings.
        /// </summary>
        public StyledFormattedText(string text, TextStyle textStyle, FormattedText formattedText, List<TextFormatting> textFormattings)
        {
            _text = text;
            _textStyle = textStyle;
            _textFormattings = textFormattings;
            _formattedText = formattedText;
        }

        #endregion Constructors
    }

	/// <summary>
	/// Being a struct, a TypeAndFormat is copied on assignment, and its default value has a null
	/// Format.
	/// </summary>
	public struct TypeAndFormat
	{
		public string Format { get; set; }
		public Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DataType Type { get; set; }
    }

}
