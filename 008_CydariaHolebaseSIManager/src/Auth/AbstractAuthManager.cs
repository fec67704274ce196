/*
 * Handles sign-in, tracks the current user and checks that user's roles, and also queries users,
 * security groups and the links between users, groups and projects. Both sign-in paths, TryLogin
 * and OAuthLogin for web connections, load a local user row and test it with UserIsActive and
 * UserIsCurrent. On success they set _currentUserId, store a UserDetails entry in _userCache and
 * raise the user-changed event. Role checks go through CurrentUserId, which calls the replaceable
 * GetUserId delegate, and look up groups and roles in the shared DataCache; the Clear* methods
 * drop those entries so the next check reads fresh data. Writes to groups and links are left
 * abstract, and most of the concrete queries leave out rows whose sysAction is 'delete'.
 */
namespace Cydaria.HolebaseSI.Manager.Auth
{
    using Model = Cydaria.HolebaseSI.Model;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading.Tasks;

    using Cydaria.HolebaseSI.Manager.Auth.Caching;
    using Cydaria.HolebaseSI.Manager.Common;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model;
    using Cydaria.HolebaseSI.Model.Auth;
    using Cydaria.HolebaseSI.Model.Common.Searching;
    using Cydaria.HolebaseSI.Model.Project;
    using Cydaria.HolebaseSI.Model.Common.Validation;
    using Cydaria.HolebaseSI.Model.Dynamic;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
    using Cydaria.HolebaseSI.Model.Persistance;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;

    /// <summary>
    /// Base class for auth managers. Subclasses supply the abstract Task members that persist
    /// groups, roles and user-group links. Everything else is concrete and reaches the data and the
    /// other managers through ServiceLocator.
    /// </summary>
    public abstract class AbstractAuthManager
    {
        #region Fields
        /// <summary>
        /// The signed-in user's id. Only a successful TryLogin or OAuthLogin sets it, and Logout
        /// sets it back to null. Other code reads it only through DefaultGetUserId, which is the
        /// default GetUserId delegate.
        /// </summary>
        protected Guid? _currentUserId;

        /// <summary>
        /// Holds UserDetails by user id. CurrentUser fills it on a miss. Both login paths and
        /// ReloadCurrentUser overwrite an entry through the indexer, so signing in again as the
        /// same user replaces the entry rather than throwing. Logout removes the current user's
        /// entry.
        /// </summary>
        protected Dictionary<Guid, UserDetails> _userCache = new Dictionary<Guid, UserDetails>();

        /// <summary>
        /// Only the lazy fill in CurrentUser takes this lock. The other writes to _userCache do not
        /// take it.
        /// </summary>
        protected object _lockObject = new object();
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Sets the default user-id source. Without this assignment GetUserId would be null, and
        /// the first read of CurrentUserId would throw a NullReferenceException.
        /// </summary>
        public AbstractAuthManager() 
        {
            this.GetUserId = this.DefaultGetUserId;
        }
        #endregion

        #region Properties
        
        /// <summary>
        /// Returns null when there is no current user. Otherwise it returns the cached details,
        /// building them from the database the first time this user id is seen.
        /// </summary>
        public UserDetails CurrentUser
        {
            get 
            {
                // The id is read once into a local so the null check, the cache check and the
                // lookup all use the same value, even if the GetUserId delegate would give a
                // different answer on a later call.
                var currentUserId = this.CurrentUserId;
                if (currentUserId != null)
                {
                    lock (this._lockObject)
                    {
                        // The check and the Add are both inside the lock. Two threads that miss on
                        // the same id therefore can't both call Add, which would throw on the
                        // duplicate key.
                        if (!this._userCache.ContainsKey(currentUserId.Value))
                        {
                            var user = GetUserById(currentUserId.Value);
                            this._userCache.Add(currentUserId.Value, new UserDetails(user));
                        }
                    }
                    // The entry is read after the lock is released. It is whatever was stored
                    // last, whether by this fill, a login or ReloadCurrentUser.
                    return this._userCache[currentUserId.Value];
                }
                return null;
            }
        }

        public Guid? CurrentUserId
        {
            get
            {
                // Nothing is stored here. Each read calls the delegate again, so assigning a new
                // GetUserId changes the result immediately.
                return this.GetUserId();   
            }
        }

        public bool HasCurrentUser
        {
            get
            {
                return this.CurrentUserId != null;
            }
        }

        /// <summary>
        /// Replacing this function makes CurrentUserId, HasCurrentUser, CurrentUser and every role
        /// check follow the new source. The login methods still write _currentUserId, but that
        /// value only matters while the default delegate is in place.
        /// </summary>
        public Func<Guid?> GetUserId { get; set; }

        #endregion

        #region Public methods

        #region AuthManager's AbstractAuthManager

        public bool UserIsActive(DynamicModel user)
        {
            // The flag is read as nullable so a missing value can be told apart from false.
            var isActive = user.Get<bool?>(ModelNames.AuthUser.IS_ACTIVE);
            // Only an explicit false counts as inactive. Null gives true, true gives true, false
            // gives false. This matches GetActiveUsersFilterGroup, which accepts a null or true
            // flag.
            return !(isActive == false);
        }

        public bool UserIsCurrent(DynamicModel user)
        {
            // A null expiry date means the account never expires.
            var expiryDate = user.Get<DateTime?>(ModelNames.AuthUser.EXPIRY_DATE);
            if (expiryDate == null)
            {
                return true;
            }

            // Uses the server's timestamp rather than the local clock, the same source
            // GetNonExpiredUsersFilterGroup uses for its filter.
            var todayDate = ServiceLocator.Audit.GetServerTimestamp();

            // The comparison is strict. An expiry exactly equal to the server timestamp already
            // counts as expired, the same as the GreaterThan filter used in searches.
            return expiryDate.Value > todayDate;
        }

        public bool UserIsSysAdmin(DynamicModel user)
        {
            // A null flag counts as not a sys admin. Only true gives true, matching
            // GetNonSysAdminUsersFilterGroup, which treats null and false alike.
            var isSysAdmin = user.Get<bool?>(ModelNames.AuthUser.IS_SYS_ADMIN);
            return isSysAdmin == true;
        }

        public bool UserIsCached(Guid userId)
        {
            // A plain key lookup on the cache, without taking _lockObject.
            return this._userCache.ContainsKey(userId);
        }
        #endregion
        #region IAuthManager's AbstractAuthManager's

        /// <summary>
        /// Persistence left to subclasses. LinkUsersToNewProject and LinkNewUserToProjects call
        /// InsertProjectUserGroups, and LinkUsersToNewProject also calls
        /// UpdateUserGroupLinkForUserAndProject. Neither of them awaits the returned Task.
        /// </summary>
        public abstract Task UpdateUserGroupLinkForUserAndProject(Guid userId, Guid projectId, Guid updatedGroupId);

        public abstract Task PersistRolesForGroup(Guid groupId, IEnumerable<AuthRole> rolesToPersist);

        public abstract Task InsertSystemUserGroups(IEnumerable<AuthUserGroup> userGroupsToInsert);

        public abstract Task UpdateSystemUserGroups(IEnumerable<AuthUserGroup> userGroupsToUpdate);

        public abstract Task DeleteSystemUserGroups(IEnumerable<Guid> userGroupIDs);

        public abstract Task InsertProjectUserGroups(IEnumerable<AuthUserGroup> userGroupsToInsert);

        public abstract Task UpdateProjectUserGroups(IEnumerable<AuthUserGroup> userGroupsToUpdate);

        public abstract Task DeleteProjectUserGroups(IEnumerable<Guid> userGroupIDs);

        public abstract Task DeleteSystemGroupLinkForUser(Guid userId);

        public abstract Task DeleteGroup(Guid groupId);

        /// <summary>
        /// Get a single user with the specified id
        /// </summary>
        /// <param name="userId">ID of user to get</param>
        /// <param name="includeDeleted">Whether deleted users are included</param>
        /// <returns>A user with the id, or null if that user doesn't exist</returns>
        public DynamicModel GetUserById(Guid userId, bool includeDeleted = false)
        {
            // The query is rooted on the AuthUser entity with alias "a", so the raw where clauses
            // below can qualify their columns.
            var sqlCriteria = SQLCriteria.ForEntity(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.EntityName, "a");
            sqlCriteria.AddWhere("a." + ModelNames.DYNAMIC_INSTANCE_IDENTIFIER, userId);
            if (!includeDeleted)
            {
                // Soft-delete rule: a row is live when sysAction is null or anything other than
                // 'delete'. Passing includeDeleted skips this clause, so rows marked deleted can
                // be returned.
                sqlCriteria.AddWhere("a.sysAction != 'delete' OR a.sysAction IS NULL");
            }

            // Loads a single row. Per the summary above, the result is null when no row matches.
            return ServiceLocator.DirectSQLManager.Load<DynamicModel>(sqlCriteria); 
        }

        /// <summary>
        /// Returns all users, optionally only the active and unexpired ones
        /// </summary>
        public IEnumerable<DynamicModel> GetAllUsers(bool activeUsersOnly = false)
        {
            // The search is built from the configured AuthUser entity, so every projected and
            // filtered property comes from that model definition.
            var authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);

            var searchDef = new SearchDefinition(authUserEntity);

            // With activeUsersOnly, two filter groups are added: a null-or-true IS_ACTIVE check
            // and a null-or-future EXPIRY_DATE check. Together they mirror UserIsActive and
            // UserIsCurrent.
            if (activeUsersOnly)
            {
                searchDef.FilterGroup.FilterGroups.Add(this.GetActiveUsersFilterGroup());
                searchDef.FilterGroup.FilterGroups.Add(this.GetNonExpiredUsersFilterGroup());
            }

            // Pick-list fields come back as ids. LinkUsersToNewProject relies on this when it
            // reads uui_AuthGroup from these rows as a Guid?.
            var criteria = new Criteria(searchDef)
            {
                TreatPickListAs = TreatPickListAs.Id
            };

            return ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria).Results;
        }

        /// <summary>
        /// Returns the details of all users, optionally only the active and unexpired ones
        /// </summary>
        public IEnumerable<UserDetails> GetAllUsersDetails(bool activeUsersOnly = false)
        {
            // The ToList runs the query immediately and builds every UserDetails now, so
            // enumerating the result again does not query again.
            return
                this.GetAllUsers(activeUsersOnly).Select(x => new UserDetails(x)).ToList();
        }

        /// <summary>
        /// Returns the key details of all users, optionally only the active and unexpired ones
        /// </summary>
        public IEnumerable<AuthUserBasicDetails> GetAllUsersBasicDetails(bool activeUsersOnly = false)
        {
            // Uses the same user filter as GetAllUsers, but returns only projected columns rather
            // than whole user rows.
            var authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);

            var searchDef = new SearchDefinition(authUserEntity);

            if (activeUsersOnly)
            {
                searchDef.FilterGroup.FilterGroups.Add(this.GetActiveUsersFilterGroup());
                searchDef.FilterGroup.FilterGroups.Add(this.GetNonExpiredUsersFilterGroup());
            }

            var criteria = new Criteria(searchDef);

            var idProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, Cydaria.HolebaseSI.Manager.Persistance.ModelNames.DYNAMIC_INSTANCE_IDENTIFIER);
            var usernameProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.USERNAME);
            // The title property is looked up by this literal name, unlike the other columns,
            // which use ModelNames constants.
            var titleProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "uui_Title");
            var firstNameProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.FIRST_NAME);
            var surnameProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.SURNAME);

            // Each projection's alias names its column in the result rows that Execute maps into
            // AuthUserBasicDetails.
            criteria.Projections.Add(new Projection(idProp, "Id"));
            criteria.Projections.Add(new Projection(usernameProp, "Username"));
            // The title is projected with TreatPickListAs.Value, so the pick-list's value comes
            // back instead of its id.
            criteria.Projections.Add(new Projection(titleProp, "Title", Cydaria.HolebaseSI.Model.Common.Searching.TreatPickListAs.Value));
            criteria.Projections.Add(new Projection(firstNameProp, "FirstName"));
            criteria.Projections.Add(new Projection(surnameProp, "Surname"));

            return ServiceLocator.Manager.Model.Execute<AuthUserBasicDetails>(criteria).Results;

        }

        /// <summary>
        /// Gets a single group with the specified id
        /// </summary>
        /// <param name="groupId">ID of group to get</param>
        /// <returns>group with the Id, or null if the group is not found</returns>
        public AuthGroup GetGroupById(Guid groupId)
        {
            // Unlike GetGroups and GetGroupsByLevel, this query adds no sysAction clause.
            var sqlCriteria = SQLCriteria.For<AuthGroup>();

            sqlCriteria.AddWhere(ModelNames.GetPropertyName<AuthGroup>(x => x.Id), groupId);

            return ServiceLocator.DirectSQLManager.Load<AuthGroup>(sqlCriteria);
        }

        public bool IsGroupAvailable(Guid groupId)
        {
            // True whenever GetGroupById returns a row, so availability follows that lookup,
            // including its lack of a sysAction filter.
            return GetGroupById(groupId) != null;
        }

        /// <summary>
        /// gets a list of all the groups
        /// </summary>
        /// <returns>list of auth groups</returns>
        public IEnumerable<AuthGroup> GetGroups()
        {
            // Returns only groups that are not soft-deleted. System-level and project-level groups
            // are both included.
            var sqlCriteria = SQLCriteria.For<AuthGroup>("ag");
            sqlCriteria.AddWhere("ag.sysAction is null or ag.sysAction != 'delete'");
            return ServiceLocator.DirectSQLManager.List<AuthGroup>(sqlCriteria);
        }

        /// <summary>
        /// gets a list of all the groups of the given level
        /// </summary>
        /// <returns>list of auth groups</returns>
        public IEnumerable<AuthGroup> GetGroupsByLevel(bool isSystemLevel)
        {
            var sqlCriteria = SQLCriteria.For<AuthGroup>("ag");
            sqlCriteria.AddWhere("ag.sysAction is null or ag.sysAction != 'delete'");
            // Adds the level condition alongside the soft-delete clause. Passing true lists
            // system-level groups and false lists project-level groups.
            sqlCriteria.AddWhere("ag.IsSystemLevel", isSystemLevel);

            return ServiceLocator.DirectSQLManager.List<AuthGroup>(sqlCriteria);
        }

        /// <summary>
        /// Gets a list of all roles for the specified group
        /// </summary>
        /// <param name="groupId">Id of group to query</param>
        public IEnumerable<AuthRole> GetRolesForGroup(Guid groupId)
        {
            // Maps the group's role links to the role objects in AuthRoleConstants.AllRoles. A
            // link whose id is not in AllRoles is dropped, and the result follows the order of
            // AllRoles, not the order of the links.
            var roleIDs = this.GetGroupRolesForGroup(groupId).Select(x => x.uui_AuthRole);
            return AuthRoleConstants.AllRoles.Where(r => roleIDs.Contains(r.Id)).ToList();
        }

        public IEnumerable<Guid> GetUserIDsForProject(Guid projectId)
        {
            // Returns one id per link row with no de-duplication. The rows come from
            // GetUserGroupsForProject, so sys admins and inactive or expired users are already
            // left out.
            return this.GetUserGroupsForProject(projectId).Select(x => x.uui_AuthUser).ToList();
        }

        /// <summary>
        /// Gets all users assigned to the specific project
        /// </summary>
        /// <param name="projectId">Project Id</param>
        /// <returns>list of users</returns>
        public IEnumerable<DynamicModel> GetUsersForProject(Guid projectId)
        {
            // The search is rooted on AuthUser, but the project filter below uses a property of
            // the AuthUserGroup entity.
            var authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);
            var authUserGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthUserGroup).Name);

            var searchDef = new SearchDefinition(authUserEntity);

            var filterProp = ServiceLocator.CPM.Model.GetProperty(authUserGroupEntity, ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_Project));
            // Keeps users who have a link to this project. The two filter groups that follow also
            // drop inactive and expired users.
            searchDef.FilterGroup.Filters.Add(new Filter(filterProp, Operator.Equals, projectId));

            searchDef.FilterGroup.FilterGroups.Add(this.GetActiveUsersFilterGroup());
            searchDef.FilterGroup.FilterGroups.Add(this.GetNonExpiredUsersFilterGroup());
            
            // IsDistinct returns each user once even when the search joins through more than one
            // link row.
            var criteria = new Criteria(searchDef)
            {
                TreatPickListAs = TreatPickListAs.Id,
                IsDistinct = true
            };

            return ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria).Results; 
        }

        public IEnumerable<AuthUserGroup> GetUserGroupsForProject(Guid projectId)
        {
            // The search is rooted on the link entity. The user filter groups below still apply to
            // the linked user.
            var authUserGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthUserGroup).Name);

            var searchDef = new SearchDefinition(authUserGroupEntity);

            var filterProp = ServiceLocator.CPM.Model.GetProperty(authUserGroupEntity, ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_Project));
            searchDef.FilterGroup.Filters.Add(new Filter(filterProp, Operator.Equals, projectId));
            searchDef.FilterGroup.FilterGroups.Add(this.GetActiveUsersFilterGroup());
            searchDef.FilterGroup.FilterGroups.Add(this.GetNonExpiredUsersFilterGroup());
            // On top of the active and unexpired checks, this leaves out users whose sys-admin
            // flag is true. Users with a null or false flag are kept.
            searchDef.FilterGroup.FilterGroups.Add(this.GetNonSysAdminUsersFilterGroup());

            var criteria = new Criteria(searchDef);

            return ServiceLocator.Manager.Model.Execute<AuthUserGroup>(criteria).Results;
        }

        public IEnumerable<AuthUserGroup> GetUserGroupsForSystem()
        {
            // The search is rooted on AuthUserGroup, and the filter below uses
            // AuthGroup.IsSystemLevel, so only links to system-level groups are kept.
            var searchDef = new SearchDefinition(ServiceLocator.CPM.Model.GetEntity(typeof(AuthUserGroup).Name));
            var authGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthGroup).Name);
            var filterProp = ServiceLocator.CPM.Model.GetProperty(authGroupEntity, ModelNames.GetPropertyName<AuthGroup>(x => x.IsSystemLevel));
            searchDef.FilterGroup.Filters.Add(new Filter(filterProp, Operator.Equals, true));
            searchDef.FilterGroup.FilterGroups.Add(this.GetActiveUsersFilterGroup());
            searchDef.FilterGroup.FilterGroups.Add(this.GetNonExpiredUsersFilterGroup());
            // IsDistinct collapses duplicate link rows in the result.
            var criteria = new Criteria(searchDef)
            {
                IsDistinct = true
            };

            return ServiceLocator.Manager.Model.Execute<AuthUserGroup>(criteria).Results;
        }

        /// <summary>
        /// Gets all UserGroups assigned to the specified user at the specified level
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="isSystemLevel">Filter to system level User groups</param>
        /// <returns>list of user groups</returns>
        public IEnumerable<AuthUserGroup> GetUserGroupsForUser(Guid userId, bool isSystemLevel)
        {
            // Unlike the project queries, this one applies no active, expiry or sys-admin filter
            // groups. It filters only by user id and group level.
            var authUserGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthUserGroup).Name);

            var searchDef = new SearchDefinition(authUserGroupEntity);

            var userFilterProp = ServiceLocator.CPM.Model.GetProperty(
                authUserGroupEntity,
                ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_AuthUser));
            searchDef.FilterGroup.Filters.Add(new Filter(userFilterProp, Operator.Equals, userId));

            var authGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthGroup).Name);

            var isSysLevelFilterProp = ServiceLocator.CPM.Model.GetProperty(authGroupEntity, ModelNames.GetPropertyName<AuthGroup>(x => x.IsSystemLevel));
            // The level filter uses AuthGroup.IsSystemLevel. Passing false returns project links,
            // which is how GetProjectIDsForUser calls it.
            searchDef.FilterGroup.Filters.Add(new Filter(isSysLevelFilterProp, Operator.Equals, isSystemLevel));
            var criteria = new Criteria(searchDef)
            {
                IsDistinct = true
            };

            return ServiceLocator.Manager.Model.Execute<AuthUserGroup>(criteria).Results;
        }

        /// <summary>
        /// Retrieves User Security Group for the specified User and Project.
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="projectId">Project Id</param>
        public Guid? GetAuthGroupIdForUserAndProject(Guid userId, Guid projectId)
        {
            var authUserGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthUserGroup).Name);

            var searchDef = new SearchDefinition(authUserGroupEntity);

            var userFilterProp = ServiceLocator.CPM.Model.GetProperty(
                authUserGroupEntity,
                ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_AuthUser));
            searchDef.FilterGroup.Filters.Add(new Filter(userFilterProp, Operator.Equals, userId));

            var projectFilterProp = ServiceLocator.CPM.Model.GetProperty(
    authUserGroupEntity,
    ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_Project));
            searchDef.FilterGroup.Filters.Add(new Filter(projectFilterProp, Operator.Equals, projectId));

            var criteria = new Criteria(searchDef);
            // Only the group id column is projected, so Execute returns bare Guids.
            var userSecurityGroupFieldProp = ServiceLocator.CPM.Model.GetProperty(authUserGroupEntity, ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_AuthGroup));
            criteria.Projections.Add(new Projection(userSecurityGroupFieldProp));

            var response = ServiceLocator.Manager.Model.Execute<Guid>(criteria);

            Guid? result = null;
            // A result counts only when exactly one row comes back. No rows, or two or more links
            // for the same user and project, both give null.
            if(response.Results.Count == 1)
            {
                result = response.Results.Single();
            }

            return result;
        }

        public Guid? GetProjectCreatorDefaultProjectSecurityGroupId()
        {
            // Both this getter and the setter below call ResetToSystemLevel before touching the
            // option, so they read and write it at the same level.
            ServiceLocator.ResetToSystemLevel();
            Guid test;
            // Missing or unparseable option text gives null, and so does a value written by the
            // setter from a null groupId.
            if (Guid.TryParse(
                ServiceLocator.CPM.Option.GetOption(OptionKey.ProjectCreatorDefaultProjectSecurityGroupId,false),
                out test))
            {
                return test;
            }

            return null;
        }

        public void SaveProjectCreatorDefaultProjectSecurityGroupId(Guid? groupId)
        {
            ServiceLocator.ResetToSystemLevel();
            // The id is stored as text. A null groupId becomes the text of an empty Nullable,
            // which Guid.TryParse rejects, so the getter then returns null.
            ServiceLocator.CPM.Option.SetOption(OptionKey.ProjectCreatorDefaultProjectSecurityGroupId, groupId.ToString());
        }

        /// <summary>
        /// Gets the UserGroups from the database with the specified Ids
        /// </summary>
        /// <param name="userGroupIDs">user group ids</param>
        /// <returns>list of user groups</returns>
        public IEnumerable<AuthUserGroup> GetUserGroups(IEnumerable<Guid> userGroupIDs)
        {
            var sqlCriteria = SQLCriteria.For<AuthUserGroup>("g");

            // The requested ids go into SYS_Temporary under a new session key. The inner join
            // below then limits the rows to those ids, with no size limit on the list.
            var session = ServiceLocator.DirectSQLManager.CreateTemporarySession(userGroupIDs);
            sqlCriteria.AddJoin("inner join SYS_Temporary t on t.[Key] = g.Id");
            sqlCriteria.AddWhere("t.[Session]", session);

            var userGroups = ServiceLocator.DirectSQLManager.List<AuthUserGroup>(sqlCriteria);

            // The temporary rows are deleted only after List has returned the result, because the
            // query reads them.
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(session);

            return userGroups;
        }

        public IEnumerable<Guid> GetProjectIDsForUser(Guid userId)
        {
            // Takes the project links from GetUserGroupsForUser(userId, false), skips rows with no
            // project, and returns one id per link. A project linked twice appears twice.
            return
                this.GetUserGroupsForUser(userId, false)
                    .Where(x => x.uui_Project.HasValue)
                    .Select(x => x.uui_Project.Value)
                    .ToList();
        }

        public IEnumerable<Dictionary<string, object>> GetProjectsForUser(Guid userId, GridDefinition projectGridDefinition)
        {
            // First collects the user's linked project ids. These become an In filter on the
            // project Id.
            var projectIDs = this.GetProjectIDsForUser(userId);

            var projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");
            var projectSearchDef = new SearchDefinition(projectEntity);

            var projectIdProperty = ServiceLocator.CPM.Model.GetProperty(projectEntity, ModelNames.DYNAMIC_INSTANCE_IDENTIFIER);
            projectSearchDef.FilterGroup.Filters.Add(new Filter(projectIdProperty, Operator.In, projectIDs));

            var criteria = new Criteria(projectSearchDef)
            {
                TreatPickListAs = TreatPickListAs.Id
            };

            // The project id is the first projection, so the first alias in each result row is the
            // id column. The grid columns follow in the grid definition's order.
            criteria.Projections.Add(new Projection(projectIdProperty));

            foreach (var column in projectGridDefinition.GridColumnDefinitions)
            {
                criteria.Projections.Add(new Projection(column));
            }

            var authUserProperty = ServiceLocator.CPM.Model.GetProperty(typeof(ViewProjectUser).Name, ModelNames.GetPropertyName<ViewProjectUser>(x => x.uui_User));
            // A second filter requires ViewProjectUser.uui_User to equal the user, on top of the
            // In filter, so both must match.
            projectSearchDef.FilterGroup.Filters.Add(new Filter(authUserProperty, Operator.Equals, userId));

            criteria.IsDistinct = true;

            var results = ServiceLocator.Manager.Model.Execute<object[]>(criteria);

            var resultsToReturn = new List<Dictionary<string, object>>(results.Results.Count);

            // Aliases line up by position with each row's values, so index i names value i in
            // every row.
            var aliases = results.Aliases;

            foreach (var result in results.Results)
            {
                var dictToAdd = new Dictionary<string, object>();

                for (var i = 0; i < result.Length; i++)
                {
                    // Each row becomes a dictionary keyed by alias. For example, aliases [Id,
                    // Name] and a row [g, "A"] give {Id: g, Name: "A"}.
                    dictToAdd[aliases[i]] = result[i];
                }

                resultsToReturn.Add(dictToAdd);
            }

            return resultsToReturn;

        }

        /// <summary>
        /// Gets all userids assigned to the specified security group
        /// </summary>
        /// <param name="groupId">Security Group Id</param>
        /// <returns>list of user ids</returns>
        public IEnumerable<Guid> GetUserIDsForGroup(Guid groupId)
        {
            // Only links to the given group that are not soft-deleted are read. Project-level and
            // system-level links both count.
            var sqlCriteria = SQLCriteria.For<AuthUserGroup>("e");
            sqlCriteria.AddWhere("e.[" + ModelNames.AuthUserGroup.AUTH_GROUP + "]", groupId);
            sqlCriteria.AddWhere("(e.sysAction is null or e.sysAction != 'delete')");
            // Projects only the user column, so List returns bare Guids. A user linked to the
            // group for several projects appears once per link.
            sqlCriteria.Projections.Add(new SQLProjection(ModelNames.AuthUser.EntityName, "e.[" + ModelNames.AuthUserGroup.AUTH_USER + "]"));
            return ServiceLocator.DirectSQLManager.List<Guid>(sqlCriteria);
        }

        /// <summary>
        /// Adds the specified users to the system adminstrators group
        /// </summary>
        /// <param name="userIDs">The Ids of the users that are to be added to the sys adminstrators group</param>
        public void AddUsersToSystemAdministratorsGroup(IEnumerable<Guid> userIDs)
        {
            // Goes through UpdateSysAdminFieldForUsers, which also clears each user's expiry date
            // when granting.
            this.UpdateSysAdminFieldForUsers(userIDs, true);
        }

        /// <summary>
        /// Removes the specified users from the system adminstrators group
        /// </summary>
        /// <param name="userIDs">The Ids of the users that are to be removed from the sys adminstrators group</param>
        public void RemoveUsersFromSystemAdministratorsGroup(IEnumerable<Guid> userIDs)
        {
            // Throws AuthException if the removal would leave no sys admins. See
            // UpdateSysAdminFieldForUsers for how that count is made.
            this.UpdateSysAdminFieldForUsers(userIDs, false);
        }

        /// <summary>
        /// Returns the web services user based on the given username.
        /// </summary>
        /// <returns>The web service user</returns>
        public async Task<SDKUserResult> GetWebUserDetailsAsync(string username, bool windowsAuthentication, Cydaria.HolebaseSI.Model.SystemConfiguration.DatabaseConnectionWeb connection)
        {
            // Starts as success. Each failure branch below overwrites it, and the status is
            // returned together with whatever user was fetched.
            var status = LoginStatus.LoginSuccess;

            // The stored token is looked up before the Windows check. For a Windows sign-in it is
            // fetched but never used.
            Cydaria.HoleBASESI.Web.SDK.OAuth.AccessCredentials accessCredentials = ServiceLocator.Manager.Token.GetToken(username, connection);

            Cydaria.HoleBASESI.Web.Model.Security.WebUser sdkUser = null;

            if (windowsAuthentication)
            {
                // On a web connection, Windows sign-in is answered with this status straight away,
                // without calling the web API.
                status = LoginStatus.ActiveDirectoryNotAvailableCloud;
            }
            else
            {
                try
                {
                    if (accessCredentials == null)
                    {
                        status = LoginStatus.NoTokenAvalible;
                    }
                    else
                    {

                        // The SDK must be initialised with these credentials before the Users
                        // client below is created and called.
                        Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.Manager.Token.InitialiseSDK(accessCredentials);
                        var SDKUsers = new Cydaria.HoleBASESI.Web.SDK.Security.Users();

                        try
                        {
                            sdkUser = await SDKUsers.CurrentAsync();
                        }
                        catch (Cydaria.HoleBASESI.Web.SDK.Common.Exceptions.HttpException unauthorizedException)
                        {
                            // A 401 on the first call triggers one refresh of the token and one
                            // retry. Any other HTTP error is rethrown to the outer handler. A
                            // failure on the retry also reaches the outer handler, because it is
                            // thrown from inside the catch block.
                            if (unauthorizedException.httpStatusCode == System.Net.HttpStatusCode.Unauthorized)
                            {
                                // the current token has been rejected - refresh it and try again
                                await ServiceLocator.Manager.Token.RefreshTokenAsync(username, connection);
                                sdkUser = await SDKUsers.CurrentAsync();
                            }
                            else
                            {
                                throw;
                            }
                        }

                        // A call that succeeds but returns no user is reported as wrong
                        // credentials, and the token is kept.
                        if (sdkUser == null)
                        {
                            status = LoginStatus.IncorrectUsernameOrPassword;
                        }
                    }
                }
                catch (Cydaria.HoleBASESI.Web.SDK.Common.Exceptions.HttpException httpException)
                {
                    // A 401 that gets this far, for example one from the retry, is reported as
                    // wrong credentials. Other HTTP codes are reported as an API error.
                    if (httpException.httpStatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        Log.Error("User unauthorized", httpException);
                        status = LoginStatus.IncorrectUsernameOrPassword;
                    }
                    else
                    {
                        Log.Error("Error retriveing user details", httpException);
                        status = LoginStatus.WebAPIError;
                    }
                    // Every failure caught here deletes the stored token, so the next attempt for
                    // this username and connection finds no token.
                    ServiceLocator.Manager.Token.DeleteToken(username, connection);
                }
                catch (Exception ex)
                {
                    Log.Error("Error retriveing user details", ex);
                    status = LoginStatus.WebAPIError;
                    // Any other exception is logged and reported as WebAPIError, and the token is
                    // deleted in the same way.
                    ServiceLocator.Manager.Token.DeleteToken(username, connection);
                }
            }

            return new SDKUserResult { User = sdkUser, Status = status };
        }

        /// <summary>
        /// Retrieves user details from the Server using a Oauth Token and connection details
        /// </summary>
        public async Task<LoginStatus> OAuthLogin(string username, bool windowsAuthentication, Cydaria.HolebaseSI.Model.SystemConfiguration.DatabaseConnectionWeb connection)
        {
            // Only a LoginSuccess status goes on to the local checks. Every other status is
            // returned unchanged.
            var result = await GetWebUserDetailsAsync(username, windowsAuthentication, connection);
            var loginStatus = result.Status;
            if (loginStatus == LoginStatus.LoginSuccess)
            {
                // The web user's id must have a value here, and it is used as the local AuthUser
                // id.
                var userId = result.User.Id.Value;
                var user = this.GetUserById(userId);

                // A web user with no local user row, or a soft-deleted one, is refused as the
                // password sign-in refuses a user it can't find.
                if (user == null)
                {
                    return LoginStatus.IncorrectUsernameOrPassword;
                }

                // The same active and expiry checks as the local path, in the same order, so an
                // inactive account is reported before an expired one.
                if (!this.UserIsActive(user))
                {
                    return LoginStatus.LoginIsInactive;
                }

                if (!this.UserIsCurrent(user))
                {
                    return LoginStatus.LoginHasExpired;
                }

                // The same three-step sign-in as TryLogin: set the id, overwrite the cache entry,
                // raise the event.
                this._currentUserId = user.Id;
                this._userCache[user.Id] = new Model.Auth.UserDetails(user);
                ServiceLocator.Events.RaiseUserChanged();
            }
            return loginStatus;

        }

        /// <summary>
        /// Attempts to log the user with the given details into the current session.
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <returns>Status of login attempt</returns>
        public LoginStatus TryLogin(string username, string password, bool isActiveDirectory = false)
        {
            // Web connections go through OAuthLogin. The call blocks on .Result, so any exception
            // surfaces wrapped in an AggregateException.
            if (ServiceLocator.IsWebConnection)
            {
                var connection = (Cydaria.HolebaseSI.Model.SystemConfiguration.DatabaseConnectionWeb)ServiceLocator.DatabaseConnection;
                return this.OAuthLogin(username, isActiveDirectory, connection).Result;
            }
            else
            {
                // The hash is computed from both username and password. It is used only by the
                // non-Windows branch, but it is computed before the branch is chosen.
                var encryptedPassword = CryptoManager.EncryptUsersPassword(username, password);
                // Starts as wrong credentials. A standard login that finds no row therefore
                // returns this status.
                var status = LoginStatus.IncorrectUsernameOrPassword;
                var sqlCriteria = SQLCriteria.ForEntity(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.EntityName, "u");

                var passwordMatch = false;
                var activeDirectoryMatch = false;
                DynamicModel user;

                if (isActiveDirectory)
                {
                    if (!ServiceLocator.Manager.ActiveDirectory.IsActiveDirectoryEnabled)
                    {
                        return LoginStatus.ActiveDirectoryNotEnabled;
                    }

                    try
                    {
                        // On the Windows path the username and password arguments are not used.
                        // The row is matched on the current Windows session's domain username and
                        // domain.
                        var adUsername = ServiceLocator.Manager.ActiveDirectory.GetCurrentActiveDirectoryUsername();
                        var domain = ServiceLocator.Manager.ActiveDirectory.GetCurrentDomain();

                        sqlCriteria.AddWhere("u.DomainUsername", adUsername);
                        sqlCriteria.AddWhere("u.Domain", domain);
                        // Both checks are made now and only used in the status chain below.
                        // passwordMatch holds whether the directory reports the account active,
                        // not a password comparison.
                        activeDirectoryMatch = ServiceLocator.Manager.ActiveDirectory.IsUserInActiveDirectoryGroup();
                        passwordMatch = ServiceLocator.Manager.ActiveDirectory.IsUserActive();
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading the directory ends the attempt as
                        // ActiveDirectoryNotAvailable, before the database is queried.
                        Log.Warning("Active Directory has encounted a problem", ex);
                        return LoginStatus.ActiveDirectoryNotAvailable;
                    }
                }
                else
                {
                    // The username is lowercased before matching, and the password matches only
                    // through its hash.
                    sqlCriteria.AddWhere("u.Username", username.ToLower());
                    sqlCriteria.AddWhere("u.Password", encryptedPassword);
                }

                // Soft-deleted users can't sign in on either path.
                sqlCriteria.AddWhere("sysAction is null or sysAction != 'delete'");

                user = ServiceLocator.DirectSQLManager.Load<DynamicModel>(sqlCriteria);

                if (user != null)
                {
                    bool windowsAuthentication = false;
                    bool hasPasswordAndSecurityGroups = false;

                    // The WindowsAuthentication column is only read when the database is at
                    // version 1.32 or later, on either path; a null flag reads as false. Before
                    // that, windowsAuthentication stays false and an Active Directory login ends
                    // at NotActiveDirectoryUser.
                    if (ServiceLocator.Manager.Upgrade.GetCurrentVersion().CompareTo(new Version(1, 32, 0, 0)) >= 0)
                    {
                        windowsAuthentication = user.Get<bool?>("WindowsAuthentication") == true;
                        // The directory-group check applies only to Windows logins, and only when
                        // a non-blank directory group is configured. Otherwise
                        // activeDirectoryMatch is ignored.
                        hasPasswordAndSecurityGroups = isActiveDirectory && !string.IsNullOrWhiteSpace(ServiceLocator.Manager.ActiveDirectory.ActiveDirectoryGroup);
                    }

                    // The first matching check decides the status. For example, an inactive user
                    // who is also expired gets LoginIsInactive.
                    if (!this.UserIsActive(user))
                    {
                        status = LoginStatus.LoginIsInactive;
                    }
                    else if (!this.UserIsCurrent(user))
                    {
                        status = LoginStatus.LoginHasExpired;
                    }
                    else if (isActiveDirectory && (!passwordMatch))
                    {
                        // The flag is set only on the loaded model. This method saves nothing.
                        user.Set<bool?>("IsActive", false);
                        status = LoginStatus.ActiveDirectoryUserInactive;
                    }
                    else if (isActiveDirectory && (windowsAuthentication == false))
                    {
                        status = LoginStatus.NotActiveDirectoryUser;
                    }
                    else if (!isActiveDirectory && windowsAuthentication)
                    {
                        // A user marked for Windows authentication can't use a standard username
                        // and password login.
                        status = LoginStatus.NotStandardUser;
                    }
                    else if (isActiveDirectory && hasPasswordAndSecurityGroups && !activeDirectoryMatch)
                    {
                        status = LoginStatus.ActiveDirectoryGroupNotFound;
                    }
                    else
                    {
                        // Overwriting the cache entry through the indexer refreshes details left
                        // from an earlier session instead of throwing on a duplicate key.
                        this._currentUserId = user.Id;
                        this._userCache[user.Id] = new Model.Auth.UserDetails(user);
                        ServiceLocator.Events.RaiseUserChanged();
                        status = LoginStatus.LoginSuccess;
                    }
                }
                else if ((user == null) && isActiveDirectory)
                {
                    // With no row found, a Windows login reports the user as not found, while a
                    // standard login keeps IncorrectUsernameOrPassword.
                    status = LoginStatus.ActiveDirectoryUserNotFound;
                }

                return status;
            }
        }

        /// <summary>
        /// Logs out the current user.
        /// </summary>
        public virtual async Task Logout()
        {
            // Requires a current user. With none, .Value throws InvalidOperationException before
            // anything is cleared. The cache entry is removed before the id is cleared so the
            // lookup still has a key.
            this._userCache.Remove(this.CurrentUserId.Value);
            this._currentUserId = null;
            ServiceLocator.Events.RaiseUserChanged();
        }

        /// <summary>
        /// Returns whether the current user is a sys admin.
        /// </summary>
        /// <returns>Returns whether the current user is a sys admin.</returns>
        public bool CurrentUserIsSysAdmin()
        {
            // The && short-circuits, so CurrentUser is read only when an id exists and is never
            // null at that point.
            return this.CurrentUserId.HasValue
                   && this.CurrentUser.IsSysAdmin;
        }

        /// <summary>
        /// Returns whether the current user has the specified role for the current project or system.
        /// </summary>
        /// <param name="role">role to check</param>
        /// <returns>Returns whether the current user has the specified role</returns>
        public bool CurrentUserHasRole(AuthRole role)
        {
            if (this.CurrentUserId.HasValue)
            {
                // With a project open, the project-level check is used, and it still accepts
                // system roles. Without one, only system-level roles count.
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    return this.CurrentUserHasCurrentProjectRole(role);
                }
                return this.CurrentUserHasSystemRole(role);
            }
            return false;
        }


        /// <summary>
        /// Returns whether the current user has the specified role for the specified project.
        /// </summary>
        /// <param name="projectId">project id</param>
        /// <param name="role">role to check</param>
        /// <returns>Returns whether the current user has the specified role</returns>
        public bool CurrentUserHasProjectRole(Guid projectId, AuthRole role)
        {
            if (this.CurrentUserId.HasValue)
            {
                // A system-level role, or sys-admin status, grants the role for every project
                // before any project lookup is made.
                if (this.CurrentUserHasSystemRole(role))
                {
                    return true;
                }

                // The user's group for this project comes from the DataCache keyed by user and
                // project. A null group means the user has no role here.
                var authGroupId = ServiceLocator.Manager.DataCache.GetItem<UserProjectGroupInfo, UserProjectKey>(
                    new UserProjectKey(this.CurrentUserId.Value, projectId)).ProjectGroupId;

                if (authGroupId != null)
                {
                    // The group's roles also come from the DataCache, keyed by group id.
                    // ClearGroupRolesCache drops them after roles change.
                    var permissions = ServiceLocator.Manager.DataCache.GetItem<GroupRolesInfo, Guid>(authGroupId.Value);
                    return permissions.GroupHasRole(role.Id);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns whether the current user has the specified role for the system level.
        /// </summary>
        /// <param name="role">role to check</param>
        /// <returns>Returns whether the current user has the specified role</returns>
        public bool CurrentUserHasSystemRole(AuthRole role)
        {
            if (this.CurrentUserId.HasValue)
            {
                // Sys admins pass every role check without any group lookup.
                if (this.CurrentUserIsSysAdmin())
                {
                    return true;
                }

                var userGroups = ServiceLocator.Manager.DataCache.GetItem<UserSystemGroupInfo, Guid>(this.CurrentUserId.Value);

                // A user with no system-level group has no system roles.
                if (userGroups.SystemGroupId.HasValue)
                {
                    var permissions = ServiceLocator.Manager.DataCache.GetItem<GroupRolesInfo, Guid>(userGroups.SystemGroupId.Value);
                    return permissions.GroupHasRole(role.Id);
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a list of all the Ids of the users in the sys Admin group
        /// </summary>
        public IEnumerable<Guid> GetAllSysAdminUserIDs()
        {
            var authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);
            var searchDef = new SearchDefinition(authUserEntity);

            var sysAdminProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.IS_SYS_ADMIN);
            // Lists only sys admins who are also active and unexpired.
            searchDef.FilterGroup.Filters.Add(new Cydaria.HolebaseSI.Model.Common.Searching.Filter(sysAdminProp, Operator.Equals, true));
            searchDef.FilterGroup.FilterGroups.Add(this.GetActiveUsersFilterGroup());
            searchDef.FilterGroup.FilterGroups.Add(this.GetNonExpiredUsersFilterGroup());
            var criteria = new Criteria(searchDef);
            var userIdProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, Cydaria.HolebaseSI.Manager.Persistance.ModelNames.DYNAMIC_INSTANCE_IDENTIFIER);
            criteria.Projections.Add(new Projection(userIdProp));

            return ServiceLocator.Manager.Model.Execute<Guid>(criteria).Results;
        }

        /// <summary>
        /// Gets a user group entity filter based on the given is system level boolean.
        /// </summary>
        /// <param name="isSystemLevel">True if the filter filters system level user groups, false for project level.</param>
        /// <returns>User group filter</returns>
        public Filter GetAuthGroupFilter(bool isSystemLevel)
        {
            var authGroupEntity = ServiceLocator.CPM.Model.GetEntity(typeof(AuthGroup).Name);
            var filterProp = ServiceLocator.CPM.Model.GetProperty(authGroupEntity, ModelNames.GetPropertyName<AuthGroup>(x => x.IsSystemLevel));

            // Compares the group's IsSystemLevel to the flag, for callers to add to their own
            // searches.
            return new Filter(filterProp, Operator.Equals, isSystemLevel);
        }

        public FilterGroup GetActiveUsersFilterGroup()
        {
            // Both filters use the same IS_ACTIVE property, so the Or group accepts a null or true
            // flag.
            var isActiveProp = ServiceLocator.CPM.Model.GetProperty(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.EntityName, Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.IS_ACTIVE);

            return new FilterGroup
            {
                Or = true, // Allow users with a null or true active flag
                Filters = 
                {
                    new Filter(isActiveProp, Operator.Equals, null),
                    new Filter(isActiveProp, Operator.Equals, true),
                }
            };
        }

        public FilterGroup GetNonExpiredUsersFilterGroup()
        {
            // The timestamp is taken when the group is built. A filter group that is kept and
            // reused later still compares against that moment.
            var todaysDate = ServiceLocator.Audit.GetServerTimestamp();
            var expiryDateProp = ServiceLocator.CPM.Model.GetProperty(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.EntityName, Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.EXPIRY_DATE);

            return new FilterGroup
            {
                Or = true, // Allow users with a null expiry or not expired
                Filters = 
                {
                    new Filter(expiryDateProp, Operator.Equals, null),
                    new Filter(expiryDateProp, Operator.GreaterThan, todaysDate),
                }
            };
        }

        public FilterGroup GetNonSysAdminUsersFilterGroup()
        {
            // Used by GetUserGroupsForProject to leave sys admins out of project membership lists.
            var sysAdmintypeProp = ServiceLocator.CPM.Model.GetProperty(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.EntityName, ModelNames.AuthUser.IS_SYS_ADMIN);

            return new FilterGroup
            {
                Or = true, // Allow users with a null or False sysAdmin type 
                Filters = 
                {
                    new Filter(sysAdmintypeProp, Operator.Equals, null),
                    new Filter(sysAdmintypeProp, Operator.Equals, false),
                }
            };
        }

        public Filter GetCurrentUserProjectIDsFilter()
        {
            var projectIdField = ServiceLocator.CPM.Model.GetProperty("Project", "Id");
            string sql;

            // Users with the system-level CAN_VIEW role, which includes sys admins, get every
            // project that is not soft-deleted.
            if (this.CurrentUserHasSystemRole(AuthRoleConstants.CAN_VIEW))
            {
                // user has view all projects - therefore not to filter projects
                sql = @"select Id
                                           from COR_Project
                                           where (sysAction is null or sysAction != 'delete')";
            }
            else
            {
                // user does not have view all projects - therefore select specified projects for the user
                var canViewRoleID = AuthRoleConstants.CAN_VIEW.Id.ToString().ToUpper();
                // Otherwise the subquery keeps projects where the user has a live link to a group
                // with a live CAN_VIEW role link. The role id is written in upper case. With no
                // current user, "1 = 0" makes the set empty.
                sql = @"select distinct Project
                                           from SYS_AuthUserGroup as g
                                           inner join SYS_AuthGroupRole as gr
                                                   on g.AuthGroup = gr.AuthGroup
                                           where (g.SysAction is null or g.SysAction != 'delete')
                                           and g.Project is not null
                                           and (gr.sysAction is null or gr.sysAction != 'delete')
                                           and gr.AuthRole = '" + canViewRoleID + @"'" + (this.CurrentUserId.HasValue ?
                                               " and AuthUser = '" + this.CurrentUserId.Value + "'" : " and 1 = 0");
            }

            // Returns a filter on the project Id using the SQL text above as an InSubQuery.
            return new Filter(projectIdField, Operator.InSubQuery, sql);
        }

        /// <summary>
        /// Links all users to a new project
        /// </summary>
        /// <param name="project">new project</param>
        public void LinkUsersToNewProject(DynamicModel project)
        {
            var userGroups = new List<AuthUserGroup>();
            // Only active, unexpired users are linked. Because of TreatPickListAs.Id, their
            // default group arrives as an id.
            var users = this.GetAllUsers(true);
            foreach (var user in users)
            {
                var userGroupId = user.Get<Guid?>("uui_AuthGroup");

                // Users without a default group get no link to the new project.
                if (userGroupId != null)
                {
                    var userGroup = new AuthUserGroup
                    {
                        uui_AuthGroup = userGroupId.Value,
                        uui_AuthUser = user.Id,
                        uui_Project = project.Id
                    };
                    userGroups.Add(userGroup);
                }
            }

            // All default-group links are passed together in one call.
            this.InsertProjectUserGroups(userGroups);

            if(this.CurrentUserId != null)
            {
                // Sys admins are not given the creator group. The creator group is applied only
                // when that option is set.
                if(!this.CurrentUserIsSysAdmin())
                {
                    var creatorGroupId = this.GetProjectCreatorDefaultProjectSecurityGroupId();
                    if (creatorGroupId != null)
                    {
                        // The creator is looked for among the active users loaded above. An
                        // inactive or expired creator gets no creator link.
                        var user = users.FirstOrDefault(x => x.Id == this.CurrentUserId.Value);

                        if (user != null)
                        {
                            var userGroupId = user.Get<Guid?>("uui_AuthGroup");
                            // A creator with no default group got no link above, so a new link is
                            // inserted. A creator who got a default-group link has that link moved
                            // to the creator group, and the call comes after the bulk insert that
                            // created it.
                            if (userGroupId == null)
                            {
                                var userGroup = new AuthUserGroup
                                {
                                    uui_AuthGroup = creatorGroupId.Value,
                                    uui_AuthUser = user.Id,
                                    uui_Project = project.Id
                                };
                                this.InsertProjectUserGroups(new[] {userGroup});
                            }
                            else
                            {
                                this.UpdateUserGroupLinkForUserAndProject(this.CurrentUserId.Value, project.Id,creatorGroupId.Value);
                            }
                        }
                    }
                }   
            }
        }

        /// <summary>
        /// Links the new user to all unexpired projects using the user's defined group
        /// </summary>
        /// <param name="user">new user</param>
        public void LinkNewUserToProjects(DynamicModel user)
        {
            // A user without a default group is linked to no projects.
            var userGroupId = user.Get<Guid?>("uui_AuthGroup");

            if (userGroupId != null)
            {
                var userGroups = new List<AuthUserGroup>();
                // Links the user to each id the project manager returns, one link per project, all
                // sent to the insert in one call.
                var unexpiredProjectIds = ServiceLocator.Manager.Project.GetAllProjectIDs();
                foreach (Guid projectId in unexpiredProjectIds)
                {
                    var userGroup = new AuthUserGroup
                    {
                        uui_AuthGroup = userGroupId.Value,
                        uui_AuthUser = user.Id,
                        uui_Project = projectId
                    };
                    userGroups.Add(userGroup);
                }

                this.InsertProjectUserGroups(userGroups);
            }
        }

        public IEnumerable<AuthUserBasicDetails> GetUsersWhoHaveAuditOnEntity(Cydaria.HolebaseSI.Model.Common.IEntityDefinition entity)
        {
            // The inner search lists the distinct SysUser values recorded on the entity's rows.
            var entityCriteria = new Criteria(new SearchDefinition(entity))
            {
                IsDistinct = true
            };
            var sysUserProperty = ServiceLocator.CPM.Model.GetProperty(entity, ModelNames.Audit.SysUser);
            entityCriteria.Projections.Add(new Projection(sysUserProperty));

            // The inner search is not run. Its generated SQL text is taken and used as a subquery
            // on the user Id.
            string subQuery = ServiceLocator.Manager.Model.Build(entityCriteria).DataCriteria.EstimatedExecuteSQL;

            var authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);
            var searchDef = new SearchDefinition(authUserEntity);

            var idProperty = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.DYNAMIC_INSTANCE_IDENTIFIER);
            searchDef.FilterGroup.Filters.Add(new Filter(idProperty, Operator.InSubQuery, subQuery));

            var criteria = new Criteria(searchDef);

            var usernameProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.USERNAME);
            var titleProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, "uui_Title");
            var firstNameProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.FIRST_NAME);
            var surnameProp = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.SURNAME);

            // The same projections and aliases as GetAllUsersBasicDetails, so both return the same
            // shape of row.
            criteria.Projections.Add(new Projection(idProperty, "Id"));
            criteria.Projections.Add(new Projection(usernameProp, "Username"));
            criteria.Projections.Add(new Projection(titleProp, "Title", Cydaria.HolebaseSI.Model.Common.Searching.TreatPickListAs.Value));
            criteria.Projections.Add(new Projection(firstNameProp, "FirstName"));
            criteria.Projections.Add(new Projection(surnameProp, "Surname"));

            return ServiceLocator.Manager.Model.Execute<AuthUserBasicDetails>(criteria).Results;
        }

        /// <summary>
        /// Reloads the current user entity from the database.
        /// </summary>
        public void ReloadCurrentUser()
        {
            if (this.CurrentUserId.HasValue)
            {
                // This reload goes through NHibernate criteria and ServiceLocator.Persistance, not
                // DirectSQLManager, and has no sysAction clause.
                var userCriteria = NHibernate.Criterion.DetachedCriteria
                    .ForEntityName("AuthUser")
                    .Add(NHibernate.Criterion.Restrictions.Eq("Id", this.CurrentUserId));
                var user = ServiceLocator.Persistance.Load<DynamicModel>(userCriteria);
                // When no row comes back, the old cache entry stays and no event is raised.
                if (user != null)
                {
                    this._userCache[user.Id] = new UserDetails(user);
                    ServiceLocator.Events.RaiseUserChanged();
                }
            }
        }

        /// <summary>
        /// Force update for current user.
        /// </summary>
        public void UpdateCurrentUser()
        {
            if (this.CurrentUserId.HasValue)
            {
                // Requires the current user's entry to be in _userCache; the indexer throws
                // KeyNotFoundException otherwise. The cached AuthUser is written first, then
                // reloaded so the cache holds the stored state.
                ServiceLocator.Persistance.Update(this._userCache[this.CurrentUserId.Value].AuthUser);
                this.ReloadCurrentUser();
            }
        }

        /// <summary>
        /// Clears the current user's security group cache
        /// </summary>
        public void ClearCurrentUserSecurityGroupsCache()
        {
            // The guard uses ServiceLocator.Manager.Auth.HasCurrentUser, while the id below comes
            // from this instance's CurrentUserId.
            if (ServiceLocator.Manager.Auth.HasCurrentUser)
            {
                // clear cache for current user
                ServiceLocator.Manager.DataCache.ClearItem<UserSystemGroupInfo, Guid>(this.CurrentUserId.Value);
                // Drops the user's system-group entry and every project-group entry whose key
                // matches the user id.
                ServiceLocator.Manager.DataCache.ClearMatchingItems<UserProjectGroupInfo, UserProjectKey>(this.CurrentUserId.Value);
            }
        }

        /// <summary>
        /// Clears the user's project security group cache for a sepcific project
        /// </summary>
        /// <param name="userId">user id to clear cache for</param>
        /// <param name="projectId">project id to clear cache for</param>
        public void ClearUserProjectGroupCache(Guid userId, Guid projectId)
        {
            // Drops one user-and-project entry. The next project role check for that pair looks
            // the group up again.
            ServiceLocator.Manager.DataCache.ClearItem<UserProjectGroupInfo, UserProjectKey>(new UserProjectKey(userId, projectId));
        }

        /// <summary>
        /// Clears the user's system security group cache 
        /// </summary>
        /// <param name="userId">user id to clear cache for</param>
        public void ClearUserSystemGroupCache(Guid userId)
        {
            ServiceLocator.Manager.DataCache.ClearItem<UserSystemGroupInfo, Guid>(userId);
        }

        /// <summary>
        /// Clears the users's security group cache
        /// </summary>
        /// <param name="userId">user id to clear cache for</param>
        public void ClearUserSecurityGroupsCache(Guid userId)
        {
            // clear cache for users
            ServiceLocator.Manager.DataCache.ClearItem<UserSystemGroupInfo, Guid>(userId);
            // Clears the same two kinds of entry as ClearCurrentUserSecurityGroupsCache, but for
            // any user.
            ServiceLocator.Manager.DataCache.ClearMatchingItems<UserProjectGroupInfo, UserProjectKey>(userId);
        }

        /// <summary>
        /// Clears the users' security group cache
        /// </summary>
        /// <param name="userIds">user ids to clear cache for</param>
        public void ClearUserSecurityGroupsCache(Guid[] userIds)
        {
            // Clears each id in turn. An empty array does nothing.
            foreach (var userId in userIds)
            {
                this.ClearUserSecurityGroupsCache(userId);
            }
        }

        /// <summary>
        /// Clears the project's security group cache
        /// </summary>
        /// <param name="projectId">project id to clear cache for</param>
        public void ClearProjectSecurityGroupsCache(Guid projectId)
        {
            // Drops every user-project entry whose key matches this project id, for all users.
            ServiceLocator.Manager.DataCache.ClearMatchingItems<UserProjectGroupInfo, UserProjectKey>(projectId);
        }

        public void ClearProjectSecurityGroupsCache(Guid[] projectIds)
        {
            foreach (var projectId in projectIds)
            {
                this.ClearProjectSecurityGroupsCache(projectId);
            }
        }

        public void ClearUserGroupCache(IEnumerable<AuthUserGroup> userGroups)
        {
            // A link with a project clears only that user-and-project entry. A link without one
            // clears the user's system-group entry.
            foreach (var userGroup in userGroups)
            {
                if (userGroup.uui_Project.HasValue)
                {
                    this.ClearUserProjectGroupCache(userGroup.uui_AuthUser, userGroup.uui_Project.Value);
                }
                else
                {
                    this.ClearUserSystemGroupCache(userGroup.uui_AuthUser);
                }
            }
        }

        public void ClearGroupRolesCache()
        {
            // Empties the whole group-roles cache. The overloads below clear one group or several.
            ServiceLocator.Manager.DataCache.ClearCache<GroupRolesInfo, Guid>();
        }

        public void ClearGroupRolesCache(Guid groupId)
        {
            ServiceLocator.Manager.DataCache.ClearItem<GroupRolesInfo, Guid>(groupId);
        }

        public void ClearGroupRolesCache(IEnumerable<Guid> groupId)
        {
            ServiceLocator.Manager.DataCache.ClearItems<GroupRolesInfo, Guid>(groupId);
        }

        /// <summary>
        /// Bulk deactivate users base on userIds
        /// </summary>
        /// <param name="userIds">ids of the users to deactivate</param>
        public void BulkDeactivateUsers(List<Guid> userIds)
        {
            // A null or empty list does nothing. Otherwise the ids are processed in batches of
            // 100, so 250 ids run three statements of 100, 100 and 50 rows.
            if (userIds != null && userIds.Any())
            {
                foreach (var list in SplitList(userIds, 100))
                {
                    var sql = new System.Text.StringBuilder();
                    var sqlQuery = new DirectSQLQuery();
                    // The # prefix makes a session-local temp table, and the new Guid gives each
                    // batch its own table name.
                    var tempTableName = "#ActiveUpdate" + Guid.NewGuid().ToString();
                    var insert = "CREATE TABLE [" + tempTableName + "] (" +
                                 $@"Id UniqueIdentifier, 
                        Active bit);" +
                                 $"INSERT INTO [" + tempTableName + "] (Id, Active) VALUES";

                    sql.Append(insert);

                    var counter = 0;
                    foreach (var x in list)
                    {
                        // Each id gets its own numbered parameter. Every row shares the same
                        // Active value, which is set to false.
                        var insertingParam = $"(@LocationId{counter}, @Active),";
                        sql.Append(insertingParam);
                        sqlQuery.AddParameter($"@LocationId{counter}", x);
                        sqlQuery.AddParameter("Active", false);
                        counter++;
                    }
                    
                    // Removes the comma left after the last values tuple so the INSERT ends
                    // correctly.
                    var insertingTempTable = sql.ToString().TrimEnd(',') + ";";

                    // Copies the flag onto the matching COR_AuthUser rows and drops the temp table
                    // in the same batch. Ids with no user row are skipped.
                    var updateSql =
                        $@"
                        UPDATE COR_AuthUser SET IsActive = t.Active
                        FROM [" + tempTableName + @"] t
                        WHERE t.Id = COR_AuthUser.Id;
                        DROP TABLE [" + tempTableName + "];";

                    sqlQuery.Sql = insertingTempTable + updateSql;
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(sqlQuery); 
                }
            }
        }
        public bool AreWindowsAuthenticationUsers()
        {
            var areADUsers = false;
            var sqlCriteria = SQLCriteria.ForEntity(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.AuthUser.EntityName, "u");

            // True when at least one user row with the Windows-authentication flag set meets the
            // sysAction condition below.
            sqlCriteria.AddWhere("u." + ModelNames.AuthUser.WINDOWS_AUTHENTICATION, true);
            sqlCriteria.AddWhere("u.[sysAction] != 'delete'");

            var users = ServiceLocator.DirectSQLManager.List<DynamicModel>(sqlCriteria);
            if(users != null && users.Any())
            {
                areADUsers = true;
            }
            else
            {
                areADUsers = false;
            }

            return areADUsers;
        }
        #endregion


        #endregion

        #region Methods

        #region AuthUserGroup
        protected ValidationErrors ValidateAuthUserGroups(IEnumerable<AuthUserGroup> authUserGroups, bool isNewGroup)
        {
            // Checks that every referenced user and group exists. Errors are collected and
            // returned rather than thrown.
            ValidationErrors validationErrors = ServiceLocator.Manager.Model.ValidateEntityExists(ModelNames.AuthUser.EntityName, authUserGroups.Select(x => x.uui_AuthUser).Distinct());
            validationErrors.AddRange(ServiceLocator.Manager.Model.ValidateEntityExists<AuthGroup>(authUserGroups.Select(x => x.uui_AuthGroup).Distinct()));

            // For existing links, the link ids themselves must also exist. New links are not
            // checked this way.
            if (!isNewGroup)
            {
                validationErrors.AddRange(ServiceLocator.Manager.Model.ValidateEntityExists<AuthUserGroup>(authUserGroups.Select(x => x.Id)));
            }

            IEnumerable<Guid> users = authUserGroups.Select(x => x.uui_AuthUser).Distinct();

            if (users.Any())
            {
                validationErrors.AddRange(ServiceLocator.Manager.Model.ValidateEntityExists(ModelNames.AuthUser.EntityName, users));
            }

            return validationErrors;
        }
        #endregion

        #region AuthRole

        protected ValidationErrors ValidateAuthRoles(IEnumerable<AuthRole> authRoles)
        {
            var validationErrors = new ValidationErrors();
            // Each distinct role id is checked against AuthRoleConstants.AllRoles, and each one
            // not found adds one error. Duplicate ids in the input give only one error.
            foreach (var role in authRoles.Select(x => x.Id).Distinct())
            {
                if (AuthRoleConstants.AllRoles.Where(x => x.Id == role).FirstOrDefault() == null)
                {
                    validationErrors.Add(new ValidationError(string.Format("Role {0} not found", role)));
                }
            }

            return validationErrors;
        }
        #endregion

        #region Utility
        protected static List<List<T>> SplitList<T>(List<T> listToSplit, int nSize = 100)
        {
            List<List<T>> _listResult = new List<List<T>>();

            // Steps through the list by nSize, and the last slice takes what is left. With 250
            // items and 100: GetRange(0,100), GetRange(100,100), GetRange(200,50). An empty list
            // gives an empty result.
            for (int i = 0; i < listToSplit.Count; i += nSize)
            {
                _listResult.Add(listToSplit.GetRange(i, Math.Min(nSize, listToSplit.Count - i)));
            }

            return _listResult;
        }
        #endregion

        protected IEnumerable<AuthGroupRole> GetGroupRolesForGroup(Guid groupId)
        {
            var sqlCriteria = SQLCriteria.For<AuthGroupRole>();
            // The column name comes from the uui_AuthGroup property name passed through
            // ModelCPM.RemoveIdPrefixFromPropertyName. Soft-deleted role links are excluded.
            sqlCriteria.AddWhere(Cydaria.HolebaseSI.Manager.ConfigurationPack.Model.ModelCPM.RemoveIdPrefixFromPropertyName(ModelNames.GetPropertyName<AuthGroupRole>(x => x.uui_AuthGroup)), groupId);
            sqlCriteria.AddWhere("sysAction is null or sysAction != 'delete'");

            return ServiceLocator.DirectSQLManager.List<AuthGroupRole>(sqlCriteria);
        }

        protected bool DoAnyUsersHaveGroupSetAsDefault(Guid groupId)
        {
            var sqlCriteria = SQLCriteria.ForEntity(ModelNames.AuthUser.EntityName, "a");
            // Appends the WHERE text to the generated SQL, using the AuthGroup type name as the
            // user table's column. It counts live users whose default group is this one.
            sqlCriteria.Sql += string.Format("WHERE [{0}] = @groupId and (sysAction is null or sysAction != 'delete')", typeof(AuthGroup).Name);
            sqlCriteria.AddParameter("@groupId", groupId);
            sqlCriteria.Projections.Add(new SQLProjection("count", "count(*)"));

            return ServiceLocator.DirectSQLManager.Load<int>(sqlCriteria) > 0;
        }

        protected void UpdateSysAdminFieldForUsers(IEnumerable<Guid> userIDs, bool setToSysAdmin)
        {
            var authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);

            var tableName = authUserEntity.TableName;

            var sysAdminField = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.IS_SYS_ADMIN);
            var sysAdminfieldSQL = ServiceLocator.Manager.Model.GetColumnSQL(sysAdminField);
            
            var idField = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.DYNAMIC_INSTANCE_IDENTIFIER);
            var idFieldSQL = ServiceLocator.Manager.Model.GetColumnSQL(idField);

            var expiryDateField = ServiceLocator.CPM.Model.GetProperty(authUserEntity, ModelNames.AuthUser.EXPIRY_DATE);
            var expiryDateFieldSQL = ServiceLocator.Manager.Model.GetColumnSQL(expiryDateField);

            // Counts sys admins who are not soft-deleted. The count ignores the active and expiry
            // flags and is run only when removing.
            var numSysAdminUsersQuery = new DirectSQLQuery(@"select count(*)
                                                   from " + tableName + @"
                                                   where " + sysAdminfieldSQL + @" = 1
                                                   and ([sysAction] is null or [sysAction] != @delete)");
            if (!setToSysAdmin)
            {
                numSysAdminUsersQuery.Parameters["@delete"] = SysAction.delete.ToString();

                var numSysAdminUsers = Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(numSysAdminUsersQuery));
                // The check compares the admin count with the number of ids passed. With 3 admins,
                // passing 3 ids throws and passing 2 goes ahead.
                if (numSysAdminUsers <= userIDs.Count())
                {
                    // there will be no sys admin users left (other than any to be deleted) - therefore this would
                    // leave the system in an obstructed state as they would not be able to access any sys admin commands
                    // to resolve this state - therefore this must not be permitted
                    throw new AuthException("Attempt to remove the last System Administrator");
                }
            }

            var sysActionDesc = "Update of SysAdmin";

            // Granting also sets the expiry date to null, so a new sys admin does not expire.
            // Removing leaves the expiry date as it is.
            var updateSql = ((string.Format(
                                @"update [{0}]
                                                set {1} = @isSysAdmin,
                                                    {2} = null,
                                                    [sysActionDesc] = @sysActionDesc
                                                where {3} = @userId",
                                tableName,
                                sysAdminfieldSQL,
                                expiryDateFieldSQL,
                                idFieldSQL)));

            if (!setToSysAdmin)
            {
                updateSql = string.Format(
                                @"update [{0}]
                                                set {1} = @isSysAdmin,
                                                    [sysActionDesc] = @sysActionDesc
                                                where {2} = @userId", tableName, sysAdminfieldSQL, idFieldSQL);
            }

            var updateQuery = new DirectSQLQuery(updateSql);
            // Removing writes null rather than false. Both UserIsSysAdmin and
            // GetNonSysAdminUsersFilterGroup read null as not a sys admin.
            updateQuery.Parameters["@isSysAdmin"] = (setToSysAdmin) ? true : (bool?)null;
            updateQuery.Parameters["@sysActionDesc"] = sysActionDesc;

            // One query object is reused, changing only @userId before each update. Each id is its
            // own statement, and nothing wraps them in a transaction.
            foreach (var userID in userIDs)
            {
                updateQuery.Parameters["@userId"] = userID;
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(updateQuery);
            }
        }

        protected Guid? DefaultGetUserId()
        {
            // The default value of GetUserId, so by default the current user is whoever last
            // signed in on this instance.
            return this._currentUserId;
        }

        /// <summary>
        /// Returns whether the current user has the specified role for the current project level.
        /// </summary>
        /// <param name="role">role to check</param>
        /// <returns>Returns whether the current user has the specified role</returns>
        protected bool CurrentUserHasCurrentProjectRole(AuthRole role)
        {
            var projectId = ServiceLocator.Manager.Project.CurrentProjectID;
            // Needs both a current user and an open project, then uses the project role check,
            // which accepts system roles too.
            return this.CurrentUserId.HasValue 
                && projectId.HasValue
                && this.CurrentUserHasProjectRole(projectId.Value, role);
        }

        #endregion

        public ValidationErrors ValidateForDeleteGroup(Guid groupId)
        {
            // All three checks run and every failure is added, so a caller can report every reason
            // at once. An empty result means the group can be deleted.
            var validationErrors = new ValidationErrors();
            // Counts every live link to the group, project-level or system-level.
            if (this.GetUserIDsForGroup(groupId).Count() > 0)
            {
                validationErrors.Add(new ValidationError("Users are currently assigned to the group"));
            }

            if (DoAnyUsersHaveGroupSetAsDefault(groupId))
            {
                validationErrors.Add(new ValidationError("The group is set as the default group for one or more users"));
            }

            var creatorSecurityGroupId = this.GetProjectCreatorDefaultProjectSecurityGroupId();
            // Also blocks deleting the group that the project-creator option points to.
            if(creatorSecurityGroupId != null && creatorSecurityGroupId == groupId)
            {
                validationErrors.Add(new ValidationError("The group is set as the default group for a user when creating a project"));

            }

            return validationErrors;
        }
    }
}
