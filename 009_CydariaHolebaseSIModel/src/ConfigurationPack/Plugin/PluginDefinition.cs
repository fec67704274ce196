using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin
{
    /// <summary>
    /// Defines the manager definition. This is a API that can be hooked up and called
    /// by various events in the system, there's for example one for exporting to Excel
    /// </summary>
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin")]
    public class PluginDefinition : CPMEntity
    {
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the FileName
        /// </summary>
        [DataMember]
        public virtual string FileName { get; set; }

        /// <summary>
        /// Gets or sets the Version
        /// </summary>
        [DataMember]
        public virtual string Version { get; set; }

        /// <summary>
        /// Gets or sets the DirectoryName
        /// </summary>
        [DataMember]
        public virtual string DirectoryName { get; set; }

        /// <summary>
        /// Gets or sets the Order
        /// </summary>
        [DataMember]
        public virtual decimal Order { get; set; }

        /// <summary>
        /// Gets or sets the OnSave
        /// </summary>
        [DataMember]
        public virtual bool OnSave { get; set; }

        /// <summary>
        /// Gets or sets the OnLoad
        /// </summary>
        [DataMember]
        public virtual bool OnLoad { get; set; }

        /// <summary>
        /// Gets or sets the OnCreate
        /// </summary>
        [DataMember]
        public virtual bool OnCreate { get; set; }

        /// <summary>
        /// Gets or sets the OnBulkUpdate
        /// </summary>
        [DataMember]
        public virtual bool OnBulkUpdate { get; set; }

        /// <summary>
        /// Non-nullable, so it is Guid.Empty until it is assigned.
        /// </summary>
        [DataMember]
        public virtual Guid uui_EntityDefinition { get; set; }

        /// <summary>
        /// Gets a value indicating whether the current plugin is both active and assigned to at least one event.
        /// </summary>
        public virtual bool IsActiveAndAssigned
        {
            // Both conditions are needed. An active plugin with no event flags set is excluded.
            get { return this.IsActive && this.IsAssigned; }
        }

        /// <summary>
        /// Gets a value indicating whether the current plugin is assigned to create, load or save
        /// </summary>
        public virtual bool IsAssigned
        {
            // Only OnCreate, OnLoad and OnSave count. A plugin with only OnBulkUpdate set is not
            // assigned, and so not active and assigned either.
            get { return this.OnCreate || this.OnLoad || this.OnSave; }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="PluginDefinition"/>
        /// </summary>
        public PluginDefinition() : base()
        {
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Creates a clone of the <see cref="PluginDefinition"/>
        /// </summary>
        /// <returns>A clone of the <see cref="PluginDefinition"/></returns>
        public virtual PluginDefinition Clone()
        {
            // Shallow copy that keeps the same Id, so it compares equal to the original.
            return (PluginDefinition)this.MemberwiseClone();
        }

        /// <summary>
        /// Equals comparing 2 instances of the <see cref="PluginDefinition"/>
        /// </summary>
        /// <returns>Returns true if both instances have the same Id</returns>
        public override bool Equals(object obj)
        {
            // Equality is by Id only. Non-plugins and null are unequal.
            PluginDefinition other = obj as PluginDefinition;
            if (other == null)
                return false;
            return other.Id == this.Id;
        }

        public override int GetHashCode()
        {
            // Hashes the same Id that Equals compares, so equal plugins hash alike in sets and
            // dictionaries.
            return this.Id.GetHashCode();
        }

        public override List<string> KeyProperties()
        {
            // Returns an empty list, so no property is reported as a key for plugins.
            return new List<string>();
        }
    }
}
