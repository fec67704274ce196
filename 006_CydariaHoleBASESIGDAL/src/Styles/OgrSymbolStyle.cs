/*
 * Models the OGR SYMBOL tool: Param keys bind style-string entries to typed properties that
 * OgrStylePart fills and prints, and Accept routes to the visitor's SYMBOL overload.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    [Tool("SYMBOL")]
    public sealed class OgrSymbolStyle : OgrStylePart
    {
        #region Construct

        public OgrSymbolStyle()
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

        [Param("a")]
        public OgrNumber Angle { get; set; }

        [Param("c")]
        public OgrColour Colour { get; set; }

        [Param("id")]
        public OgrString Id { get; set; }

        [Param("o")]
        public OgrColour Outline { get; set; }

        [Param("l")]
        public OgrNumber PriorityLevel { get; set; }

        [Param("s")]
        public OgrUnit Size { get; set; }

        /// <summary>
        /// The di, dp, ds, dx and dy spacings are kept as raw text, not parsed as units or numbers.
        /// </summary>
        [Param("di")]
        public OgrString SpacingInitial { get; set; }

        [Param("dp")]
        public OgrString SpacingPerpendicular { get; set; }

        [Param("ds")]
        public OgrString SpacingStep { get; set; }

        [Param("dx")]
        public OgrString SpacingX { get; set; }

        [Param("dy")]
        public OgrString SpacingY { get; set; }

        #endregion Property
    }
}
