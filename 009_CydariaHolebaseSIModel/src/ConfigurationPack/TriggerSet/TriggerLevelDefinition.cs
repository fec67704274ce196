using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet
{
    /// <summary>
    /// Defines a set of criterias that is evaluated by
    /// comparing the trigger levels to the actual underlying
    /// values this determines wether the trigger is a match.
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet")]
    public class TriggerLevelDefinition : CPMEntity
    {
        [DataMember]
        public virtual Guid? uui_TriggerSetDefinition { get; set; }
        [DataMember]
        public virtual string PrimaryFilter { get; set; }
        [DataMember]
        public virtual string SecondaryFilter { get; set; }
        [DataMember]
        public virtual string TertiaryFilter { get; set; }
        [DataMember]
        public virtual Guid? uui_Unit { get; set; }
        [DataMember]
        public virtual decimal? From { get; set; }
        [DataMember]
        public virtual decimal? To { get; set; }
        [DataMember]
        public virtual Guid? uui_TriggerThemeDefinition { get; set; }

        // Default constructor for NHibernate
        protected TriggerLevelDefinition() { }

        /// <summary>
        /// Creates a new trigger level with all the assumptions done for TriggerSetDefinition > TriggerLevelDefinition
        /// </summary>
        /// <param name="triggerSet"></param>
        public TriggerLevelDefinition(TriggerSetDefinition triggerSet)
            : this()
        {
            // The trigger set must be non-null. The level links to its set by Id only. Filters,
            // unit, range and theme all start null.
            this.uui_TriggerSetDefinition = triggerSet.Id;
            // IsActive is not declared here and comes from the base entity. New levels start
            // active.
            this.IsActive = true;
        }

        /// <summary>
        /// Creates a clone of the instance with a memberwise clone, alredy cloned objects will also return the same instance cloned
        /// </summary>
        /// <returns>A memberwise cloned instance</returns>
        public virtual TriggerLevelDefinition Clone()
        {
            // Shallow copy. The clone keeps the same Id and the same set, unit and theme Ids.
            return (TriggerLevelDefinition)this.MemberwiseClone();
        }

        public override List<string> KeyProperties()
        {
            // Returns an empty list, so no property is reported as a key for levels.
            return new List<string>();
        }
    }


}
