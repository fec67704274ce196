/*
 * Fetches geology locations asynchronously for the stratum locations palette, narrowed by a
 * GeologyLocationFilters value.
 */
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Model.Strata;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces
{
	public interface IStratumLocationsPaletteManager
	{
		Task<IList<GeologyLocation>> GetLocations(GeologyLocationFilters filter);
	}
}
