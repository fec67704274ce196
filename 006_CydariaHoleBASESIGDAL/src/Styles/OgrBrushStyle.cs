/*
 * Models the OGR BRUSH tool: each Param-tagged property receives the value written after that
 * short key in a style string, and Accept routes the part to the visitor's BRUSH overload.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    [Tool("BRUSH")]
    public sealed class OgrBrushStyle : OgrStylePart
    {
        #region Construct

        public OgrBrushStyle()
        {
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// Double dispatch: the overload picked at compile time from this sealed type is
        /// Visit(OgrBrushStyle).
        /// </summary>
        public override void Accept(IOgrStylePartVisitor ogrStylePartVisitor)
        {
            ogrStylePartVisitor.Visit(this);
        }

        #endregion Method

        #region Property

        [Param("a")]
        public OgrNumber Angle { get; set; }

        [Param("bc")]
        public OgrColour BackgroundColour { get; set; }

        [Param("fc")]
        public OgrColour ForegroundColour { get; set; }

        [Param("id")]
        public OgrString Id { get; set; }

        [Param("l")]
        public OgrNumber PriorityLevel { get; set; }

        [Param("s")]
        public OgrUnit Size { get; set; }

        [Param("dx")]
        public OgrString SpacingX { get; set; }

        [Param("dy")]
        public OgrString SpacingY { get; set; }

        #endregion Property
    }
}
