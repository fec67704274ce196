/*
 * Maps the compulsory "Lower" CSV column to a trigger level's From value. It formats the value on
 * export and parses it on import, both through the shared TriggerLevelCsvContext.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class LowerBoundTriggerLevelCsvHeader : ITriggerLevelCsvHeader
    {
        private TriggerLevelCsvContext _triggerLevelCsvContext;
        
        public LowerBoundTriggerLevelCsvHeader(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            _triggerLevelCsvContext = triggerLevelCsvContext;
        }

        bool ITriggerLevelCsvHeader.IsCompulsory { get { return true; } }

        string ITriggerLevelCsvHeader.Name { get  { return "Lower"; } }

        string ITriggerLevelCsvHeader.Get(TriggerLevelDefinition triggerLevelDefinition)
        {
            return _triggerLevelCsvContext.ToStringDecimal(triggerLevelDefinition.From);
        }

        void ITriggerLevelCsvHeader.Set(TriggerLevelDefinition triggerLevelDefinition, string value)
        {
            // A blank or unparseable cell gives null, so From is cleared and no error is raised.
            // Both formatting and parsing follow the current culture.
            var fromValue = _triggerLevelCsvContext.ParseDecimal(value);
            triggerLevelDefinition.From = fromValue;
        }
    }
}
