/*
 * Plain data holder pairing Top and Base doubles with a Type string.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.BGS
{
    public class BGSGeology
    {
        public double Top { get; set; }
        public double Base { get; set; }
        public string Type { get; set; }
    }
}
