/*
 * Models the OGR LABEL tool: Param keys bind style-string entries to typed properties that
 * OgrStylePart fills and prints, and Accept routes to the visitor's LABEL overload.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    [Tool("LABEL")]
    public sealed class OgrLabelStyle : OgrStylePart
    {
        #region Construct

        public OgrLabelStyle()
        {
        }

        #endregion Construct

        #region Method

        public override void Accept(IOgrStylePartVisitor ogrStylePartVisitor)
        {
            ogrStylePartVisitor.Visit(this);
        }

        #endregion Method

        #region Property

        [Param("p")]
        public OgrString AnchorPosition { get; set; }

        [Param("a")]
        public OgrNumber Angle { get; set; }

        [Param("b")]
        public OgrColour BackgroundColour { get; set; }

        /// <summary>
        /// Parsed from a quoted, space-separated list, so "\"Arial Verdana\"" yields two names.
        /// </summary>
        [Param("f")]
        public OgrArray<OgrString> FontNames { get; set; }

        [Param("s")]
        public OgrUnit FontSize { get; set; }

        [Param("c")]
        public OgrColour ForegroundColour { get; set; }

        /// <summary>
        /// Typed object, which does not implement IParamValue, so OgrStylePart never registers bo,
        /// it, st or un; these four are neither read from nor written to a style string.
        /// </summary>
        [Param("bo")]
        public object IsBold { get; set; }

        [Param("it")]
        public object IsItalic { get; set; }

        [Param("st")]
        public object IsStrikeout { get; set; }

        [Param("un")]
        public object IsUnderline { get; set; }

        [Param("o")]
        public OgrColour OutlineColour { get; set; }

        [Param("dp")]
        public OgrString PerpendicularOffset { get; set; }

        [Param("m")]
        public OgrString PlacementMode { get; set; }

        [Param("l")]
        public OgrNumber PriorityLevel { get; set; }

        [Param("h")]
        public OgrColour ShadowColour { get; set; }

        [Param("dx")]
        public OgrString SpacingX { get; set; }

        [Param("dy")]
        public OgrString SpacingY { get; set; }

        [Param("w")]
        public OgrString Stretch { get; set; }

        /// <summary>
        /// OgrString keeps whatever text the lexer supplies, unchanged.
        /// </summary>
        [Param("t")]
        public OgrString Text { get; set; }

        #endregion Property
    }
}
