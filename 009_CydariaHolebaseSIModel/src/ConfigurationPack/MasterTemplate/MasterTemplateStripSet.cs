/*
 * A named strip set for a master template, serialised as a data contract. It holds its strips as a
 * list of link objects, returns its Name from ToString, and lists Name as its only key property.
 */
#region

using System.Collections.Generic;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Model.Common;
using System.Runtime.Serialization;

#endregion

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate
{
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate")]
	public  class MasterTemplateStripSet : CPMEntity
	{
        [DataMember]
		public virtual string Name { get; set; }

        /// <summary>
        /// The initialiser gives new instances an empty list to add links to. A data contract
        /// deserializer does not run field initialisers, so a deserialised instance gets whatever
        /// list the payload supplies.
        /// </summary>
        [DataMember]
        public virtual List<MasterTemplateStripSetStripLink> Strips { get; set; } = new List<MasterTemplateStripSetStripLink>();
        protected MasterTemplateStripSet() {}

        public MasterTemplateStripSet(string name ) {
            Name = name;
        }

        public override string ToString() {
            return Name;
        }

	    public override List<string> KeyProperties()
	    {
	        var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName<MasterTemplateStripSet, string>(this, p => p.Name));
	        return keyProps;
	    }
	}
}
