/*
 * Identifies one property by name within the entity named by EntityName.
 */
namespace Cydaria.HolebaseSI.Model.Common
{
    public interface IPropertyDefinition : IEntityDefinition {
        string PropertyName { get; }
    }
}
