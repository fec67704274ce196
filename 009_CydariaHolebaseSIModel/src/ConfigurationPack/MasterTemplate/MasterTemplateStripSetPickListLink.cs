/*
 * A link from a strip set to a pick list, held as two Guid ids and serialised as a data contract.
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
	public  class MasterTemplateStripSetPickListLink : CPMEntity
	{
        [DataMember]
        public virtual Guid uui_MasterTemplateStripSet { get; set; }

        [DataMember]
        public virtual Guid uui_PickList { get; set; }

	    /// <summary>
	    /// Only uui_PickList goes into the key list. uui_MasterTemplateStripSet is serialised but
	    /// is not part of the key.
	    /// </summary>
	    public override List<string> KeyProperties()
	    {
            var keyProps = new List<string>(); 
            keyProps.Add(this.GetPropertyName<MasterTemplateStripSetPickListLink, Guid>(this, p => p.uui_PickList));
	        return keyProps;
	    }
    }
}
