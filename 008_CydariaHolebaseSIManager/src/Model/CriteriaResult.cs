/*
 * Bundles three SQLCriteria (one for data, one for a filtered count and one for a total count)
 * with an array of aliases and an SQLBuilder. Every property is fixed by the constructor, because
 * all setters are private.
 */
using Cydaria.HolebaseSI.Manager.Persistance;

namespace Cydaria.HolebaseSI.Manager.Model
{
    public sealed class CriteriaResult
    {
        /// <summary>
        /// Holds the very array instance passed to the constructor, so later changes to that array
        /// show through this property.
        /// </summary>
        public string[] Aliases { get; private set; }
        public SQLCriteria DataCriteria { get; private set; }
        public SQLCriteria FilteredCountCriteria { get; private set; }
        public SQLCriteria TotalCountCriteria { get; private set; }
        public SQLBuilder SQLBuilder { get; private set; }

        public CriteriaResult(string[] aliases, SQLCriteria dataCriteria, SQLCriteria filteredCountCriteria, SQLCriteria totalCountCriteria, SQLBuilder builder)
        {
            this.Aliases = aliases;
            this.DataCriteria = dataCriteria;
            this.FilteredCountCriteria = filteredCountCriteria;
            this.TotalCountCriteria = totalCountCriteria;
            this.SQLBuilder = builder;
        }
    }
}
