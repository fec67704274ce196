namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using LogSettings;
    using System;

    /// <summary>
    /// Template object to display the horizontal or vertical scale factor for the current sheet
    /// </summary>
    public class TemplateScaleItem : ITemplateItem, ILogSetup
    {
        /// <summary>
        /// Stores the value when nothing is to scale (i.e. the scale is undefined)
        /// </summary>
        private const string NOT_TO_SCALE = "Not to scale";

        /// <summary>
        /// Gets or sets a value indicating whether or not display the horizontal scale and not the vertical scale
        /// </summary>
        public bool HorizontalScale { get; set; }

        /// <summary>
        /// Gets or sets The object which will return the log set up information when required
        /// </summary>
        public Func<LogMeasurableArea> LogSetup { get; set; }

        /// <summary>
        /// Returns the scale as the contents, including recognising when the scale is undefined
        /// </summary>
        /// <returns>The scale as the contents</returns>
        public string GetData()
        {
            // LogSetup must be assigned before use; a null sheet is handled in both branches.
            var sheet = this.LogSetup();

            // A missing horizontal scale reads "Not to scale", while a missing vertical scale
            // leaves the cell empty.
            if (HorizontalScale)
            {
                if (sheet != null)
                {
                    if (sheet.HorizontalScale != null)
                    {
                        return sheet.HorizontalScale.ToString();
                    }
                    else
                    {
                        return NOT_TO_SCALE;
                    }
                }
                else
                {
                    return NOT_TO_SCALE;
                }
            }
            else
            {
                if (sheet != null)
                {
                    if (sheet.VerticalScale != null)
                    {
                        return sheet.VerticalScale.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Clones this template item
        /// </summary>
        /// <returns>A copy of this template item</returns>
        public ITemplateItem TemplateClone()
        {
            return new TemplateScaleItem()
            {
                HorizontalScale = this.HorizontalScale, LogSetup = LogSetup
            };
        }
    }
}
