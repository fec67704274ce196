/*
 * Parses OGR style strings into typed part objects and walks them with a visitor. RecordingVisitor
 * keeps the parts in the order Accept hands them over. The first test checks that order and the
 * values parsed into each part. The second requires Parse to throw when a tool name is followed by
 * anything other than parentheses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HoleBASESI.GDAL.Styles;
using Xunit;

namespace Cydaria.HoleBASESI.GDAL.Tests
{
    public class OgrStyleTests
    {
        /// <summary>
        /// Every Visit overload appends to one list, so Visited records the parts in visiting
        /// order, whatever their type.
        /// </summary>
        private sealed class RecordingVisitor : IOgrStylePartVisitor
        {
            public readonly List<OgrStylePart> Visited = new List<OgrStylePart>();

            public void Visit(OgrBrushStyle ogrBrushStyle) => Visited.Add(ogrBrushStyle);

            public void Visit(OgrLabelStyle ogrLabelStyle) => Visited.Add(ogrLabelStyle);

            public void Visit(OgrPenStyle ogrPenStyle) => Visited.Add(ogrPenStyle);

            public void Visit(OgrSymbolStyle ogrSymbolStyle) => Visited.Add(ogrSymbolStyle);
        }

        [Fact]
        public void ParsesEachPartIntoTypedValuesAndTheVisitorWalksThemInOrder()
        {
            // Four parts are separated by semicolons: PEN, BRUSH, SYMBOL and LABEL, in that order.
            var ogrStyle = OgrStyle.Parse("PEN(c:#FF000080,w:2px,p:\"4px 2.5px\",cap:r,j:b);BRUSH(fc:#00FF00);SYMBOL(id:\"ogr-sym-1\",s:3mm);LABEL(f:\"Arial\",t:{Text},s:12pt,a:45.5)");
            var visitor = new RecordingVisitor();
            ogrStyle.Accept(visitor);

            Assert.Equal(new[] { typeof(OgrPenStyle), typeof(OgrBrushStyle), typeof(OgrSymbolStyle), typeof(OgrLabelStyle) }, visitor.Visited.Select(p => p.GetType()));
            var pen = (OgrPenStyle)visitor.Visited[0];
            // #FF000080 gives red 255, green 0 and blue 0, and its fourth byte gives alpha 0x80.
            Assert.Equal(new byte[] { 255, 0, 0, 0x80 }, new[] { pen.Colour.R, pen.Colour.G, pen.Colour.B, pen.Colour.A });
            Assert.Equal(2m, pen.Width.Value.Value);
            Assert.Equal(OgrUnitType.Pixel, pen.Width.Type.Value);
            // The pattern "4px 2.5px" splits into two lengths with values 4 and 2.5.
            Assert.Equal(new[] { 4m, 2.5m }, pen.Pattern.Value.Select(u => u.Value.Value));
            Assert.Equal(OgrPenCap.Round, pen.Cap.Value);
            Assert.Equal(OgrPenJoin.Bevel, pen.Join.Value);
            var brush = (OgrBrushStyle)visitor.Visited[1];
            // #00FF00 has no alpha byte, and alpha comes out as 255.
            Assert.Equal(new byte[] { 0, 255, 0, 255 }, new[] { brush.ForegroundColour.R, brush.ForegroundColour.G, brush.ForegroundColour.B, brush.ForegroundColour.A });
            var symbol = (OgrSymbolStyle)visitor.Visited[2];
            // The symbol id keeps its quotes, whereas the font name "Arial" below comes back
            // without them.
            Assert.Equal("\"ogr-sym-1\"", symbol.Id.Value);
            Assert.Equal(OgrUnitType.Millimetre, symbol.Size.Type.Value);
            var label = (OgrLabelStyle)visitor.Visited[3];
            Assert.Equal("Arial", label.FontNames.Value.Single().Value);
            Assert.Equal("{Text}", label.Text.Value);
            Assert.Equal(12m, label.FontSize.Value.Value);
            Assert.Equal(OgrUnitType.Point, label.FontSize.Type.Value);
            // a:45.5 gives an Angle that converts to the double 45.5.
            Assert.Equal(45.5, (double)label.Angle);
        }

        [Fact]
        public void RejectsAToolNameWithoutItsParameterList()
        {
            // Assert.Throws matches the exact type, so Parse must throw a plain Exception, not a
            // subclass.
            Assert.Throws<Exception>(() => OgrStyle.Parse("PEN[c:#FF0000]"));
        }
    }
}
