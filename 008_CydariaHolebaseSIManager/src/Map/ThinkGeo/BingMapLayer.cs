using System;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public class BingMapLayer : BingMapsLayer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BingMapLayer"/> class.
        /// </summary>
        public BingMapLayer()
        {
            // A one-pixel image is assigned so the base layer has a logo and does not download
            // one.
            Logo = new GeoImage(1, 1); // Setting BingMapsLayer.Logo to prevent accidental logo downloads.
        }
    }
}
