/*
 * Service exception kinds for WMS responses; Unknown is declared first, so it has value 0 and is
 * the default.
 */
namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
    public enum WmsServiceExceptionCode
    {
        Unknown,
        InvalidFormat,
        InvalidCRS,
        LayerNotDefined,
        StyleNotDefined,
        LayerNotQueryable,
        InvalidPoint,
        CurrentUpdateSequence,
        InvalidUpdateSequence,
        MissingDimensionValue,
        InvalidDimensionValue,
        OperationNotSupported,
    }
}
