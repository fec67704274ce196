/*
 * Holds a strip template's height and width, both as raw values and in the named layout unit.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class StripTemplateSettings
    {
        public double Height { get; set; }
        public double Width { get; set; }
        public double HeightInLayeoutUnits { get; set; }
        public double WidthInLayeoutUnits { get; set; }
        public string LayoutUnit { get; set; }
    }
}
