namespace Cydaria.HolebaseSI.Manager.DataCache
{
    /// <summary>
    /// Base class for cache item
    /// </summary>
    public abstract class DataCachedItem
    {
        /// <summary>
        /// Base constructor to allow subclassed constructors
        /// </summary>
        protected DataCachedItem()
        {
        }
    }
}
