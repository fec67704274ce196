/*
 * Stores the stroke settings of a line theme: cap, colour, opacity, dash pattern, and size with
 * its unit. It also holds a nullable Guid reference and hands itself to a theme visitor through
 * Accept.
 */
using Cydaria.HolebaseSI.Model.Map;
using System;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{        
	public class LineMapLayerTheme : MapLayerTheme, IMapZoomLevelRange, IToolTipMapLayerTheme, IMapLayerTheme, ICPMEntity, IEntity
    {
	
		public LineMapLayerTheme()
        {
        }

		public virtual DrawingLineCap? Cap { get; set; }

		public virtual string Colour { get; set; }

		public virtual byte? Opacity { get; set; }

		public virtual LineDashStyle? PatternStyle { get; set; }

		/// <summary>
		/// A decimal size is read together with SizeUnit; for example, 2 with a null unit gives no
		/// unit for the number.
		/// </summary>
		public virtual decimal? Size { get; set; }

		public virtual DistanceUnit? SizeUnit { get; set; }

		public virtual Guid? uui_ToolTipMapLayerTheme { get; set; }

		#region Virtual Methods
		/// <inheritdoc />
		public override void Accept(IMapLayerThemeVisitor iMapLayerThemeVisitor)
		{
			// Dispatches to the LineMapLayerTheme overload of Visit.
			iMapLayerThemeVisitor.Visit(this);
		}
		#endregion

		
	}
}
