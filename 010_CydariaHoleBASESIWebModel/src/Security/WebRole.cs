using System;

namespace Cydaria.HoleBASESI.Web.Model.Security
{
    /// <summary>
    /// A role that a group grants; IsSystemLevel roles apply only outside projects.
    /// </summary>
    public class WebRole
    {
        public Guid? Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool? IsSystemLevel { get; set; }
    }
}
