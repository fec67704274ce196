/*
 * A strip template whose width is the sum of its content's data column widths. It has helpers that
 * compute the factor needed to scale its width or height to a target size, and a method that
 * applies an adjustment ratio to every column and group. The ratio helpers read
 * StripTemplateSettings, so it must be set before they are called.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
	public class StripTemplate : BaseTemplate
	{
		public double? OverrideWidthInMilimeters { get; set; }

		
		public StripTemplateSettings StripTemplateSettings { get; set; }

		public StripTemplate(Dictionary<string, EntityLookup> distinctReferences)
			: base(distinctReferences)
		{
		}

		public override bool Valid(out string errors)
		{
			return base.Valid(out errors);
		}

		/// <summary>
		/// Returns 0 when there are no columns; columns of 30 and 70 give 100.
		/// </summary>
		public double GetWidth()
		{
			double width = 0d;
			foreach (var cell in Content.DataColumns)
			{
				width = width + cell.Width;
            }
			return width;
		}

		/// <summary>
		/// Treats the column total as a percentage of the layout width. Example: in mm, a layout
		/// width of 200 and columns summing to 50 give 100 mm, so a newWidth of 150 returns 1.5.
		/// </summary>
		public double GetWidthOverrideRatio(double newWidth)
		{
			double ratio = 1d;
			var originalWidth = GetWidth();
            if (StripTemplateSettings.LayoutUnit == "mm")
            {
				var contentWidth = StripTemplateSettings.WidthInLayeoutUnits*(originalWidth/100.0);
				ratio = newWidth/contentWidth;	
            }
            else
            {
                // For any other unit, newWidth is multiplied by the millimetre ratio from
                // TemplateReader and divided by Width scaled by the same column percentage.
                var layoutAnit = TemplateReader.TemplateToLocalUnitsRatio(StripTemplateSettings.LayoutUnit);
                var mil = TemplateReader.TemplateToLocalUnitsRatio("mm");
                var newValue = newWidth * mil;
                var contentWidth = StripTemplateSettings.Width * (originalWidth/100.0);
				ratio = newValue/contentWidth;
            }
            return ratio;
		}

        public double GetHeightOverrideRatio(double newHeight)
        {
			double ratio = 1d;
			// Uses the header height as the strip's original height, treated as a percentage in
			// the same way as the width.
			double originalHeight = Content.HeaderHeight;
            if (StripTemplateSettings.LayoutUnit == "mm")
            {
                var contentHeight = StripTemplateSettings.HeightInLayeoutUnits*(originalHeight/100.0);
				ratio = newHeight/contentHeight;	
            }
            else
            {
				var layoutAnit = TemplateReader.TemplateToLocalUnitsRatio(StripTemplateSettings.LayoutUnit);
                var mil = TemplateReader.TemplateToLocalUnitsRatio("mm");
                var newValue = newHeight * mil;
                var contentHeight = StripTemplateSettings.Height * (originalHeight / 100.0);
				ratio = newValue / contentHeight;
            }
            return ratio;
        }

        /// <summary>
        /// Changes columns and groups in place, so each further call multiplies by the ratio again.
        /// </summary>
        internal void AdjustToMasterTemplate(AdjustmentRatio ratio)
		{
			foreach (var cell in Content.DataColumns)
			{
				cell.Adjust(ratio);
			}

			if (Content.Groups != null)
			{
				foreach (var group in Content.Groups.Values)
				{
					group.Adjust(ratio);
				}
			}
		}
	}
}
