/*
 * Palettes notify property changes, are disposable and raise RefreshRequired.
 */
using System;
using System.ComponentModel;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Palettes
{
	public interface IPalette : INotifyPropertyChanged, IDisposable
	{
		event EventHandler RefreshRequired;
	}
}
