/*
 * Supplies the strata palette with geology pick-list property definitions.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces
{
	public interface IStrataPaletteManager
	{
		IEnumerable<PropertyDefinition> GetGeologyPickLists();
	}
}
