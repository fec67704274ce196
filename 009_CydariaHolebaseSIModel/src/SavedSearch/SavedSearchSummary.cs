/*
 * Summary of a saved search: Guid, name, active flag, whether it defines a map layer, and an
 * optional layer order.
 */
using System;

namespace Cydaria.HolebaseSI.Model.SavedSearch
{
    public class SavedSearchSummary
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool HasMapLayerDefinition { get; set; }

        public bool IsActive { get; set; }

        public decimal? LayerOrder { get; set; }
    }
}
