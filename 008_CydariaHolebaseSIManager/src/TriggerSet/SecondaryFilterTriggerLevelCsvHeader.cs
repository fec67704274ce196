/*
 * Maps the optional "Secondary" CSV column between a picklist display value and the trigger
 * level's SecondaryFilter, which holds the picklist Guid as text.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class SecondaryFilterTriggerLevelCsvHeader : ITriggerLevelCsvHeader
    {
        private readonly TriggerLevelCsvContext _triggerLevelCsvContext;

        public SecondaryFilterTriggerLevelCsvHeader(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            _triggerLevelCsvContext = triggerLevelCsvContext;
        }

        bool ITriggerLevelCsvHeader.IsCompulsory { get { return false; } }

        string ITriggerLevelCsvHeader.Name { get { return "Secondary"; } }

        string ITriggerLevelCsvHeader.Get(TriggerLevelDefinition triggerLevelDefinition)
        {
            return _triggerLevelCsvContext.GetSecondaryFilterPicklistValue(triggerLevelDefinition);
        }

        void ITriggerLevelCsvHeader.Set(TriggerLevelDefinition triggerLevelDefinition, string value)
        {
            var secondaryFilter = _triggerLevelCsvContext.GetSecondaryFilterPicklistId(value);
            // When no picklist value matches, the null Guid? becomes an empty string. Get then
            // fails to parse that as a Guid and reads it back as null.
            triggerLevelDefinition.SecondaryFilter = secondaryFilter.ToString();
        }
    }
}
