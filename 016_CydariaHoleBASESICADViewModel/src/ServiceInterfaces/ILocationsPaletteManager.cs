/*
 * Supplies the locations palette with the drawing's ACAD locations and with geology pick-list
 * property definitions.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces
{
	public interface ILocationsPaletteManager
	{
		List<ACADLocation> GetACADLocationsFromTheDrawing();
		IEnumerable<PropertyDefinition> GetGeologyPickLists();
	}
}
