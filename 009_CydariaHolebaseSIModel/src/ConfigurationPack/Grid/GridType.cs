/*
 * Says which kind of grid a definition describes, or None.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Grid 
{
    public enum GridType { 
        None, 
        DynamicModelGrid, 
        ViewGrid 
    }
}
