/*
 * Which coordinate pair an import reads: easting and northing, or latitude and longitude.
 */
namespace Cydaria.HolebaseSI.Model.Import
{
    public enum ImportCoordinateField
    {
        EastingNorthing,
        LatitudeLongitude
    }
}
