/*
 * A WMS layer status that carries a list of CRS strings; its Accept is implemented explicitly, so
 * dispatch needs an IWmsLayerStatus reference.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class ReprojectionRequiredWmsLayerStatus : IWmsLayerStatus
	{
		private readonly string[] _projectionCrss;

		/// <summary>
		/// The array is kept and returned by reference, so callers can change its elements.
		/// </summary>
		public ReprojectionRequiredWmsLayerStatus(string[] projectionCrss)
		{
			_projectionCrss = projectionCrss;
		}

		public string[] ProjectionCrss
		{
			get { return _projectionCrss; }
		}

		void IWmsLayerStatus.Accept(IWmsLayerStatusVisitor iWmsLayerStatusVisitor)
		{
			iWmsLayerStatusVisitor.Visit(this);
		}
	}
}
