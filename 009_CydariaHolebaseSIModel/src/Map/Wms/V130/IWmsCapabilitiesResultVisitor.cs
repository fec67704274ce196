/*
 * Three capabilities outcomes: a failed web request, a response with invalid XML, or success.
 */
namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
    public interface IWmsCapabilitiesResultVisitor
    {
        void Visit(FailureWebResultWmsCapabilitiesResult failureWebResultWmsCapabilitiesResult);
        void Visit(InvalidXmlWmsCapabilitiesResult invalidXmlWmsCapabilitiesResult);
        void Visit(SuccessWmsCapabilitiesResult successWmsCapabilitiesResult);
    }
}
