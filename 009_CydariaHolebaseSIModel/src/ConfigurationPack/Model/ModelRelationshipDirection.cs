/*
 * Direction of a model relationship: up, down or by depth, starting from zero.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
    public enum ModelRelationshipDirection
    {
        Up=0,
        Down,
        Depth
    }
}
