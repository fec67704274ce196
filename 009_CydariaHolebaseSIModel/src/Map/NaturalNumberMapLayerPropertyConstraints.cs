/*
 * Immutable optional whole-number bounds held as 64-bit longs, passed to a constraints visitor
 * through Accept.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class NaturalNumberMapLayerPropertyConstraints : MapLayerPropertyConstraints
	{
		private readonly long? _maximum;
		private readonly long? _minimum;

		/// <summary>
		/// As in the other bound classes, maximum is the first argument; either bound may be null,
		/// and the order of the two values is not checked.
		/// </summary>
		public NaturalNumberMapLayerPropertyConstraints(long? maximum, long? minimum)
		{
			_maximum = maximum;
			_minimum = minimum;
		}

		public long? Maximum
		{
			get { return _maximum; }
		}

		public long? Minimum
		{
			get { return _minimum; }
		}

		public override void Accept(IMapLayerPropertyConstraintsVisitor iMapLayerPropertyConstraintsVisitor)
		{
			iMapLayerPropertyConstraintsVisitor.Visit(this);
		}
	}
}
