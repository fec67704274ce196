/*
 * Pairs a hatch name with a list of shape style ObjectIds through read-only properties; the list
 * is stored as passed, not copied.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class CrossSectionHatch
    {
        private string _name;
        public string Name { get { return _name; } }

        private List<ObjectId> _shapeStyleIds;
        public List<ObjectId> ShapeStyleIds { get { return _shapeStyleIds; } }

        public CrossSectionHatch(string name, List<ObjectId> shapeStyleIds)
        {
            _name = name;
            _shapeStyleIds = shapeStyleIds;
        }
    }
}
