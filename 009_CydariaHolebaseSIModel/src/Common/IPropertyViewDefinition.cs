/*
 * Extends a property definition with a default value string, a column header and a read-only flag.
 */
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.Common
{
    public interface IPropertyViewDefinition : IPropertyDefinition
    {
        string DefaultValue { get; }
        string Header { get; }
        bool IsReadonly { get; }
    }
}
