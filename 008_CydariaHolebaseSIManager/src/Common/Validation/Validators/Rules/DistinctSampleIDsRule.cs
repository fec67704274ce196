/*
 * Makes sample IDs of SampleInformation records unique by handing the sample ID property to a
 * DistinctColumnRule and forwarding both interface calls to it.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class DistinctSampleIDsRule : IValidationRule
    {
        DistinctColumnRule _distinctColumnRule;

        /// <summary>
        /// The property is looked up once when the rule is built, so the configuration pack model
        /// must already be loaded through the service locator.
        /// </summary>
        public DistinctSampleIDsRule()
        {
            var sampleIdProperty = ServiceLocator.CPM.Model.GetProperty(
                ModelNames.SampleInformation.EntityName,
                ModelNames.SampleInformation.SampleId);

            _distinctColumnRule = new DistinctColumnRule(sampleIdProperty);
        }

        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            return _distinctColumnRule.Validate(dynamicModels);
        }

        public List<EntityDefinition> GetEntitiesToValidate()
        {
            return _distinctColumnRule.GetEntitiesToValidate();
        }
    }
}
