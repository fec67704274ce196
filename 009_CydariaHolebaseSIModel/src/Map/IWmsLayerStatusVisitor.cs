/*
 * Five overloads: a composite status, and statuses for missing Bing or long-lat CRS support, a
 * missing name, a non-leaf layer and required reprojection.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IWmsLayerStatusVisitor
    {
        void Visit(CompositeWmsLayerStatus compositeWmsLayerStatus);
        void Visit(DoesNotSupportBingOrLongLatCrsWmsLayerStatus doesNotSupportBingOrLongLatCrsWmsLayerStatus);
        void Visit(DoesNotHaveNameWmsLayerStatus doesNotHaveNameWmsLayerStatus);
        void Visit(IsNotLeafLayerWmsLayerStatus isNotLeafLayerWmsLayerStatus);
        void Visit(ReprojectionRequiredWmsLayerStatus reprojectionRequiredWmsLayerStatus);
    }
}
