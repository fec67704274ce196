/*
 * Holds an x and y scale factor and appends them as a ScaleTransform to a DrawingGroup's transform
 * chain. IsValid rejects non-positive factors and the pair 1, 1, which would change nothing.
 */
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers
{
    public class ScalingParameter
    {
        private double _scaleX;
        public double ScaleX => _scaleX;

        private double _scaleY;
        public double ScaleY
        {
            get { return _scaleY; }
            set { _scaleY = value; }
        }

        public ScalingParameter(double scaleX, double scaleY)
        {
            _scaleX = scaleX;
            _scaleY = scaleY;
        }

        public bool IsValid()
        {
            return _scaleX > 0 && _scaleY > 0 && !(_scaleX == 1 && _scaleY == 1);
        }

        public void ScaleDrawingGroup(DrawingGroup drawing)
        {
            var transformGroup = new TransformGroup();

            // check the drawing doesn't already have a transform. If it does we create
            // a group transform
            if (drawing.Transform != null)
            {
                if (drawing.Transform is TransformGroup)
                {
                    transformGroup = drawing.Transform as TransformGroup;
                }
                else
                {
                    // A single existing transform is wrapped first so that it is applied before
                    // the new scale, since a TransformGroup applies its children in order.
                    transformGroup.Children.Add(drawing.Transform);
                    drawing.Transform = transformGroup;
                }
            }
            else
            {
                drawing.Transform = transformGroup;
            }
            // Each call appends another scale, so calls compound; e.g. scaling by 2 twice gives 4.
            transformGroup.Children.Add(new ScaleTransform(ScaleX, ScaleY));
        }
    }
}
