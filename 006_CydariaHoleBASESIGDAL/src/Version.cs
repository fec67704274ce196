/*
 * Holds the library's version number as a compile-time constant string.
 */
namespace Cydaria.HoleBASESI.GDAL
{
    public static class Version
    {
        public const string Number = "2.20.0.0";
    }
}
