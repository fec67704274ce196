using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HolebaseSI.Manager.Model
{
    /// <summary>
    /// Pairs a search criteria with the results it produced
    /// </summary>
    public sealed class CriteriaAndResult<T>
    {
        public Criteria Criteria { get; set; }

        public IList<T> Result { get; set; }

        /// <summary>
        /// Builds the data query for the criteria, returning rows of type T
        /// </summary>
        public static SQLCriteria GetDataExecutable(CriteriaAndResult<T> criteriaAndResult)
        {
            // The model manager builds the full query set from the criteria, and only its data
            // part is used here.
            SQLCriteria dataCriteria = ServiceLocator.Manager.Model.Build(criteriaAndResult.Criteria).DataCriteria;
            // The return type is set to T so the direct SQL layer maps rows onto the same type
            // that Result holds.
            dataCriteria.ReturnType = typeof(T);
            return dataCriteria;
        }
    }
}
