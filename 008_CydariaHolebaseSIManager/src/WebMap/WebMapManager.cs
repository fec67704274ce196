/*
 * Builds descriptions of two SQL-backed map feature layers, one for projects and one for location
 * details. Each points at its table's centroid geometry column and spatial index and uses the
 * configured connection string. Both layer methods share one private helper that returns a SQL
 * subquery of the project ids the current user may see. They embed that subquery in an IN filter,
 * together with checks that drop rows marked for deletion and rows that have no centroid. The
 * subquery's form depends on whether the user holds the system-wide view role.
 */
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.WebMap;
using System;
using System.Data.SqlClient;

namespace Cydaria.HolebaseSI.Manager.WebMap
{
    public class WebMapManager
    {
        /// <summary>
        /// The view role id is upper-cased once, when the class is loaded, and is then written as
        /// literal text into the generated group-membership SQL.
        /// </summary>
        private static readonly string VIEW_ROLE_GUID_STRING = AuthRoleConstants.CAN_VIEW.Id.ToString().ToUpper();

        private const string BING_GEOMETRY_COLUMN_NAME = "BingCentroid";
        private const string PROJECT_TABLE_NAME = "COR_Project";
        private const string PROJECT_GEOMETRY_SPATIAL_INDEX_NAME = "SIX_COR_Project_BingCentroid";
        private const string LOCATION_DETAILS_TABLE_NAME = "COR_LocationDetails";
        private const string LOCATION_DETAILS_GEOMETRY_SPATIAL_INDEX_NAME = "SIX_COR_LocationDetails_BingCentroid";

        public SqlFeatureLayerInfo GetProjectsFeatureLayerInfo()
        {
            var sqlFeatureLayerInfo = new SqlFeatureLayerInfo
            {
                ConnectionString = ServiceLocator.GlobalConfiguration.GetConnectionString(),
                TableName = PROJECT_TABLE_NAME,
                IdColumnName = "Id",
                GeometryColumnName = BING_GEOMETRY_COLUMN_NAME,
                SpatialIndexName = PROJECT_GEOMETRY_SPATIAL_INDEX_NAME,
                LabelColumnName = "ProjectID"
            };

            var currentUsersProjectIDsQuerySQL = GetCurrentUsersProjectIDsQuerySQL();

            // Projects are matched on their own Id against the subquery, so the layer holds only
            // visible projects that are not deleted and have a centroid.
            sqlFeatureLayerInfo.WhereClause = String.Format("WHERE Id in ({0}) and (sysAction is null or sysAction != 'delete') and BingCentroid is not null", currentUsersProjectIDsQuerySQL);

            return sqlFeatureLayerInfo;
        }

        public SqlFeatureLayerInfo GetLocationDetailsFeatureLayerInfo()
        {
            // No label column is set here, unlike the project layer.
            var sqlFeatureLayerInfo = new SqlFeatureLayerInfo
            {
                ConnectionString = ServiceLocator.GlobalConfiguration.GetConnectionString(),
                TableName = LOCATION_DETAILS_TABLE_NAME,
                IdColumnName = "Id",
                GeometryColumnName = BING_GEOMETRY_COLUMN_NAME,
                SpatialIndexName = LOCATION_DETAILS_GEOMETRY_SPATIAL_INDEX_NAME,
            };

            var currentUsersProjectIDsQuerySQL = GetCurrentUsersProjectIDsQuerySQL();

            // Location details are filtered through their Project column rather than their own Id,
            // so a location appears only when its parent project is in the visible set.
            sqlFeatureLayerInfo.WhereClause = String.Format("WHERE Project in ({0}) and (sysAction is null or sysAction != 'delete') and BingCentroid is not null", currentUsersProjectIDsQuerySQL);

            return sqlFeatureLayerInfo;
        }

        /// <summary>
        /// Returns SQL text rather than a list of ids, so the visible-project set is worked out by
        /// the database as part of each layer's where clause.
        /// </summary>
        private string GetCurrentUsersProjectIDsQuerySQL()
        {
            string currentUsersProjectIDsQuerySQL;
            // A user with the system-wide view role sees every project that is not marked deleted.
            bool currentUserHasViewRights = ServiceLocator.Manager.Auth.CurrentUserHasSystemRole(AuthRoleConstants.CAN_VIEW);
            if (currentUserHasViewRights)
            {
                currentUsersProjectIDsQuerySQL =
                    "select Id\r\n" +
                    "                                           from COR_Project\r\n" +
                    "                                           where (sysAction is null or sysAction != 'delete')";
            }
            else
            {
                // Without the system role, visibility comes from group membership: the distinct
                // projects where the user's live group assignment is tied to a live grant of the
                // view role. When there is no current user id, "1 = 0" is appended, so the
                // subquery returns no rows and both layers come back empty.
                currentUsersProjectIDsQuerySQL =
                    "select distinct Project\r\n" +
                    "                                           from SYS_AuthUserGroup as g\r\n" +
                    "                                           inner join SYS_AuthGroupRole as gr\r\n" +
                    "                                                   on g.AuthGroup = gr.AuthGroup\r\n" +
                    "                                           where (g.SysAction is null or g.SysAction != 'delete')\r\n" +
                    "                                           and g.Project is not null\r\n" +
                    "                                           and (gr.sysAction is null or gr.sysAction != 'delete')\r\n" +
                    $"                                           and gr.AuthRole = '{VIEW_ROLE_GUID_STRING}'" +
                                             (ServiceLocator.Manager.Auth.CurrentUserId.HasValue ? $" and AuthUser = '{ServiceLocator.Manager.Auth.CurrentUserId.Value}'" : " and 1 = 0");
            }

            return currentUsersProjectIDsQuerySQL;
        }
    }
}
