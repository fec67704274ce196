/*
 * Adds a group name to an XML mapping item; input and output definitions derive from it.
 */
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping")]
    public abstract class XMLMappingGroup : XMLMappingItem
    {
        [DataMember]
        public virtual string Group { get; set; }
    }
}
