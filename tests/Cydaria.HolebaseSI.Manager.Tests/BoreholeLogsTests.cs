using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Cydaria.HolebaseSI.Manager.BoreholeLogs;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.TemplateTools;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Borehole log jobs that run without WPF and without the database: template settings and
    /// cell sizes, depth scales, paging, graph scales and text splitters.
    /// </summary>
    public class BoreholeLogsTests
    {
        public BoreholeLogsTests()
        {
            Start.Initialise();
        }

        // A template keeps its page settings as attributes of its root element.
        [Fact]
        public void TemplateSettingsAndScaleAreReadFromTheTemplateXml()
        {
            var xml = new XmlDocument();
            xml.LoadXml("<SitePlanTemplate Version='1.2' Scale='1:200' Orientation='Portrait' PaperSize='A3' Units='Feet' Margins='1,2' MarginUnits='in'>" +
                "<Row><Cell Width='50' Height='40'><Centre VerticalPadding='5'><MainPlan/></Centre></Cell></Row></SitePlanTemplate>");

            var metadata = new SitePlanMetadata(xml);
            var settings = metadata.DefaultTemplateSettings;
            Assert.Equal(("A3", TemplateUnit.Feet, 1.2, PageOrientation.Portrait), (settings.PaperSize, settings.Unit, metadata.Version, metadata.Orientation));

            // Without a template object the legacy scale is used.
            var scale = BoreholeLogSettingsManager.GetCustomScale(null, settings.Scale, settings.Unit);
            Assert.Equal((1, 200.0, TemplateUnit.Feet), (scale.Numerator, scale.Denominator, scale.Units));
            Assert.Null(BoreholeLogSettingsManager.GetCustomScale(null, "1/200", settings.Unit));

            // An A3 page (inches) less 1 in left and right and 2 in top and bottom, at 96 px an inch;
            // the plan takes 50 % of the width and 40 % less twice 5 % padding of the height.
            metadata.SetNewPageSetup(new SitePlanPage { PaperSize = new PaperSize { Height = 16.54, Width = 11.69 }, Orientation = PageOrientation.Portrait });
            Assert.Equal(11.69 * 96 - 192, metadata.PageSetup.LogPrintingArea.Width, 6);
            Assert.Equal(16.54 * 96 - 384, metadata.PageSetup.LogPrintingArea.Height, 6);
            Assert.Equal((11.69 * 96 - 192) / 96 * 0.5, metadata.MainSitePlanSize.Width, 6);
            Assert.Equal((16.54 * 96 - 384) / 96 * 0.3, metadata.MainSitePlanSize.Height, 6);
        }

        // A row is as tall as its tallest column; a section is the sum of its rows.
        [Fact]
        public void TemplateCellSizesAreWrittenIntoTheTemplateFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<BoreholeTemplate><Header>" +
                "<Row><Column><CellContent FontSize='3' Padding='1'/></Column><Column><CellContent FontSize='5' Padding='1'/></Column></Row>" +
                "<Row><Column><CellContent FontSize='2' Padding='0'/></Column></Row></Header>" +
                "<Content><Column><CellContent FontSize='4' Padding='2'/><CellContent FontSize='3' Padding='0'/></Column></Content>" +
                "<Footer/></BoreholeTemplate>");

            new TemplateCellSizeEditor().RecalculateCellSizes(path);

            var xml = new XmlDocument();
            xml.Load(path);
            File.Delete(path);
            Assert.Equal("8", xml.SelectSingleNode("BoreholeTemplate/Header/@Height").Value);
            Assert.Equal("9", xml.SelectSingleNode("BoreholeTemplate/Content/@Height").Value);
            Assert.Equal("0", xml.SelectSingleNode("BoreholeTemplate/Footer/@Height").Value);
        }

        // 1:100 draws a metre as 37.8 px; the page is cut to whole 5 cm steps.
        [Fact]
        public void DepthIsScaledToWholeStepsOfThePage()
        {
            var area = new LogMeasurableArea(new LogScale(1, 100, TemplateUnit.Metres), 1000);

            Assert.Equal(529, area.TotalSteps);
            Assert.Equal(26.45, area.VerticalMeasureAreaInClientUnits);
            area.SheetIndex = 1;
            Assert.Equal(26.45, area.PreviousPageDepthInClientUnits, 4);
            Assert.Equal(52.9, area.CurrentPageDepthInClientUnits, 4);
        }

        // The units-per-page setting: 20 m on 1000 px gives the scale 1:76.
        [Fact]
        public void ScaleIsWorkedOutFromMetresPerPage()
        {
            Assert.Equal("1:76", new LogScale(20.0, 1000.0, TemplateUnit.Metres).ToString());
            Assert.Equal(75.590551, new LogScale(20.0, 1000.0, TemplateUnit.Metres, false).Denominator);
        }

        [Fact]
        public void LegacyScaleMarksFollowTheSizeOfAMetre()
        {
            Assert.Equal(8, new LegacyLogScale(1, 50, TemplateUnit.Metres).PartsInOneUnit);
            Assert.Equal(1, new LegacyLogScale(1, 500, TemplateUnit.Metres).PartsInOneUnit);
            Assert.Equal(20, new LegacyLogScale(1, 20, TemplateUnit.Metres).PartsInOneUnit);
            Assert.Equal(10, new LegacyLogScale(1, 50, TemplateUnit.Metres, false, true).PartsInOneUnit);
        }

        // The range is snapped outwards to steps; only the sheet holding its base is cut short.
        [Fact]
        public void PagingStopsOnTheSheetThatHoldsTheRangeBase()
        {
            var area = new LogMeasurableArea(new LogScale(1, 100, TemplateUnit.Metres), 1000, false, new LogRange(2.01, 30.01));
            Assert.Equal(2.0, area.Range.Top);
            Assert.Equal(30.05, area.Range.Base);

            area.SheetIndex = 0;
            Assert.False(area.IsPageLimited);
            Assert.Equal(28.45, area.LimitedByRangeVerticalMeasureAreaInClientUnits(), 4);

            area.SheetIndex = 1;
            Assert.True(area.IsPageLimited);
            Assert.Equal(30.05, area.LimitedByRangeVerticalMeasureAreaInClientUnits());
            Assert.Equal(1.6 * 37.795275590551185, area.LimitedByRangeVerticalMeasureAreaInLocalUnits(), 4);
        }

        [Fact]
        public void GraphScaleWidensToCoverItsData()
        {
            var doubling = new FixedScale(new FixedScaleMetadata(0, 10, 5, false), "0");
            doubling.Update(-5, 120);
            Assert.Equal(new double[] { -50, -10, 30, 70, 110, 150 }, doubling.GetScale().Values);

            var pattern = new FixedScale(new FixedScaleMetadata(0, 10, 5, false), "0") { DynamicPattern = new[] { 1, 2, 5 } };
            pattern.Update(-5, 120);
            pattern.ReplaceWithDynamicScale();
            Assert.Equal(new double[] { -50, 0, 50, 100, 150, 200 }, pattern.Values);

            var logarithmic = new LogarithmicFixedScale(new FixedScaleMetadata(1, 10, 3, true), null);
            Assert.Equal(new double[] { 1, 10, 100, 1000 }, logarithmic.Values);
            logarithmic.Update(0.05, 5000);
            Assert.Equal(new double[] { 0.01, 0.1, 1, 10, 100, 1000, 10000 }, logarithmic.GetScale().Values);
        }

        // A scale widened for the last range goes back to its template extent when a cell whose
        // scales all have legend settings gets a new range. GetContent's records hold WPF brushes,
        // which Mono lacks, so the reset that it runs first is called directly.
        [Fact]
        public void ANewRangeDropsTheScalesWidenedForTheLastOne()
        {
            var scale = new FixedScale(new FixedScaleMetadata(0, 10, 5, false), "0");
            var cell = new TemplateContentCell();
            cell.ScaleToLegends.Add(new KeyValuePair<IFixedScale, LegendKey>(scale, new LegendKey()));
            scale.Update(-5, 120);

            typeof(TemplateContentCell).GetMethod("ResetDynamicScales", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cell, null);

            Assert.Same(scale, scale.GetScale());
        }

        [Fact]
        public void SplittersBreakTextIntoLines()
        {
            Assert.Equal("sand," + Environment.NewLine + " gravel", new Splitter(",", true).GetFormattedValue("sand, gravel"));
            Assert.Equal("[brown" + Environment.NewLine + ", grey] sand, gravel",
                new SplitterWithin(",", "[", "]").GetFormattedValue("[brown, grey] sand, gravel"));
        }
    }
}
