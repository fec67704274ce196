/*
 * Holds immutable optional date-time bounds for a map layer property and passes itself to a
 * constraints visitor through Accept.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System;

	public sealed class DateTimeMapLayerPropertyConstraints : MapLayerPropertyConstraints
	{
		private readonly DateTime? _maximum;
		private readonly DateTime? _minimum;

		/// <summary>
		/// Maximum is the first argument and minimum the second, so swapping them at a call site
		/// inverts the bounds silently; either may be null.
		/// </summary>
		public DateTimeMapLayerPropertyConstraints(DateTime? maximum, DateTime? minimum)
		{
			_maximum = maximum;
			_minimum = minimum;
		}

		public DateTime? Maximum
		{
			get { return _maximum; }
		}

		public DateTime? Minimum
		{
			get { return _minimum; }
		}

		public override void Accept(IMapLayerPropertyConstraintsVisitor iMapLayerPropertyConstraintsVisitor)
		{
			iMapLayerPropertyConstraintsVisitor.Visit(this);
		}
	}
}
