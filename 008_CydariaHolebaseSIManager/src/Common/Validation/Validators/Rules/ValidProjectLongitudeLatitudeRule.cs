/*
 * Checks that a Project's Longitude lies within -180 to 180 and its Latitude within -90 to 90,
 * adding an error to the matching field of each Project model that falls outside and returning the
 * same dictionary.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class ValidProjectLongitudeLatitudeRule : IValidationRule
    {
        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            // The bounds are inclusive: a value equal to a limit passes.
            int minLongitude = -180;
            int maxLongitude = 180;
            int minLatitude = -90;
            int maxLatitude = 90;

            foreach (var dynamicModel in dynamicModels.Keys)
            {
                if (dynamicModel.Type == "Project")
                {
                    // Both values are read as nullable, so a project with no coordinates produces
                    // no error.
                    var longitude = dynamicModel.Get<decimal?>("Longitude");
                    var latitude = dynamicModel.Get<decimal?>("Latitude");

                    // Example: a longitude of 180.5 is over 180 and fails, while -180 passes.
                    if (longitude.HasValue && (longitude < minLongitude || longitude > maxLongitude))
                    {
                        dynamicModels[dynamicModel].Add(
                            new ValidationError("Longitude",
                                ValidationMessages.ProjectResources.LongitudeHasToBeBetween180And180));
                    }
                    
                    // Latitude is checked on its own, so one project can get both errors in one
                    // pass.
                    if (latitude.HasValue && (latitude < minLatitude || latitude > maxLatitude))
                    {
                        dynamicModels[dynamicModel].Add(
                            new ValidationError("Latitude",
                                ValidationMessages.ProjectResources.LatitudeHasToBeBetween90And90));
                    }
                }
            }

            return dynamicModels;
        }

        public List<EntityDefinition> GetEntitiesToValidate()
        {
            var projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");

            return new List<EntityDefinition>
            {
                projectEntity,
            };
        }
    }
}
