namespace Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A step within a data entry process
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry")]
    public class DataEntryStepDefinition: CPMEntity
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DataEntryStepDefinition()
        {

        }

        /// <summary>
        /// Makes a new step.
        /// </summary>
        public DataEntryStepDefinition(DataEntryProfileDefinition profile, string name, decimal order, Guid locationGridDefinition)
        {
            // The profile must be non-null because its Id is read here; the step stores only that
            // id, not the profile object.
            Order = order;
            uui_DataEntryProfileDefinition = profile.Id;
            Name = name;
            uui_LocationGridDefinition = locationGridDefinition;
        }

        /// <summary>
        /// The process order for the step
        /// </summary>
        [DataMember]
        public virtual decimal Order { get; set; }

        /// <summary>
        /// The name of the step
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        /// <summary>
        /// The id of the profile the step belongs to.
        /// </summary>
        [DataMember]
        public virtual Guid? uui_DataEntryProfileDefinition { get; set; }

        /// <summary>
        /// The id of the location grid used 
        /// </summary>
        [DataMember]
        public virtual Guid uui_LocationGridDefinition { get; set; }

        /// <summary>
        /// The name of the keys that make this unique
        /// </summary>
        public override List<string> KeyProperties()
        {
            // Returns null rather than an empty list, so steps have no natural key and callers of
            // KeyProperties must handle null.
            return null;
        }
    }
}
