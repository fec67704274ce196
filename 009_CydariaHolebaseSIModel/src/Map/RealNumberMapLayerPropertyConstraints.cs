/*
 * Bounds for a theme condition on a decimal layer property. Accept sends it to the visitor's
 * overload for this type, and that overload reads Maximum and Minimum.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	/// <summary>
	/// Optional decimal bounds; null leaves that side open.
	/// </summary>
	public sealed class RealNumberMapLayerPropertyConstraints : MapLayerPropertyConstraints
	{
		private readonly decimal? _maximum;
		private readonly decimal? _minimum;

		/// <summary>
		/// The maximum comes before the minimum here, so callers must pass them in that order.
		/// </summary>
		public RealNumberMapLayerPropertyConstraints(decimal? maximum, decimal? minimum)
		{
			_maximum = maximum;
			_minimum = minimum;
		}

		public decimal? Maximum
		{
			get { return _maximum; }
		}

		public decimal? Minimum
		{
			get { return _minimum; }
		}

		public override void Accept(IMapLayerPropertyConstraintsVisitor iMapLayerPropertyConstraintsVisitor)
		{
			iMapLayerPropertyConstraintsVisitor.Visit(this);
		}
	}
}
