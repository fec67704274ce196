// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the unit enumerations.
namespace ThinkGeo.MapSuite.Core
{
    public enum GeographyUnit
    {
        Unknown,
        DecimalDegree,
        Feet,
        Meter
    }

    public enum DistanceUnit
    {
        Meter,
        Feet,
        Kilometer,
        Inch
    }
}
