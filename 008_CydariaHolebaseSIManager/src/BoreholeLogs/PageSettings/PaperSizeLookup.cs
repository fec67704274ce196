using Cydaria.HolebaseSI.Manager.IOC;
using System;
using System.Collections.Generic;


namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings
{
    /// <summary>
    /// Name and size of paper.
    /// </summary>
    public static class PaperSizeLookup
    {
        #region Private Properties

        
        private static Dictionary<string, Tuple<double, double>> _legacyPaperSizes;

        
        private static Dictionary<string, Tuple<double, double>> _paperSizes;

        #endregion

        #region Public Properties

        
        /// <summary>
        /// Paper Size converts Names of paper sizes to heights and widths in pixels.
        /// </summary>
        public static Dictionary<string, Tuple<double, double>> PaperSizes { get { return _paperSizes; } }

        /// <summary>
        /// Legacy Paper Sizes hold the paper sizes rounded to two decimal places in inches,
        /// for backwards compatibility with older site plans.
        /// </summary>
        public static Dictionary<string, Tuple<double, double>> LegacyPaperSizes 
        { 
            get 
            { 
                return _legacyPaperSizes; 
            } 
        }

        #endregion

        #region Constructor and Public Methods

        /// <summary>
        /// Built once, the first time the class is used, from the configured paper sizes. A
        /// duplicate name throws and fails type initialisation.
        /// </summary>
        static PaperSizeLookup()
        {
            _paperSizes = new Dictionary<string, Tuple<double, double>>();
            _legacyPaperSizes = new Dictionary<string, Tuple<double, double>>();

            foreach (var size in ServiceLocator.CPM.PaperSettings.GetPaperSizes())
            {
                //Convert sizes from Inches to Pixels...
                _paperSizes.Add(size.Name, new Tuple<double, double>(size.Height * LogTemplates.LogTemplateConstants.DPI_96, size.Width * LogTemplates.LogTemplateConstants.DPI_96));
                // Rounds the inches to two places before scaling, e.g. 8.2677 inches becomes 8.27
                // × 96 = 793.92 px.
                _legacyPaperSizes.Add(size.Name, new Tuple<double, double>(Math.Round(size.Height, 2) * LogTemplates.LogTemplateConstants.DPI_96, Math.Round(size.Width, 2) * LogTemplates.LogTemplateConstants.DPI_96));
            }
        }
        #endregion
    }
}
