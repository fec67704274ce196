namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Marker status for a WMS layer that offers neither a Bing nor a longitude/latitude coordinate
    /// system.
    /// </summary>
    public sealed class DoesNotSupportBingOrLongLatCrsWmsLayerStatus : WmsLayerStatus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoesNotSupportBingOrLongLatCrsWmsLayerStatus" /> class.
        /// </summary>
        public DoesNotSupportBingOrLongLatCrsWmsLayerStatus()
        {
        }

        /// <summary>
        /// Accepts the specified <see cref="IWmsLayerStatusVisitor" />.
        /// </summary>
        /// <param name="iWmsLayerStatusVisitor">The <see cref="IWmsLayerStatusVisitor" />.</param>
        public override void Accept(IWmsLayerStatusVisitor iWmsLayerStatusVisitor)
        {
            // Calls the visitor overload for this exact type; moving it to the base class would
            // lose that dispatch.
            iWmsLayerStatusVisitor.Visit(this);
        }
    }
}
