using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
	/// <summary>
	/// The choices a geotechnical style is made from: the location types it applies to, the
	/// drawing's point and label styles, and the stored stick, strip and plan strip styles.
	/// </summary>
	public class GeotechnicalStyleOptions
	{
		public IList<string> LocationTypes { get; set; }

		public IList<string> PointStyles { get; set; }

		public IList<string> LabelStyles { get; set; }

		public IList<StyleComponentViewModel> StickStyles { get; set; }

		public IList<StyleComponentViewModel> StripStyles { get; set; }

		public IList<StyleComponentViewModel> PlanStripStyles { get; set; }
	}
}
