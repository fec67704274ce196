// Stand-in for the CAD host's layer filters (not the real API): a tree of named filters, each
// either a property filter (an expression) or a group of chosen layers. The tree is only kept.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.LayerManager
{
    public class LayerFilter
    {
        public string Name { get; set; }
        public string FilterExpression { get; set; }
        public LayerFilterCollection NestedFilters { get; } = new LayerFilterCollection();
    }

    public class LayerGroup : LayerFilter
    {
        public ObjectIdCollection LayerIds { get; } = new ObjectIdCollection();
    }

    public class LayerFilterCollection : IEnumerable
    {
        private readonly List<LayerFilter> _filters = new List<LayerFilter>();

        public void Add(LayerFilter value) => _filters.Add(value);

        public IEnumerator GetEnumerator() => _filters.ToArray().GetEnumerator();
    }

    public class LayerFilterTree
    {
        public LayerFilter Root { get; } = new LayerFilter { Name = "All" };
    }
}
