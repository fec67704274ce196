/*
 * Immutable height and width pair; PageSetup fills it in pixels, while SitePlanMetadata fills it
 * in template units and in inches.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings
{
    public class PaperSize
    {
        #region Fields


        private double _width;


        private double _height;

        #endregion

        #region Properties


        public double Width
        {
            get { return _width; }
        }


        public double Height
        {
            get { return _height; }
        }

        #endregion

        #region Public and Constructor Methods


        /// <summary>
        /// Height comes first; passing the arguments the other way round transposes the size.
        /// </summary>
        public PaperSize(double height, double width)
        {
            _height = height;
            _width = width;
        }

        #endregion
    }
}
