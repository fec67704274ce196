/*
 * Pairs an entity name and a log property with an index. The entity and property are fixed at
 * construction, while Index stays writable. Being a struct, it is copied on assignment, so setting
 * Index on a copy leaves the original unchanged.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public struct TableEntityLookup
    {
        private string _entity;
        private LogProperty _property;
        private int _index;

        public string Entity
        {
            get { return _entity; }
        }

        public LogProperty Property
        {
            get { return _property;}
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public TableEntityLookup(string entity, LogProperty property, int index)
        {
            _entity = entity;
            _property = property;
            _index = index;
        }
    }
}
