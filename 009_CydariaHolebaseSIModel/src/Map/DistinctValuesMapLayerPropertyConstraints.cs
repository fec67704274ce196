/*
 * Constraints that list a property's allowed values as untyped objects, dispatched to a
 * constraints visitor through Accept.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System.Collections.Generic;

	public sealed class DistinctValuesMapLayerPropertyConstraints : MapLayerPropertyConstraints
	{
		private readonly ICollection<object> _values;

		/// <summary>
		/// The collection reference is stored as given, so the caller's later edits stay visible
		/// through Values.
		/// </summary>
		public DistinctValuesMapLayerPropertyConstraints(ICollection<object> values)
		{
			_values = values;
		}

		public ICollection<object> Values
		{
			get { return _values; }
		}

		public override void Accept(IMapLayerPropertyConstraintsVisitor iMapLayerPropertyConstraintsVisitor)
		{
			iMapLayerPropertyConstraintsVisitor.Visit(this);
		}
	}
}
