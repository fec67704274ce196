namespace Cydaria.HolebaseSI.Manager.DataCache
{
    /// <summary>
    /// Any cachestore, whatever its data and key types: DataCacheManager keeps its cachestores
    /// under this type and casts each back to its AbstractCache when used.
    /// </summary>
    public interface IDataCache
    {
    }
}
