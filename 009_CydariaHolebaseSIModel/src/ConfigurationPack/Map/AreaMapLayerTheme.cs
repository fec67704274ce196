/*
 * Holds the fill and outline styling for an area theme as mutable nullable settings and passes
 * itself to a theme visitor through Accept. Colours are strings, while hatch, dash style and
 * distance units use ThinkGeo MapSuite enums, so the values are stored as given.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class AreaMapLayerTheme : MapLayerTheme, IToolTipMapLayerTheme, IMapLayerTheme, ICPMEntity, IEntity
    {
	
		public AreaMapLayerTheme()
        {
        }

		public virtual string Colour { get; set; }

		public virtual HatchStyle? HatchStyle { get; set; }

		/// <summary>
		/// A byte is limited to 0 to 255, and null leaves opacity unset.
		/// </summary>
		public virtual byte? Opacity { get; set; }

		public virtual string OutlineColour { get; set; }

		public virtual byte? OutlineOpacity { get; set; }

		public virtual LineDashStyle? OutlinePatternStyle { get; set; }

		public virtual decimal? OutlineSize { get; set; }

		public virtual DistanceUnit? OutlineSizeUnit { get; set; }

		public virtual Guid? uui_ToolTipMapLayerTheme { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerThemeVisitor iMapLayerThemeVisitor)
		{
			// This is typed as AreaMapLayerTheme here, so overload resolution picks the visitor's
			// Visit for this class at compile time.
			iMapLayerThemeVisitor.Visit(this);
		}
		#endregion

		
	}
}
