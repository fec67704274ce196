/*
 * Named, serializable group that pick list definitions point to by its Id. It can be tied to a
 * project or created with no project id. Name is its only key property and also its ToString text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    /// <summary>
    /// This class stores each group for PickList,
    /// </summary>
    [DebuggerDisplay("{Name}")]
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup")]
    public class PickListGroupDefinition : CPMEntity
    {
        public PickListGroupDefinition()
            : base()
        {
            
        }

        /// <summary>
        /// ProjectId defaults to null, so a caller that passes only a name leaves uui_Project
        /// unset.
        /// </summary>
        public PickListGroupDefinition(string name, Guid? ProjectId = null)
            : this()
        {
            this.Name = name;
            this.uui_Project = ProjectId;
        }

        /// <summary>
        /// gets or sets name
        /// </summary>
        [DataMember]
        public virtual string Name
        { get; set; }

        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((PickListGroupDefinition p) => p.Name));
            return keyProps;
        }

        /// <summary>
        /// Returns Name unchanged, so a group whose name was never set prints as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
