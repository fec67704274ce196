using Cydaria.HolebaseSI.Model.Common;
using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	public interface ISelectionProvider
	{
		/// <summary>
		/// Returns all selected values of the provided type (where the type is found in the layout definition)
		/// </summary>
		/// <param name="iPropertyDefinition"></param>
		T[] GetSelection<T>(IPropertyDefinition iPropertyDefinition);

		/// <summary>
		/// Returns whether there's currently a selection of this type or if the type is null, just from the main selection pool.
		/// </summary>
		/// <param name="iPropertyDefinition">required - always just gets set to null</param>
		bool HasSelection<T>(IPropertyDefinition iPropertyDefinition = null);

		/// <summary>
		/// Raised so dependants such as command CanExecute can re-query.
		/// </summary>
		event EventHandler SelectionChanged;
	}
}
