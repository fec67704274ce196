/*
 * A link from a master template to a strip set, held only as their two Guid ids and serialised as
 * a data contract. KeyProperties lists both ids, master template first and strip set second, so
 * the pair makes up the link's key.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Model.Common;
using System.Runtime.Serialization;

#endregion

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate
{
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate")]
	public  class MasterTemplateStripSetLink : CPMEntity
    {
        [DataMember]
        public virtual Guid uui_MasterTemplate { get; set; }

        [DataMember]
        public virtual Guid uui_MasterTemplateStripSet { get; set; }

        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName<MasterTemplateStripSetLink, Guid>(this, p => p.uui_MasterTemplate));
            keyProps.Add(this.GetPropertyName<MasterTemplateStripSetLink, Guid>(this, p => p.uui_MasterTemplateStripSet));
            return keyProps;
        }
	}
}
