/*
 * Serializable geology interval for a Guid LocationId, with Top, Base and Type, inheriting Id and
 * TimeStamp.
 */
using System;

namespace Cydaria.HoleBASE_CAD.Model.Locations
{
    [Serializable]
    public class Geology
        : BaseHBSIEntity
    {
        public Guid LocationId { get; set; }
        
        public decimal Top { get; set; }
        public decimal Base { get; set; }
        public string Type { get; set; }
    }
}
