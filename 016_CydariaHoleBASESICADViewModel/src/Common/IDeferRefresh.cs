/*
 * Contract for deferring refreshes inside a disposable scope, plus an explicit Refresh.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	public interface IDeferRefresh
	{
		IDisposable DeferRefresh(bool refreshOnDispose);
		void Refresh();
	}
}
