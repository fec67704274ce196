/*
 * File format of a map dataset: none, DXF or shapefile.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public enum MapDatasetFormat
    {
        None,
        Dxf,
        Shp
    }
}
