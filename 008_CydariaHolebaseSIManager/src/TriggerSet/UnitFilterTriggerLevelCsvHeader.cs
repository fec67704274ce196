/*
 * Maps the optional "Unit" CSV column between a picklist display value and the trigger level's
 * uui_Unit Guid.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class UnitFilterTriggerLevelCsvHeader : ITriggerLevelCsvHeader
    {
        private TriggerLevelCsvContext _triggerLevelCsvContext;

        public UnitFilterTriggerLevelCsvHeader(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            _triggerLevelCsvContext = triggerLevelCsvContext;
        }

        bool ITriggerLevelCsvHeader.IsCompulsory { get { return false; } }

        string ITriggerLevelCsvHeader.Name { get { return "Unit"; } }

        string ITriggerLevelCsvHeader.Get(TriggerLevelDefinition triggerLevelDefinition)
        {
            return _triggerLevelCsvContext.GetUnitFilterPicklistValue(triggerLevelDefinition);
        }

        void ITriggerLevelCsvHeader.Set(TriggerLevelDefinition triggerLevelDefinition, string value)
        {
            // Stores the Guid? directly, so a cell with no matching picklist value leaves uui_Unit
            // null. The other filter columns store an empty string in that case.
            triggerLevelDefinition.uui_Unit = _triggerLevelCsvContext.GetUnitFilterPicklistId(value);
        }
    }
}
