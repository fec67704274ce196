/*
 * Kind of model relationship: parent-child, reference or depth-based, starting at zero.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
    public enum ModelRelationshipType
    {
        ParentChild=0,
        Reference,
        Depth
    }
}
