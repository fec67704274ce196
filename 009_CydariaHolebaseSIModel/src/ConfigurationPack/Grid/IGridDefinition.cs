/*
 * A configuration pack grid definition that is also an entity view definition. It adds a name, a
 * grid type, column definitions, and data-entry and read-only flags.
 */
using Cydaria.HolebaseSI.Model.Common;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Grid
{
    public interface IGridDefinition:ICPMEntity, IEntityViewDefinition
    {
        bool IsDataEntryGrid { get; }
        ICollection<GridColumnDefinition> GridColumnDefinitions { get; set; }
        GridType GridType { get; }
        string Name { get; set; }
        bool IsReadOnly { get; }
    }
}
