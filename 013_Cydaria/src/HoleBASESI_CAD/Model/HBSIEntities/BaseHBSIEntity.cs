/*
 * Abstract base that gives each derived entity a Guid Id and a TimeStamp, both marked as data
 * members for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HoleBASESI_CAD.Model.HBSIEntities
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/Cydaria.HoleBASESI_CAD.Model.HBSIEntities")]
    public abstract class BaseHBSIEntity
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
    }
}
