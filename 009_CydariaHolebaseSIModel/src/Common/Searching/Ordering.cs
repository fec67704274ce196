/*
 * Names an entity property to sort search results by, together with its direction. Equality
 * compares only the property and entity names, using ordinal string comparison. Two orderings on
 * one property with opposite directions are therefore equal.
 */
using System;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Tuple = System.Tuple;

namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    [Serializable]
    [DataContract(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.Common.Searching")]
    public class Ordering : Entity, IPropertyDefinition
    {
        /// <summary>
        /// Not serialized. It is built from the names on the first GetHashCode call and then kept.
        /// </summary>
        [NonSerialized]
        private Lazy<int> hashCode;

        protected Ordering()
        {}

        public Ordering(IPropertyDefinition iPropertyDefinition, bool ascending)
            :this()
        {
            Ascending = ascending;
            EntityName = iPropertyDefinition.EntityName;
            PropertyName = iPropertyDefinition.PropertyName;
        }

        [DataMember]
        public virtual bool Ascending { get; set; }

        [DataMember]
        public virtual string EntityName { get; protected set; }
        
        [DataMember]
        public virtual string PropertyName { get; protected set; }

        /// <summary>
        /// Copies the names and direction but not Id.
        /// </summary>
        public override object Clone()
        {
            return new Ordering(this, Ascending);
        }

        public override bool Equals(object obj)
        {
            if (obj is Ordering)
            {
                var other = (Ordering)obj;
                return String.Equals(other.PropertyName, PropertyName) && String.Equals(other.EntityName, EntityName);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash combines the same two names that Equals compares, so equal orderings hash
            // alike.
            if (hashCode == null)
                hashCode = new Lazy<int>(() => Tuple.Create(PropertyName, EntityName).GetHashCode());
            
            return hashCode.Value;
        }

        public override string ToString()
        {
            // For example, entity Hole, property Depth and Ascending false give "Hole Depth DESC".
            return EntityName + " " + PropertyName + " " + (Ascending ? "ASC" : "DESC");
        }

        /// <summary>
        /// Builds from the definition's names and direction, then assigns the given Id.
        /// </summary>
        public static Ordering CreateOrdering(Guid id, IPropertyDefinition iPropertyDefinition, bool ascending)
        {
            return new Ordering(iPropertyDefinition, ascending) { Id = id };
        }

    }
}
