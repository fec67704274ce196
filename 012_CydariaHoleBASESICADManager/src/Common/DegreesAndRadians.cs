/*
 * Converts angles between degrees and radians by multiplying by π/180 or its inverse; for example,
 * 90 degrees gives π/2 and π radians gives 180.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public static class DegreesAndRadians
    {
        public static double DegreesToRadians(double degrees)
        {
            return (System.Math.PI / 180) * degrees;
        }

        public static double RadiansToDegrees(double radians)
        {
            return (180 / System.Math.PI) * radians;
        }
    }
}
