/*
 * Pairs a hatch pattern name with its ARGB colour.
 */
namespace Cydaria.HoleBASESI.Web.Model.ConfigurationPack.GeotechnicalStyles
{
    public class GeotechnicalHatch
    {
        public string Name { get; set; }

        public ColourARGB Colour { get; set; }
    }
}
