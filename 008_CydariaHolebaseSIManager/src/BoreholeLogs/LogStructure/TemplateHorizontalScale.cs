namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

    /// <summary>
    /// Logs Template Horizontal scale 
    /// </summary>
    /// <remarks>
    /// This could be simply by horizontal line, while there will be less details when it comes to time excuted item where we only need header and the value item, without the need to check all properties 
    /// </remarks>
    public class TemplateHorizontalScale
    {
        /// <summary>
        /// Gets or sets scale header item
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets actual value item
        /// </summary>
        /// <remarks>
        /// Will be processed a bit different depending on which type it is. The only time we don't need it would be for line, which will act simply as a horizontal line with the header and graphic, but no text , hence no need to process any further items. For all others will use header string value and the value item, which depending on the type would be in the third column to the right or just below the scale header item
        /// </remarks>
        public ITemplateItem ValueItem { get; set; }
    }
}
