using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI.Web.Model
{
    /// <summary>
    /// One instance of a dynamic entity: its id, its entity type and its property values by name.
    /// </summary>
    public class WebEntity
    {
        public WebEntity()
        {
            Properties = new Dictionary<string, object>();
        }

        public Guid? Id { get; set; }

        public string type { get; set; }

        public Dictionary<string, object> Properties { get; set; }
    }
}
