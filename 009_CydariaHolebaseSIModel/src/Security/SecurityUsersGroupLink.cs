/*
 * Persistable entity linking a user id to a security group id. The project id is nullable, so a
 * link may carry no project.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Security
{
	public class SecurityUsersGroupLink : Entity
	{
		public virtual Guid uui_HBUser { get; set; }

		public virtual Guid uui_securityGroup { get; set; }

		public virtual Guid? uui_Project { get; set; }

		public SecurityUsersGroupLink()
		{
		}

		public SecurityUsersGroupLink(Guid userId, Guid groupId, Guid? projectId)
		{
			this.uui_HBUser = userId;
			this.uui_securityGroup = groupId;
			this.uui_Project = projectId;
		}
	}
}
