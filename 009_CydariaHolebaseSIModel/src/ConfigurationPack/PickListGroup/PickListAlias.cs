/*
 * Data-contract entity that gives an alternative Value for the pick list referenced by the
 * optional uui_PickList id. Its key is the pair Value plus uui_PickList, so the same text may
 * appear as an alias of different pick lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup
{
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup")]
    public class PickListAlias : CPMEntity
    {
        [DataMember]
        public virtual string Value { get; set; }

        [DataMember]
        public virtual Guid? uui_PickList { get; set; }

        /// <summary>
        /// Constructor for Nhibernate
        /// </summary>
        public PickListAlias()
            : base()
        {
        }

        /// <summary>
        /// Builds a new two-item list on each call, with Value first and then uui_PickList. A null
        /// uui_PickList still adds its property name.
        /// </summary>
        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((PickListAlias p) => p.Value));
            keyProps.Add(this.GetPropertyName((PickListAlias p) => p.uui_PickList));

            return keyProps;
        }
    }
}
