/*
 * Serializable interval from Top to Base holding Inclination and Orientation for a Guid
 * LocationId. Location averages these readings across its list to derive its own inclination and
 * orientation.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HoleBASESI_CAD.Model.HBSIEntities
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/Cydaria.HoleBASESI_CAD.Model.HBSIEntities")]
    public class InclinationAndOrientation : BaseHBSIEntity
    {
        [DataMember]
        public Guid LocationId { get; set; }

        [DataMember]
        public decimal Top { get; set; }
        [DataMember]
        public decimal Base { get; set; }
        [DataMember]
        public decimal Inclination { get; set; }
        [DataMember]
        public decimal Orientation { get; set; }
    }
}
