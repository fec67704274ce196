/*
 * Extension methods that convert angles between degrees and radians. For example,
 * 180.0.ToRadians() gives Math.PI.
 */
namespace Cydaria.HoleBASESI_CAD.Manager
{
    public static class NumericExtensions
    {
        public static double ToRadians(this double degrees)
        {
            return (System.Math.PI / 180) * degrees;
        }

        public static double ToDegrees(this double radians)
        {
            return radians * (180.0 / System.Math.PI);
        }
    }
}
