namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Marker status for a WMS layer that has no name. It carries no data.
    /// </summary>
    public sealed class DoesNotHaveNameWmsLayerStatus : WmsLayerStatus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoesNotHaveNameWmsLayerStatus" /> class.
        /// </summary>
        public DoesNotHaveNameWmsLayerStatus()
        {
        }

        /// <summary>
        /// Each status subclass overrides Accept so that the visitor overload for its exact type is
        /// chosen.
        /// </summary>
        public override void Accept(IWmsLayerStatusVisitor iWmsLayerStatusVisitor)
        {
            iWmsLayerStatusVisitor.Visit(this);
        }
    }
}
