/*
 * Lists the measurement units, and the pen cap and join kinds, used in style definitions.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public enum OgrUnitType
    {
        Pixel, MapGroundUnit, Point, Millimetre, Centimetre, Inch
    }

    public enum OgrPenCap
    {
        Butt, Round, Projecting
    }

    public enum OgrPenJoin
    {
        Mitre, Round, Bevel
    }
}
