/*
 * Wraps a GeoSolidBrush so that two of these brushes count as equal whenever their colours match.
 */
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [System.Serializable]
    public sealed class SolidCustomGeoBrush : CustomGeoBrush<GeoSolidBrush>
    {
        #region Constructors
        
        public SolidCustomGeoBrush(GeoColor geoColor)
            : base(new GeoSolidBrush(geoColor))
        {
        }
        
        #endregion
        #region Methods
        
        /// <summary>
        /// Only the colour is compared; any other brush state is ignored.
        /// </summary>
        protected override bool Equals(GeoSolidBrush left, GeoSolidBrush right)
        {
            return left.Color== right.Color;
        }
        
        #endregion
    }
}
