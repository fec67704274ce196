/*
 * Two tool-tip result kinds, a string or a URI, with one overload each.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerThemeToolTipResultVisitor
    {
        void Visit(StringMapLayerThemeToolTipResult stringMapLayerThemeToolTipResult);
        void Visit(UriMapLayerThemeToolTipResult uriMapLayerThemeToolTipResult);
    }
}
