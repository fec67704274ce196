using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HoleBASESI.CoreResources;
using Cydaria.HoleBASESI.CoreResources.Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Validators = Cydaria.HolebaseSI.Manager.Common.Validation.Validators;

namespace Cydaria.HolebaseSI.Manager.Grid
{
    /// <summary>
    /// Provides a bulk update manager for the HoleBASE SI Grid.
    /// </summary>
    public class GridBulkUpdateManager : AbstractBulkUpdateManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridBulkUpdateManager"/> class.
        /// </summary>
        public GridBulkUpdateManager()
        {
        }

        /// <summary>
        /// Updates all filtered database records. If the editMode is <see cref="EditMode.SelectedRows"/>, uses the selectedIds to determine the IDs to edit.
        /// </summary>
        /// <param name="searchDefinition">The search definition.</param>
        /// <param name="propertyDefinition">The property definition.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="selectedIds">The selected ids.</param>
        /// <returns></returns>
        public override async Task<ValidationErrors> BulkUpdate(SearchDefinition searchDefinition, PropertyDefinition propertyDefinition, object propertyValue, IList<Guid> selectedIds)
        {
            // Reported before any work, so the caller sees progress even when searchDefinition is
            // null and nothing is updated.
            this.OnUpdateProgressChanged(GridBulkUpdateManagerResources.Preparing, BULKUPDATE_STAGE_PREPARING);

            ValidationErrors validationErrors = new ValidationErrors();

            // With no search definition no records are touched and an empty error list is returned
            // after the finished stage.
            if (searchDefinition != null)
            {
                EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(propertyDefinition.EntityName);
                PropertyDefinition idPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(entityDefinition, "Id");
                // The passed searchDefinition is modified in place, so the caller's groupings,
                // orderings, limit and filters change too.
                searchDefinition.Groupings.Clear(); // we don't require grouped results from the database so always clear this out.
                searchDefinition.Orderings.Clear(); // we don't require ordered results from the database so always clear this out.
                // Zero removes the row limit so every filtered record is updated, not just one
                // page.
                searchDefinition.MaxResults = 0; // set this so we get ALL results from the database.

                Criteria criteria = new Criteria(searchDefinition)
                {
                    IncludeDataCriteria = true,
                    IncludeFilteredCountCriteria = false,
                    IncludeGroupCount = false,
                    IncludeTotalCountCriteria = false,
                    TreatPickListAs = TreatPickListAs.Id
                };

                // Does not work with packs where the ID property of any entity is not the Guid field.
                if (selectedIds.Count > 0)
                {
                    // we are updating selected rows so come up with a filter group to limit to these IDs
                    // We should use the main entity ID, not the ID of the Selected propertyDefinition, which may be from
                    // a different entity if this BulkUpdateManager is being used from FieldChooserItemList
                    Filter filter = new Filter(idPropertyDefinition, Operator.In, selectedIds);

                    // The ID filter is added to the search definition after the criteria was built
                    // from it, relying on the criteria reading the filter group at execution.
                    searchDefinition.FilterGroup.Filters.Add(filter);
                }

                // Only one query fetches every matching record, so very large filters load them
                // all into memory at once.
                IList<DynamicModel> dynamicModels = ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria).Results;

                // Update geometry bounds if required.
                foreach (DynamicModel dm in dynamicModels.Where(d => d.Type == ModelNames.Location.EntityName))
                {
                    // Location centroids are refreshed before the new value is set, so they use
                    // the geometry as loaded.
                    ServiceLocator.Manager.Map.UpdateLocationDetailsCentroid(dm);
                }

                foreach (DynamicModel dynamicModel in dynamicModels)
                {
                    // Every record gets the same value; the property name is assumed to exist on
                    // each returned model.
                    dynamicModel[propertyDefinition.PropertyName] = propertyValue;
                    dynamicModel.sysActionDesc = "Bulk Update";
                }

                this.OnUpdateProgressChanged(GridBulkUpdateManagerResources.Validating, BULKUPDATE_STAGE_VALIDATING);
                // The Where is lazy, so validation runs again on each enumeration, both for
                // Count() and for the loop over errors.
                IEnumerable<KeyValuePair<DynamicModel, ValidationErrors>> dynamicModelsWithErrors = ServiceLocator.Manager.Model.Validate(dynamicModels, Validators.DefaultValidator.DatabaseAndLocal(Validators.Validations.ParentIdAndKeyField, Validators.Validations.ParentIdAndKeyField)).Where(kvp => kvp.Value.HasValidationErrors);

                // If there are no validation errors then attempt to update the database
                if (dynamicModelsWithErrors.Count() == 0)
                {
                    // Perform the updates straight away: do not wait for the 10 second time frame used when editing one row
                    this.OnUpdateProgressChanged(GridBulkUpdateManagerResources.Updating, BULKUPDATE_STAGE_UPDATING);
                    // Records are written only when none failed validation; one bad record blocks
                    // the whole batch.
                    ServiceLocator.DirectSQLManager.Update(dynamicModels.ToArray());
                }
                else
                {
                    // If there are validation errors then we want to return a collated list of all these errors
                    IEnumerable<PropertyDefinition> propertyDefinitions = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(propertyDefinition, false, false);
                    // Second query fetches key field values with aliased pick lists, so error
                    // messages show readable values rather than stored codes.
                    Criteria keyValueCriteria = new Criteria(propertyDefinition)
                    {
                        IncludeDataCriteria = true,
                        IncludeFilteredCountCriteria = false,
                        IncludeTotalCountCriteria = false,
                        IncludeMainEntityId = true,
                        TreatPickListAs = TreatPickListAs.Value
                    };

                    foreach (PropertyDefinition pd in propertyDefinitions)
                    {
                        keyValueCriteria.Projections.Add(new Projection(pd, null, null));
                    }

                    CriteriaResult<object[]> results = ServiceLocator.Manager.Model.Execute<object[]>(keyValueCriteria);
                    // IndexOf gives -1 when no "Id" alias exists; every record is then logged as
                    // missing key fields.
                    int idIndex = Array.IndexOf(results.Aliases, "Id");

                    foreach (KeyValuePair<DynamicModel, ValidationErrors> kvp in dynamicModelsWithErrors)
                    {
                        StringBuilder builder = new StringBuilder();

                        // Runs before the idIndex check below; a missing "Id" alias gives null values
                        // so the log branch is reached.
                        object[] values = idIndex >= 0 ? results.Results.FirstOrDefault(o => (Guid)o[idIndex] == kvp.Key.Id) : null;

                        if (idIndex >= 0 && values != null)
                        {
                            // Walks columns from last to first, so key values appear in reverse
                            // projection order, e.g. columns A, B, C give "C B A ".
                            for (int i = values.Length - 1; i >= 0; i--)
                            {
                                // Skips the ID column and empty values so only meaningful key text
                                // goes into the message.
                                if (i != idIndex && values[i] != null && !String.IsNullOrEmpty(values[i].ToString()))
                                {
                                    builder.Append(values[i].ToString() + " ");
                                }
                            }
                        }
                        else
                        {
                            Log.Error("Could not find key fields for adding to validation message during 'Bulk Update' for ID : " + kvp.Key.Id.ToString() + " , Type : " + kvp.Key.Type);
                        }

                        // A null new value gets its own message because the formatted message
                        // needs a value to show.
                        if (kvp.Key[propertyDefinition.PropertyName] == null)
                        {
                            builder.Append(HoleBASESI.CoreResources.ValidationMessages.GridResources.InvalidValueNull);
                        }
                        else
                        {
                            builder.Append(String.Format(HoleBASESI.CoreResources.ValidationMessages.GridResources.InvalidValuePropertyName, kvp.Key[propertyDefinition.PropertyName].ToString()));
                        }

                        foreach (ValidationError v in kvp.Value)
                        {
                            // Produces one error per original failure, formatted as "Type - key
                            // values and value text : original message".
                            ValidationError error = new ValidationError(v.Property, kvp.Key.Type + " - " + builder.ToString().TrimEnd() + " : " + v.Message);
                            validationErrors.Add(error);
                        }
                    }
                }
            }

            // Sent on both paths, so "finished" does not mean the update was saved; check the
            // returned errors.
            this.OnUpdateProgressChanged(GridBulkUpdateManagerResources.Finished, BULKUPDATE_STAGE_FINISHED);
            return validationErrors;
        }
    }
}
