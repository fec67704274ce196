/*
 * Checks, from both sides, that no stratum's base depth lies below its location's final depth. For
 * each stratum model in the batch, it compares DepthBase with the parent location's final depth.
 * That depth comes from the same batch when the location is there, and otherwise from a cache of
 * stored project locations loaded once per rule instance. For each location model in the batch
 * that has a final depth, it queries the deepest stored DepthBase in both stratum tables. Errors
 * go into the offending model's ValidationErrors, and the same dictionary is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.Persistance;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class BaseDepthDoesNotExceedFinalDepthRule : IValidationRule
    {
        /// <summary>
        /// Maps stored location ids to their non-null final depth for the current project. It stays
        /// null until the first lookup fills it, and every later call on this instance reuses it.
        /// </summary>
        private Dictionary<Guid, decimal> _dictLocationFinalDepth;

        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            foreach (DynamicModel currentModel in dynamicModels.Keys)
            {
                EntityDefinition entityDefinition = IOC.ServiceLocator.CPM.Model.GetEntity(currentModel.Type);
                EntityDefinition locationEntityDefinition = IOC.ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

                // Both stratum entities use the same DepthTop and DepthBase property names. Models
                // of any type other than these two and the location get no errors.
                if (entityDefinition.EntityName == "StratumDetails" ||
                     entityDefinition.EntityName == "StratumDetailDescriptions")
                {
                    string depthTopPropertyName = string.Empty;
                    string depthBasePropertyName = string.Empty;
                    if (entityDefinition.EntityName == "StratumDetails")
                    {
                        depthTopPropertyName = "DepthTop";
                        depthBasePropertyName = "DepthBase";
                    }
                    else if (entityDefinition.EntityName == "StratumDetailDescriptions")
                    {
                        depthTopPropertyName = "DepthTop";
                        depthBasePropertyName = "DepthBase";
                    }
                    PropertyDefinition depthTopPropertyDefinition = IOC.ServiceLocator.CPM.Model.GetProperty(entityDefinition, depthTopPropertyName);
                    PropertyDefinition depthBasePropertyDefinition = IOC.ServiceLocator.CPM.Model.GetProperty(entityDefinition, depthBasePropertyName);

                    if (currentModel[depthTopPropertyName] != null && currentModel[depthBasePropertyName] != null)
                    {
                        decimal depthTop = currentModel.Get<decimal>(depthTopPropertyName);
                        decimal depthBase = currentModel.Get<decimal>(depthBasePropertyName);
                        // The parent location id is read from the property named "uui_" plus the
                        // location entity name and parsed as a Guid. It is then used to find that
                        // location among the batch models by type and id.
                        Guid locationDetails = Guid.Parse(currentModel["uui_" + ModelNames.Location.EntityName].ToString());
                        DynamicModel matchingLocationModel = dynamicModels.Keys.FirstOrDefault(i => i.Type == ModelNames.Location.EntityName && i.Id == locationDetails);
                        decimal locationFinalDepth = default(decimal);
                        // A location edited in the same batch takes priority over the stored one,
                        // so a new final depth is checked against the strata of that same batch.
                        if (matchingLocationModel != null && matchingLocationModel[ModelNames.Location.FINAL_DEPTH] != null)
                        {
                            locationFinalDepth = matchingLocationModel.Get<decimal>(ModelNames.Location.FINAL_DEPTH);
                        }
                        else
                        {
                            // When the location is not in the batch, or its final depth is null
                            // there, the stored value is used. A location with no final depth in
                            // either place is not checked.
                            locationFinalDepth = GetFinalDepthForLocation(locationDetails);
                            // This test must follow the call above, which creates and fills the
                            // cache. GetFinalDepthForLocation returns 0 for an id it does not
                            // hold, so without this test such a stratum would be compared against
                            // a depth of 0.
                            if (!_dictLocationFinalDepth.ContainsKey(locationDetails))
                            {
                                continue;
                            }
                        }
                        // Only a base strictly deeper than the final depth fails: a base of 12.5
                        // against a final depth of 10.0 adds an error, while a base of 10.0
                        // passes.
                        if (depthBase > locationFinalDepth)
                        {
                            object keyField = IOC.ServiceLocator.Manager.Model.GetKeyFieldString(currentModel, entityDefinition);
                            string errorMessage = string.Format(ValidationRulesResources.DepthBaseCanNotBeDeeperThenTheFinalDepthForTheLocation, locationFinalDepth);
                            dynamicModels[currentModel].Add(new ValidationError(ValidationRulesResources.Validation, errorMessage, keyField,
                                ValidationStatus.Error, default(ValidationSource)));
                        }
                    }
                }
                else if (entityDefinition.EntityName == ModelNames.Location.EntityName)
                {
                    string locationFinalDepthPropertyName = ModelNames.Location.FINAL_DEPTH;
                    if (currentModel[locationFinalDepthPropertyName] != null)
                    {
                        decimal locationFinalDepth = currentModel.Get<decimal>(locationFinalDepthPropertyName);
                        // A location's final depth is compared only with stored strata, through
                        // one query per stratum entity. Batch strata that name this location are
                        // covered by the stratum branch above.
                        var entitiesToValidate = GetEntitiesToValidate();
                        foreach (var entityDefinitionToValidate in entitiesToValidate)
                        {
                            decimal maxStratumDepth = GetStratumDepthForLocation(currentModel.Id, entityDefinitionToValidate.TableName);
                            // GetStratumDepthForLocation returns 0 when the location has no stored
                            // strata, so in that case this check fails only for a negative final
                            // depth.
                            if (maxStratumDepth > locationFinalDepth)
                            {
                                // The key field comes from the location definition fetched at the
                                // top of the loop. Each failing stratum entity adds its own error,
                                // so one location can receive two.
                                object keyField = IOC.ServiceLocator.Manager.Model.GetKeyFieldString(currentModel, locationEntityDefinition);
                                string errorMessage = string.Format(ValidationRulesResources.FinalDepthNeedsToBeDeeperThenDepthBaseFor,
                                    entityDefinitionToValidate.Title, maxStratumDepth);
                                dynamicModels[currentModel].Add(new ValidationError(ValidationRulesResources.Validation, errorMessage, keyField,
                                    ValidationStatus.Error, default(ValidationSource)));
                            }
                        }
                    }
                }
            }
            return dynamicModels;
        }

        /// <summary>
        /// Returns both stratum entities, which Validate also uses to choose the tables searched
        /// for a location's deepest stratum.
        /// </summary>
        public List<EntityDefinition> GetEntitiesToValidate()
        {
            EntityDefinition stratumDetailsEntity = IOC.ServiceLocator.CPM.Model.GetEntity("StratumDetails");
            EntityDefinition stratumDetailDescriptionsEntityDefinition = IOC.ServiceLocator.CPM.Model.GetEntity("StratumDetailDescriptions");
            return new List<EntityDefinition>() { stratumDetailsEntity, stratumDetailDescriptionsEntityDefinition };
        }

        /// <summary>
        /// Returns the cached final depth for the id, or 0 when the id is not cached. The first
        /// call runs one query for every non-deleted location of the current project and fills the
        /// cache.
        /// </summary>
        private decimal GetFinalDepthForLocation(Guid locationDetails)
        {
            decimal finalDepth = default(decimal);
            if (_dictLocationFinalDepth == null)
            {
                _dictLocationFinalDepth = new Dictionary<Guid, decimal>();

                string query = @"
                                SELECT  LD.Id, LD.{2}
                                FROM	{1} LD
                                WHERE	LD.sysAction != 'delete'
                                AND		LD.Project = {0}";

                EntityDefinition locationEntity = IOC.ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                DirectSQLQuery sqlQuery = new DirectSQLQuery();
                string projectIDParameter = sqlQuery.AddParameter(IOC.ServiceLocator.Manager.Project.CurrentProjectID.Value);
                // In the format, {0} is the bound project id parameter, {1} the location table and
                // {2} the final depth column. Only the project id is passed as a parameter.
                query = string.Format(query, projectIDParameter, locationEntity.TableName,
                    ModelNames.Location.FINAL_DEPTH);
                sqlQuery.Sql = query;

                using (IDataReader reader = IOC.ServiceLocator.DirectSQLManager.ExecuteReader(sqlQuery))
                {
                    while (reader.Read())
                    {
                        Guid id = default(Guid);
                        decimal rowFinalDepth = default(decimal);
                        if (reader[0] != DBNull.Value)
                        {
                            id = reader.GetGuid(0);
                        }
                        if (reader[1] != DBNull.Value)
                        {
                            rowFinalDepth = reader.GetDecimal(1);
                        }
                        // A null id is stored as Guid.Empty. A second null-id row would make Add
                        // throw on the duplicate key. Rows with a null final depth are not cached.
                        if (reader[1] != DBNull.Value)
                        {
                            _dictLocationFinalDepth.Add(id, rowFinalDepth);
                        }
                    }
                }
            }
            if (_dictLocationFinalDepth.ContainsKey(locationDetails))
            {
                finalDepth = _dictLocationFinalDepth[locationDetails];
            }
            return finalDepth;
        }

        /// <summary>
        /// Returns the largest stored DepthBase among non-deleted rows of the given stratum table
        /// for one location in the current project. Max yields a single row, which is null when
        /// nothing matches, and that leaves the result at 0.
        /// </summary>
        private decimal GetStratumDepthForLocation(Guid locationDetails, string stratumTableName)
        {
            decimal stratumDepth = default(decimal);
            string query = @"
                            SELECT	max(SD.DepthBase) 
                            FROM	{2} SD 
                            WHERE	SD.LocationDetails = {1}
                            AND		SD.sysAction != 'delete'
                            AND		SD.Project = {0}";
            DirectSQLQuery sqlQuery = new DirectSQLQuery();
            string projectIDParameter = sqlQuery.AddParameter(IOC.ServiceLocator.Manager.Project.CurrentProjectID.Value);
            string locationDetailsParameter = sqlQuery.AddParameter(locationDetails);
            query = string.Format(query, projectIDParameter, locationDetailsParameter, stratumTableName);
            sqlQuery.Sql = query;
            using (IDataReader reader = IOC.ServiceLocator.DirectSQLManager.ExecuteReader(sqlQuery))
            {
                while (reader.Read())
                {
                    if (reader[0] != DBNull.Value)
                    {
                        stratumDepth = reader.GetDecimal(0);
                    }
                }
            }
            return stratumDepth;
        }
    }
}
