/*
 * Flags stratum and stratum description records whose top depth is deeper than their base depth.
 * For each model in the batch it looks up the entity definition and, for StratumDetails or
 * StratumDetailDescriptions, compares the DepthTop and DepthBase values, adding an error with the
 * record's key to that model's entry in the dictionary, which is returned.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using System;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class TopDepthIsGreaterThenBaseDepthRule : IValidationRule
    {
        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            foreach (var dynamicModel in dynamicModels.Keys)
            {
                // The entity is looked up for every model, so each model Type must resolve to an
                // entity in the configuration pack model.
                EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(dynamicModel.Type);

                if (entity.EntityName == "StratumDetails"
                    || entity.EntityName == "StratumDetailDescriptions")
                {
                    string propertyTopName = string.Empty;
                    string propertyBaseName = string.Empty;

                    // Both entity kinds use the same property names.
                    if (entity.EntityName == "StratumDetails")
                    {
                        propertyTopName = "DepthTop";
                        propertyBaseName = "DepthBase";
                    }
                    else if (entity.EntityName == "StratumDetailDescriptions")
                    {
                        propertyTopName = "DepthTop";
                        propertyBaseName = "DepthBase";
                    }

                    PropertyDefinition propertyTop = ServiceLocator.CPM.Model.GetProperty(entity, propertyTopName);
                    PropertyDefinition propertyBase = ServiceLocator.CPM.Model.GetProperty(entity, propertyBaseName);

                    // The check is skipped when either depth is missing, so a record with only one
                    // depth passes.
                    if (dynamicModel[propertyTopName] != null && dynamicModel[propertyBaseName] != null)
                    {
                        decimal depthTop = dynamicModel.Get<decimal>(propertyTopName);
                        decimal depthBase = dynamicModel.Get<decimal>(propertyBaseName);

                        // Example: top 5.0 and base 3.0 fail; equal depths such as 3.0 and 3.0
                        // pass because the comparison is strict.
                        if (depthTop > depthBase)
                        {
                            // The key string identifies the record in the error text so the user
                            // can find it.
                            string key = ServiceLocator.Manager.Model.GetKeyFieldString(dynamicModel, entity);

                            dynamicModels[dynamicModel].Add(
                                new ValidationError(ValidationMessages.CPM.ValidationRulesResources.Validation,
                                    ValidationMessages.CPM.ValidationRulesResources.DepthTopCanNotBeDeeperThanDepthBase,
                                    key));
                        }
                    }
                }
            }

            return dynamicModels;
        }

        /// <summary>
        /// Limits this rule to the two stratum entities it checks.
        /// </summary>
        public List<EntityDefinition> GetEntitiesToValidate()
        {
            var stratumEntity = ServiceLocator.CPM.Model.GetEntity("StratumDetails");
            var stratumDescEntity = ServiceLocator.CPM.Model.GetEntity("StratumDetailDescriptions");

            return new List<EntityDefinition>
            {
                stratumEntity,
                stratumDescEntity
            };
        }
    }
}
