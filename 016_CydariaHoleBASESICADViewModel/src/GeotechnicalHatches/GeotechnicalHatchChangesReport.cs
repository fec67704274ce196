/*
 * Groups lists describing changes to geotechnical hatches: removed hatches, new hatches with their
 * components, per-hatch update reports, and new colour and material entries. It holds no logic,
 * and each property simply reads or replaces its backing field.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
    public class GeotechnicalHatchChangesReport
    {
        /// <summary>
        /// None of these fields is initialised, so each property returns null until a caller
        /// assigns it, and readers cannot assume empty collections.
        /// </summary>
        private List<GeotechnicalHatch> _removedHatches;
        private List<GeotechnicalHatch> _newHatchesAndComponents;
        private List<GeotechnicalHatchUpdateReport> _updatedHatches;
        private IEnumerable<KeyValuePair<string, int>> _newColours;
        private IEnumerable<KeyValuePair<string, string>> _newMaterials;

        public List<GeotechnicalHatch> RemovedHatches
        {
            get { return _removedHatches; }
            set { _removedHatches = value; }
        }

        public List<GeotechnicalHatch> NewHatchesAndComponents
        {
            get { return _newHatchesAndComponents; }
            set { _newHatchesAndComponents = value; }
        }

        public List<GeotechnicalHatchUpdateReport> UpdatedHatches
        {
            get { return _updatedHatches; }
            set { _updatedHatches = value; }
        }

        public IEnumerable<KeyValuePair<string, int>> NewColours
        {
            get { return _newColours; }
            set { _newColours = value; }
        }

        public IEnumerable<KeyValuePair<string, string>> NewMaterials
        {
            get { return _newMaterials; }
            set { _newMaterials = value; }
        }
    }
}
