/*
 * Holds a join SQL string together with the names of the tables it covers. The constructor creates
 * the table list, so it starts empty rather than null.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
    public class JoinCache
    {
        public string JoinSQL { get; set; }
        public List<string> TablesNames { get; set; }

        public JoinCache()
        {
            TablesNames = new List<string>();
        }
    }
}
