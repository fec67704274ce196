/*
 * A legend entry with a name, a description and raw image bytes. GetResizedImage decodes the
 * bytes, orients them from their metadata and resizes them to fit the cell through
 * LogImageProcessor. It then re-encodes them with the encoder the processor chooses and loads the
 * result into a frozen WPF BitmapImage. The image is cached with the size that was requested, and
 * the bytes are then dropped. A later call with the same size returns the cache, while a different
 * size throws BoreholeLogException.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid
{
    public class LegendItem
    {
        /// <summary>
        /// Cache of the last produced image and the cell size it was made for.
        /// </summary>
        private ImageSource _previousImage;
        private Size _previousSizeRequested;

        private byte[] _image;
        private string _name;
        private string _description;

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string ExpressionResult { get; set; }

        public LegendItem(byte[] image, string name, string description)
        {
            _name = name;
            _description = description;
            _image = image;
        }

        public ImageSource GetResizedImage(Size cellSize, out Size actualImageSize)
        {
            #region reuse logic

            if (_previousImage != null)
            {
                // Size equality compares width and height exactly, so any change of size misses
                // the cache.
                if (_previousSizeRequested == cellSize)
                {
                    actualImageSize = new Size(_previousImage.Width, _previousImage.Height);
                    return _previousImage;
                }
            }

            #endregion

            if (_image == null)
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.ImageGridImageNotSet, "Image is not set or has been set to null by previous call of this method");
            }

            // Both values are set before decoding. If decoding throws, _image is still set and no
            // image is cached, so a later call tries again.
            _previousSizeRequested = cellSize;
            // ResizeImage below overwrites this with the size it actually produced.
            actualImageSize = cellSize;

            System.Windows.Media.Imaging.BitmapImage image;
            LogImageProcessor imageProcessor = new LogImageProcessor();

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(_image))
            {
                using (var i = System.Drawing.Image.FromStream(ms))
                {
                    imageProcessor.OrientateBasedOnMetadata(i);
                    using (System.IO.MemoryStream ms1 = new System.IO.MemoryStream())
                    {
                        System.Drawing.Imaging.EncoderParameters ep = null;
                        System.Drawing.Imaging.ImageCodecInfo jgpEncoder = null;
                        using (System.Drawing.Bitmap b = imageProcessor.ResizeImage(cellSize, i, out actualImageSize, out ep, out jgpEncoder))
                        {
                            b.Save(ms1, jgpEncoder, ep);
                        }
                        ms1.Seek(0L, System.IO.SeekOrigin.Begin);
                        image = new System.Windows.Media.Imaging.BitmapImage();
                        image.BeginInit();
                        image.StreamSource = ms1;
                        // OnLoad reads the whole stream during EndInit, which lets ms1 be closed
                        // straight afterwards.
                        image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                        image.EndInit();
                        // Freezing makes the bitmap read-only and usable from threads other than
                        // the one that created it.
                        image.Freeze();
                        ms1.Close();
                    }
                }
                ms.Close();
            }

            // The bytes are released here, so from now on only the cached image for this exact
            // size can be returned.
            _image = null;
            _previousImage = image;

            return image;
        }
    }
}
