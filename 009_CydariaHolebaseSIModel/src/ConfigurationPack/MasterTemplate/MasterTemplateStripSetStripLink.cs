/*
 * Places one strip inside a strip set, using their two Guid ids plus a decimal Order and Width,
 * and is serialised as a data contract. KeyProperties lists only the two ids, so Order and Width
 * can change without changing the link's key.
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
	public  class MasterTemplateStripSetStripLink : CPMEntity
    {
        [DataMember]
        public virtual Guid uui_MasterTemplateStripSet { get; set; }

        [DataMember]
        public virtual Guid uui_Strip { get; set; }
        
        [DataMember]
        public virtual decimal Order { get; set; }

        [DataMember]
        public virtual decimal Width { get; set; }

        public MasterTemplateStripSetStripLink(){}

	    public override List<string> KeyProperties()
	    {
	        var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName<MasterTemplateStripSetStripLink, Guid>(this, p => p.uui_MasterTemplateStripSet));
            keyProps.Add(this.GetPropertyName<MasterTemplateStripSetStripLink, Guid>(this, p => p.uui_Strip));
	        return keyProps;
	    }
	}

}
