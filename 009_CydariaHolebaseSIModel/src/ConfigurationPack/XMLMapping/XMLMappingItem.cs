/*
 * Adds an IsCustom flag on top of CPMEntity; rows, fields and groups derive from it.
 */
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping")]
    public abstract class XMLMappingItem : CPMEntity
    {
        [DataMember]
        public virtual bool IsCustom { get; set; }

    }
}
