/*
 * Wraps an HBUser with the roles and groups that apply to it: global roles, role lists keyed by
 * nullable project id, and security group memberships. Each collection starts empty, so callers
 * can add without null checks unless a setter replaces it.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Security
{
	[Serializable]
	public class HierarchyUser
	{
		private List<SecurityRole> _globalRoles = new List<SecurityRole>();
		private List<HierarchySecurityGroup> _groups = new List<HierarchySecurityGroup>();
		private Dictionary<Guid?, List<SecurityRole>> _projectRoles = new Dictionary<Guid?, List<SecurityRole>>();

		public HBUser User { get; set; }

		public Dictionary<Guid?, List<SecurityRole>> ProjectRoles
		{
			get { return this._projectRoles; }
			set { this._projectRoles = value; }
		}

		public List<SecurityRole> GlobelRoles
		{
			get { return this._globalRoles; }
			set { this._globalRoles = value; }
		}

		public List<HierarchySecurityGroup> Groups
		{
			get { return this._groups; }
			set { this._groups = value; }
		}

		public Guid Id
		{
			// Reads through User, so this throws if the user given to the constructor was null.
			get { return this.User.Id; }
		}

		public HierarchyUser(HBUser user)
		{
			this.User = user;
		}
	}
}
