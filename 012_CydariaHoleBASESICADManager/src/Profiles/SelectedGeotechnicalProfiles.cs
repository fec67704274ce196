/*
 * Holds the current selection of Holebase strata, Civil surface profiles and a ground surface,
 * starting with empty lists and no ground surface. HasValue reports whether anything is selected,
 * and Clear resets the selection.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Cydaria.HoleBASESI_CAD.Manager.Strata;
    using System.Collections.Generic;

    public class SelectedGeotechnicalProfiles
    {
        private List<Geology> _geologies = new List<Geology>();
        private List<SelectedSurfaceProfile> _surfaces = new List<SelectedSurfaceProfile>();
        private SelectedSurfaceProfile _groundSurface;

        /// <summary>
        /// A collection of strata from Holebase SI
        /// </summary>
        public List<Geology> Geologies
        {
            get { return _geologies; }
            set { _geologies = value; }
        }

        /// <summary>
        /// A collection of user selected surfaces from the Autodesk AutoCAD Civil environment
        /// </summary>
        public List<SelectedSurfaceProfile> Surfaces
        {
            get { return _surfaces; }
            set { _surfaces = value; }
        }

        public SelectedSurfaceProfile GroundSurface
        {
            get { return _groundSurface; }
            set { _groundSurface = value; }
        }

        public bool HasValue
        {
            get
            {
                // The null-conditional counts treat a list set to null as empty. For example, no
                // geologies, null Surfaces and a set ground surface still gives true.
                return Geologies?.Count > 0 || Surfaces?.Count > 0 || GroundSurface != null;
            }
        }

        public void Clear()
        {
            // Clear empties the existing list objects, so any caller holding the Geologies or
            // Surfaces list sees it emptied too.
            _geologies.Clear();
            _surfaces.Clear();
            _groundSurface = null;
        }
    }
}
