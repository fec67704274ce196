/*
 * Names the entity that a definition belongs to; the property and view definition interfaces
 * extend it.
 */
namespace Cydaria.HolebaseSI.Model.Common
{
    public interface IEntityDefinition {
        string EntityName { get; }
    }
}
