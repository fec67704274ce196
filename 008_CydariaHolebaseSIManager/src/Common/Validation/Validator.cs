using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.Common.Validation
{
    /// <summary>
    /// Checks a batch of dynamic models together, adding what it finds to each model's errors.
    /// ModelManager.Validate hands every validator the same dictionary.
    /// </summary>
    public abstract class Validator
    {
        public abstract void Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels);
    }
}
