/*
 * Holds immutable optional time-span bounds for a map layer property and passes itself to a
 * constraints visitor through Accept.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System;

	public sealed class TimeSpanMapLayerPropertyConstraints : MapLayerPropertyConstraints
	{
		private readonly TimeSpan? _maximum;
		private readonly TimeSpan? _minimum;

		/// <summary>
		/// Maximum is the first argument and minimum the second, so swapping them inverts the
		/// bounds silently; either may be null.
		/// </summary>
		public TimeSpanMapLayerPropertyConstraints(TimeSpan? maximum, TimeSpan? minimum)
		{
			_maximum = maximum;
			_minimum = minimum;
		}

		public TimeSpan? Maximum
		{
			get { return _maximum; }
		}

		public TimeSpan? Minimum
		{
			get { return _minimum; }
		}

		public override void Accept(IMapLayerPropertyConstraintsVisitor iMapLayerPropertyConstraintsVisitor)
		{
			iMapLayerPropertyConstraintsVisitor.Visit(this);
		}
	}
}
