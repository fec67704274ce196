namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    using LogSettings;
    using System;

    /// <summary>
    /// Template object for displaying the current page and total pages of the production in the format "Page [current]/[total]"
    /// </summary>
    public class TemplatePageCounterItem : ITemplateItem, ILogSetup
    {
        /// <summary>
        /// Gets or sets a value indicating whether or not to show the total number of pages
        /// </summary>
        public bool ShowTotal { get; set; }

        /// <summary>
        /// Gets or sets The character to use when separating the current and total numbers
        /// </summary>
        public string Separator { get; set; }

        /// <summary>
        /// Gets or sets  The object which will return the log set up information when required
        /// </summary>
        public Func<LogMeasurableArea> LogSetup { get; set; }

        /// <summary>
        /// Get the page number of the current page
        /// </summary>
        /// <returns>The number of the page represented as a string</returns>
        public string GetData()
        {
            // LogSetup must be assigned before use; a null result gives an empty string.
            var sheet = this.LogSetup();
            if (sheet != null)
            {
                if (!ShowTotal)
                {
                    // SheetIndex is zero-based; index 0 shows as page 1.
                    return (sheet.SheetIndex + 1).ToString();
                }
                else
                {
                    // For example with index 1, separator "/" and 3 sheets the text is "2/3"; a
                    // null separator gives "23".
                    return string.Format("{0}{1}{2}", (sheet.SheetIndex + 1).ToString(), Separator, sheet.SheetsNumber.ToString());
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Clones this template item
        /// </summary>
        /// <returns>A copy of this template item</returns>
        public ITemplateItem TemplateClone()
        {
            return new TemplatePageCounterItem()
            {
                ShowTotal = this.ShowTotal, Separator = this.Separator, LogSetup = LogSetup
            };
        }
    }
}
