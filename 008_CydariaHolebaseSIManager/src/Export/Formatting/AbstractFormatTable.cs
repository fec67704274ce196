/*
 * Holds a map from display type to format string that subclasses fill in. GetFormat uses the
 * dictionary indexer, which throws KeyNotFoundException for a type that was never added, so
 * Contains lets callers test first.
 */
using System.Collections.Generic;

using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Export.Formatting
{
    public class AbstractFormatTable : IFormatTable
    {
        protected Dictionary<DisplayType, string> Table { get; private set; }

        public AbstractFormatTable()
        {
            this.Table = new Dictionary<DisplayType, string>();
        }

        public bool Contains(DisplayType type)
        {
            return Table.ContainsKey(type);
        }

        public string GetFormat(DisplayType type)
        {
            return Table[type];
        }
    }
}
