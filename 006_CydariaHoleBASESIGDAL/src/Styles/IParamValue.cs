/*
 * Converts a single style parameter value to and from its string form.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public interface IParamValue
    {
        void FromString(string value);

        string ToString();
    }
}
