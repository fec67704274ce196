using System;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators {
    /// <summary>
    /// Supported validation strategies for entities
    /// </summary>
    [Flags]
    public enum Validations {
        None = 0,
        ParentId = 1,
        KeyField = 2,
        /// <summary>
        /// Equals 3, ParentId (1) plus KeyField (2); the two bits do not overlap, so + gives the
        /// same result as |.
        /// </summary>
        ParentIdAndKeyField = ParentId + KeyField
    }
}
