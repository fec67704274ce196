/*
 * Says which coordinate pair an import uses: easting/northing or latitude/longitude.
 */
namespace Cydaria.HoleBASESI.Web.Model.Import
{
    public enum ImportCoordinateField
    {
        EastingNorthing,
        LatitudeLongitude
    }
}
