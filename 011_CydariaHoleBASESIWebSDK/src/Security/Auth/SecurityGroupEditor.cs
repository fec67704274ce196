/*
 * Sends group membership and group role changes to the web service's security routes. Each public
 * method picks a route and verb, fills in any ids, and hands the body to SendAsync. SendAsync
 * serializes the body to JSON when one is given and sends it with the SDK's access credentials.
 * The response text is awaited but discarded, so completing the task is the only sign of success.
 * Inserts use POST, updates use PUT on the same route, and deletions use PUT on that route's
 * Delete form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model.Security;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;

namespace Cydaria.HoleBASESI.Web.SDK.Security.Auth
{
    /// <summary>
    /// Edits group memberships, at system level and within projects, and the roles of groups.
    /// As in the entity routes, deletions are PUT to a Delete route; a refused change comes back as
    /// an HttpValidationException.
    /// </summary>
    public class SecurityGroupEditor
    {
        private const string SYSTEM_USER_GROUPS_PATH = "/api/security/usergroups";
        private const string SYSTEM_USER_GROUPS_DELETE_PATH = "/api/security/usergroups/Delete";
        /// <summary>
        /// {0} is the user id; this route is called with no body.
        /// </summary>
        private const string USER_SYSTEM_GROUPS_DELETE_PATH = "/api/security/users/{0}/usergroups/Delete";
        private const string PROJECT_USER_GROUPS_PATH = "/api/security/projects/usergroups";
        private const string PROJECT_USER_GROUPS_DELETE_PATH = "/api/security/projects/usergroups/Delete";
        /// <summary>
        /// Placeholders run project, user, group, which is not the order of the calling method's
        /// parameters.
        /// </summary>
        private const string PROJECT_USER_GROUP_PATH = "/api/security/projects/{0}/users/{1}/usergroup/{2}";
        private const string GROUP_DELETE_PATH = "/api/security/groups/{0}/Delete";
        private const string GROUP_ROLES_PATH = "/api/security/groups/{0}/roles";

        public Task InsertSystemUserGroupsAsync(IEnumerable<UserGroup> userGroups)
        {
            return SendAsync(SYSTEM_USER_GROUPS_PATH, HttpVerb.Post, userGroups);
        }

        public Task UpdateSystemUserGroupsAsync(IEnumerable<UserGroup> userGroups)
        {
            return SendAsync(SYSTEM_USER_GROUPS_PATH, HttpVerb.Put, userGroups);
        }

        public Task DeleteSystemUserGroupsAsync(IEnumerable<UserGroup> userGroups)
        {
            return SendAsync(SYSTEM_USER_GROUPS_DELETE_PATH, HttpVerb.Put, userGroups);
        }

        /// <summary>
        /// Removes the user from every system-level group.
        /// </summary>
        public Task DeleteSystemGroupLinkForUser(Guid userId)
        {
            // With a null body, the user id in the path is all the server receives.
            return SendAsync(string.Format(USER_SYSTEM_GROUPS_DELETE_PATH, userId), HttpVerb.Put, null);
        }

        public Task InsertProjectUserGroupsAsync(IEnumerable<UserGroupProject> userGroups)
        {
            return SendAsync(PROJECT_USER_GROUPS_PATH, HttpVerb.Post, userGroups);
        }

        public Task UpdateProjectUserGroupsAsync(IEnumerable<UserGroupProject> userGroups)
        {
            return SendAsync(PROJECT_USER_GROUPS_PATH, HttpVerb.Put, userGroups);
        }

        public Task DeleteProjectUserGroupsAsync(IEnumerable<UserGroupProject> userGroups)
        {
            return SendAsync(PROJECT_USER_GROUPS_DELETE_PATH, HttpVerb.Put, userGroups);
        }

        /// <summary>
        /// Moves the user to another group within the project.
        /// </summary>
        public Task UpdateUserGroupForUserAndProject(Guid userId, Guid projectId, Guid groupId)
        {
            // Arguments are passed as project, user, group to match the template's placeholder
            // order rather than the parameter order. All three ids travel in the path with no
            // body.
            return SendAsync(string.Format(PROJECT_USER_GROUP_PATH, projectId, userId, groupId), HttpVerb.Put, null);
        }

        public Task DeleteGroupAsync(Guid groupId)
        {
            return SendAsync(string.Format(GROUP_DELETE_PATH, groupId), HttpVerb.Put, null);
        }

        /// <summary>
        /// Replaces the group's roles with the given ones.
        /// </summary>
        public Task PersistRolesForGroupAsync(Guid groupId, IEnumerable<WebRole> roles)
        {
            // The roles are serialized as one JSON array in the PUT body.
            return SendAsync(string.Format(GROUP_ROLES_PATH, groupId), HttpVerb.Put, roles);
        }

        /// <summary>
        /// A null content sends no body at all rather than the JSON text null.
        /// </summary>
        private async Task SendAsync(string path, HttpVerb verb, object content)
        {
            // Awaiting the call lets any exception from Http reach the caller, while the returned
            // string is dropped.
            await Http.GetStringResponseAsync(CydariaSDK.WebAPIURL, path, verb, CydariaSDK.AccessCredentials,
                content == null ? null : JSONSerialization.SerializeObject(content)).ConfigureAwait(false);
        }
    }
}
