/*
 * Defines the contract each CSV column class implements: a column name, a compulsory flag, and
 * Get/Set conversion of one trigger level's value. Also defines a holder for the collection of
 * such columns.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal interface ITriggerLevelCsvHeader
    {
        bool IsCompulsory { get; }

        string Name { get; }

        /// <summary>
        /// The implementations shown return null or empty text when the level has no value for the
        /// column.
        /// </summary>
        string Get(TriggerLevelDefinition triggerLevelDefinition);

        void Set(TriggerLevelDefinition triggerLevelDefinition, string value);
    }

    internal sealed class TriggerLevelCsvDefinition
    {
        private readonly ICollection<ITriggerLevelCsvHeader> _triggerLevelCsvHeaders;

        public TriggerLevelCsvDefinition(ICollection<ITriggerLevelCsvHeader> triggerLevelCsvHeaders)
        {
            this._triggerLevelCsvHeaders = triggerLevelCsvHeaders;
        }

        public ICollection<ITriggerLevelCsvHeader> TriggerLevelCsvHeaders { get { return _triggerLevelCsvHeaders; } }
    }
}
