using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.TemplateTools;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Borehole log templates: resolving the sections of a combined log, fitting a strip template
    /// to its master and working out cell sizes.
    /// </summary>
    public class BoreholeLogTemplatesTests
    {
        public BoreholeLogTemplatesTests()
        {
            Start.Initialise();
        }

        // A deeper section without a type of its own takes the type of the section above.
        [Fact]
        public void ASectionWithoutATypeTakesTheTypeAbove()
        {
            var sections = new List<RangedTemplate>
            {
                new RangedTemplate { Top = 0, OriginalBase = 5, Type = "Cable" },
                new RangedTemplate { Top = 5, OriginalBase = 10, Type = null }
            };
            // The sub-template itself is not needed to resolve the types.
            var conditions = new[] { new KeyValuePair<string, BaseTemplate>("Cable", null) };

            var result = CombinedTemplate.ProcessRangedTemplates(sections, conditions, new TemplateDepthRelatedSwitchItem { Splitter = "/" });

            var single = Assert.Single(result);
            Assert.Equal(("Cable", 0m, (decimal?)10m), (single.TypeUsed, single.Top, single.Base));
        }

        // A strip template's symbol height follows the strip's height ratio once.
        [Fact]
        public void ASymbolHeightIsScaledOnceToTheStrip()
        {
            var style = new SymbolStyle { DesiredWidth = 10, DesiredHeight = 10 };

            style.Adjust(new AdjustmentRatio { Width = 0.5, Height = 0.5, FixedRatioWidth = 0.5, FixedRatioHeight = 0.5, TextHeight = 1 });

            Assert.Equal((5.0, 5.0), (style.DesiredWidth.Value, style.DesiredHeight.Value));
        }

        // Every data column name of a column adds its rows to the column height.
        [Fact]
        public void EveryDataColumnNameAddsToTheColumnHeight()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<BoreholeTemplate><Header>" +
                "<Row><Column><DataColumn>" +
                "<DataColumnName><Row><Column><CellContent FontSize='3' Padding='1'/></Column></Row></DataColumnName>" +
                "<DataColumnName><Row><Column><CellContent FontSize='5' Padding='1'/></Column></Row></DataColumnName>" +
                "</DataColumn></Column></Row></Header>" +
                "<Content/><Footer/></BoreholeTemplate>");

            new TemplateCellSizeEditor().RecalculateCellSizes(path);

            var xml = new XmlDocument();
            xml.Load(path);
            File.Delete(path);
            Assert.Equal("10", xml.SelectSingleNode("BoreholeTemplate/Header/@Height").Value);
        }

        // Fractional sizes are read and written with a dot where the regional settings use a comma.
        [Fact]
        public void FractionalCellSizesKeepTheirDotUnderACommaCulture()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<BoreholeTemplate><Header><Row><Column><CellContent FontSize='2.5' Padding='1'/></Column></Row></Header>" +
                "<Content/><Footer/></BoreholeTemplate>");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                new TemplateCellSizeEditor().RecalculateCellSizes(path);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var xml = new XmlDocument();
            xml.Load(path);
            File.Delete(path);
            Assert.Equal("3.5", xml.SelectSingleNode("BoreholeTemplate/Header/@Height").Value);
        }
    }
}
