/*
 * Entity recording one user-to-role assignment as two identifiers.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Security
{
	public class UserAssignedRole : Entity
	{
		public virtual Guid uui_user { get; set; }

		public virtual Guid uui_role { get; set; }
	}
}
