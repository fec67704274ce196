/*
 * Contract for one named CSV column, which may be compulsory, that reads and writes a
 * TriggerLevelDefinition value as a string.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal interface ITriggerLevelCsvHeader
    {
        bool IsCompulsory { get; }
        string Name { get; }
        string Get(TriggerLevelDefinition triggerLevelDefinition);
        void Set(TriggerLevelDefinition triggerLevelDefinition, string value);
    }
}
