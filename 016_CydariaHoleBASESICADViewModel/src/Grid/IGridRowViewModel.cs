using System.ComponentModel;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Grid
{
	/// <summary>
	/// This interface is implemented by any view-model for which the Grid will handle greying Customised rows and/or changing the row
	/// colour to simulate dirty values.
	/// </summary>
	public interface IGridRowViewModel : INotifyPropertyChanged
	{
		// Get whether the underlying entity is Customised in this project
		bool IsProjectCustomised { get; }
	}
}
