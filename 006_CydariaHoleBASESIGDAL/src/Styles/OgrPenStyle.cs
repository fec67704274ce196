/*
 * Models the OGR PEN tool: Param keys bind style-string entries to typed properties that
 * OgrStylePart fills and prints, and Accept routes to the visitor's PEN overload.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    [Tool("PEN")]
    public sealed class OgrPenStyle : OgrStylePart
    {
        #region Construct

        public OgrPenStyle()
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

        [Param("cap")]
        public OgrPenCapEnum Cap { get; set; }

        [Param("c")]
        public OgrColour Colour { get; set; }

        [Param("id")]
        public OgrString Id { get; set; }

        [Param("j")]
        public OgrPenJoinEnum Join { get; set; }

        /// <summary>
        /// A quoted, space-separated list parsed element by element, so "\"5px 3px\"" gives two
        /// entries.
        /// </summary>
        [Param("p")]
        public OgrArray<OgrUnit> Pattern { get; set; }

        [Param("dp")]
        public OgrString PerpendicularOffset { get; set; }

        [Param("l")]
        public OgrNumber PriorityLevel { get; set; }

        [Param("w")]
        public OgrUnit Width { get; set; }

        #endregion Property
    }
}
