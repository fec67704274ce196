using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.Auth
{
	public class AuthManager : AbstractAuthManager
	{
		#region groups

		/// <summary>
		/// Performs basic operations necessary to insert new System User Groups (without a Project), as the AuthUserGroup is utilised by both.
		/// - <see cref="ValidateAuthUserGroups"/>
		/// - Persist data using <see cref="DirectSQLManagerBase.Insert"/> 
		/// </summary>
		public override async Task InsertSystemUserGroups(IEnumerable<AuthUserGroup> userGroupsToInsert)
		{
			// The flag marks this as an insert, so validation applies the rules for new records.
			// Updates pass false.
			var validationOutput = ValidateAuthUserGroups(userGroupsToInsert, true);
			if (validationOutput.HasValidationErrors)
			{
				throw new HBValidationFailedException("Validation error whilst attempting to Add User Groups", validationOutput);
			}

			// These fields are left out of the insert. The uui_ navigation values are not stored
			// as columns, and sysUser is not set from the incoming object.
			var fieldsToIgnore = new[] { "sysUser", "uui_AuthUser", "uui_AuthGroup", "uui_Project" };
			ServiceLocator.DirectSQLManager.Insert(userGroupsToInsert.ToArray(), fieldsToIgnore);

		}

		/// <summary>
		/// Performs basic operations necessary to update System User Groups (without a Project), as the AuthUserGroup is utilised by both.
		/// - <see cref="ValidateAuthUserGroups"/>
		/// - Persist data using <see cref="DirectSQLManagerBase.Update"/>
		/// </summary>
		public override async Task UpdateSystemUserGroups(IEnumerable<AuthUserGroup> userGroupsToUpdate)
		{
			var validationOutput = ValidateAuthUserGroups(userGroupsToUpdate, false);
			if (validationOutput.HasValidationErrors)
			{
				throw new HBValidationFailedException("Validation error whilst attempting to update User Groups", validationOutput);
			}
			ServiceLocator.DirectSQLManager.Update(userGroupsToUpdate.ToArray());
		}

		/// <summary>
		/// Performs basic operations necessary to remove a System/Project link, as the AuthUserGroup is utilised by both.
		/// - <see cref="ValidateEntityExists{T}"/> (T = <see cref="AuthUserGroup"/>) to verify supplied id's exist against the supplied object and property names.
		/// - Persist data using <see cref="DirectSQLManagerBase.Delete{T}"/>
		/// </summary>
		/// <param name="userGroupIDs">UserGroupId(s) to delete.</param>
		public override async Task DeleteSystemUserGroups(IEnumerable<Guid> userGroupIDs)
		{
			// The existence check for all ids runs before any delete. If one id is missing,
			// nothing at all is deleted.
			var validationOutput = ServiceLocator.Manager.Model.ValidateEntityExists<AuthUserGroup>(userGroupIDs);
			if (validationOutput.HasValidationErrors)
			{
				throw new HBValidationFailedException("Validation error whilst attempting to delete User Groups", validationOutput);
			}
			ServiceLocator.DirectSQLManager.Delete<AuthUserGroup>(userGroupIDs.ToArray());
		}

		/// <summary>
		/// Removes the link between System-level user and System-level groups, used after removing a single System group from user.
		/// </summary>
		/// <param name="userId">User ID to update for</param>
		public override async Task DeleteSystemGroupLinkForUser(Guid userId)
		{
			// Soft delete: rows are flagged with sysAction 'delete' and stamped with the current
			// user rather than removed. Only links to system-level groups change, so the user's
			// project-level links stay. Rows already flagged, or whose group is flagged, are
			// skipped so their stamp is not overwritten.
			var deleteSQL = new DirectSQLQuery(@"update aug
                  set aug.sysAction = 'delete',
                      aug.sysUser = @currentUserId
                  from SYS_AuthUserGroup aug
                  inner join SYS_AuthGroup ag
                          on aug.AuthGroup = ag.Id
                  where aug.AuthUser = @userId
                  and ag.IsSystemLevel = 1
                  and (aug.sysAction is null or aug.sysAction != 'delete')
                  and (ag.sysAction is null or ag.sysAction != 'delete')");

			deleteSQL.AddParameter("@currentUserId", CurrentUserId);
			deleteSQL.AddParameter("@userId", userId);
			ServiceLocator.DirectSQLManager.ExecuteNonQuery(deleteSQL);
		}

		/// <summary>
		/// Performs basic operations to insert new User Groups
		/// - <see cref="InsertSystemUserGroups"/> 
		/// </summary>
		public override Task InsertProjectUserGroups(IEnumerable<AuthUserGroup> userGroupsToInsert)
		{
			// Project and system links are stored as the same AuthUserGroup record, so the project
			// methods hand straight to the system ones.
			return InsertSystemUserGroups(userGroupsToInsert);
		}

		/// <summary>
		/// Performs basic operations to update a Project user group, as the AuthUserGroup is utilised by both
		/// - <see cref="UpdateSystemUserGroups(IEnumerable{AuthUserGroup})"/>
		/// </summary>
		public override Task UpdateProjectUserGroups(IEnumerable<AuthUserGroup> userGroupsToUpdate)
		{
			return UpdateSystemUserGroups(userGroupsToUpdate);
		}

		/// <summary>
		/// - <see cref="ValidateEntityExists{T}"/> (T = <see cref="AuthUserGroup"/>) to verify supplied id's exist against the supplied object and property names.
		/// - Persist data, with the AuthUserGroup being utilised by both Project and System.
		/// </summary>
		public override Task DeleteProjectUserGroups(IEnumerable<Guid> userGroupIDs)
		{
			return DeleteSystemUserGroups(userGroupIDs);
		}
		#endregion

		#region roles

		/// <summary>
		/// Deletes a group and all associated AuthGroupRole's
		/// </summary>
		/// <param name="groupId">The group to delete</param>
		public override async Task DeleteGroup(Guid groupId)
		{
			var validationOutput = ValidateForDeleteGroup(groupId);
			if (validationOutput.HasValidationErrors)
			{
				throw new HBValidationFailedException(String.Format("Validation error whilst attempting to delete group with Id: '{0}'", groupId), validationOutput);
			}

			// This is an array rather than a single lookup, so an id with no match gives an empty
			// delete instead of an exception.
			var groupToDelete = GetGroups().Where(x => x.Id == groupId).ToArray();
			var groupRolesToDeleteForGroup = GetGroupRolesForGroup(groupId).ToArray();

			// Role links are removed before the group itself, so no AuthGroupRole is left pointing
			// at a deleted group.
			ServiceLocator.DirectSQLManager.Delete(groupRolesToDeleteForGroup);
			ServiceLocator.DirectSQLManager.Delete(groupToDelete);
		}

		/// <summary>
		/// Performs basic operations to insert new Project AuthRole's for an AuthGroup, with tidy up code to ensure persisted sensibly.
		/// - Compile list of Asscociated AuthGroupRole's for the group Id - <see cref="GetGroupRolesForGroup"/>
		/// - Validation of the Role & Group with <see cref="ValidateEntityExists"/>
		/// - Map out additions to insert and removals to delete, based on the supplied parameters versus what already exists in TA system.
		/// - Persist data using  <see cref="DirectSQLManagerBase.Insert"/>
		/// </summary>
		/// <param name="groupId">Group ID to attach new Roles too</param>
		/// <param name="rolesToPersist">Roles to persist for Group, this value is assumed to be the definitional view of what the roles should be, after the process is finished all roles that arent in this collection should be deleted from TA</param>
		public override async Task PersistRolesForGroup(Guid groupId, IEnumerable<AuthRole> rolesToPersist)
		{

			var validationOutput = ServiceLocator.Manager.Model.ValidateEntityExists<AuthGroup>(new List<Guid> { groupId });
			validationOutput.AddRange(ValidateAuthRoles(rolesToPersist));
			if (validationOutput.HasValidationErrors)
			{
				throw new HBValidationFailedException("Validation error saving Group Roles", validationOutput);
			}

			// These queries are deferred, so the existing roles are read again each time they are
			// enumerated. Both sets must be worked out against the state before the insert on the
			// next lines.
			var existingGroupRolesIncludingProjectRoles = GetGroupRolesForGroup(groupId);
			var existingRoleIDs = existingGroupRolesIncludingProjectRoles.Select(x => x.uui_AuthRole);
			var rolesIDsToPersist = rolesToPersist.Select(x => x.Id);
			// Set difference both ways makes the stored roles match rolesToPersist exactly. With
			// existing {A,B} and requested {B,C}, C is inserted, A is deleted and B is left alone.
			var roleIDsToDelete = existingRoleIDs.Except(rolesIDsToPersist);
			var roleIDsToAdd = rolesIDsToPersist.Except(existingRoleIDs);

			ServiceLocator.DirectSQLManager.Insert(roleIDsToAdd.Select(x => new AuthGroupRole { uui_AuthGroup = groupId, uui_AuthRole = x }).ToArray());
			// Deletes use the existing AuthGroupRole records rather than role ids, because the
			// delete call takes entity instances.
			ServiceLocator.DirectSQLManager.Delete(existingGroupRolesIncludingProjectRoles.Where(x => roleIDsToDelete.Contains(x.uui_AuthRole)).ToArray());
		}
		#endregion

		public override async Task UpdateUserGroupLinkForUserAndProject(Guid userId, Guid projectId, Guid updatedGroupId)
		{
			var validationOutput =
			   ServiceLocator.Manager.Model.ValidateEntityExists("AuthUser", new List<Guid> { userId });
			validationOutput.AddRange(
				ServiceLocator.Manager.Model.ValidateEntityExists("Project", new List<Guid> { projectId }));
			validationOutput.AddRange(
				ServiceLocator.Manager.Model.ValidateEntityExists<AuthGroup>(new List<Guid> { updatedGroupId }));
			if (validationOutput.HasValidationErrors)
			{
				throw new HBValidationFailedException(
					"Validation error whilst attempting to update User Project Security Groups", validationOutput);
			}

			// Finds every link between this user and this project and points it at the new group.
			// When no link exists, nothing is updated and no link is created.
			var entity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthUserGroup).Name);

			var searchDef = new SearchDefinition(entity);
			var projPropDef = ServiceLocator.CPM.Model.GetProperty(entity, ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_Project));
			searchDef.FilterGroup.Filters.Add(new Filter(projPropDef, Operator.Equals, projectId));
			var userPropDef = ServiceLocator.CPM.Model.GetProperty(entity, ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_AuthUser));
			searchDef.FilterGroup.Filters.Add(new Filter(userPropDef, Operator.Equals, userId));
			var criteria = new Criteria(searchDef);
			// Both filters sit in the same filter group, so a row must match both the project and
			// the user.
			var criteriaResult = ServiceLocator.Manager.Model.Execute<AuthUserGroup>(criteria);
			foreach (var authUserGroup in criteriaResult.Results)
			{
				authUserGroup.uui_AuthGroup = updatedGroupId;
			}
			// The update call is made even when Results is empty.
			ServiceLocator.DirectSQLManager.Update(criteriaResult.Results.ToArray());
		}
	}
}
