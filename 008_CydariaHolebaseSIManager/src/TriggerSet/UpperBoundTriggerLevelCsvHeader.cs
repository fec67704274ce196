/*
 * Column handler that maps the CSV column named Upper to a trigger level definition's To value,
 * using the shared context to format and parse decimals.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class UpperBoundTriggerLevelCsvHeader : ITriggerLevelCsvHeader
    {
        private TriggerLevelCsvContext _triggerLevelCsvContext;

        public UpperBoundTriggerLevelCsvHeader(TriggerLevelCsvContext triggerLevelCsvContext)
        {
            _triggerLevelCsvContext = triggerLevelCsvContext;
        }

        /// <summary>
        /// Compulsory, so a file without an Upper column fails header validation and no rows are
        /// read.
        /// </summary>
        bool ITriggerLevelCsvHeader.IsCompulsory
        {
            get
            {
                return true;
            }
        }

        string ITriggerLevelCsvHeader.Get(TriggerLevelDefinition triggerLevelDefinition)
        {
            var value = _triggerLevelCsvContext.ToStringDecimal(triggerLevelDefinition.To);
            return value;
        }

        /// <summary>
        /// Must match the CSV header text exactly, since it is the key under which this handler is
        /// found.
        /// </summary>
        string ITriggerLevelCsvHeader.Name
        {
            get { return "Upper"; }
        }

        void ITriggerLevelCsvHeader.Set(TriggerLevelDefinition triggerLevelDefinition, string value)
        {
            // The nullable result from the context is assigned unchanged, so To may end up null.
            decimal? to = _triggerLevelCsvContext.ParseDecimal(value);
            triggerLevelDefinition.To = to;
        }
    }
}
