using System;
using System.Collections.Generic;
using Cydaria.HoleBASESI_CAD.Manager.Strata;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Strata
{
	/// <summary>
	/// Asks the stratum locations palette to list the locations of one stratum.
	/// </summary>
	public class StratumLocationsEventArgs : EventArgs
	{
		public StratumLocationsEventArgs(StratumLocationsOptions options)
		{
			Options = options;
		}

		public StratumLocationsOptions Options { get; }
	}

	/// <summary>
	/// The stratum whose locations are listed: its geology type, the filters that find its
	/// locations, and its surfaces in the drawing with their point groups.
	/// </summary>
	public class StratumLocationsOptions
	{
		public string GeologyType { get; set; }

		public GeologyLocationFilters Filters { get; set; }

		public List<NameSurfaceGroup> Surfaces { get; set; }
	}
}
