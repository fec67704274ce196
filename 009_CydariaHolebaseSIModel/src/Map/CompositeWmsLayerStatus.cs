using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Groups several WMS layer statuses into one and reports them as a single status.
    /// </summary>
    public sealed class CompositeWmsLayerStatus : IWmsLayerStatus
    {
        private readonly ISet<IWmsLayerStatus> _wmsLayerStatuses;


        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeWmsLayerStatus" /> class.
        /// </summary>
        /// <param name="wmsLayerStatuses">The WMS layer statuses.</param>
        public CompositeWmsLayerStatus(ISet<IWmsLayerStatus> wmsLayerStatuses)
        {
            // The set is kept by reference and not copied, so later changes to the caller's set
            // show through here. A null set is accepted.
            _wmsLayerStatuses = wmsLayerStatuses;
        }

        /// <summary>
        /// Gets the wms layer statuses.
        /// </summary>
        /// <value>
        /// The wms layer statuses.
        /// </value>
        public ISet<IWmsLayerStatus> WmsLayerStatuses => _wmsLayerStatuses;

        #region IWmsLayerStatus Members

        /// <summary>
        /// The visitor receives the composite itself and decides whether to visit the child
        /// statuses.
        /// </summary>
        void IWmsLayerStatus.Accept(IWmsLayerStatusVisitor iWmsLayerStatusVisitor)
        {
            iWmsLayerStatusVisitor.Visit(this);
        }

        #endregion IWmsLayerStatus Members
    }
}
