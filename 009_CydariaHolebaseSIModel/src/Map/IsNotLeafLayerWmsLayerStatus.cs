namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Marker status for a WMS layer that is not a leaf in the layer tree.
    /// </summary>
    public sealed class IsNotLeafLayerWmsLayerStatus : WmsLayerStatus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IsNotLeafLayerWmsLayerStatus" /> class.
        /// </summary>
        public IsNotLeafLayerWmsLayerStatus()
        {
        }

        /// <summary>
        /// Accepts the specified <see cref="IWmsLayerStatusVisitor" />.
        /// </summary>
        /// <param name="iWmsLayerStatusVisitor">The <see cref="IWmsLayerStatusVisitor" />.</param>
        public override void Accept(IWmsLayerStatusVisitor iWmsLayerStatusVisitor)
        {
            // Calls the visitor overload for this exact type.
            iWmsLayerStatusVisitor.Visit(this);
        }
    }
}
