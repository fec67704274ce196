/*
 * Plain mutable pair of a colour value and a material name.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class StickStyle
    {
        public int Colour { get; set; }
        public string Material { get; set; }

        public StickStyle(int colour, string material)
        {
            Colour = colour;
            Material = material;
        }
    }
}
