using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Grid
{
	/// <summary>
	/// Interface for handling the grid data (e.g. handling INSERT behaviour)
	/// </summary>
	public interface IGridApi
	{
		/// <summary>
		/// Handler to control the grid InsertCommand (e.g. if a checkout is required) - return true to allow the INSERT to proceed
		/// </summary>
		Func<bool> BeginInsert { get; set; }
	}
}
