using System.Collections.Generic;

using System.Drawing;

namespace Cydaria.HolebaseSI.Model.BoreholeLogs
{
	/// <summary>
	/// Groups the site plan image, its scale text and its legend entries for one borehole log.
	/// </summary>
	public class SitePlanBoreholeLogComponent
	{
		public SitePlanBoreholeLogComponent()
		{
			// The list is created here and has no setter, so LegendItems is never null and callers
			// add to it in place.
			_legendItems = new List<SitePlanLegendItemBoreholeLogComponent>();
		}

		private List<SitePlanLegendItemBoreholeLogComponent> _legendItems;
		/// <summary>
		/// The list of Legend Items (image, description).
		/// </summary>
		public List<SitePlanLegendItemBoreholeLogComponent> LegendItems
		{
			get { return _legendItems; }
		}

		/// <summary>
		/// The borehole Site Plan.
		/// </summary>
		public Image SitePlanImage { get; set; }

		/// <summary>
		/// Text showing the scale of the Site Plan.
		/// </summary>
		public string SitePlanScale { get; set; }
	}

	/// <summary>
	/// One legend entry pairs an image with a name and description.
	/// </summary>
	public class SitePlanLegendItemBoreholeLogComponent
	{
		public SitePlanLegendItemBoreholeLogComponent() { }

		/// <summary>
		/// Text description text for SitePlan Legend Item.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// The image for SitePlanLegend Item consisting of an image and associated painting code.
		/// </summary>
		public Image Image { get; set; }

		/// <summary>
		/// Text name for SitePlan Legend Item.
		/// </summary>
		public string Name { get; set; }
	}
}
