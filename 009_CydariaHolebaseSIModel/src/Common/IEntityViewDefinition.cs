/*
 * Extends an entity definition with its property view definitions and a system area string.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.Common
{
    public interface IEntityViewDefinition : IEntityDefinition
    {
        IEnumerable<IPropertyViewDefinition> PropertyViewDefinitions { get; }
        string SystemArea { get; }
    }
}
