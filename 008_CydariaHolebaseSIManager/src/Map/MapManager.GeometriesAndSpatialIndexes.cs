/*
 * Keeps the map geometry columns of projects, location groups and locations in step with their
 * coordinates, and supplies small map helpers. Shapes given in any coordinate system are converted
 * to the project's own system, then projected to long/lat and Bing, and all three forms are
 * written together by direct SQL. Location details instead receive the three geometries as model
 * properties and get their easting/northing or longitude/latitude back-filled. Project bound and
 * centroid writes, and location moves, are followed by database scripts that recompute project
 * bounds, centroid and long/lat, so those scripts run after the geometry writes. Spatial index
 * rebuilds run as background tasks, one per geometry property, tracked in a shared dictionary of
 * cancellation sources that a new rebuild cancels and replaces.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Extensions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Persistance;
using Microsoft.SqlServer.Types;
using NHibernate.Criterion;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Provides methods that allow operations on application map.
    /// </summary>    
    public sealed partial class MapManager : IDisposable
    {
        #region public members

        #region projectStuff
        /// <summary>
        /// Replaces the stored themes of one layer definition with its defaults. Every theme loaded
        /// for the definition is deleted first, then the default set produced by the visitor is
        /// saved.
        /// </summary>
        public void ResetMapLayerThemes(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            ICollection<MapLayerTheme> mapLayerThemes;
            ServiceLocator.CPM.Map.LoadMapLayerThemes(iMapLayerThemeMapLayerDefinition, out mapLayerThemes);
            foreach (MapLayerTheme mapLayerTheme in mapLayerThemes)
            {
                ServiceLocator.CPM.Map.DeleteMapLayerTheme(mapLayerTheme);
            }

            // The visitor works from the definition's concrete type, so each kind of layer
            // definition supplies its own default themes and conditions.
            DefaultMapLayerThemes defaultMapLayerThemes = DefaultMapLayerThemesMapLayerDefinitionVisitor.Visit(iMapLayerThemeMapLayerDefinition);

            foreach (MapLayerTheme mapLayerTheme in defaultMapLayerThemes.MapLayerThemes)
            {
                ServiceLocator.CPM.Map.SaveMapLayerTheme(mapLayerTheme);
            }

            // Conditions are saved only after every default theme has been saved.
            foreach (MapLayerThemeCondition mapLayerThemeCondition in defaultMapLayerThemes.MapLayerThemeConditions)
            {
                ServiceLocator.CPM.Map.SaveMapLayerThemeCondition(mapLayerThemeCondition);
            }
        }

        /// <summary>
        /// Returns fixed constraints per unit. Decimal degrees carry bounding values of 180/-180
        /// and 90/-90. Feet and meters share the same arguments and pass null for those four
        /// bounds. Unknown, and any unit not listed, throws NotImplementedException rather than
        /// returning a default.
        /// </summary>
        public GeographyUnitConstraints GetGeographyUnitConstraints(GeographyUnit geographyUnit)
        {
            GeographyUnitConstraints geographyUnitConstraints;

            switch (geographyUnit)
            {
                case GeographyUnit.DecimalDegree:
                    geographyUnitConstraints = new GeographyUnitConstraints(3, 4, 180, -180, 90, -90);
                    break;
                case GeographyUnit.Feet:
                    geographyUnitConstraints = new GeographyUnitConstraints(6, 2, null, null, null, null);
                    break;
                case GeographyUnit.Meter:
                    geographyUnitConstraints = new GeographyUnitConstraints(6, 2, null, null, null, null);
                    break;
                case GeographyUnit.Unknown:
                default:
                    throw new NotImplementedException();
            }

            return geographyUnitConstraints;
        }

        /// <summary>
        /// spilt the list into MULTIPLE list of list
        /// </summary>
        public static List<List<object[]>> SplitList(List<object[]> listToSplit, int nSize = 100)
        {
            // Chunks by index: each pass takes up to nSize items starting at i. For example, 250
            // items with nSize 100 give ranges [0,100), [100,200) and [200,250), and the last
            // chunk holds the 50 left over. An empty input yields an empty outer list. GetRange
            // makes new inner lists, but the object[] rows themselves are shared with the input.
            var returnList = new List<List<object[]>>();

            for (int i = 0; i < listToSplit.Count; i += nSize)
            {
                returnList.Add(listToSplit.GetRange(i, Math.Min(nSize, listToSplit.Count - i)));
            }

            return returnList;
        }

        /// <summary>
        /// Writes one entity's bounds or centroid in three forms with a single UPDATE. The shape is
        /// first converted from providedIn to the project's coordinate system when the two differ.
        /// If that conversion fails, a warning is logged, the shape becomes null and no row is
        /// written. baseShapeIsBounds selects both the column set and the projection suffix.
        /// </summary>
        void UpdateGeometries(Guid projectId, EntityDefinition updateEntity, Guid entityId, BaseShape baseShape, MapCoordinateSystem providedIn, bool baseShapeIsBounds)
        {
            MapCoordinateSystem mapCoordinateSystem = GetProjectMapCoordinateSystem(projectId);

            if (!providedIn.Equals(mapCoordinateSystem))
            {
                BaseShape newBaseShape;
                if (Convert(baseShape, providedIn, mapCoordinateSystem, out newBaseShape))
                {
                    baseShape = newBaseShape;
                }
                else
                {
                    Log.Warning("Could not convert shape '{0}' from '{1}' to '{2}'", baseShape, providedIn.Proj, mapCoordinateSystem.Proj);
                    baseShape = null;
                }
            }

            if (baseShape != null)
            {
                // The two returned projections are used by position. The first feeds the LongLat
                // column and the second the Bing column, and both convert from the project's
                // system.
                Tuple<string, Projection>[] projections = GetCoordinateConversionProjectionsToLongLatAndBing(mapCoordinateSystem, baseShapeIsBounds ? GeometryColumnSuffix.Bounds : GeometryColumnSuffix.Centroid);

                DirectSQLQuery directSQLQuery = new DirectSQLQuery();

                // The shape, now in the project's coordinate system, becomes a geometry with SRID
                // 0. This value goes to the plain Bounds or Centroid column and is also the source
                // for both projected forms.
                SqlGeometry longLatBaseShape = baseShape.ToSqlGeometry(0);
                SqlGeometry sqlLongLatBaseShape = (projections[0].Item2).ConvertToExternalProjection(longLatBaseShape);
                SqlGeometry sqlBingBaseShape = (projections[1].Item2).ConvertToExternalProjection(longLatBaseShape);

                string sql;

                if (baseShapeIsBounds)
                {
                    // Only the table name is concatenated, taken from the entity definition; the
                    // geometries and the id are bound as parameters.
                    sql = "UPDATE " + updateEntity.TableName + " SET Bounds = @BaseShape, LongLatBounds = @LongLat, BingBounds = @Bing WHERE Id = @EntityId";
                }
                else
                {
                    sql = "UPDATE " + updateEntity.TableName + " SET  Centroid = @BaseShape, LongLatCentroid = @LongLat, BingCentroid = @Bing WHERE Id = @EntityId";
                }

                directSQLQuery.Sql = sql;
                directSQLQuery.AddParameter("@BaseShape", longLatBaseShape);
                directSQLQuery.AddParameter("@LongLat", sqlLongLatBaseShape);
                directSQLQuery.AddParameter("@Bing", sqlBingBaseShape);
                directSQLQuery.AddParameter("@EntityId", entityId);

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(directSQLQuery);
            }
            else
            {
                Log.Error("Error updating bounds, baseShape cannot be null");
            }
        }

        /// <summary>
        /// Returns null when either coordinate is missing, so callers can pass nullable model
        /// values directly. Otherwise x becomes the point's X and y its Y, as a geometry with SRID
        /// 0.
        /// </summary>
        static SqlGeometry GetGeometryFromCoordinates(decimal? x, decimal? y)
        {
            SqlGeometry sqlGeometry = null;

            if (x != null && y != null)
            {
                sqlGeometry = new PointShape((double)x.Value, (double)y.Value).ToSqlGeometry(0);
            }

            return sqlGeometry;
        }

        /// <summary>
        /// Works in two steps. A projection query reads only the project's uui_MapCoordinateSystem
        /// id, and the configuration pack then loads the coordinate system with that id.
        /// </summary>
        public MapCoordinateSystem GetProjectMapCoordinateSystem(Guid projectId)
        {
            DetachedCriteria detachedCriteria = DetachedCriteria.ForEntityName("Project")
                .SetProjection(Projections.Property("uui_MapCoordinateSystem")).Add(Restrictions.IdEq(projectId));
            Guid mapCoordinateSystemId = ServiceLocator.Persistance.Load<Guid>(detachedCriteria);

            MapCoordinateSystem mapCoordinateSystem;
            ServiceLocator.CPM.Map.LoadMapCoordinateSystem(mapCoordinateSystemId, out mapCoordinateSystem);

            return mapCoordinateSystem;
        }

        /// <summary>
        /// Reads one stored geometry back as a shape, but only for a Bing or long/lat coordinate
        /// system. The property picks the entity and whether bounds or centroid is wanted, and the
        /// coordinate system picks the matching projected column. Any other system throws
        /// NotImplementedException. For example, ProjectBounds with a Bing system reads the column
        /// named by BING_BOUNDS_GEOMETRY_COLUMN on the Project row.
        /// </summary>
        public BaseShape GetShape(GeometryProperty geometryProperty, Guid id, MapCoordinateSystem mapCoordinateSystem)
        {
            string entityName;
            bool isBounds;

            switch (geometryProperty)
            {
                case GeometryProperty.LocationCentroid:
                    entityName = ModelNames.Location.EntityName;
                    isBounds = false;
                    break;

                case GeometryProperty.LocationGroupBounds:
                    entityName = "LocationGroup";
                    isBounds = true;
                    break;

                case GeometryProperty.ProjectBounds:
                    entityName = "Project";
                    isBounds = true;
                    break;

                case GeometryProperty.ProjectCentroid:
                    entityName = "Project";
                    isBounds = false;
                    break;

                default:
                    throw new NotImplementedException();
            }

            string geometryColumn;

            if (IsBingMapCoordinateSystem(mapCoordinateSystem))
            {
                if (isBounds)
                {
                    geometryColumn = BING_BOUNDS_GEOMETRY_COLUMN;
                }
                else
                {
                    geometryColumn = BING_CENTROID_GEOMETRY_COLUMN;
                }
            }
            else if (IsLongLatMapCoordinateSystem(mapCoordinateSystem))
            {
                if (isBounds)
                {
                    geometryColumn = LONG_LAT_BOUNDS_GEOMETRY_COLUMN;
                }
                else
                {
                    geometryColumn = LONG_LAT_CENTROID_GEOMETRY_COLUMN;
                }
            }
            else
            {
                throw new NotImplementedException();
            }

            BaseShape baseShape = null;

            SQLCriteria sQLCriteria = SQLCriteria.ForEntity(entityName, entityName);
            sQLCriteria.AddWhere(entityName + ".Id", id, true);
            // The column is projected through its ToString() method, which on SQL Server geometry
            // yields well-known text. A null column comes back as null, and the method then
            // returns a null shape.
            sQLCriteria.Projections.Add(new SQLProjection("WKT", geometryColumn + ".ToString()"));
            string wellKnownData = ServiceLocator.DirectSQLManager.Load<string>(sQLCriteria);

            if (wellKnownData != null)
            {
                baseShape = BaseShape.CreateShapeFromWellKnownData(wellKnownData);
            }

            return baseShape;
        }

        /// <summary>
        /// Parses by enum member name. When the string matches no member, TryParse leaves the
        /// enum's default value in place, and that value is returned without any error.
        /// </summary>
        public SqlGeometryType GetSqlGeometryType(string sqlGeometryTypeString)
        {
            SqlGeometryType sqlGeometryType;
            Enum.TryParse<SqlGeometryType>(sqlGeometryTypeString, out sqlGeometryType);

            return sqlGeometryType;
        }

        public void RebuildLocationDetailsSpatialIndex(Guid projectId)
        {
            // we need to update the long and lat points of the project when location details are bullk updated
            TryUpdateProjectBoundsAndCentroid(projectId);
        }

        /// <summary>
        /// Restarts the rebuild for one property. Any rebuild already tracked for it is cancelled,
        /// its source disposed and its entry removed before the new one starts, so the dictionary
        /// keeps one source per property.
        /// </summary>
        void RebuildSpatialIndexes(GeometryProperty geometryProperty)
        {
            CancellationTokenSource cancellationTokenSource;
            if (_rebuildSpatialIndexesCancellationTokenSources.TryGetValue(geometryProperty, out cancellationTokenSource))
            {
                cancellationTokenSource.Cancel();
                cancellationTokenSource.Dispose();
                _rebuildSpatialIndexesCancellationTokenSources.Remove(geometryProperty);
            }

            RebuildSpatialIndexesBegin(geometryProperty);
        }

        /// <summary>
        /// Runs on a pool thread. Cancellation is checked before the script is built, before it
        /// runs and after it finishes. Because the token is the one passed to StartNew, a
        /// cancellation ends as a cancelled task rather than a faulted one. The SQL statement
        /// receives no token, so once it starts it runs to the end.
        /// </summary>
        static RebuildSpatialIndexesParameter RebuildSpatialIndexesAsync(object state)
        {
            RebuildSpatialIndexesParameter parameter = state as RebuildSpatialIndexesParameter;

            parameter.CancellationToken.ThrowIfCancellationRequested();

            DirectSQLQuery directSQLQuery = Scripts.GetUpdateSpatialIndexesTight(parameter.GeometryProperty);

            parameter.CancellationToken.ThrowIfCancellationRequested();

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(directSQLQuery);

            parameter.CancellationToken.ThrowIfCancellationRequested();

            return parameter;
        }

        /// <summary>
        /// Registers the new source before starting the task, so a later call can find and cancel
        /// it. Both continuations use FromCurrentSynchronizationContext, which throws when the
        /// calling thread has no synchronization context; the continuations then run back on that
        /// context.
        /// </summary>
        void RebuildSpatialIndexesBegin(GeometryProperty geometryProperty)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            _rebuildSpatialIndexesCancellationTokenSources[geometryProperty] = cancellationTokenSource;

            RebuildSpatialIndexesParameter rebuildSpatialIndexesParameter = new RebuildSpatialIndexesParameter
            {
                CancellationToken = cancellationTokenSource.Token,
                GeometryProperty = geometryProperty,
            };

            Task<RebuildSpatialIndexesParameter> task = Task.Factory.StartNew<RebuildSpatialIndexesParameter>(RebuildSpatialIndexesAsync, rebuildSpatialIndexesParameter, rebuildSpatialIndexesParameter.CancellationToken, TaskCreationOptions.None, TaskScheduler.Default);
            // The fault continuation uses CancellationToken.None, so errors are always logged. The
            // completion continuation is tied to the rebuild's token and is skipped once that
            // rebuild is cancelled; in that case the restarting call has already removed the
            // entry.
            task.ContinueWith(RebuildSpatialIndexesFaulted, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
            task.ContinueWith(RebuildSpatialIndexesRanToCompletion, rebuildSpatialIndexesParameter.CancellationToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        void RebuildSpatialIndexesFaulted(Task task)
        {
            Log.Error("Error rebuilding Spatial Index", task.Exception);
        }

        void RebuildSpatialIndexesRanToCompletion(Task<RebuildSpatialIndexesParameter> task)
        {
            RebuildSpatialIndexesParameter rebuildSpatialIndexesParameter = task.Result;

            // The property comes from the task's own result, so the entry removed is the one for
            // the rebuild that just finished.
            _rebuildSpatialIndexesCancellationTokenSources.Remove(rebuildSpatialIndexesParameter.GeometryProperty);
        }

        /// <summary>
        /// Runs the project bounds/centroid script first and only then copies long/lat from the
        /// long/lat centroid, so the copy runs after the script has executed.
        /// </summary>
        void TryUpdateProjectBoundsAndCentroid(Guid projectId)
        {
            DirectSQLQuery directSQLQuery = Scripts.GetTryUpdateProjectBoundsAndCentroid(projectId);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(directSQLQuery);
            UpdateProjectLongLatFromLongLatCentroid(projectId);
        }

        /// <summary>
        /// Derives all three centroid geometries of a location from whichever coordinate pair
        /// changed, and back-fills the other pair. A pair counts only if one of its members changed
        /// and both are now non-null. hasOtherValues covers a change to any of the four columns
        /// that leaves neither pair complete, for example clearing Northing; all three geometries
        /// are then written as null. If none of the four columns changed, the model is left
        /// untouched.
        /// </summary>
        public void UpdateLocationDetailsCentroid(DynamicModel locationDetails)
        {
            List<string> geomColumns = new List<string>(4) { ModelNames.Location.EASTING, ModelNames.Location.NORTHING, ModelNames.Location.LONGITUDE_NUMERIC, ModelNames.Location.LATITUDE_NUMERIC };

            bool hasXYValues = (locationDetails.ChangedProperties.Contains(ModelNames.Location.EASTING) || locationDetails.ChangedProperties.Contains(ModelNames.Location.NORTHING))
                && locationDetails[ModelNames.Location.EASTING] != null && locationDetails[ModelNames.Location.NORTHING] != null;

            bool hasLatLongValues = (locationDetails.ChangedProperties.Contains(ModelNames.Location.LONGITUDE_NUMERIC) || locationDetails.ChangedProperties.Contains(ModelNames.Location.LATITUDE_NUMERIC))
                && locationDetails[ModelNames.Location.LONGITUDE_NUMERIC] != null && locationDetails[ModelNames.Location.LATITUDE_NUMERIC] != null;

            bool hasOtherValues = !hasXYValues && !hasLatLongValues && locationDetails.ChangedProperties.Any(p => geomColumns.Contains(p));

            SqlGeometry Centroid = null;
            SqlGeometry LongLatCentroid = null;
            SqlGeometry BingCentroid = null;

            Guid locationProjectId = locationDetails.Get<Guid>(ModelNames.PROJECT_ID_PROPERTY_NAME);
            MapCoordinateSystem projectMapCoordinateSystem;
            // The current project's system comes from the parameterless overload; any other
            // project's system is loaded by id.
            if (ServiceLocator.Manager.Project.HasCurrentProject && locationProjectId == ServiceLocator.Manager.Project.CurrentProjectID)
            {
                projectMapCoordinateSystem = GetProjectMapCoordinateSystem();
            }
            else
            {
                projectMapCoordinateSystem = GetProjectMapCoordinateSystem(locationProjectId);
            }

            if (hasLatLongValues || hasXYValues || hasOtherValues)
            {
                // Easting/northing are in the project's coordinate system, so they form Centroid
                // directly and are then projected to long/lat and Bing.
                if (hasXYValues && !hasLatLongValues)
                {
                    decimal? x = locationDetails.Get<decimal?>(ModelNames.Location.EASTING);
                    decimal? y = locationDetails.Get<decimal?>(ModelNames.Location.NORTHING);

                    if (x != null && y != null)
                    {
                        Centroid = GetGeometryFromCoordinates(x, y);

                        Projection longLatProjection = GetLongLatProjection(projectMapCoordinateSystem);
                        Projection bingProjection = GetBingProjection(projectMapCoordinateSystem);
                        LongLatCentroid = longLatProjection.ConvertToExternalProjection(Centroid);
                        BingCentroid = bingProjection.ConvertToExternalProjection(Centroid);

                        locationDetails.IsLoading = true;
                        // Long/lat are written rounded to 10 decimal places; for example, an X of
                        // 153.02512345678912 becomes 153.0251234568. IsLoading is set only around
                        // these two writes and cleared straight after.
                        locationDetails.Set<decimal>(ModelNames.Location.LONGITUDE_NUMERIC, Math.Round(LongLatCentroid.STX.ToSqlDecimal().Value, 10));
                        locationDetails.Set<decimal>(ModelNames.Location.LATITUDE_NUMERIC, Math.Round(LongLatCentroid.STY.ToSqlDecimal().Value, 10));
                        locationDetails.IsLoading = false;
                    }
                }

                // When both pairs changed, the easting/northing block above is skipped and this
                // block derives all geometries, so longitude/latitude take precedence.
                if (hasLatLongValues)
                {
                    decimal? lat = locationDetails.Get<decimal?>(ModelNames.Location.LATITUDE_NUMERIC);
                    decimal? lon = locationDetails.Get<decimal?>(ModelNames.Location.LONGITUDE_NUMERIC);

                    if (lat != null && lon != null)
                    {
                        // Long/lat input is converted the other way. A Proj4 projection from the
                        // long/lat system to the project system gives Centroid, while Bing is
                        // projected from the long/lat point itself. Longitude is passed as x and
                        // latitude as y.
                        ManagedProj4Projection longLatToCurrentProjection = new ManagedProj4Projection(GetLongLatMapCoordinateSystem().Proj, projectMapCoordinateSystem.Proj);
                        Projection bingProjection = GetBingProjection(GetLongLatMapCoordinateSystem());

                        LongLatCentroid = GetGeometryFromCoordinates(lon, lat);
                        BingCentroid = bingProjection.ConvertToExternalProjection(LongLatCentroid);

                        Centroid = longLatToCurrentProjection.ConvertToExternalProjection(LongLatCentroid);

                        locationDetails.IsLoading = true;
                        locationDetails.Set<decimal>(ModelNames.Location.EASTING, Math.Round(Centroid.STX.ToSqlDecimal().Value, 10));
                        locationDetails.Set<decimal>(ModelNames.Location.NORTHING, Math.Round(Centroid.STY.ToSqlDecimal().Value, 10));
                        locationDetails.IsLoading = false;
                    }
                }
                // These three are written together in every qualifying case; under hasOtherValues
                // they are all null.
                locationDetails.Set<SqlGeometry>(ModelNames.Location.CENTROID, Centroid);
                locationDetails.Set<SqlGeometry>(ModelNames.Location.LONG_LAT_CENTROID, LongLatCentroid);
                locationDetails.Set<SqlGeometry>(ModelNames.Location.BING_CENTROID, BingCentroid);
            }
        }

        /// <summary>
        /// Moves a location to a point given in any coordinate system by converting it into the
        /// location's project system. On failure nothing is saved and false is returned. On
        /// success, easting/northing are set and the overload above derives geometries and long/lat
        /// from the columns it sees as changed. The row is then updated with this manager's action
        /// description, and the project's bounds and centroid are refreshed.
        /// </summary>
        public bool UpdateLocationDetailsCentroid(Guid locationId, PointShape pointShape, MapCoordinateSystem mapCoordinateSystem)
        {
            bool converted;
            DynamicModel locationDetails = ServiceLocator.DirectSQLManager.Load(ModelNames.Location.EntityName, locationId);
            Guid projectId = locationDetails.Get<Guid>(ModelNames.PROJECT_ID_PROPERTY_NAME);
            MapCoordinateSystem projectMapCoordinateSystem = GetProjectMapCoordinateSystem(projectId);

            PointShape convertedPointShape;

            // Assignment inside the condition: converted holds the conversion result, which is also the
            // method's return value.
            if (converted = Convert(pointShape, mapCoordinateSystem, projectMapCoordinateSystem, out convertedPointShape))
            {
                locationDetails.Set<decimal>(ModelNames.Location.EASTING, (decimal)convertedPointShape.X);
                locationDetails.Set<decimal>(ModelNames.Location.NORTHING, (decimal)convertedPointShape.Y);
                UpdateLocationDetailsCentroid(locationDetails);

                locationDetails.sysActionDesc = SYS_ACTION_DESC;
                ServiceLocator.DirectSQLManager.Update(locationDetails);

                // we need to update the long and lat points of the project when centroid are updated
                TryUpdateProjectBoundsAndCentroid(projectId);
            }

            return converted;
        }

        /// <summary>
        /// Looks up the group's project to know the target coordinate system, then writes the
        /// group's bounds. An exception from the write is logged and reported as false. The lookups
        /// at the start sit outside the try, so their exceptions still propagate.
        /// </summary>
        public bool UpdateLocationGroupBounds(Guid locationGroupId, BaseShape baseShape, MapCoordinateSystem mapCoordinateSystem)
        {
            bool updated;
            Guid projectId = ServiceLocator.Persistance.Load<DynamicModel>("LocationGroup", locationGroupId).Get<Guid>(ModelNames.PROJECT_ID_PROPERTY_NAME);
            EntityDefinition updateEntity = ServiceLocator.CPM.Model.GetEntity("LocationGroup");

            try
            {
                UpdateGeometries(projectId, updateEntity, locationGroupId, baseShape, mapCoordinateSystem, true);
                updated = true;
            }
            catch (Exception exception)
            {
                updated = false;
                Log.Error("Error updating location group bounds", exception);
            }

            return updated;
        }

        /// <summary>
        /// Writes the project's bounds, then runs the bounds/centroid script, which also refreshes
        /// the project's long/lat. An exception from either step is logged and returns false.
        /// </summary>
        public bool UpdateProjectBounds(Guid projectId, BaseShape baseShape, MapCoordinateSystem providedIn)
        {
            bool updated;
            EntityDefinition updateEntity = ServiceLocator.CPM.Model.GetEntity("Project");

            try
            {
                UpdateGeometries(projectId, updateEntity, projectId, baseShape, providedIn, true);
                // This will check if we have to update bounds and centroid for the project
                TryUpdateProjectBoundsAndCentroid(projectId);
                updated = true;
            }
            catch (Exception exception)
            {
                updated = false;
                Log.Error("Error updating location group bounds", exception);
            }

            return updated;
        }

        /// <summary>
        /// Update lat and lon of project by using current lat and lon.
        /// </summary>
        public bool UpdateProjectCentroid(Guid projectId)
        {
            // Stays false when the project is not found. With both Longitude and Latitude set,
            // they become a point in the long/lat system, with longitude as X, and are written
            // through the three-argument overload. Otherwise the script recomputes bounds and
            // centroid, and the result is true.
            bool updated = false;
            DynamicModel project = ServiceLocator.Manager.Project.GetProject(projectId);
            if (project != null)
            {
                decimal? longitude = project.Get<decimal?>("Longitude");
                decimal? latitude = project.Get<decimal?>("Latitude");
                if (latitude != null && longitude != null)
                {
                    PointShape pointShape = new PointShape((double)longitude, (double)latitude);
                    updated = UpdateProjectCentroid(projectId, pointShape, ServiceLocator.Manager.Map.GetLongLatMapCoordinateSystem());
                }
                else
                {
                    TryUpdateProjectBoundsAndCentroid(projectId);
                    updated = true;
                }
            }
            return updated;
        }

        /// <summary>
        /// Writes the centroid given in providedIn, then refreshes the project's long/lat. The
        /// refresh is called only after the centroid columns, including LongLatCentroid, have been
        /// written.
        /// </summary>
        public bool UpdateProjectCentroid(Guid projectId, PointShape pointShape, MapCoordinateSystem providedIn)
        {
            bool updated;
            EntityDefinition updateEntity = ServiceLocator.CPM.Model.GetEntity("Project");

            try
            {
                UpdateGeometries(projectId, updateEntity, projectId, pointShape, providedIn, false);
                UpdateProjectLongLatFromLongLatCentroid(projectId);
                updated = true;
            }
            catch (Exception exception)
            {
                updated = false;
                Log.Error("Error updating location group bounds", exception);
            }

            return updated;
        }

        /// <summary>
        /// Runs the script that sets the project's long/lat values. Every caller here invokes it
        /// after the project's geometry writes or its bounds/centroid script.
        /// </summary>
        void UpdateProjectLongLatFromLongLatCentroid(Guid projectId)
        {
            DirectSQLQuery directSQLQuery = Scripts.GetUpdateProjectLongLatFromLongLatCentroid(projectId);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(directSQLQuery);
        }
        #endregion

        #region genericStuff
        #region stylingStuff

        /// <summary>
        /// Maps by member name: the hatch style's name is parsed as a GeoHatchStyle, and a name
        /// with no counterpart returns null instead of throwing.
        /// </summary>
        static GeoHatchStyle? GetGeoHatchStyle(HatchStyle hatchStyle)
        {
            GeoHatchStyle? geoHatchStyle;
            GeoHatchStyle actualValue;

            if (Enum.TryParse<GeoHatchStyle>(hatchStyle.ToString(), out actualValue))
            {
                geoHatchStyle = actualValue;
            }
            else
            {
                geoHatchStyle = null;
            }
            return geoHatchStyle;
        }
        #endregion
        #endregion
        #endregion
        #region mapLayerPropertyTypeMapLayerPropertyAggregateVisitorStuff
        /// <summary>
        /// Dispatches on the aggregate's concrete type through the visitor. The overloads below
        /// give the result type per aggregate. Averages yield real numbers and counts yield natural
        /// numbers, whatever the input type. Maximum, minimum and none keep the input property
        /// type.
        /// </summary>
        internal static IMapLayerPropertyType GetIMapLayerPropertyType(IMapLayerPropertyAggregate iMapLayerPropertyAggregate, IMapLayerPropertyType iMapLayerPropertyType)
        {
            return MapLayerPropertyTypeMapLayerPropertyAggregateVisitor.Visit(iMapLayerPropertyAggregate, iMapLayerPropertyType);
        }

        internal static IMapLayerPropertyType GetIMapLayerPropertyType(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate, IMapLayerPropertyType mapLayerPropertyType)
        {
            // An average of whole numbers can still be fractional, so the input type is ignored
            // and a real number type is returned.
            return new RealNumberMapLayerPropertyType();
        }

        internal static IMapLayerPropertyType GetIMapLayerPropertyType(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate, IMapLayerPropertyType mapLayerPropertyType)
        {
            // A count is a whole number regardless of what is counted, so the input type is
            // ignored.
            return new NaturalNumberMapLayerPropertyType();
        }

        internal static IMapLayerPropertyType GetIMapLayerPropertyType(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate, IMapLayerPropertyType mapLayerPropertyType)
        {
            // A maximum is one of the input values, so the input type is returned unchanged.
            return mapLayerPropertyType;
        }

        internal static IMapLayerPropertyType GetIMapLayerPropertyType(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate, IMapLayerPropertyType mapLayerPropertyType)
        {
            return mapLayerPropertyType;
        }

        internal static IMapLayerPropertyType GetIMapLayerPropertyType(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate, IMapLayerPropertyType mapLayerPropertyType)
        {
            return mapLayerPropertyType;
        }
        #endregion
    }
}
