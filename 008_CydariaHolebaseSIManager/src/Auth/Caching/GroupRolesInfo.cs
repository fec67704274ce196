/*
 * Puts authorisation lookups into a form that can be cached. Each static loader asks
 * ServiceLocator.Manager.Auth for one fact and wraps the answer in a small serializable object
 * whose setters are private. The three facts are a user's project group, a user's system group and
 * a group's roles. UserProjectKey implements ICacheKey and identifies a project-group entry by the
 * pair of user id and project id. The loaders only build the value for the key they are given and
 * keep nothing themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.DataCache;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Auth.Caching
{
    [Serializable]
    public class GroupRolesInfo
    {
        public Guid GroupId { get; private set; }
        /// <summary>
        /// Filled once in the constructor. The HashSet drops duplicate role ids and turns
        /// GroupHasRole into a hashed lookup rather than a scan.
        /// </summary>
        private HashSet<Guid> _roleIDs;

        public GroupRolesInfo(Guid groupId, IEnumerable<Guid> roleIDs)
        {
            GroupId = groupId;
            _roleIDs = new HashSet<Guid>(roleIDs);
        }

        public bool GroupHasRole(Guid roleId)
        {
            return _roleIDs.Contains(roleId);
        }
    }

    [Serializable]
    public class UserProjectGroupInfo
    {
        public UserProjectGroupInfo(Guid? groupId)
        {
            ProjectGroupId = groupId;
        }

        public Guid? ProjectGroupId { get; private set; }
    }

    public static class UserProjectGroupInfoCacheLoader
    {
        public static UserProjectGroupInfo LoadData(UserProjectKey key)
        {
            var groupId = ServiceLocator.Manager.Auth.GetAuthGroupIdForUserAndProject(key.UserId, key.ProjectId);

            return new UserProjectGroupInfo(groupId);
        }
    }

    public class UserProjectKey : ICacheKey
    {
        public UserProjectKey(Guid userId, Guid projectId)
        {
            this.UserId = userId;
            this.ProjectId = projectId;
        }

        public Guid UserId { get; private set; }
        public Guid ProjectId { get; private set; }

        public override int GetHashCode()
        {
            // Equals compares both ids, so the XOR of the two hashes keeps equal keys on equal
            // hashes. Swapping user and project gives the same hash, but Equals still tells the
            // two keys apart.
            return UserId.GetHashCode() ^ ProjectId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is UserProjectKey other))
            {
                return false;
            }
            return this.UserId == other.UserId && this.ProjectId == other.ProjectId;
        }

        /// <summary>
        /// True when either id equals partialKey. A single user id or project id therefore matches
        /// every key that holds it, in either position.
        /// </summary>
        public bool Contains(Guid partialKey)
        {
            if (this.UserId == partialKey || this.ProjectId == partialKey)
            {
                return true;
            }
            return false;
        }
    }

    [Serializable]
    public class UserSystemGroupInfo
    {
        public UserSystemGroupInfo(Guid? groupId)
        {
            SystemGroupId = groupId;
        }

        public Guid? SystemGroupId { get; private set; }
    }

    public static class UserSystemGroupInfoCacheLoader
    {
        public static UserSystemGroupInfo LoadData(Guid userId)
        {
            // FirstOrDefault yields null when the user has no groups. When several groups come
            // back, only the first one's uui_AuthGroup is used.
            Guid? groupId = ServiceLocator.Manager.Auth.GetUserGroupsForUser(userId, true)
                .Select(x => x.uui_AuthGroup).FirstOrDefault();
            // Null and Guid.Empty both end up as null, so callers see a single value for "no
            // system group".
            if (groupId == null || groupId == Guid.Empty)
            {
                groupId = null;
            }
            return new UserSystemGroupInfo(groupId);
        }
    }

    public static class GroupRolesInfoCacheLoader
    {
        public static GroupRolesInfo LoadData(Guid groupId)
        {
            var roleIds = ServiceLocator.Manager.Auth.GetRolesForGroup(groupId).Select(x => x.Id);

            return new GroupRolesInfo(groupId, roleIds);
        }
    }
}
