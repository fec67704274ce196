using System;
using System.Runtime.Serialization;
using System.Data.Common;
using NHibernate.Id;

namespace Cydaria.HolebaseSI.Model
{
    /// <summary>
    /// Base for persisted records. Equality, hash code and ToString all rest on Id alone, so two
    /// instances with the same Id count as equal even when their other fields differ.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model")]
    public abstract class Entity : ICloneable, IEntity
    {

        /// <summary>
        /// One generator is shared by every entity, so all ids come from the same comb sequence.
        /// </summary>
        protected static readonly GuidCombGenerator GuidCombGenerator = new GuidCombGenerator();

        /// <summary>
        /// Initializes a new instance of the <see cref="Entity"/> class.
        /// </summary>
        protected internal Entity()
        {
            // Every new entity gets its Id here, before any derived constructor body runs, so an
            // Id is never empty after construction.
            this.Id = GenerateId();
        }

        private Guid _id;

        /// <summary>
        /// The unique <c>Id</c> for this entity.
        /// </summary>
        /// <remarks>Although public, the setter is protected internal; the
        /// <c>ResetId</c> method is private</remarks>
        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            protected internal set { _id = value; }
        }

        /// <summary>
        /// To be ignored in the data contract for WCF transfer
        /// </summary>
        [IgnoreDataMember]
        public virtual Guid? sysUser { get; set; }

        /// <summary>
        /// To be ignored in the data contract for WCF transfer
        /// </summary>
        [IgnoreDataMember]
        public virtual DateTime? sysDate { get; set; }

        /// <summary>
        /// To be ignored in the data contract for WCF transfer
        /// </summary>
        [IgnoreDataMember]
        public virtual SysAction? sysAction { get; set; }

        /// <summary>
        /// To be ignored in the data contract for WCF transfer
        /// </summary>
        [IgnoreDataMember]
        public virtual string sysActionDesc { get; set; }

        /// <summary>
        /// To be ignored in the data contract for WCF transfer
        /// </summary>
        [IgnoreDataMember]
        public virtual Guid? uui_Snapshot { get; set; }

        /// <summary>
        /// Generate a new guid and assign this to <c>Id</c>, clearing the system audit values.
        /// http://archive.msdn.microsoft.com/mag200911_WCFExtensions
        /// introduce a new ICloneable interface that can create a deep copy of your own service proxy object
        /// </summary>
        /// <returns>A clone of the current object - itself.</returns>
        /// <remarks>
        /// This implementation returns a shallow clone, which is usually
        /// sufficient.  Override this method if you need a deeper clone, to
        /// clone each of the fields of your entity too.
        /// </remarks>
        public virtual object Clone()
        {
            // MemberwiseClone copies field values, so reference-typed members stay shared between
            // the original and the clone.
            Entity c = this.MemberwiseClone() as Entity;
            // The clone gets a fresh Id. Without it, the clone would be Equal to its source and
            // would collide with it in hashed collections.
            c.Id = GenerateId();
            // The audit values are cleared so the copy does not carry over the source's user,
            // date, action or snapshot.
            c.sysAction = null;
            c.sysActionDesc = null;
            c.sysDate = null;
            c.sysUser = null;
            c.uui_Snapshot = null;
            return c;
        }



        /// <summary>
        /// Compares this instance with the specified object to see if they're equal.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>Whether the objects are equal.</returns>
        /// <remarks>This is deliberately loose and compares only the <c>Id</c>.</remarks>
        public override bool Equals(object obj)
        {
            // Any Entity subclass is compared by Id, so instances of two different types with the
            // same Id compare equal. Null or non-Entity input returns false.
            Entity other = obj as Entity;
            if (other != null)
            {
                return this.Id.Equals(other.Id);
            }
            return false;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>The hashcode for <c>Id</c>.</returns>
        /// <remarks>This is deliberately loose and compares only the <c>Id</c>.</remarks>
        public override int GetHashCode()
        {
            // This must agree with Equals. If Id changes while the object sits in a hashed set or
            // dictionary, it can no longer be found there.
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// Generates a new unassigned Guid for inserting into this entity's <c>Id</c> field.
        /// </summary>
        /// <returns></returns>
        protected static Guid GenerateId()
        {
            // Both arguments are null because the comb generator does not need a session or an
            // owning object to produce a Guid.
            return (Guid)GuidCombGenerator.Generate(null, null);
        }

        /// <summary>
        /// Returns this instance's <c>Id</c> as a string.
        /// </summary>
        /// <returns>The <c>Id</c> value.</returns>
        /// <remarks>This is deliberately loose and returns only the <c>Id</c>.</remarks>

        public override string ToString()
        {
            return this.Id.ToString();
        }

        /// <summary>
        /// Nothing shown calls this method.
        /// </summary>
        private void ResetId(Guid newId)
        {
            this.Id = newId;
        }
    }
}
