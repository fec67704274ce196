/*
 * Maps the optional "Primary" CSV column between a picklist display value and the trigger level's
 * PrimaryFilter, which holds the picklist Guid as text.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class PrimaryFilterTriggerLevelCsvHeader : ITriggerLevelCsvHeader
    {
        private readonly TriggerLevelCsvContext _triggerLevelCsvContext;

        public PrimaryFilterTriggerLevelCsvHeader(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            _triggerLevelCsvContext = triggerLevelCsvContext;
        }

        bool ITriggerLevelCsvHeader.IsCompulsory { get { return false; } }

        string ITriggerLevelCsvHeader.Name { get { return "Primary"; } }

        string ITriggerLevelCsvHeader.Get(TriggerLevelDefinition triggerLevelDefinition)
        {
            return _triggerLevelCsvContext.GetPrimaryFilterPicklistValue(triggerLevelDefinition);
        }

        void ITriggerLevelCsvHeader.Set(TriggerLevelDefinition triggerLevelDefinition, string value)
        {
            var primaryFilter = _triggerLevelCsvContext.GetPrimaryFilterPicklistId(value);
            // When no picklist value matches, the null Guid? becomes an empty string. Get then
            // fails to parse that as a Guid and reads it back as null.
            triggerLevelDefinition.PrimaryFilter = primaryFilter.ToString();
        }
    }
}
