using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
	/// <summary>
	/// What is to be saved for a style group: the group and its new, updated and removed styles.
	/// </summary>
	public class GeotechnicalStyleChanges
	{
		public GeotechnicalStyleChanges(GeotechnicalStyleGroup styleGroup)
		{
			StyleGroup = styleGroup;
			NewGeotechnicalStyles = new List<GeotechnicalStyle>();
			UpdatedGeotechnicalStyles = new List<GeotechnicalStyle>();
			RemovedGeotechnicalStyles = new List<GeotechnicalStyle>();
		}

		public GeotechnicalStyleGroup StyleGroup { get; }

		public List<GeotechnicalStyle> NewGeotechnicalStyles { get; set; }

		public List<GeotechnicalStyle> UpdatedGeotechnicalStyles { get; set; }

		public List<GeotechnicalStyle> RemovedGeotechnicalStyles { get; set; }
	}
}
