/*
 * Holds the fixed English texts for the two zoom level range checks, one for each bound, so either
 * side of the same broken rule can be reported in matching words.
 */
namespace Cydaria.HolebaseSI.Model.Resources
{
    /// <summary>
    /// Messages of the checks made on the data model.
    /// </summary>
    public static class Messages
    {
        public static string Map_ERROR_ValidateIMapZoomLevelRange_MinimumNotGreaterThanMaximum
        {
            get { return "The minimum zoom level must not be greater than the maximum zoom level."; }
        }

        public static string Map_ERROR_ValidateIMapZoomLevelRange_MaximumNotLessThanMinimum
        {
            get { return "The maximum zoom level must not be less than the minimum zoom level."; }
        }
    }
}
