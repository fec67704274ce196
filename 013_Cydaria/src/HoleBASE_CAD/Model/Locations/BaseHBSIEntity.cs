/*
 * Serializable base carrying a Guid Id and a TimeStamp, with no data-contract attributes.
 */
using System;

namespace Cydaria.HoleBASE_CAD.Model.Locations
{
    [Serializable]
    public abstract class BaseHBSIEntity
    {
        public Guid Id { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
