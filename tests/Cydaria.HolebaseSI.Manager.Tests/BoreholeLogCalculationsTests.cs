using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// Borehole log scales, column averages and splitters, run without WPF and without the database.
    /// </summary>
    public class BoreholeLogCalculationsTests
    {
        // A scale of 100 to 300 meets data down to 50: it widens by one whole range below; data
        // down to -120 later widens it by two ranges, measured from its own start.
        [Fact]
        public void GraphScaleWithPositiveStartWidensToDataBelowIt()
        {
            var scale = new FixedScale(new FixedScaleMetadata(100, 50, 4, false), "0");
            scale.Update(50, 250);
            Assert.Equal(new double[] { -100, 0, 100, 200, 300 }, scale.GetScale().Values);
            scale.Update(-120, 250);
            Assert.Equal(new double[] { -300, -150, 0, 150, 300 }, scale.GetScale().Values);
        }

        // A logarithmic scale of 1 to 1000, widened to 0.1 to 10000, meets data from 0.005 to
        // 200000: the extra steps are counted from its own ends again, giving 0.001 to 1000000.
        [Fact]
        public void LogarithmicScaleWidenedTwiceCoversAllItsData()
        {
            var scale = new LogarithmicFixedScale(new FixedScaleMetadata(1, 10, 3, true), null);
            scale.Update(0.5, 5000);
            scale.Update(0.005, 200000);
            Assert.Equal(new double[] { 0.001, 0.01, 0.1, 1, 10, 100, 1000, 10000, 100000, 1000000 }, scale.GetScale().Values);
        }

        // Average of a column whose rows are all empty.
        [Fact]
        public void AverageOfEmptyValuesIsNull()
        {
            Assert.Null(new LogFunctions().Evaluate("average", new object[] { new List<object> { null, null } }));
        }

        [Fact]
        public void SplitterWithinSplitsEveryBracketedSection()
        {
            Assert.Equal("[brown" + Environment.NewLine + ", grey] sand, [red" + Environment.NewLine + ", blue] gravel",
                new SplitterWithin(",", "[", "]").GetFormattedValue("[brown, grey] sand, [red, blue] gravel"));
        }

        // A palette image, such as a GIF photo, is shrunk to fit its cell.
        [Fact]
        public void PaletteImageIsResizedToItsCell()
        {
            using (var image = new Bitmap(40, 20, PixelFormat.Format8bppIndexed))
            {
                image.SetResolution(300, 300);
                using (new LogImageProcessor().ResizeImage(new System.Windows.Size(10, 10), image, out var actualSize, out _, out _))
                {
                    Assert.Equal(new System.Windows.Size(10, 5), actualSize);
                }
            }
        }
    }
}
