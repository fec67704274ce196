/*
 * Holds the text placement settings for strip text: attachment point, height, width, offsets and a
 * text style record. The properties are plain get/set with no checks, so zero or negative values
 * pass straight through to the code that applies them.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class TextOptions
    {
        private AttachmentPoint _attachmentPoint;
        private double _textHeight;
        private double _width;
        private double _xOffset;

        public AttachmentPoint AttachmentPoint { get => _attachmentPoint; set => _attachmentPoint = value; }
        public double TextHeight { get => _textHeight; set => _textHeight = value; }
        public double Width { get => _width; set => _width = value; }
        public double XOffset { get => _xOffset; set => _xOffset = value; }
        public double YOffset { get; set; }
        public TextStyleTableRecord TextStyle { get; set; }
    }
}
