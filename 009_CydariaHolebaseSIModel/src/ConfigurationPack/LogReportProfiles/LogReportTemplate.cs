using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles
{
	/// <summary>
	/// Generated file, Do Not Edit
	/// </summary>
	public class LogReportTemplate : CPMEntity
	{
		public virtual System.Guid uui_Document { get; set; }
		public virtual System.Nullable<System.Guid> uui_Scale { get; set; }
		public virtual PageOrientation Orientation { get; set; }
		public virtual System.Guid uui_PaperSize { get; set; }
		public virtual int Order { get; set; }
		public virtual System.Guid uui_LogReportLocationType { get; set; }
		public virtual System.Guid uui_LogReportProfile { get; set; }
		public virtual System.Guid uui_MasterTemplateStripSet { get; set; }
		public virtual System.Nullable<int> UnitsPerPage { get; set; }

		public override List<string> KeyProperties()
		{
			return null;
		}
	}
}
