/*
 * WMS layer status, dispatched by type through IWmsLayerStatusVisitor.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IWmsLayerStatus
    {
        void Accept(IWmsLayerStatusVisitor iWmsLayerStatusVisitor);
    }
}
