/*
 * Identifies a picklist group by a Guid and a display name.
 */
using System;

namespace Cydaria.HoleBASESI.Web.Model.ConfigurationPack.Picklists
{
    public class PicklistGroup
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
