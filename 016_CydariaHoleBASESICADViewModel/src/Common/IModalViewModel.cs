/*
 * Modal view models raise property changes and expose a settable Finished flag.
 */
using System.ComponentModel;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	public interface IModalViewModel : INotifyPropertyChanged
	{
		bool Finished { get; set; }
	}
}
