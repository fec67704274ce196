/*
 * Holds a colour as four integer channels: alpha, red, green and blue. The constructor takes only
 * red, green and blue.
 */
using System;

namespace Cydaria.HoleBASESI.Web.Model.ConfigurationPack.GeotechnicalStyles
{
    public class ColourARGB
    {
        public Int32 A { get; set; }
        public Int32 R { get; set; }
        public Int32 G { get; set; }
        public Int32 B { get; set; }

        public ColourARGB(Int32 r, Int32 g, Int32 b)
        {
            R = r;
            G = g;
            B = b;
        }
    }
}
