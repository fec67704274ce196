using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
	/// <summary>
	/// Defines a legend group that uses a particular map definition and layer. It provides
	/// defaults used to initialise the map legend.
	/// </summary>
	public class MapLegendGroup : CPMEntity

	{
		/// <summary>
		/// Creates a new instance of the <see cref="MapLegendGroup"/> class.
		/// </summary>
		public MapLegendGroup()
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is initially visible.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is initially visible; otherwise, <c>false</c>.
		/// </value>
		public virtual bool? InitiallyVisible { get; set; }

		/// <summary>
		/// The order of the legend group in the application.
		/// </summary>
		public virtual decimal? Order { get; set; }

		/// <summary>
		/// The id of the map definition this item applies to.
		/// </summary>
		public virtual Guid? uui_MapDefinition { get; set; }

		/// <summary>
		/// The id of the map layer definition this item applies to.
		/// </summary>
		public virtual Guid? uui_MapLayerDefinition { get; set; }

		/// <summary>
		/// Returns null, so no property is named as a key; a legend group is tied to its map and
		/// layer only by the two ids.
		/// </summary>
		public override List<string> KeyProperties()
		{
			return null;
		}
	}
}
