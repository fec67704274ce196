/*
 * Enforces unique container IDs on environmental container details models by handing all work to a
 * DistinctColumnRule built for that property.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    /// <summary>
    /// Checks that the ContainerID of the EnvironmentalContainerDetails is unique
    /// </summary>
    public class DistinctCTANContainerIDsRule : IValidationRule
    {
        DistinctColumnRule _distinctColumnRule;

        /// <summary>
        /// The property is resolved during construction, so the configuration model must already be
        /// available. The inner rule also fixes its temp table name and project scoping at this
        /// point.
        /// </summary>
        public DistinctCTANContainerIDsRule()
        {
            //get environmental container details.containerID
            PropertyDefinition containerIDProperty =
                IOC.ServiceLocator.CPM.Model.GetProperty(ModelNames.EnvironmentalContainerDetails.EntityName, ModelNames.EnvironmentalContainerDetails.CONTAINER_ID);

            _distinctColumnRule = new DistinctColumnRule(containerIDProperty);
        }

        /// <summary>
        /// Returns the inner rule's result unchanged.
        /// </summary>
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
