using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet
{
    /// <summary>
    /// This class together with other entities and classes
    /// defines a trigger set tha is used to colour certain
    /// records in so that they stand out
    /// </summary>
    [Serializable]
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet")]
    public class TriggerSetDefinition : CPMEntity
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Description { get; set; }
        [DataMember]
        public virtual bool IsActive { get; set; }
        [DataMember]
        public virtual decimal Order { get; set; }
        [DataMember]
        public virtual string NotesForUsage { get; set; }
        [DataMember]
        public virtual string EntityName { get; set; }
        [DataMember]
        public virtual string PrimaryPropertyName { get; set; }
        [DataMember]
        public virtual string SecondaryPropertyName { get; set; }
        [DataMember]
        public virtual string TertiaryPropertyName { get; set; }
        [DataMember]
        public virtual string PrimaryPropertyEntityName { get; set; }
        [DataMember]
        public virtual string SecondaryPropertyEntityName { get; set; }
        [DataMember]
        public virtual string TertiaryPropertyEntityName { get; set; }
        [DataMember]
        public virtual string TriggerValuePropertyName { get; set; }
        [DataMember]
        public virtual string TriggerUnitPropertyName { get; set; }

        // Default constructor for NHibernate
        protected TriggerSetDefinition() { }

        /// <summary>
        /// Creates a new trigger return the object
        /// </summary>
        /// <param name="name">Name of the trigger set.</param>
        public TriggerSetDefinition(string name)
            : this()
        {
            // Only the name is set. Every other property keeps its type default, so IsActive
            // starts false.
            this.Name = name;
        }

        public override string ToString()
        {
            // A null EntityName still yields a leading space before the name.
            return this.EntityName + " " + this.Name;
        }

        /// <summary>
        /// Clones the instanse without cloning the references
        /// </summary>
        /// <returns>A clone of the instance</returns>
        public virtual TriggerSetDefinition Clone()
        {
            // Shallow copy that keeps the same Id. Under Equals the clone therefore compares equal
            // to the original.
            return (TriggerSetDefinition)this.MemberwiseClone();
        }

        /// <summary>
        /// Compares two trigger sets by their Id
        /// </summary>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality is by Id only, so two sets with different names but the same Id are equal.
            // Anything that is not a TriggerSetDefinition, including null, is unequal.
            TriggerSetDefinition other = obj as TriggerSetDefinition;
            if (other == null)
                return false;
            return other.Id == this.Id;
        }

        public override List<string> KeyProperties()
        {
            List<string> keyProps = new List<string>();
            // Name alone identifies a trigger set, regardless of EntityName.
            keyProps.Add(this.GetPropertyName((TriggerSetDefinition p) => p.Name));
            return keyProps;
        }
    }
}
