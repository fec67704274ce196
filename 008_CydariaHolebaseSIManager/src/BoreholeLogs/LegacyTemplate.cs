using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    /*Important note: 
    Old log reports had a quirk in how they approximated scale. The legacy engine forced the vertical scale from the
    numerator and denominator to be the same. As insurance, a special class is used for ALL 1.1 templates and ALL non
    true combined logs. We cannot rely on version alone as 1.2 (the version was set to 1.2) was released as 
    an intermediary version and there are combined templates that uses this version enough to cause issues.*/
    public class LegacyTemplate
    {
        /// <summary>
        /// Templates below this version are treated as legacy for both scale and paper margin
        /// handling.
        /// </summary>
        private const double VERSION_ONE_POINT_TWO = 1.2;

        /// <summary>
        /// This verifies that the paper is allowed to obey the top and bottom margin paper rules.
        /// We only do this for 1.2 and above templates so that all pre-existing templates are unaffected.
        /// Although for 1.1 templates we use LegacyLogScale by default.
        /// </summary>
        /// <param name="template">Log Template</param>
        /// <returns whether required>True - Obey the vertical paper margins in templates; False - ignore them</returns>
        public static bool IsLegacyPaperSize(ILogTemplate template)
        {
            // Legacy templates, those below version 1.2, are reported so that the page setup can
            // ignore their vertical margins.
            return IsPreOnePointTwoVersion(template);
        }

        public static LogScaleBase GetLogScale(ILogTemplate template, int numerator, int denominator, TemplateUnit unit)
        {
            // if not pre-1.2 versions (not legacy) and only true combined reports
            // Only pre 1.2 versions should use the LegacyLogScale
            if(template is StandardCombinedTemplate && !IsPreOnePointTwoVersion(template))
                return new LogScale(numerator, denominator, unit); // Use new scales for true combined reports

            return new LegacyLogScale(numerator, denominator, unit);
        }

        /// <summary>
        /// Same rule as the integer overload, for denominators computed from units per page that
        /// need not be whole numbers.
        /// </summary>
        public static LogScaleBase GetLogScale(ILogTemplate template, int numerator, double denominator, TemplateUnit unit)
        {
            // if not pre-1.2 versions (not legacy) and only true combined reports
            // Only pre 1.2 versions should use the LegacyLogScale
            if (template is StandardCombinedTemplate && !IsPreOnePointTwoVersion(template))
                return new LogScale(numerator, denominator, unit); // Use new scales for true combined reports

            return new LegacyLogScale(numerator, denominator, unit);
        }

        private static bool IsPreOnePointTwoVersion(ILogTemplate template) => template.Version < VERSION_ONE_POINT_TWO;
    }
}
