namespace Cydaria.HolebaseSI.Model.Common
{
    using System;

    /// <summary>
    /// Records when a change was made and by which user id; both may be null.
    /// </summary>
    public class Transaction : Entity
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Transaction() { }

        /// <summary>
        /// Time/Date the transaction was made
        /// </summary>
        public virtual DateTime? DateTime { get; set; }

        /// <summary>
        /// The User performing the transaction
        /// </summary>
        public virtual Guid? User { get; set; }
    }
}
