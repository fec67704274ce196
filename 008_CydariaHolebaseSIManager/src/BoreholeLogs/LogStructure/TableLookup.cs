using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    /// <summary>
    /// Holder for a table query containing multiple entities (tables) one of which we're really interested in,
    /// and then a bunch of others that we link to. So for example we're interested in Rock_Stratigraphy but then
    //  need lookups to Rock_Legend and Rock_Genesis so we create TableLookups for this.
    /// </summary>
    public class TableLookup
    {
        public int TableIndex { get; set; }
        public string Entity { get; set; }

        private List<TableEntityLookup> _entities = new List<TableEntityLookup>();
        public List<TableEntityLookup> Entities => _entities;
        public List<TableSortBy> SortBy { get; set; }

        public TableLookup()
        { }

        public void AddTableEntity(string entity, LogProperty property)
        {
            // Entity names compare case-sensitively, and an existing entity and property pair is
            // skipped, so each pair is held once.
            var table = _entities.Any(x => x.Entity.Equals(entity) && x.Property.Equals(property));
            // The position given is the count before adding, so it always equals the entry's place
            // in the list, which GetIndex returns.
            if (!table) _entities.Add(new TableEntityLookup(entity, property, _entities.Count));
        }

        public int GetIndex(string entity, LogProperty property)
        {
            // Stays -1 when no entry matches both entity and property.
            int index = -1;
            for (int i = 0; i < _entities.Count; i++)
            {
                if (_entities[i].Entity.Equals(entity))
                {
                    if (_entities[i].Property.Equals(property))
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

    }

}
