/*
 * Serializable interval from Top to Base holding Inclination and Orientation for a Guid
 * LocationId. Its readings are plain properties with no derived values.
 */
using System;


namespace Cydaria.HoleBASE_CAD.Model.Locations
{
    [Serializable]
    public class InclinationAndOrientation : BaseHBSIEntity
    {
        public Guid LocationId { get; set; }
        
        public decimal Top { get; set; }
        public decimal Base { get; set; }
        public decimal Inclination { get; set; }
        public decimal Orientation { get; set; }
    }
}
