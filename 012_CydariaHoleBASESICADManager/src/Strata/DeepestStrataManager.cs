using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    /// <summary>
    /// Functions used to calculate and save the deepest strata for a strata surface, and return locations that do not fit within the surface using this calculated strata list
    /// </summary>
    public static class DeepestStrataManager
    {
        #region XRefs

        /// <summary>
        /// Extension dictionary record keys on the no-matches point group; the object id list and
        /// the database id list are stored as two parallel records.
        /// </summary>
        private const string HBSI_BASE_GEOL_OBJECT_ID_XREF = "CYTEZA_Base_Geology_ObjectId";
        private const string HBSI_BASE_GEOL_DB_ID_XREF = "CYTEZA_Base_Geology_DbId";

        #endregion XRefs

        /// <summary>
        /// Gets a list of Base Geology Point and DB Id that make up the bottom geology for a strata surface object id from its extension dictionary.
        /// </summary>
        /// <param name="surfaceId">Strata Surface ObjectId</param>
        /// <returns>Base Geology Point and DB Id list from linked point group</returns>
        public static List<ObjectIdToDbId> GetBaseGeologyPoints(ObjectId surfaceId)
        {
            // Stays null when the surface has no stratum point group or no matching point group,
            // which callers treat as "nothing saved yet".
            List<ObjectIdToDbId> result = null;

            using (DocumentManager.Document.LockDocument())
            {
                using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    StrataGroupMetadata surfaceMetaData = StrataManager.GetStratumPointGroup(surfaceId, transaction);

                    if (surfaceMetaData != null)
                    {
                        PointGroup noMatchesPointGroup = COGOPointsManager.GetPointGroupFromSettings(surfaceMetaData, transaction);
                        if (noMatchesPointGroup != null)
                            result = noMatchesPointGroup.GetObjectAndDbIdsFromExtensionDictionary(HBSI_BASE_GEOL_OBJECT_ID_XREF, HBSI_BASE_GEOL_DB_ID_XREF, transaction);
                    }

                    transaction.Commit();
                }
            }

            return result;
        }

        /// <summary>
        /// Saves a list of Base Geology Point and Ids to a strata surface object id's extension dictionary
        /// </summary>
        /// <param name="strataFilter">Strata Design criteria</param>
        /// <param name="surfaceId">Strata Surface ObjectId</param>
        public static void SaveBaseGeologyPoints(Filter strataFilter, ObjectId surfaceId)
        {
            SaveBaseGeologyPoints(GetBaseGeologies(strataFilter, surfaceId), surfaceId);
        }

        /// <summary>
        ///  Recalculates the Base Geology Points for a strata surface object id and saves them to its extension dictionary when they changed.
        /// </summary>
        /// <param name="strataFilter">Strata Design criteria</param>
        /// <param name="surfaceId">Strata Surface ObjectId</param>
        /// <returns>Whether the base geology point group changed</returns>
        public static bool RefreshBaseGeologyPoints(Filter strataFilter, ObjectId surfaceId)
        {
            bool result = false;
            // Null from the query means no deepest locations; it is treated as an empty list so
            // the comparison below still runs.
            IEnumerable<Guid> newBottomGeology = GetBaseGeologies(strataFilter, surfaceId);

            if (newBottomGeology == null)
            {
                newBottomGeology = Enumerable.Empty<Guid>();
            }

            List<ObjectIdToDbId> currentBottomGeologyPoints = GetBaseGeologyPoints(surfaceId);
            // The comparison is order-sensitive, so the same ids in a different order still count
            // as a change and are saved again. Nothing saved yet compares as an empty list.
            List<Guid> currentBottomGeology = ObjectIdToDbId.GetDBIds(currentBottomGeologyPoints ?? new List<ObjectIdToDbId>());

            if (!currentBottomGeology.SequenceEqual(newBottomGeology))
            {
                //rebase locations that used to be the deepest location and are now no longer the deepest for non-visible strata surfaces
                IEnumerable<ObjectIdToDbId> locationsToRebase = null;

                // Rebasing only runs when bottom strata are hidden; it is limited to locations
                // that were previously saved and are absent from the new list.
                bool includeBottomStrata = DocumentManager.IncludeBottomStrata;
                if (!includeBottomStrata)
                {
                    if (currentBottomGeologyPoints != null)
                    {
                        // Lazily evaluated against newBottomGeology, so it must not be reassigned
                        // before ToggleBasesOfStrata consumes it.
                        locationsToRebase = currentBottomGeologyPoints.Where(x => !newBottomGeology.Contains(x.DbId));
                    }
                    if (locationsToRebase != null)
                    {
                        //basing
                        StrataManager.ToggleBasesOfStrata(!includeBottomStrata, strataFilter, surfaceId, locationsToRebase);
                    }
                }

                //if geology is empty i.e. and no matches then their is no need to add the location to the no matches point group and the logic for setting the colour will causes this location to show up
                if (newBottomGeology.Count() == 0) // no matches
                {

                    //if their previously was no matches then there is no need to try and remove a point group or extension dictionary from the strata surface
                    if (currentBottomGeologyPoints != null)
                    {
                        // Clearing the saved records when nothing matches stops stale points from
                        // being treated as the deepest set on the next refresh.
                        using (DocumentManager.Document.LockDocument())
                        {
                            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                            {
                                StrataGroupMetadata surfaceMetaData = StrataManager.GetStratumPointGroup(surfaceId, transaction);

                                if (surfaceMetaData != null)
                                {
                                    PointGroup noMatchesPointGroup = COGOPointsManager.GetPointGroupFromSettings(surfaceMetaData, transaction);

                                    ExtensionDictionaryManager.RemoveXRecord(HBSI_BASE_GEOL_OBJECT_ID_XREF, noMatchesPointGroup, transaction);
                                    ExtensionDictionaryManager.RemoveXRecord(HBSI_BASE_GEOL_DB_ID_XREF, noMatchesPointGroup, transaction);
                                }

                                transaction.Commit();
                            }
                        }
                    }
                }
                else
                {
                    SaveBaseGeologyPoints(newBottomGeology, surfaceId);

                    // Only a non-empty new set reports a change; clearing to empty returns false
                    // even though the records were removed.
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each location id to its point in the current up-to-date point group and stores the
        /// pairs; ids without a point in that group are dropped.
        /// </summary>
        private static void SaveBaseGeologyPoints(IEnumerable<Guid> bottomGeology, ObjectId surfaceId)
        {
            List<ObjectIdToDbId> bottomGeologyPoints = null;

            if (bottomGeology != null)
            {
                //save the deepest geology lookup from the current deepest geology groups (which contain multiple points for all holes) to the new point group of deepest geology lookup points (one per hole)
                Dictionary<Guid, ObjectId> deepestStrataGroupLocationsMap = null;
                ObjectId pointGroupObjectId = ObjectId.Null;
                PointGroup currentUpToDatePointGroup = null;
                // The lookup runs in its own committed transaction and the write runs in a second
                // one, so the document is locked twice.
                using (DocumentManager.Document.LockDocument())
                {
                    using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                    {
                        StrataGroupMetadata groupSymbolMetadata = StrataManager.GetStratumPointGroup(surfaceId, transaction);
                        string name = groupSymbolMetadata?.GetName();

                        if (groupSymbolMetadata != null)
                        {
                            currentUpToDatePointGroup = COGOPointsManager.GetUpToDatePointGroupFromSettings(groupSymbolMetadata, transaction);
                            if (currentUpToDatePointGroup != null)
                            {
                                pointGroupObjectId = currentUpToDatePointGroup.Id;

                                deepestStrataGroupLocationsMap = StrataManager.GetStratumGroupLocationsMap(currentUpToDatePointGroup, transaction);
                            }
                        }

                        transaction.Commit();
                    }
                }

                // Nothing is written when the group has no points or none of the ids match, so
                // previously saved records stay as they were.
                if (deepestStrataGroupLocationsMap != null && deepestStrataGroupLocationsMap.Count > 0)
                {
                    bottomGeologyPoints = new List<ObjectIdToDbId>();
                    foreach (Guid geology in bottomGeology)
                    {
                        if (deepestStrataGroupLocationsMap.ContainsKey(geology))
                        {
                            bottomGeologyPoints.Add(new ObjectIdToDbId(deepestStrataGroupLocationsMap[geology], geology));
                        }
                    }

                    if (bottomGeologyPoints.Count > 0)
                    {
                        using (DocumentManager.Document.LockDocument())
                        {
                            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                            {
                                // The point group read in the earlier transaction is closed now,
                                // so it is opened again in this one for the write.
                                (transaction.GetObject(pointGroupObjectId, OpenMode.ForWrite) as PointGroup).AddObjectAndDbIdsToExtensionDictionary(bottomGeologyPoints, HBSI_BASE_GEOL_OBJECT_ID_XREF, HBSI_BASE_GEOL_DB_ID_XREF, transaction);
                                transaction.Commit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns one row per location as [location id, max base depth], ordered by location id,
        /// for locations that have any stratum matching the filter. The max is taken over all
        /// strata of the location.
        /// </summary>
        private static IList GetDeepestGeologies(Filter filter)
        {
            // Get Locations
            var locationIdProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            var stratumDepthProperty = ServiceLocator.CPM.Model.GetProperty("StratumDetails", "DepthBase");

            var locationIdColumnSQL = ServiceLocator.Manager.Model.GetColumnSQL(locationIdProperty);
            var deepestGeologyCriteria = new Criteria(locationIdProperty);
            deepestGeologyCriteria.Projections.Add(new Projection(locationIdProperty));
            deepestGeologyCriteria.SearchDefinition.FilterGroup = new FilterGroup();
            deepestGeologyCriteria.SearchDefinition.FilterGroup.Filters.Add(filter);

            var deepestGeologyBuildResult = ServiceLocator.Manager.Model.Build(deepestGeologyCriteria);

            // Filter Locations to those which are linked to Geology with the deepest depth
            var deepestStrataSearchDefinition = new SearchDefinition(stratumDepthProperty);
            // The subquery limits rows to locations with a matching stratum, while the depth
            // maximum itself ignores the filter.
            deepestStrataSearchDefinition.PreFilterGroup = DocumentManager.SelectedLocationGroupsFilter;
            deepestStrataSearchDefinition.Orderings.Add(new Ordering(locationIdProperty, true));
            deepestStrataSearchDefinition.Groupings.Add(new Grouping(stratumDepthProperty) { Aggregate = Aggregate.Max });

            var deepestStrataCriteria = new Criteria(deepestStrataSearchDefinition);
            deepestStrataCriteria.Projections.Add(new Projection(locationIdProperty));

            var deepestStrataResult = ServiceLocator.Manager.Model.Build(deepestStrataCriteria);
            // Optimised for execution then for viewing
            deepestStrataResult.SQLBuilder.AddWhere(locationIdColumnSQL + " IN (" + ((DirectSQLQuery)deepestGeologyBuildResult.DataCriteria).EstimatedExecuteSQL + ")", true);

            return ServiceLocator.DirectSQLManager.List(deepestStrataResult.SQLBuilder.Build(true));
        }

        /// <summary>
        /// Same shape and ordering as GetDeepestGeologies, but the filter applies to the strata
        /// themselves, so the max covers matching strata only.
        /// </summary>
        private static IList GetBaseDepthGeologies(Filter filter)
        {
            // Get Locations
            var locationIdProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            var stratumDepthProperty = ServiceLocator.CPM.Model.GetProperty("StratumDetails", "DepthBase");

            var locationIdColumnSQL = ServiceLocator.Manager.Model.GetColumnSQL(locationIdProperty);

            var deepestStrataSearchDefinition = new SearchDefinition(stratumDepthProperty);
            deepestStrataSearchDefinition.PreFilterGroup = DocumentManager.SelectedLocationGroupsFilter;
            deepestStrataSearchDefinition.Orderings.Add(new Ordering(locationIdProperty, true));
            deepestStrataSearchDefinition.Groupings.Add(new Grouping(stratumDepthProperty) { Aggregate = Aggregate.Max });

            var deepestStrataCriteria = new Criteria(deepestStrataSearchDefinition);
            deepestStrataCriteria.SearchDefinition.FilterGroup = new FilterGroup();
            deepestStrataCriteria.SearchDefinition.FilterGroup.Filters.Add(filter); 

            deepestStrataCriteria.Projections.Add(new Projection(locationIdProperty));

            var deepestStrataResult = ServiceLocator.Manager.Model.Build(deepestStrataCriteria);

            return ServiceLocator.DirectSQLManager.List(deepestStrataResult.SQLBuilder.Build(true));


        }

        /// <summary>
        /// A location counts as bottom geology when its deepest stratum of any kind has the same
        /// depth as its deepest matching stratum, for example 12.5 and 12.5. A location with a
        /// deeper non-matching layer, for example 15.0 against 12.5, is left out.
        /// </summary>
        private static List<Guid> GetBaseGeologies(Filter strataFilter, ObjectId surfaceId)
        {
            IList deepestGeologies = GetDeepestGeologies(strataFilter);
            IList deepestBaseGeologies = GetBaseDepthGeologies(strataFilter);

            List<Guid> newBottomGeology = null;
            if (deepestGeologies.Count > 0)
            {
                // Rows are paired by position and rely on both queries being ordered by location
                // id. When the counts differ, null is returned rather than pairing the rows
                // wrongly.
                if (deepestGeologies.Count == deepestBaseGeologies.Count)
                {
                    newBottomGeology = new List<Guid>();
                    for (int i = 0; i < deepestGeologies.Count; i++)
                    {
                        object[] deepestLoc = (deepestGeologies[i] as object[]);
                        object[] deepestBaseLoc = (deepestBaseGeologies[i] as object[]);

                        // Both the location id and the depth must be equal, which guards against
                        // rows that are out of alignment.
                        if (deepestLoc[0].Equals(deepestBaseLoc[0]) && deepestLoc[1].Equals(deepestBaseLoc[1]))
                        {
                            newBottomGeology.Add((Guid)deepestLoc[0]);
                        }
                    }
                }
            }

            return newBottomGeology;
        }

    }
}
