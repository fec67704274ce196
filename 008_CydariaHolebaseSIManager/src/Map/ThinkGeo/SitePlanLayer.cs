/*
 * Shades the map outside a single rectangular viewport. The layer restricts outside its zones,
 * draws both background and restriction, and fills with grey at alpha 192 bordered by a black line
 * of width 1.
 */
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    public sealed class SitePlanLayer : RestrictionLayer
    {
        #region Fields
        
        private RectangleShape _viewPort;
        #endregion
        
        #region Constructors
        public SitePlanLayer()
        {
            RestrictionMode= RestrictionMode.OutsideZones;
            RestrictionStyle=RestrictionStyle.BackgroundAndRestriction;
            CustomStyles.Add(AreaStyles.CreateSimpleAreaStyle(GeoColor.FromArgb(192, GeoColor.StandardColors.Gray), GeoColor.StandardColors.Black, 1));
        }
        
        #endregion
        #region Properties
        
        public RectangleShape ViewPort
        {
            get { return _viewPort; }
            set
            {
                // The rectangle is compared by reference, so changing the current rectangle in
                // place does not refresh Zones; assign a new instance instead. Assigning null
                // leaves no zones.
                if (!ReferenceEquals(_viewPort, value))
                {
                    Zones.Clear();
                    if (value!= null)
                    {
                        Zones.Add(value);
                    }
                    _viewPort= value;
                }
            }
        }

        #endregion
    }
}
