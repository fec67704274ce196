/*
 * Maps the optional "Tertiary" CSV column between a picklist display value and the trigger level's
 * TertiaryFilter, which holds the picklist Guid as text.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class TertiaryFilterTriggerLevelCsvHeader : ITriggerLevelCsvHeader
    {
        private readonly TriggerLevelCsvContext _triggerLevelCsvContext;

        public TertiaryFilterTriggerLevelCsvHeader(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            _triggerLevelCsvContext = triggerLevelCsvContext;
        }

        bool ITriggerLevelCsvHeader.IsCompulsory { get { return false; } }

        string ITriggerLevelCsvHeader.Name { get { return "Tertiary"; } }

        string ITriggerLevelCsvHeader.Get(TriggerLevelDefinition triggerLevelDefinition)
        {
            return _triggerLevelCsvContext.GetTertiaryFilterPicklistValue(triggerLevelDefinition);
        }

        void ITriggerLevelCsvHeader.Set(TriggerLevelDefinition triggerLevelDefinition, string value)
        {
            var tertiaryFilter = _triggerLevelCsvContext.GetTertiaryFilterPicklistId(value);
            // When no picklist value matches, the null Guid? becomes an empty string. Get then
            // fails to parse that as a Guid and reads it back as null.
            triggerLevelDefinition.TertiaryFilter = tertiaryFilter.ToString();
        }
    }
}
