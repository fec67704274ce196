/*
 * Holds import outcomes: validation errors keyed by table name and then by the model that failed,
 * plus missing picklist items.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public class ImportResult
    {
        //           Table Name      Model with errors       Validation Errors
        public Dictionary<string, Dictionary<DynamicModel, ValidationErrors>> ValidationErrors { get; set; }
        /// <summary>
        /// Unlike ValidationErrors, this is not created in the constructor, so it stays null until
        /// a caller assigns it.
        /// </summary>
        public Dictionary<string, Dictionary<string, HashSet<string>>> MissingPicklists { get; set; }

        public ImportResult()
	        : base()
        {
            ValidationErrors = new Dictionary<string, Dictionary<DynamicModel, Cydaria.HolebaseSI.Model.Common.Validation.ValidationErrors>>();
        }
    }
}
