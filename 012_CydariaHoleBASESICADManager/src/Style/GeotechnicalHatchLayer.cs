/*
 * Describes one hatch layer (pattern name and type, colour, angle, scale and its position) as an
 * immutable value whose fields are set only in the constructor. Equals compares all six fields,
 * and a hash of the same six fields is computed once and cached.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class GeotechnicalHatchLayer
    {
        private readonly int _hashCode;

        private readonly int _order;
        private readonly string _hatchName;
        private readonly HatchPatternType _hatchType;
        private readonly Color _colour;
        private readonly double _angle;
        private readonly double _scale;

        public int Order
        {
            get { return _order; }
        }

        public string HatchName
        {
            get { return _hatchName; }
        }

        public HatchPatternType HatchType
        {
            get { return _hatchType; }
        }

        public Color Colour
        {
            get { return _colour; }
        }

        public double Angle
        {
            get { return _angle; }
        }

        public double Scale
        {
            get { return _scale; }
        }

        public GeotechnicalHatchLayer(int order, string hatchName, HatchPatternType hatchType, Color hatchColour, double angle, double scale)
        {
            _order = order;
            _hatchName = hatchName;
            _hatchType = hatchType;
            _colour = hatchColour;
            _angle = angle;
            _scale = scale;

            // Order is part of both the hash and Equals, so the same pattern at a different
            // position counts as a different layer.
            _hashCode = (new { _order, _hatchName, _hatchType, _colour, _angle, _scale }).GetHashCode();
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            var other = obj as GeotechnicalHatchLayer;
            if (other == null)
            {
                return false;
            }

            return _order == other.Order && _hatchName == other.HatchName && _hatchType == other.HatchType &&
                   _colour == other.Colour && _scale == other.Scale && _angle == other.Angle;
        }

        /// <summary>
        /// ShapeStyleManager uses this result as a shape style name. For prefix P, hatch ANSI31,
        /// scale 2 and angle 45 it gives P_ANSI31_&lt;colour display name&gt;_2_45, with the
        /// numbers formatted in the current culture.
        /// </summary>
        public string GetName(string name)
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}", name, _hatchName, _colour.ColorNameForDisplay, _scale, _angle);
        }
    }
}
