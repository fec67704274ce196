/*
 * Cache loader that fetches a map coordinate system by Id straight from the database through the
 * map manager from ServiceLocator.CPM.Map.
 */
using System;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    public static class MapCoordinateSystemCacheLoader
    {
        public static MapCoordinateSystem LoadData(Guid id)
        {
            return ServiceLocator.CPM.Map.LoadMapCoordinateSystemFromDB(id);
        }
    }
}
