/*
 * Tool-tip result, either plain text or a URI, dispatched through its visitor.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerThemeToolTipResult
    {
        void Accept(IMapLayerThemeToolTipResultVisitor mapLayerThemeToolTipResultVisitor);
    }
}
