/*
 * Rejects Location models whose edits set both a projected and a geographic coordinate on the same
 * axis: easting with longitude, or northing with latitude. Each pair is checked separately, so one
 * model can receive two errors, and the same dictionary is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    // Rule to prevent changing eastings/northings/latitude/longitude all at the same time
    class LocationDetailsGeometryRule : IValidationRule
    {
        /// <summary>
        /// Declares Location as the only entity this rule covers.
        /// </summary>
        public List<EntityDefinition> GetEntitiesToValidate()
        {
            var location = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            return new List<EntityDefinition> { location };
        }

        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            // Only models whose Type is Location are checked. All others are left without added
            // errors.
            foreach (var location in
                dynamicModels.Keys.Where(
                    d => d.Type == ModelNames.Location.EntityName))
            {
                // Rule to prevent changing eastings/northings/latitude/longitude all at the same time
                if (location.ChangedProperties.Contains(ModelNames.Location.EASTING) && location.ChangedProperties.Contains(ModelNames.Location.LONGITUDE_NUMERIC) &&
                    location[ModelNames.Location.EASTING] != null && location[ModelNames.Location.LONGITUDE_NUMERIC] != null)
                {
                    // Unlike the other rules here, this error is built from a message alone, with
                    // no property name passed.
                    dynamicModels[location].Add(
                        new ValidationError("It is not possible to change both Easting and Longitude fields at the same time"));
                }
                if (location.ChangedProperties.Contains(ModelNames.Location.NORTHING) && location.ChangedProperties.Contains(ModelNames.Location.LATITUDE_NUMERIC) &&
                    location[ModelNames.Location.NORTHING] != null && location[ModelNames.Location.LATITUDE_NUMERIC] != null)
                {
                    dynamicModels[location].Add(
                        new ValidationError("It is not possible to change both Northing and Latitude fields at the same time"));
                }
            }

            return dynamicModels;
        }
    }
}
