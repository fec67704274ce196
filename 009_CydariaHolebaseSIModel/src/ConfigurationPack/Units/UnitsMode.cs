/*
 * Selects the primary or secondary unit set; primary is the zero default.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Units 
{
    public enum UnitsMode
    {
        Primary,
        Secondary
    }
}
