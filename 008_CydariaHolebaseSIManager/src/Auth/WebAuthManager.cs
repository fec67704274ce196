/*
 * Carries out changes to user groups, group links and roles through the web SDK's
 * SecurityGroupEditor. Every override follows the same pattern. It creates a new editor and
 * converts the domain objects to DTOs: ToSystemDTO for system groups, ToDTO for project groups and
 * roles. It then awaits the remote call and turns an HttpValidationException into an
 * HBValidationFailedException carrying ValidationErrors built from it. Other exceptions pass
 * through unchanged, and no editor is reused between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Auth.Caching;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.DTO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HoleBASESI.Web.SDK.Security.Auth;

namespace Cydaria.HolebaseSI.Manager.Auth
{
    public class WebAuthManager : AbstractAuthManager
    {
        /// <summary>
        /// Read from global configuration once, when the instance is created.
        /// </summary>
        private string _host = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL");

        public override async Task InsertSystemUserGroups(IEnumerable<AuthUserGroup> userGroupsToInsert)
        {
            // Callers catch the domain exception rather than the SDK's HTTP one. The message names
            // the operation, while the detailed errors from the server travel in ValidationErrors.
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                await authenticatedService.InsertSystemUserGroupsAsync(userGroupsToInsert.ToSystemDTO());
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException("Error saving user groups", valErrors);
            }
        }

        public override async Task UpdateSystemUserGroups(IEnumerable<AuthUserGroup> userGroupsToUpdate)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                await authenticatedService.UpdateSystemUserGroupsAsync(userGroupsToUpdate.ToSystemDTO());
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException("Error updating user groups", valErrors);
            }
        }

        public override async Task DeleteSystemUserGroups(IEnumerable<Guid> userGroupIDs)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();

            // The delete call takes group DTOs rather than ids, so the ids are first resolved
            // through GetUserGroups. That lookup runs outside the try, so its exceptions are not
            // converted.
            var userGroups = GetUserGroups(userGroupIDs);
            try
            {
                await authenticatedService.DeleteSystemUserGroupsAsync(userGroups.ToSystemDTO());
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException("Error deleting user groups", valErrors);
            }
        }

        public override async Task DeleteSystemGroupLinkForUser(Guid userId)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                // Sends only the user id, removing that user's link to a system group. Validation
                // failures are wrapped as in the other methods.
                await authenticatedService.DeleteSystemGroupLinkForUser(userId);
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException("Error deleting user group", valErrors);
            }
        }

        public override async Task InsertProjectUserGroups(IEnumerable<AuthUserGroup> userGroupsToInsert)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                // Project groups use ToDTO where the system-group methods use ToSystemDTO. That
                // conversion is the only difference from their system-group counterparts above.
                await authenticatedService.InsertProjectUserGroupsAsync(userGroupsToInsert.ToDTO());
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException("Error saving user groups", valErrors);
            }
        }

        public override async Task UpdateProjectUserGroups(IEnumerable<AuthUserGroup> userGroupsToUpdate)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                await authenticatedService.UpdateProjectUserGroupsAsync(userGroupsToUpdate.ToDTO());
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException("Error updating user groups", valErrors);
            }
        }

        public override async Task DeleteProjectUserGroups(IEnumerable<Guid> userGroupIDs)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();

            // As in DeleteSystemUserGroups, the ids are resolved to groups before the try block.
            var userGroups = GetUserGroups(userGroupIDs);
            try
            {
                await authenticatedService.DeleteProjectUserGroupsAsync(userGroups.ToDTO());
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException("Error deleting user groups", valErrors);
            }
        }

        public override async Task UpdateUserGroupLinkForUserAndProject(Guid userId, Guid projectId, Guid updatedGroupId)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                await authenticatedService.UpdateUserGroupForUserAndProject(userId, projectId, updatedGroupId);
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                // The message includes all three ids, so a failed link change can be traced to the
                // exact user, project and group.
                throw new HBValidationFailedException(string.Format("Error updating User Group Link for user: {0}, project: {1}, group: {2}", userId, projectId, updatedGroupId), valErrors);
            }
        }
        public override async Task DeleteGroup(Guid groupId)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                // Deletes by id alone, with no lookup first, unlike the bulk delete methods.
                await authenticatedService.DeleteGroupAsync(groupId);
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException(string.Format("Error deleting Group {0}", groupId), valErrors);
            }
        }
        public override async Task PersistRolesForGroup(Guid groupId, IEnumerable<AuthRole> rolesToPersist)
        {
            SecurityGroupEditor authenticatedService = new SecurityGroupEditor();
            try
            {
                // Sends the roles together with the group id in one call. The server's details
                // come back in ValidationErrors, and the group id goes into the message.
                await authenticatedService.PersistRolesForGroupAsync(groupId, rolesToPersist.ToDTO());
            }
            catch (HttpValidationException e)
            {
                var valErrors = new ValidationErrors(e);
                throw new HBValidationFailedException(string.Format("Error saving roles for group {0}", groupId), valErrors);
            }
        }
    }
}
