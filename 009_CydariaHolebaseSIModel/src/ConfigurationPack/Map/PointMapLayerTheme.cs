/*
 * Stores the marker styling of a point theme: symbol type, fill colour and opacity, outline
 * colour, opacity, dash and size, size and offset with their units, and a property name. Every
 * setting is nullable and independent. It implements both the theme visitor and the
 * property-reference visitor, so one object can be examined for styling or for the value it reads.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class PointMapLayerTheme : MapLayerTheme, IMapLayerPropertyReference, IMapZoomLevelRange, IToolTipMapLayerTheme, IMapLayerTheme, ICPMEntity, IEntity
    {
	
		public PointMapLayerTheme()
        {
        }

		public virtual string Colour { get; set; }

		public virtual MapOffsetPosition? OffsetPosition { get; set; }

		/// <summary>
		/// Read together with OffsetUnit and OffsetPosition, so an offset of 5 with a null unit
		/// leaves the unit undetermined.
		/// </summary>
		public virtual decimal? Offset { get; set; }

		public virtual DistanceUnit? OffsetUnit { get; set; }

		public virtual byte? Opacity { get; set; }

		public virtual string OutlineColour { get; set; }

		public virtual byte? OutlineOpacity { get; set; }

		public virtual LineDashStyle? OutlinePatternStyle { get; set; }

		public virtual decimal? OutlineSize { get; set; }

		public virtual DistanceUnit? OutlineSizeUnit { get; set; }

		public virtual string Property { get; set; }

		public virtual decimal? Size { get; set; }

		public virtual DistanceUnit? SizeUnit { get; set; }

		/// <summary>
		/// A ThinkGeo MapSuite enum, nullable like the other style fields.
		/// </summary>
		public virtual PointSymbolType? SymbolType { get; set; }

		public virtual Guid? uui_ToolTipMapLayerTheme { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public virtual void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			// Unlike LabelMapLayerTheme, this exposes only Property, with no Entity or Aggregate,
			// for property-reference visitors.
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
