/*
 * Data-contract link that pairs a style id with a pick list id. Both are non-nullable Guids, and
 * together they make up the key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup")]
    public class PickListStyleLink : CPMEntity
    {
        [DataMember]
        public virtual Guid uui_Style { get; set; }

        [DataMember]
        public virtual Guid uui_PickList { get; set; }

        /// <summary>
        /// Constructor for nhibernate
        /// </summary>
        public PickListStyleLink()
            : base()
        {
        }

        /// <summary>
        /// Unlike PickListSetLinkDefinition, this builds a new list on every call, with the style
        /// id first and the pick list id second.
        /// </summary>
        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((PickListStyleLink p) => p.uui_Style));
            keyProps.Add(this.GetPropertyName((PickListStyleLink p) => p.uui_PickList));
            return keyProps;
        }

    }
}
