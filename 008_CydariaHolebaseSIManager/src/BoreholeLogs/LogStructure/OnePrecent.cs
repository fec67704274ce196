/*
 * Holds three conversion factors, giving the size in local units of one percent of text height, of
 * height and of width. They are set once in the constructor and cannot be changed afterwards.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class OnePrecent
    {
        private double _widthOnePrecentInLocalUnits;

        public double WidthOnePrecentInLocalUnits
        {
            get { return _widthOnePrecentInLocalUnits; }
        }
        private double _heightOnePrecentInLocalUnits;

        public double HeightOnePrecentInLocalUnits
        {
            get { return _heightOnePrecentInLocalUnits; }
        }
        private double _textHeightOnePrecentInLocalUnits;

        public double TextHeightOnePrecentInLocalUnits
        {
            get { return _textHeightOnePrecentInLocalUnits; }
        }

        public OnePrecent(double textHeightOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, double widthOnePrecentInLocalUnits)
        {
            _textHeightOnePrecentInLocalUnits = textHeightOnePrecentInLocalUnits;
            _heightOnePrecentInLocalUnits = heightOnePrecentInLocalUnits;
            _widthOnePrecentInLocalUnits = widthOnePrecentInLocalUnits;
        }

        /// <summary>
        /// Scales a percentage by the text factor. For example, a height of 3 with a factor of 0.5
        /// gives 1.5 local units.
        /// </summary>
        public double TextHeightInLocalUnits(double height)
        {
            return height * _textHeightOnePrecentInLocalUnits;
        }
    }
}
