/*
 * Bundles a name with two AutoCAD object ids, one for a surface and one for a group, into a value
 * whose fields are set only through the constructor and exposed read-only.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Strata
{
    public struct NameSurfaceGroup
    {
        private string _name;
        private ObjectId _surfaceId;
        private ObjectId _groupId;

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public ObjectId SurfaceId
        {
            get
            {
                return _surfaceId;
            }
        }

        public ObjectId GroupId
        {
            get
            {
                return _groupId;
            }
        }

        /// <summary>
        /// This is the only way to set the fields; default(NameSurfaceGroup) leaves the name null
        /// and both ids at their default values.
        /// </summary>
        public NameSurfaceGroup(string name, ObjectId surfaceId, ObjectId groupId)
        {
            _name = name;
            _surfaceId = surfaceId;
            _groupId = groupId;
        }
    }
}
