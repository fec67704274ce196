using Cydaria.HolebaseSI.Model.Dynamic; using System;

namespace Cydaria.HolebaseSI.Model.Caching
{
    /// <summary>
    /// Cache entry for one keyed object; Data holds the stored bytes while Obj keeps the live
    /// object so callers avoid converting back and forth.
    /// </summary>
    public class Cache : Entity
    {
        #region Public Properties
        public virtual string Type { get; set; }
        public virtual DateTime DateCached { get; set; }
        public virtual Guid Key { get; set; }  // keeping the reference to key as guid so we do not have /
                                               // to expose nhibernate dependency on our data access objects
        public virtual Guid? DependencyKey { get; set; }
        public virtual byte[] Data { get; set; }
        /// <summary>
        /// Obj and Expired are not virtual, so unlike the other members they are not part of the
        /// mapped, persisted state.
        /// </summary>
        public object Obj { get; set; } //saves us casting back and forth from byte array
        public bool Expired { get; set; }
        public virtual DateTime LastAccessed { get; set; }

        #endregion Public Properties

        #region Constructors

        public Cache()
        {
            // Every new entry starts as just accessed, including ones created through the full
            // constructor, which chains here.
            LastAccessed = DateTime.Now;
        }

        public Cache(string type, Guid key, object obj, DateTime date, Guid? dependencyKey = null) : this()
        {
            Type = type;
            Key = key;
            Obj = obj;
            DateCached = date;
            // A dependency on itself is dropped, so DependencyKey stays null when it equals Key.
            if (dependencyKey != key) DependencyKey = dependencyKey;
        }

        #endregion Constructors

        #region Object Overrides

        public override string ToString()
        {
            return Type + " - " + Key.ToString();
        }

        #endregion Object Overrides
    }
}
