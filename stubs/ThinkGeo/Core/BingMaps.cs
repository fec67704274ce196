// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the Bing Maps imagery
// styles.
namespace ThinkGeo.MapSuite.Core
{
    public enum BingMapsMapType
    {
        Aerial,
        AerialWithLabels,
        Road
    }
}
