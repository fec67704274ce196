/*
 * Read-only holder for the outcome of a CSV import: the parsed trigger levels, the trigger theme
 * definitions that go with them, and the validation errors gathered along the way. The constructor
 * stores the given references as they are, so nothing is copied or enumerated here.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    public sealed class TriggerLevelsFromCsvResult
    {
        private readonly IEnumerable<TriggerLevelDefinition> _triggerLevelDefinitions;
        private readonly IEnumerable<TriggerThemeDefinition> _triggerThemeDefinitions;
        private readonly ValidationErrors _validationErrors;

        public TriggerLevelsFromCsvResult(IEnumerable<TriggerLevelDefinition> triggerLevelDefinitions, IEnumerable<TriggerThemeDefinition> triggerThemeDefinitions, ValidationErrors validationErrors)
        {
            this._triggerLevelDefinitions = triggerLevelDefinitions;
            this._triggerThemeDefinitions = triggerThemeDefinitions;
            this._validationErrors = validationErrors;
        }

        public IEnumerable<TriggerLevelDefinition> TriggerLevelDefinitions { get { return _triggerLevelDefinitions; } }
        public IEnumerable<TriggerThemeDefinition> TriggerThemeDefinitions { get { return _triggerThemeDefinitions; } }

        public ValidationErrors ValidationErrors { get { return _validationErrors; } }
    }
}
