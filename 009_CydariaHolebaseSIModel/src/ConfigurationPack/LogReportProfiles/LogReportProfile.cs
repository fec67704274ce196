using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles
{
	/// <summary>
	/// Generated file, Do Not Edit
	/// </summary>
	public class LogReportProfile : CPMEntity
	{
		public virtual string Name { get; set; }
		public virtual Guid? uui_CreatedBy { get; set; }
		public virtual DateTime CreatedOn { get; set; }

		public override List<string> KeyProperties()
		{
			var keys = new List<string>();
			keys.Add(this.GetPropertyName<LogReportProfile, string>(p => p.Name));
			return keys;
		}
	}
}
