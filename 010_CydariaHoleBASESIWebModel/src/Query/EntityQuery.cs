using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI.Web.Model.Query
{
    /// <summary>
    /// Asks for the records of one entity in the given projects, with only the projected
    /// properties. Each record comes back as a WebEntity whose properties are keyed
    /// "Entity.Property", a reference property (uui_Name) under "Entity.Name".
    /// </summary>
    public class EntityQuery
    {
        public EntityQuery()
        {
            Projections = new List<Projection>();
        }

        public string Entity { get; set; }

        public List<Guid> Projects { get; set; }

        public List<Projection> Projections { get; set; }
    }

    /// <summary>
    /// One property to return from a query.
    /// </summary>
    public class Projection
    {
        public string Entity { get; set; }

        public string Property { get; set; }
    }
}
