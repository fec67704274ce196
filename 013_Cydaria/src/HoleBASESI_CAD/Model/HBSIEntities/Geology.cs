/*
 * Serializable geology interval tied to a Guid LocationId, with decimal Top and Base and a Type
 * string. It inherits Id and TimeStamp as data members.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HoleBASESI_CAD.Model.HBSIEntities
{
    [Serializable]
    [DataContract(Namespace="http://schemas.vendor.example/Cydaria.HoleBASESI_CAD.Model.HBSIEntities")]
    public class Geology
        : BaseHBSIEntity
    {
        [DataMember]
        public Guid LocationId { get; set; }
        
        [DataMember]
        public decimal Top { get; set; }
        [DataMember]
        public decimal Base { get; set; }
        [DataMember]
        public string Type { get; set; }
    }
}
