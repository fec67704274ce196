/*
 * Maps the compulsory "Theme" CSV column between a numeric theme code and the trigger level's
 * uui_TriggerThemeDefinition id. On import, a code not yet known makes the context create a theme,
 * so rows that repeat a code share one definition.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using System;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class ThemeTriggerLevelCsvHeader : ITriggerLevelCsvHeader
    {
        private readonly TriggerLevelCsvContext _triggerLevelCsvContext;

        public ThemeTriggerLevelCsvHeader(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            _triggerLevelCsvContext = triggerLevelCsvContext;
        }

        bool ITriggerLevelCsvHeader.IsCompulsory { get { return true; } }

        string ITriggerLevelCsvHeader.Name { get { return "Theme"; } }

        string ITriggerLevelCsvHeader.Get(TriggerLevelDefinition triggerLevelDefinition)
        {
            var themeCodeString = default(string);
            // With no theme set, the result is null. If a theme id is set but its definition is
            // not found, the code is null, and ToStringDecimal writes that as an empty string.
            if (triggerLevelDefinition.uui_TriggerThemeDefinition.HasValue)
            {
                var themeCode = _triggerLevelCsvContext.GetTriggerThemeDefinitionThemeCode(triggerLevelDefinition);
                themeCodeString = _triggerLevelCsvContext.ToStringDecimal(themeCode);
            }
            return themeCodeString;
        }

        void ITriggerLevelCsvHeader.Set(TriggerLevelDefinition triggerLevelDefinition, string value)
        {
            var themeCode = _triggerLevelCsvContext.ParseDecimal(value);
            // A blank or non-numeric cell clears the theme instead of creating one.
            var triggerThemeDefinitionUiId = themeCode != null ? new Guid?(_triggerLevelCsvContext.GetTriggerThemeDefinitionId(themeCode.Value)) : default(Guid?);
            triggerLevelDefinition.uui_TriggerThemeDefinition = triggerThemeDefinitionUiId;
        }
    }
}
