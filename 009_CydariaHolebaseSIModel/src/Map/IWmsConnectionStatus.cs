/*
 * WMS connection status, dispatched by type through its visitor's overloads.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IWmsConnectionStatus
    {
        void Accept(IWmsConnectionStatusVisitor iWmsServiceStatusVisitor);
    }
}
