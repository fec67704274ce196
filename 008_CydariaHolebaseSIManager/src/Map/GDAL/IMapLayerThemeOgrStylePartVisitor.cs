/*
 * OGR style part visitor that can also turn a whole OgrStyle into a MapLayerTheme.
 */
using Cydaria.HoleBASESI.GDAL.Styles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL {
    public interface IMapLayerThemeOgrStylePartVisitor : IOgrStylePartVisitor {
        MapLayerTheme GetMapLayerTheme(OgrStyle ogrStyle);
    }
}
