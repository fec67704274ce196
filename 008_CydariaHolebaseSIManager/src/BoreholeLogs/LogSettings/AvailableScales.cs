/*
 * Builds, once and on first use of the class, a shared list of legacy scales in metres from the
 * paper settings' scales. Each one keeps its numerator and denominator and is always created with
 * sub-marks on and ten-marker spacing on. Every caller receives the same mutable list instance.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings
{
    /// <summary>
    ///     Global class which makes a list of scales available throughout the application
    /// </summary>
    public static class AvailableScales
    {
        private static List<LegacyLogScale> _availableScales;
        public static List<LegacyLogScale> Scales => _availableScales;

        static AvailableScales()
        {
            IList<Scale> scales =
                ServiceLocator.CPM.PaperSettings.GetScales();
            _availableScales = new List<LegacyLogScale>();
            foreach (Scale scaleFromPaperSettings in scales)
            {
                _availableScales.Add(new LegacyLogScale(scaleFromPaperSettings.Numerator, scaleFromPaperSettings.Denominator,
                    TemplateUnit.Metres, false, true));
            }
        }
    }
}
