/*
 * Result of a WMS capabilities request, dispatched by type to its visitor.
 */
namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
    public interface IWmsCapabilitiesResult
    {
        void Accept(IWmsCapabilitiesResultVisitor iWmsCapabilitiesResultVisitor);
    }
}
