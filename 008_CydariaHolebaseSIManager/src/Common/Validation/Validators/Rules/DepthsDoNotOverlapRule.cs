/*
 * Reports stratum records whose depth ranges overlap other strata at the same location. Validate
 * collects the StratumDetails models in the batch and loads all stored strata once through
 * GetDepthsForLocation. For each location it then merges the submitted depths into the stored
 * list, sorts by top and then base depth, and compares each stratum with the one just before it. A
 * ValidationError is added against the submitted model or, failing that, its location model; the
 * dictionary passed in is changed in place and returned. Stored strata are cached in _stratumList
 * on the rule instance after the first load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class DepthsDoNotOverlapRule : IValidationRule
    {
        /// <summary>
        /// Working copy of one stratum's depth range; IsFromDB marks a row that came only from the
        /// database and was not replaced by a submitted model.
        /// </summary>
        private class Stratum : IComparable<Stratum>
        {
            public Guid LocationId;
            public Guid Id;
            public decimal DepthTop;
            public decimal DepthBase;
            public bool IsFromDB;

            public Stratum(Guid locationId, Guid id, decimal depthTop, decimal depthBase, bool isFromDB)
            {
                LocationId = locationId;
                Id = id;
                DepthTop = depthTop;
                DepthBase = depthBase;
                IsFromDB = isFromDB;
            }

            /// <summary>
            /// Orders by DepthTop, and by DepthBase when tops are equal, so List.Sort puts strata
            /// in the order the overlap scan below relies on.
            /// </summary>
            public int CompareTo(Stratum other)
            {
                var compareTo = DepthTop.CompareTo(other.DepthTop);

                if (compareTo == 0)
                {
                    compareTo = DepthBase.CompareTo(other.DepthBase);
                }

                return compareTo;
            }

            /// <summary>
            /// Equality and hashing use only Id, so the HashSet in Validate holds each stratum once
            /// even if it is flagged by two neighbours.
            /// </summary>
            public override int GetHashCode()
            {
                return Id.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return obj is Stratum && (obj as Stratum).Id == this.Id;
            }
        }

        /// <summary>
        /// Filled on the first GetDepthsForLocation call for StratumDetails and returned as is on
        /// later calls on the same instance.
        /// </summary>
        private List<Stratum> _stratumList;

        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            // Name of the field on a stratum model that holds its location's Id, used to group
            // submitted strata by location.
            string locationIdName = "uui_" + ModelNames.Location.EntityName;

            EntityDefinition stratumEntity = ServiceLocator.CPM.Model.GetEntity("StratumDetails");
            EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            // Both queries are deferred LINQ over dynamicModels.Keys, so they are re-evaluated
            // each time they are enumerated below.
            var stratumDynamicModels = dynamicModels.Keys.Where(d => d.Type == "StratumDetails");
            var locationIdsOfSpecifiedStratums = stratumDynamicModels.Select(s => s.Get<Guid>(locationIdName)).Distinct();
            // Loads every stored stratum at once (filtered by current project when there is one);
            // the per-location split happens in the loop.
            var stratumsFromDB = GetDepthsForLocation(stratumEntity);

            foreach (var locationId in locationIdsOfSpecifiedStratums)
            {
                // ToList gives a new list per location, so strata added below do not reach the
                // cached list, but the Stratum objects in it are shared with the cache and the
                // depth changes made below stay on them.
                var stratumsDepthsForCurrentLocationFromDB = stratumsFromDB.Where(s => s.LocationId == locationId).ToList();

                HashSet<Stratum> stratumsWithInvalidDepths = new HashSet<Stratum>();

                var dynamicModelsForCurrentLocation = stratumDynamicModels.Where(s => s.Get<Guid>("uui_LocationDetails") == locationId);

                foreach (var dynamicModel in dynamicModelsForCurrentLocation)
                {
                    // Models missing either depth are left out of the overlap check entirely.
                    if (dynamicModel["DepthTop"] != null && dynamicModel["DepthBase"] != null)
                    {
                        //find the stratum that exists on the system with an id thats the same as the current one we are doing the depth check for.
                        //If it dont exist on the DB we are about to add this record so add it against the DB data.
                        var existingStratum = stratumsDepthsForCurrentLocationFromDB.FirstOrDefault(d=>d.Id == dynamicModel.Id);
                        // A submitted model with a stored Id replaces that row's depths, and
                        // clearing IsFromDB lets it be the one reported if it overlaps.
                        if (existingStratum != null)
                        {
                            existingStratum.DepthTop = dynamicModel.Get<decimal>("DepthTop");
                            existingStratum.DepthBase = dynamicModel.Get<decimal>("DepthBase");
                            existingStratum.IsFromDB = false;
                        }
                        else
                        {
                            existingStratum = new Stratum(
                               dynamicModel.Get<Guid>(locationIdName),
                               dynamicModel.Id,
                               dynamicModel.Get<decimal>("DepthTop"),
                               dynamicModel.Get<decimal>("DepthBase"),
                               false);

                            // New strata not yet in the database join the comparison with IsFromDB
                            // false.
                            stratumsDepthsForCurrentLocationFromDB.Add(existingStratum);
                        }
                    }
                }

                stratumsWithInvalidDepths = new HashSet<Stratum>();

                // After sorting, any overlap shows up as a stratum whose top lies above the base
                // of the stratum just before it.
                stratumsDepthsForCurrentLocationFromDB.Sort();

                // Holds the previous stratum in sorted order; the first stratum only sets it and
                // is not compared.
                Stratum topStratum = null;
                foreach (var baseStratum in stratumsDepthsForCurrentLocationFromDB)
                {
                    if (topStratum == null)
                    {
                        topStratum = baseStratum;
                        continue;
                    }
                    // Example: previous 0.0–2.0 and current 1.5–3.0 give 1.5 - 2.0 = -0.5, an
                    // overlap; a current top of exactly 2.0 gives 0 and is allowed.
                    var difference = baseStratum.DepthTop - topStratum.DepthBase;
                    if (difference < 0)
                    {
                        // The blame goes to the side that was submitted: if the current stratum is
                        // a stored row, the previous one is flagged, otherwise the current one.
                        if (baseStratum.IsFromDB)
                        {
                            stratumsWithInvalidDepths.Add(topStratum);
                        }
                        else
                        {
                            stratumsWithInvalidDepths.Add(baseStratum);
                        }
                    }
                    topStratum = baseStratum;

                }

                foreach (var stratum in stratumsWithInvalidDepths)
                {
                    string locationKey = String.Empty;
                    // A flagged stratum that is only a stored row has no model in the batch, so
                    // the error falls back to the location model; if neither is present the rule
                    // throws.
                    var dynamicModel = dynamicModels.Keys.FirstOrDefault(d => d.Id.Equals(stratum.Id));
                    var locationDynamicModel = dynamicModels.Keys.FirstOrDefault(d => d.Id == stratum.LocationId);

                    // The location key stays empty when the location itself is not part of the
                    // batch.
                    if (locationDynamicModel != null)
                    {
                        locationKey = ServiceLocator.Manager.Model.GetKeyFieldString(locationDynamicModel, locationDynamicModel);
                    }

                    if (dynamicModel == null)
                    {
                        dynamicModel = locationDynamicModel;
                    }

                    if(dynamicModel == null)
                    {
                        throw new Cydaria.HolebaseSI.Manager.Common.Exceptions.HBBaseException("Overlaping depths valdation rule failed, but could retrieve the failed entity to report problem");
                    }

                    // The message argument is the location key, followed by a space and the
                    // stratum's key when the error is attached to a stratum model.
                    string topBaseDepthEntityId = locationKey;

                    if(dynamicModel.Type != ModelNames.Location.EntityName)
                    {
                        topBaseDepthEntityId += " " + ServiceLocator.Manager.Model.GetKeyFieldString(dynamicModel, dynamicModel);
                    }

                    // The error is added to the errors already held for that model, so one model
                    // can collect several errors from this rule.
                    dynamicModels[dynamicModel].Add(
                        new ValidationError(ValidationMessages.CPM.ValidationRulesResources.Validation,
                            ValidationMessages.CPM.ValidationRulesResources.DepthTopBaseOverlap,
                            topBaseDepthEntityId));

                }
            }

            return dynamicModels;
        }

        /// <summary>
        /// Returns stored strata with their location Ids and depths for the given entity; only the
        /// StratumDetails entity is cached.
        /// </summary>
        private List<Stratum> GetDepthsForLocation(EntityDefinition entity)
        {
            List<Stratum> currentStratumDepths = new List<Stratum>();

            if (entity.EntityName == "StratumDetails")
            {
                if (_stratumList != null)
                {
                    return _stratumList;
                }
                else
                {
                    // The empty list is cached before the query fills it, so the rows read below
                    // also end up in _stratumList.
                    _stratumList = currentStratumDepths;
                }
            }

            // Placeholders: {0} is the project filter, {1} the stratum table, {2} the location
            // table and {3} an extra clause, which is empty here; deleted strata and deleted
            // locations are left out.
            string sql = @" 

SELECT		LD.Id, SD.Id, SD.DepthTop, SD.DepthBase 
FROM		{1} SD
INNER JOIN	{2} LD ON LD.ID = SD.LocationDetails
WHERE		SD.sysAction != 'delete' 
AND			LD.sysAction != 'delete'
{3}
{0}
ORDER BY	SD.DepthTop";

            EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            string whereClause = String.Empty;
            string cPMLocStatus = String.Empty;
            bool hasCurrentProject = ServiceLocator.Manager.Project.HasCurrentProject;

            // The filter text and the @Project parameter are both tied to the same flag, so the
            // query never refers to a parameter that was not added.
            if (hasCurrentProject)
            {
                cPMLocStatus = "AND SD.Project = @Project";
            }

            sql = String.Format(sql, cPMLocStatus, entity.TableName, locationEntity.TableName, whereClause);

            DirectSQLQuery query = new DirectSQLQuery(sql);

            if (hasCurrentProject)
            {
                query.AddParameter("@Project", (object)ServiceLocator.Manager.Project.CurrentProjectID.Value);
            }

            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    // NULL columns leave these defaults, so a stratum with no stored depth counts
                    // as 0 and a missing Id as Guid.Empty.
                    Guid locationId = new Guid();
                    Guid stratumId = new Guid();
                    decimal depthTop = 0;
                    decimal depthBase = 0;

                    if (reader[0] != DBNull.Value)
                        locationId = reader.GetGuid(0);

                    if (reader[1] != DBNull.Value)
                        stratumId = reader.GetGuid(1);

                    if (reader[2] != DBNull.Value)
                        depthTop = reader.GetDecimal(2);

                    if (reader[3] != DBNull.Value)
                        depthBase = reader.GetDecimal(3);

                    currentStratumDepths.Add(new Stratum(locationId, stratumId, depthTop, depthBase, true));
                }
                reader.Close();
            }

            return currentStratumDepths;
        }

        /// <summary>
        /// Tells the validation framework this rule applies only to StratumDetails records.
        /// </summary>
        public List<EntityDefinition> GetEntitiesToValidate()
        {
            var stratumEntity = ServiceLocator.CPM.Model.GetEntity("StratumDetails");

            return new List<EntityDefinition>
            {
                stratumEntity
            };
        }
    }
}
