/*
 * Collects pick list population problems: sets of missing names grouped by key, and validation
 * errors nested under two string keys.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public class PickListPopulationErrors
    {
        public Dictionary<string, HashSet<string>> MissingPicklists { get; set; }

        public Dictionary<string, Dictionary<string, ValidationErrors>> PickListValidationErrors { get; set; }
    }
}
