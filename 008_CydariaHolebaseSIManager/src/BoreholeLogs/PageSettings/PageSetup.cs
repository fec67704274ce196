/*
 * Describes a printed page: the paper size in pixels, the orientation, the margins, and the
 * derived LogPrintingArea, which is the paper minus the margins. Both constructors produce a pixel
 * height and width, either by looking up a format name in PaperSizeLookup or by scaling a model
 * paper size by DPI_96. They then let Initialise swap the two for non-portrait pages. Each setter
 * recalculates the printing area, so LogPrintingArea stays in step with the other three values.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using System;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings
{
    public class PageSetup
    {
        #region Private Fields

        private PageOrientation _pageOrientation;

        private PaperSize _paperSize;

        private PageMargin _margin;

        private PaperSize _logPrintingArea;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the page orientation.
        /// </summary>
        public PageOrientation PageOrientation
        {
            get { return _pageOrientation; }

            set
            {
                if (_pageOrientation != value)
                {
                    _pageOrientation = value;
                    // PaperSize takes height first, so passing Width then Height swaps the sides:
                    // a 1123 by 794 page becomes 794 high and 1123 wide.
                    _paperSize = new PaperSize(_paperSize.Width, _paperSize.Height);
                    SetPrintingArea();
                }
            }
        }

        /// <summary>
        /// Gets or sets the paper size.
        /// </summary>
        public PaperSize PaperSize
        {
            get
            {
                return _paperSize;
            }
            set
            {
                // PaperSize defines no equality, so this compares references; assigning a new
                // instance of the same size still recalculates.
                if (_paperSize != value)
                {
                    _paperSize = value;
                    SetPrintingArea();
                }
            }
        }

        /// <summary>
        /// Gets or sets the margin.
        /// </summary>
        public PageMargin Margin
        {
            get
            {
                return _margin;
            }

            set
            {
                if (_margin != value)
                {
                    _margin = value;
                    SetPrintingArea();
                }
            }
        }

        /// <summary>
        /// Gets the Log Printing Area
        /// </summary>
        public PaperSize LogPrintingArea
        {
            get
            {
                return _logPrintingArea;
            }
        }

        #endregion

        #region Public and Constructor Methods

        /// <summary>
        /// The format must be a key of the chosen PaperSizeLookup table, or the indexer throws
        /// KeyNotFoundException. The legacy table holds sizes rounded to two decimals before
        /// scaling, and each tuple is height then width.
        /// </summary>
        public PageSetup(string format, PageMargin margin, PageOrientation orientation, bool legacy = false)
        {
            _pageOrientation = orientation;
            _margin = margin;
            Tuple<double, double> paperSizes;
            if (legacy)
            {
                paperSizes = PaperSizeLookup.LegacyPaperSizes[format];
            }
            else
            {
                paperSizes = PaperSizeLookup.PaperSizes[format];
            }
            
            Initialise(paperSizes.Item1, paperSizes.Item2);
            SetPrintingArea();
        }

        public PageSetup(Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings.PaperSize paperSize, PageMargin margin, PageOrientation orientation)
        {
             
            _pageOrientation = orientation;
            _margin = margin;
            // Model sizes are scaled by DPI_96, the same factor PaperSizeLookup applies, so both
            // constructors yield pixel sizes.
            Initialise(paperSize.Height * LogTemplates.LogTemplateConstants.DPI_96, paperSize.Width * LogTemplates.LogTemplateConstants.DPI_96);
            SetPrintingArea();
        }

        #endregion

        #region Private Methods

        private void Initialise(double height, double width)
        {
            // Portrait keeps the given height and width, and any other orientation swaps them:
            // height 1123 and width 794 become 794 high and 1123 wide.
            if (_pageOrientation == PageOrientation.Portrait)
            {
                _paperSize = new PaperSize(height, width);
            }
            else
            {
                _paperSize = new PaperSize(width, height);
            }

            SetPrintingArea();
        }

        /// <summary>
        /// Subtracts the Page Margins from the paper size, to give the Log Printing Area.
        /// </summary>
        private void SetPrintingArea()
        {
            // Margin must not be null and must be in the same units as the paper. A 1123 by 794
            // page with 40 on each side gives an area 1043 high and 714 wide. Margins larger than
            // the paper give negative sizes.
            _logPrintingArea = new PaperSize((_paperSize.Height - _margin.Top - _margin.Bottom),
                (_paperSize.Width - _margin.Left - _margin.Right));
        }

        #endregion
    }
}
