/*
 * Application-level events, each with a Notify method of matching name. Only StratumLocationsLoad
 * carries data, a StratumLocationsEventArgs passed in through NotifyStratumLocationsLoad.
 */
using Cydaria.HoleBASESI_CAD.ViewModel.Strata;
using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces
{
	/// <summary>
	/// Application-level events.
	/// </summary>
	public interface INotifications
	{
		event EventHandler LocationsChanged;
		event EventHandler StrataChanged;
		event EventHandler StratumLocationsChanged;
		event EventHandler<StratumLocationsEventArgs> StratumLocationsLoad;
		event EventHandler ModellingChanged;
		void NotifyLocationsChanged();
		void NotifyStrataChanged();
		void NotifyStratumLocationsChanged();
		void NotifyStratumLocationsLoad(StratumLocationsEventArgs args);
		void NotifyModellingChanged();
	}
}
