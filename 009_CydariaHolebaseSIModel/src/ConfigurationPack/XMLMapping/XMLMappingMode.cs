/*
 * How a mapped value is filled: copied, set to a constant, evaluated or ignored.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    public enum XMLMappingMode
    {
        Copy,
        Constant,
        Evaluate,
        Ignore,
    }
}
