/*
 * Works out the projection for a WMS layer status by double dispatch. The static Visit creates a
 * fresh visitor, the status's Accept calls back the overload for its concrete type, and Visit
 * returns whatever projection that overload stored. Only a reprojection-required status produces a
 * projection; a composite takes its first child's result, and the other statuses leave it null.
 */
using System.Linq;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;

using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map
{
	internal sealed class ProjectionWmsLayerStatusVisitor : IWmsLayerStatusVisitor
	{
		private Projection _projection;

		private ProjectionWmsLayerStatusVisitor() { }

		public static Projection Visit(IWmsLayerStatus iWmsLayerStatus)
		{
			var projectionWmsLayerStatusVisitor = new ProjectionWmsLayerStatusVisitor();

			iWmsLayerStatus.Accept(projectionWmsLayerStatusVisitor);

			return projectionWmsLayerStatusVisitor._projection;
		}

		void IWmsLayerStatusVisitor.Visit(CompositeWmsLayerStatus compositeWmsLayerStatus)
		{
			// Only the first child's result counts, even when it is null and a later child would
			// have produced one. Select is lazy, so later children are never visited, and an empty
			// list gives null.
			_projection = compositeWmsLayerStatus.WmsLayerStatuses.Select(Visit).FirstOrDefault();
		}

		void IWmsLayerStatusVisitor.Visit(DoesNotSupportBingOrLongLatCrsWmsLayerStatus doesNotSupportBingOrLongLatCrsWmsLayerStatus)
		{ }

		void IWmsLayerStatusVisitor.Visit(DoesNotHaveNameWmsLayerStatus doesNotHaveNameWmsLayerStatus)
		{ }

		void IWmsLayerStatusVisitor.Visit(IsNotLeafLayerWmsLayerStatus isNotLeafLayerWmsLayerStatus)
		{ }

		void IWmsLayerStatusVisitor.Visit(ReprojectionRequiredWmsLayerStatus reprojectionRequiredWmsLayerStatus)
		{
			// The layer's list of CRS codes is wrapped in one CompositeProjection, which becomes
			// the returned value.
			var compositeProjection = new CompositeProjection(reprojectionRequiredWmsLayerStatus.ProjectionCrss);

			_projection = compositeProjection;
		}
	}
}
