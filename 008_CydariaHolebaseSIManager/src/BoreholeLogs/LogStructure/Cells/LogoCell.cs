/*
 * Computes where and how large a logo is drawn inside a cell, and caches the result. GetImage
 * takes the image's natural size from the subclass, insets the available area by the padding,
 * shrinks the image to fit while keeping its aspect ratio, and offsets it by the alignment. It
 * then decodes the subclass's raw bytes again at the fitted width, so the stored bitmap matches
 * the size it is drawn at. The bitmap and its rectangle are kept until ClearContentCache is
 * called.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public abstract class LogoCell : ISpecialCell
    {
        /// <summary>
        /// Filled only by a successful GetImage and reset only by ClearContentCache, so later calls
        /// reuse the same bitmap and rectangle.
        /// </summary>
        private ImageSource _image;
        private Rect _rect;

        private string _value;

        private double _horizontalPadding = 0;   // ratios
        private double _verticalPadding = 0;   // ratios
        private HorizontalContentAlignment _horizontalCellAlignment;
        private VerticalContentAlignment _verticalCellAlignment;

        public string Value { get { return _value; } }
        public double HorizontalPadding { get { return _horizontalPadding; } set { _horizontalPadding = value; } }
        public double VerticalPadding { get { return _verticalPadding; } set { _verticalPadding = value; } }
        public HorizontalContentAlignment HorizontalCellAlignment { get { return _horizontalCellAlignment; } set { _horizontalCellAlignment = value; } }
        public VerticalContentAlignment VerticalCellAlignment { get { return _verticalCellAlignment; } set { _verticalCellAlignment = value; } }

        public LogoCell(string value)
        {
            _value = value;
        }

        /// <summary>
        /// GetImageSource supplies the natural Width and Height used for layout; GetImageBytes
        /// supplies the encoded data that is decoded again at the fitted size.
        /// </summary>
        protected abstract ImageSource GetImageSource();
        protected abstract byte[] GetImageBytes();

        public ImageSource GetImage(double maxWidth, double maxHeight, double wRatio, double hRatio, out Rect extents)
        {
            // On a cache hit this stored rectangle is returned, and the new size limits and ratios
            // are ignored.
            extents = _rect;

            if (_image == null)
            {
                try
                {
                    _image = GetImageSource();
                    if (_image != null)
                    {
                        Point location = new Point(0, 0);
                        Size size = new Size(_image.Width, _image.Height);

                        // apply padding
                        double hPadding = _horizontalPadding * wRatio;
                        double vPadding = _verticalPadding * hRatio;
                        // Padding is applied on an axis only when both sides together still leave
                        // room. Example: maxWidth 100 with padding 0.1 and wRatio 50 gives
                        // hPadding 5, so maxWidth becomes 90 and X becomes 5.
                        if ((hPadding > 0) && (2 * hPadding) < maxWidth)
                        {
                            maxWidth -= (2 * hPadding);
                            location.X += hPadding;
                        }
                        if ((vPadding > 0) && (2 * vPadding) < maxHeight)
                        {
                            maxHeight -= (2 * vPadding);
                            location.Y += vPadding;
                        }
                        // .. and resize to fit in given width/height if necessary

                        if ((_image.Width > maxWidth) || (_image.Height > maxHeight))
                        {
                            double widthFitRatio = maxWidth / _image.Width;
                            double heightFitRatio = maxHeight / _image.Height;
                            double fitRatio = (widthFitRatio < heightFitRatio) ? widthFitRatio : heightFitRatio;
                            size.Width = size.Width * fitRatio;
                            size.Height = size.Height * fitRatio;
                        }

                        // apply cell alignment
                        extents = new Rect();
                        double remainder;
                        // Left and Top add no offset. A remainder is added only when the image is
                        // smaller than the padded area, e.g. Centre vertically gives (50-45)/2 =
                        // 2.5.
                        switch (this.HorizontalCellAlignment)
                        {
                            case HorizontalContentAlignment.Centre:
                                remainder = maxWidth - size.Width;
                                remainder /= 2;
                                if (remainder > 0) location.X += remainder;
                                break;
                            case HorizontalContentAlignment.Right:
                                remainder = maxWidth - size.Width;
                                if (remainder > 0) location.X += remainder;
                                break;
                        }
                        switch (this.VerticalCellAlignment)
                        {
                            case VerticalContentAlignment.Centre:
                                remainder = maxHeight - size.Height;
                                remainder /= 2;
                                if (remainder > 0) location.Y += remainder;
                                break;
                            case VerticalContentAlignment.Bottom:
                                remainder = maxHeight - size.Height;
                                if (remainder > 0) location.Y += remainder;
                                break;
                        }

                        extents = new Rect(location, size);

                        // generate 'decode pixel' resized image
                        var stream = new MemoryStream(GetImageBytes());
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.StreamSource = stream;
                        // OnLoad reads the whole stream during EndInit, which is why the stream
                        // can be closed right after. Freeze makes the bitmap unmodifiable and
                        // usable across threads.
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        // Only the width is set, so the decoder keeps the image's aspect ratio
                        // when it picks the height.
                        image.DecodePixelWidth = (int)Math.Floor(size.Width * LogTemplates.LogTemplateConstants.DPI_300);
                        image.EndInit();
                        image.Freeze();
                        stream.Close();

                        _image = image;
                        _rect = extents;
                    }
                    else
                    {
                        Log.Error("Could not retrieve Image from 'Logo' type");
                        _image = null;
                    }
                }
                catch
                {
                    Log.Error("Could not retrieve Image from 'Logo' type");
                    _image = null;
                }
            }

            return _image;

        }

        /// <summary>
        /// Forces the next GetImage call to rebuild the layout and bitmap, for example with new
        /// size limits.
        /// </summary>
        public virtual void ClearContentCache()
        {
            _image = null;
            _rect = new Rect();
        }
    }
}
