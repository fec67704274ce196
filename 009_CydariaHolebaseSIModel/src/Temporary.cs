using System;

namespace Cydaria.HolebaseSI.Model
{
    /// <summary>
    /// Temporary persistence item.
    /// </summary>
    public class Temporary : Entity
    {
        /// <summary>
        /// A unique (per session) key to identify this data object.
        /// </summary>
        public virtual Guid Key { get; set; }

        /// <summary>
        /// A unique session id.
        /// </summary>
        public virtual Guid Session { get; set; }

        /// <summary>
        /// Create a new, empty, Temporary value.
        /// </summary>
        public Temporary()
        { }

        /// <summary>
        /// Creata a new Temporary value with the designated key and session identifier.
        /// </summary>
        /// <param name="key">A unique (per session) key to identify this data object.</param>
        /// <param name="session">A unique session id.</param>
        public Temporary(Guid key, Guid session)
        {
            // Key is only meant to be unique within one Session, so a lookup needs both values.
            Key = key;
            Session = session;
        }
    }
}
