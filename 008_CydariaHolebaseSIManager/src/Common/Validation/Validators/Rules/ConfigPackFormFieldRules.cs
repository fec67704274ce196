/*
 * Requires every Project model in the batch to reference a configuration pack, adding a
 * ConfigPackNotSet error otherwise and returning the same dictionary.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class ConfigPackFormFieldRules : IValidationRule
    {
        /// <summary>
        /// Declares Project as the only entity this rule covers.
        /// </summary>
        public List<EntityDefinition> GetEntitiesToValidate()
        {
            var project = ServiceLocator.CPM.Model.GetEntity(ModelNames.Project.EntityName);

            return new List<EntityDefinition> { project };
        }

        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            foreach (var item in dynamicModels.Keys)
            {
                // validate project
                if (item.Type == ModelNames.Project.EntityName)
                {
                    var configPack = item.Get<Guid?>(ModelNames.Project.CONFIG_PACK_ID);

                    // A null CONFIG_PACK_ID fails this check. Any Guid value passes, with no check
                    // that the pack exists.
                    if (!configPack.HasValue)
                    {
                        // The error is keyed on the ConfigPack Name property name, resolved from
                        // the lambda, rather than on CONFIG_PACK_ID.
                        dynamicModels[item].Add(new ValidationError(ModelNames.GetPropertyName<ConfigPack>(c => c.Name),
                                                                    ValidationRulesResources.ConfigPackNotSet));
                    }
                }
            }

            return dynamicModels;
        }
    }
}
