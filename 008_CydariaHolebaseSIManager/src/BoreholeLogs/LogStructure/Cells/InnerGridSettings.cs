/*
 * Turns a thickness and colour into an inner grid line style and, for a positive thickness, takes
 * its PenBuilder from a caller-shared set so that equal styles share one instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class InnerGridSettings
    {
        private PenBuilder _penBuilder;

        public double Thickness { get; set; }
        public string ColourString { get; set; }
        public bool HasPen { get; set; }
        public bool AddHorizontalLines { get; set; }
        public PenBuilder PenBuilder { get { return _penBuilder; } }
        public InnerGridSettings(double thickness, string colour, ref HashSet<PenBuilder> borderPenCollection)
        {
            this.Thickness = thickness;
            this.ColourString = colour;
            // A zero or negative thickness builds no pen, so PenBuilder stays null and HasPen
            // stays false.
            if (thickness > 0)
            {
                _penBuilder = BuildPen(ref borderPenCollection);
                HasPen = true;
            }
        }

        private PenBuilder BuildPen(ref HashSet<PenBuilder> borderPenCollection)
        {
            PenBuilder result = new PenBuilder(Thickness) { ColourString = ColourString };
            // Matching uses PenBuilder equality over colour, pattern, offset and thickness, and a
            // hit reuses the stored builder along with its cached Pen.
            if (borderPenCollection.Contains(result))
            {
                result = borderPenCollection.FirstOrDefault(x => x.Equals(result));
            }
            else
            {
                borderPenCollection.Add(result);
            }
            return result;
        }
    }
}
