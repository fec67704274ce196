using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet
{
    /// <summary>
    /// Defines the property and value that defines which color is used 
    /// on properties that match the criterias giver
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet")]
    public class TriggerThemeDefinition : CPMEntity
    {
        [DataMember]
        public virtual Guid? uui_TriggerSetDefinition { get; set; }
        [DataMember]
        public virtual bool IsActive { get; set; }
        [DataMember]
        public virtual decimal Code { get; set; }
        [DataMember]
        public virtual string Description { get; set; }
        [DataMember]
        public virtual string Colour { get; set; }

        // Default constructor for NHibernate
        protected TriggerThemeDefinition() { }

        /// <summary>
        /// Creates a new trigger with the reference to the trigger set
        /// </summary>
        /// <param name="triggerSet"></param>
        public TriggerThemeDefinition(TriggerSetDefinition triggerSet)
            : this()
        {
            // The trigger set must be non-null. The theme stores only the set's Id, not a
            // reference to the set.
            this.uui_TriggerSetDefinition = triggerSet.Id;
            // New themes start active, unlike the parameterless constructor, which leaves IsActive
            // false.
            this.IsActive = true;
        }

        /// <summary>
        /// Clones the instanse without cloning the references
        /// </summary>
        /// <returns>A clone of the instance</returns>
        public virtual TriggerThemeDefinition Clone()
        {
            // Shallow copy that keeps the same Id and trigger set reference.
            return (TriggerThemeDefinition)this.MemberwiseClone();
        }

        public override List<string> KeyProperties()
        {
            // Returns an empty list, so no property is reported as a key for themes.
            return new List<string>();
        }
    }
}
