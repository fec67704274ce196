/*
 * Groups precision and tolerance constants for modelling; as const fields their values are
 * compiled into calling code, so changing one requires rebuilding the code that uses it.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class ModellingConstants
    {
        public const int PRECISION = 3;
        public const double TOLERANCE = 0.3;
        public const double COPY_PROFILE_TOLERANCE = 1e-3;
        public const double FENCE_TOLERANCE = 1e-3;
        public const double FENCE_GRADE_CHANGE_TOLERANCE = 0.6;

    }
}
