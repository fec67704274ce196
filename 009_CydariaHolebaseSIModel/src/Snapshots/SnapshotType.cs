namespace Cydaria.HolebaseSI.Model.Snapshots
{

    /// <summary>
    /// Indicates the type of snapshot XML to produce.
    /// </summary>
    public enum SnapshotType
    {
        /// <summary>
        /// Changes since the last sync - restricted to a single parent object for either direction of sync.
        /// </summary>
        Incremental,

        /// <summary>
        /// Everything in a restricted set - there is no master or target specified.
        /// </summary>
        Full
    }
}
