namespace Cydaria.HolebaseSI.Manager.Grid {
    /// <summary>
    /// some business conditions may require atypical responses and this enum is used to return those conditions
    /// for instance if the user attempts to delete a persisted transient object 
    /// </summary>
    public enum GridManagerExceptions {
        /// <summary>
        /// None is 0 and means no special condition.
        /// </summary>
        None,
        DynamicEntityMayBeDeleted
    }
}
