/*
 * Supplies the on-disk tile cache location for one Bing Maps map type. The directory is fixed when
 * the object is built, as a subfolder of the configured Bing tile cache root named after the map
 * type. The interface's cache check does nothing here, so callers get the directory with no
 * validation step.
 */
using System.Globalization;
using System.IO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed class BingMapLayerCache : IMapLayerCache
    {
        private readonly BingMapsMapType _bingMapsMapType;
        private readonly DirectoryInfo _cacheDirectory;

        public BingMapLayerCache(BingMapsMapType bingMapsMapType)
        {
            _bingMapsMapType = bingMapsMapType;
            // The directory is computed once, so a later change to the configured cache root does
            // not move an existing instance's directory.
            _cacheDirectory = GetMapLayerCacheDirectory(bingMapsMapType);
        }
    
        public BingMapsMapType BingMapsMapType
        {
	        get 
	        { 
		        return _bingMapsMapType;
	        }
        }

        DirectoryInfo IMapLayerCache.CacheDirectory
        {
            get
            {
                return _cacheDirectory;
            }
        }

        void IMapLayerCache.CheckCacheIsValid()
        {
        }

        public static DirectoryInfo GetMapLayerCacheDirectory(BingMapsMapType bingMapsMapType)
        {
            // The folder name is the map type formatted with the invariant culture, so the path
            // stays the same whatever the user's locale.
            return new DirectoryInfo(Path.Combine(ServiceLocator.CPM.Map.BingMapTileCacheDirectory, bingMapsMapType.ToString(CultureInfo.InvariantCulture)));
        }


    }
}
