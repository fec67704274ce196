/*
 * Supplies a fixed list of hatch pattern names for testing: six entries, with ANSI34 appearing
 * twice. It also supplies the solid-fill pattern name.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public static class PatternsForTesting
    {
        public static String[] GetTestPatterns()
        {
            return new String[] { "ANSI32", "ANSI31", "ANSI38", "ANSI34", "ANSI34", "HONEY" };
        }

        public static String GetSolidPattern()
        {
            return "SOLID";
        }
    }
}
