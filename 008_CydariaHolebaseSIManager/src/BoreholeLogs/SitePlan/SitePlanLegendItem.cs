/*
 * Read-only legend entry holding a name, a description and an image. The System.Drawing image is
 * converted once, in the constructor, to a WPF ImageSource through DrawingUtilities, and only the
 * converted image is stored and exposed.
 */
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using System.Drawing;


namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.SitePlan
{
    public class SitePlanLegendItem
    {
        private ImageSource _image;

        private string _name;

        private string _description;

        public ImageSource Image
        {
            get { return _image; }
            
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        public SitePlanLegendItem (System.Drawing.Image sourceImage, string name, string description)
        {
            _name = name;
            _description = description;
            _image = DrawingUtilities.ImageToImageSource(sourceImage);
        }
    }
}
