namespace Cydaria.HolebaseSI.Manager.Common.Validation {
    /// <summary>
    /// Support function to check that a resource does or doesn't exist
    /// </summary>
    internal enum Check : byte {
        /// <summary>
        /// Byte-backed with DoesExist as 0, so an unset value checks that the resource exists.
        /// </summary>
        DoesExist,
        DoesNotExist,
    }
}
