/*
 * Records the changes to one geotechnical hatch: the hatch itself plus the components updated,
 * added and removed within it. The properties hand out their backing lists directly, so callers
 * fill a report by adding to the returned lists in place.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
    public class GeotechnicalHatchUpdateReport
    {
        private GeotechnicalHatch _hatch;
        /// <summary>
        /// The component lists start empty rather than null, so a report can be filled with Add
        /// calls straight away; the setters can still replace them, including with null.
        /// </summary>
        private List<GeotechnicalHatchComponent> _updatedComponents = new List<GeotechnicalHatchComponent>();
        private List<GeotechnicalHatchComponent> _newComponents = new List<GeotechnicalHatchComponent>();
        private List<GeotechnicalHatchComponent> _removedComponents = new List<GeotechnicalHatchComponent>();

        public GeotechnicalHatch Hatch
        {
            get { return _hatch; }
            set { _hatch = value; }
        }

        public List<GeotechnicalHatchComponent> UpdatedComponents
        {
            get { return _updatedComponents; }
            set { _updatedComponents = value; }
        }

        public List<GeotechnicalHatchComponent> NewComponents
        {
            get { return _newComponents; }
            set { _newComponents = value; }
        }

        public List<GeotechnicalHatchComponent> RemovedComponents
        {
            get { return _removedComponents; }
            set { _removedComponents = value; }
        }
    }
}
