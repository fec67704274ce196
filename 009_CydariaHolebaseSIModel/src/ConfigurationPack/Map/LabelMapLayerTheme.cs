/*
 * Stores the text styling of a label theme: colour, format, size, offset and rotation source. It
 * also names an entity, a property and an optional aggregate that select the labelled value. It
 * implements both the theme visitor and the property-reference visitor, so the same object can be
 * inspected for styling or for the data it reads.
 */
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class LabelMapLayerTheme : MapLayerTheme, IMapLayerPropertyReference, IMapZoomLevelRange
    {
	
		public LabelMapLayerTheme()
        {
        }

		public virtual MapLayerPropertyAggregate? Aggregate { get; set; }

		public virtual string Colour { get; set; }

		public virtual string Entity { get; set; }

		public virtual string Format { get; set; }

		/// <summary>
		/// The number's unit comes from OffsetUnit and its direction from OffsetPosition; each of
		/// the three is nullable on its own.
		/// </summary>
		public virtual decimal? Offset { get; set; }

		public virtual MapOffsetPosition? OffsetPosition { get; set; }

		public virtual DistanceUnit? OffsetUnit { get; set; }

		public virtual byte? Opacity { get; set; }

		public virtual string Property { get; set; }

		public virtual string RotationProperty { get; set; }

		public virtual decimal? Size { get; set; }

		public virtual DistanceUnit? SizeUnit { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public virtual void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			// This satisfies IMapLayerPropertyReference, while the overload below overrides the
			// base theme visitor. Both pass this unchanged.
			iMapLayerPropertyReferenceVisitor.Visit(this);
		}

		/// <inheritdoc />
		public override void Accept(IMapLayerThemeVisitor iMapLayerThemeVisitor)
		{
			iMapLayerThemeVisitor.Visit(this);
		}
		#endregion

		
	}
}
