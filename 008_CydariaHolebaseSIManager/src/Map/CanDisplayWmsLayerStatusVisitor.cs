/*
 * Decides whether a WMS layer status allows its layer to be displayed, using a single-use visitor.
 * Missing Bing or long/lat CRS support, a missing name and a non-leaf layer each block display,
 * while a required reprojection permits it. A composite is displayable only if every child status
 * is, checked recursively through the static entry point.
 */
using System.Linq;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class CanDisplayWmsLayerStatusVisitor : IWmsLayerStatusVisitor
    {
        public static bool Visit(HolebaseSI.Model.Map.IWmsLayerStatus iWmsLayerStatus)
        {
            var visitor = new CanDisplayWmsLayerStatusVisitor();

            iWmsLayerStatus.Accept(visitor);

            return visitor._canDisplay.Value;
        }

        /// <summary>
        /// Nullable so that an unset result is not mistaken for false; reading Value throws
        /// InvalidOperationException if Accept called no overload.
        /// </summary>
        private bool? _canDisplay;

        private CanDisplayWmsLayerStatusVisitor()
        {
            
        }

        void IWmsLayerStatusVisitor.Visit(CompositeWmsLayerStatus compositeWmsLayerStatus)
        {
            // All stops at the first child that cannot be displayed, and it returns true for an
            // empty collection, so a composite with no child statuses counts as displayable.
            this._canDisplay = compositeWmsLayerStatus.WmsLayerStatuses.All(Visit);
        }

        void IWmsLayerStatusVisitor.Visit(DoesNotSupportBingOrLongLatCrsWmsLayerStatus doesNotSupportBingOrLongLatCrsWmsLayerStatus)
        {
            this._canDisplay = false;
        }

        void IWmsLayerStatusVisitor.Visit(DoesNotHaveNameWmsLayerStatus doesNotHaveNameWmsLayerStatus)
        {
            this._canDisplay = false;
        }

        void IWmsLayerStatusVisitor.Visit(IsNotLeafLayerWmsLayerStatus isNotLeafLayerWmsLayerStatus)
        {
            this._canDisplay = false;
        }

        void IWmsLayerStatusVisitor.Visit(ReprojectionRequiredWmsLayerStatus reprojectionRequiredWmsLayerStatus)
        {
            this._canDisplay = true;
        }
    }
}
