/*
 * Bundles a string dictionary and a string list, both created empty when the object is
 * constructed.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.AGS.Conversion.Lookup
{
    public class MissingLookup
    {
        public MissingLookup()
        {
            Sources = new Dictionary<string,string>();
            Destinations = new List<string>();
        }

        /// <summary>
        /// Private setters let callers edit the contents but not replace either collection.
        /// </summary>
        public Dictionary<string, string> Sources { get; private set; }
        public List<string> Destinations { get; private set; }
    }
}
