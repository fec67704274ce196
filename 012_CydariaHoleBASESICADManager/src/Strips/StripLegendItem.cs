using ACD = Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    /// <summary>
    /// One legend entry: a key graphic and its description text.
    /// </summary>
    public class StripLegendItem
    {
        /// <summary>
        /// Key entity.  Should be all on the same layer.  CoordinateSystem assumed at origin.  Vertical offset will be managed during builds.
        /// </summary>
        public ACD.Entity Key { get; set; }
        /// <summary>
        /// Placed beside Key, separated by KeyDescriptionHorizontalMargin.
        /// </summary>
        public ACD.MText Description { get; set; }

        /// <summary>
        /// Defines the buffer between the key and description entities
        /// </summary>
        public double KeyDescriptionHorizontalMargin { get; set; }
    }
}
