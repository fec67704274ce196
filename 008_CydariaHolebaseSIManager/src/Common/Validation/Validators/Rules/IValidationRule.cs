/*
 * Contract for a validation rule that names the entity definitions it checks and takes a map from
 * dynamic models to their errors, returning a map of the same kind.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules {
    public interface IValidationRule {
        Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels);
        List<EntityDefinition> GetEntitiesToValidate();
    }
}
