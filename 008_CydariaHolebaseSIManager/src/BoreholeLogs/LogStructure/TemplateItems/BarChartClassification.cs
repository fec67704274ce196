/*
 * Groups a bar chart's theming choice, the property it reads and its list of themes.
 */
using System.Xml.Serialization;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    /// <summary>
    /// XmlInclude registers both concrete theme classes as known types for XML serialization.
    /// </summary>
    [XmlInclude(typeof(BarChartThemeByText)), XmlInclude(typeof(BarChartTheme))]
    public class BarChartClassification
    {
        public ThemeBy ThemeBy { get; set; }

        public string ThemeProperty { get; set; }

        public List<IBarChartTheme> Themes { get; set; }
    }
}
