/*
 * Names an entity property to group search results by, with an optional aggregate and pick-list
 * setting. Equals compares only the entity and property names and accepts any IPropertyDefinition,
 * so a Grouping returns true for a Filter on the same property.
 */
using System;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    [Serializable]
    [DataContract(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.Common.Searching")]
    public class Grouping : Entity, IPropertyDefinition
    {
        protected Grouping()
        {}

        public Grouping(IPropertyDefinition iPropertyDefinition)
            : this()
        {
            EntityName = iPropertyDefinition.EntityName;
            PropertyName = iPropertyDefinition.PropertyName;
        }

        [DataMember]
        public virtual Aggregate Aggregate { get; set; }

        [DataMember]
        public virtual string EntityName { get; protected set; }

        [DataMember]
        public virtual string PropertyName { get; protected set; }

        [DataMember]
        public virtual TreatPickListAs? TreatPickListAs { get; set; }
 
        public override object Clone()
        {
            // The clone keeps the entity and property names, Aggregate and TreatPickListAs.
            // Id is not copied.
            return new Grouping(this) { Aggregate = Aggregate, TreatPickListAs = TreatPickListAs };
        }

        public override bool Equals(object obj)
        {
            var other = obj as IPropertyDefinition;
            if (other == null)
                return false;

            return (other.EntityName == EntityName && other.PropertyName == PropertyName);
        }

        /// <summary>
        /// Hashes the GROUP BY text, which depends only on the two names Equals compares, so equal
        /// groupings hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            // For example, entity Hole and property Depth give "GROUP BY Hole.Depth".
            return "GROUP BY " + EntityName + "." + PropertyName;
        }

        /// <summary>
        /// Builds from the definition's names, then assigns the given Id.
        /// </summary>
        public static Grouping CreateGrouping(Guid id, IPropertyDefinition iPropertyDefinition)
        {
            return new Grouping(iPropertyDefinition) { Id = id };
        }

    }
}
