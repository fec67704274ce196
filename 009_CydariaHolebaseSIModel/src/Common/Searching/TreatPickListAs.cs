/*
 * Chooses whether a pick list value is matched by its id, its value or its description.
 */
namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    public enum TreatPickListAs : byte
    {
        Id,
        Value,
        Description
    }
}
