/*
 * Line weights. Note that Double comes between Thin and Medium in value order.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Geology
{
    public enum LineWeight
    {
        Thin,
        Double,
        Medium,
        Thick
    }
}
