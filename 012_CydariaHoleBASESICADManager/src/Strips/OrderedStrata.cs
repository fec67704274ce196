/*
 * Holds a list of strata strings for one entity and property. The constructor starts Strata empty,
 * so callers can add to it without a null check.
 */
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class OrderedStrata
    {
        public string Entity { get; set; }
        public string Property { get; set; }        
        public List<string> Strata { get; set; }

        public OrderedStrata()
        {
            Strata = new List<string>();
        }
    }
}
