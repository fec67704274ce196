/*
 * Exposes a cache folder and a call that checks whether its contents are still valid.
 */
using System.IO;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerCache
    {
        DirectoryInfo CacheDirectory { get; }

        void CheckCacheIsValid();
    }
}
