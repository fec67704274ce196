/*
 * Holds the rows of a grid definition and reads them from the grid manager with a search
 * definition built from the pre-filters, user filters, pre-orders, user sorts and groupings. Rows
 * are read lazily: Count and enumeration load them on first use unless refreshes are deferred, and
 * Refresh replaces every row and clears the selection. DeferRefresh returns a token that suspends
 * Refresh until every outstanding token is disposed, so callers can change several settings and
 * read only once. The column view models are made from the definition's columns in Index order and
 * all start in view mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.PropertyView;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Grid
{
	/// <summary>
	/// The rows of a grid definition, read through the grid manager with the grid's pre-filters
	/// and pre-orders ahead of the user's filters, groupings and sorts. The rows load on first use
	/// and again on Refresh.
	/// </summary>
	public class GridViewModel : EntityViewDefinitionViewModel<GridRowViewModel>, IObservableCollection<GridRowViewModel>, IDeferRefresh, ISelectionProvider
	{
		private readonly IGridDefinition _iGridDefinition;
		private readonly ObservableCollection<GridRowViewModel> _rows = new ObservableCollection<GridRowViewModel>();
		/// <summary>
		/// Set at the start of the first Refresh, before the read, so EnsureLoaded does not call
		/// Refresh again even if that read threw.
		/// </summary>
		private bool _loaded;
		/// <summary>
		/// The number of DeferRefresh tokens not yet disposed; while it is above zero, Refresh and
		/// EnsureLoaded do nothing.
		/// </summary>
		private int _deferCount;

		public GridViewModel(IGridDefinition iGridDefinition)
			: base(iGridDefinition)
		{
			_iGridDefinition = iGridDefinition;
			PreFilters = new FilterGroup { And = true };
			Filters = new FilterGroup { And = true };
			PreOrders = new List<Ordering>();
			Orderings = new List<Ordering>();
			Groupings = new List<Grouping>();
			Progress = new GridProgress();
			SelectedItems = new ObservableCollection<object>();
			SelectedItems.CollectionChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
			// Row changes are raised again with this grid as the sender, so anything bound to the
			// grid sees rows being added and cleared.
			_rows.CollectionChanged += (sender, e) => CollectionChanged?.Invoke(this, e);

			GridColumnViewModels = new ObservableCollection<GridColumnViewModel>(
				iGridDefinition.GridColumnDefinitions.OrderBy(x => x.Index).Select(x => new GridColumnViewModel(this, x)));
			foreach (var column in GridColumnViewModels)
			{
				column.GridColumnMode = GridColumnMode.View;
			}
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public event EventHandler SelectionChanged;

		public IGridDefinition IGridDefinition
		{
			get { return _iGridDefinition; }
		}

		public ObservableCollection<GridColumnViewModel> GridColumnViewModels { get; private set; }

		public override IEnumerable<PropertyViewDefinitionViewModel<GridRowViewModel>> IPropertyViewDefinitionViewModels
		{
			get { return GridColumnViewModels; }
		}

		/// <summary>
		/// Filters the grid always applies, ahead of the user's.
		/// </summary>
		public FilterGroup PreFilters { get; private set; }

		/// <summary>
		/// The user's filters.
		/// </summary>
		public FilterGroup Filters { get; private set; }

		/// <summary>
		/// Orders the grid always applies, ahead of the user's sorts.
		/// </summary>
		public List<Ordering> PreOrders { get; private set; }

		public List<Ordering> Orderings { get; private set; }

		public List<Grouping> Groupings { get; private set; }

		public GridProgress Progress { get; private set; }

		public ObservableCollection<object> SelectedItems { get; private set; }

		/// <summary>
		/// Marks every row as customised in the project, for the grid to grey.
		/// </summary>
		public bool Highlighted { get; set; }

		public int Count
		{
			get
			{
				// Reading Count triggers the first load; while refreshes are deferred it returns
				// the rows already held, which may be none.
				EnsureLoaded();
				return _rows.Count;
			}
		}

		public IEnumerator<GridRowViewModel> GetEnumerator()
		{
			EnsureLoaded();
			return _rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override DynamicModelViewModel<GridRowViewModel> GetCurrentEditItem()
		{
			return null;
		}

		public override SearchDefinition GetSearchDefinition()
		{
			var searchDefinition = new SearchDefinition(_iGridDefinition)
			{
				PreFilterGroup = PreFilters,
				FilterGroup = Filters
			};
			// Pre-orders are added before the user's orderings, so a pre-order on A and a user
			// sort on B give the orderings A then B.
			foreach (var ordering in PreOrders.Concat(Orderings))
			{
				searchDefinition.Orderings.Add(ordering);
			}
			foreach (var grouping in Groupings)
			{
				searchDefinition.Groupings.Add(grouping);
			}
			return searchDefinition;
		}

		/// <summary>
		/// Reads the rows again, unless refreshes are deferred.
		/// </summary>
		public void Refresh()
		{
			if (_deferCount > 0)
			{
				return;
			}

			_loaded = true;
			Progress.IsBusy = true;
			try
			{
				// The old rows and the selection are cleared only after the read returns, so a
				// read that throws leaves them in place.
				var result = ServiceLocator.Manager.Grid.GetGridData(_iGridDefinition, GetSearchDefinition());
				SelectedItems.Clear();
				_rows.Clear();
				foreach (object[] values in result.Results)
				{
					var row = new GridRowViewModel(this);
					// Each result row is an object array aligned with result.Aliases: value i is
					// stored under alias i.
					for (int i = 0; i < result.Aliases.Length; i++)
					{
						row.SetValue(result.Aliases[i], values[i]);
					}
					_rows.Add(row);
				}
			}
			finally
			{
				// IsBusy is reset even when the read throws, so the progress display does not stay
				// busy.
				Progress.IsBusy = false;
			}
		}

		public IDisposable DeferRefresh(bool refreshOnDispose)
		{
			_deferCount++;
			return new DeferredRefresh(this, refreshOnDispose);
		}

		public bool CanClearFilters()
		{
			return Filters.Count > 0;
		}

		public void ClearFilters()
		{
			Filters.Clear();
			Refresh();
		}

		public bool CanClearGroups()
		{
			return Groupings.Count > 0;
		}

		public void ClearGroups()
		{
			Groupings.Clear();
			Refresh();
		}

		public bool CanClearSorts()
		{
			return Orderings.Count > 0;
		}

		public void ClearSorts()
		{
			Orderings.Clear();
			// Clearing the sorts re-reads only if the rows were loaded before; an unloaded grid
			// picks up the change on first use.
			if (_loaded)
			{
				Refresh();
			}
		}

		public bool CanGroupBy(GridColumnViewModel column)
		{
			// A column can be grouped only once; each existing grouping is compared with the
			// column's definition through Equals.
			return column.IsGroupable && !Groupings.Any(x => x.Equals(column.GridColumnDefinition));
		}

		public void GroupBy(GridColumnViewModel column)
		{
			Groupings.Add(new Grouping(column.GridColumnDefinition));
			Refresh();
		}

		public bool HasSelection<T>(IPropertyDefinition iPropertyDefinition = null)
		{
			return GetSelection<T>(iPropertyDefinition).Length > 0;
		}

		/// <summary>
		/// The selected rows' values of the property, or their ids when no property is given.
		/// </summary>
		public T[] GetSelection<T>(IPropertyDefinition iPropertyDefinition)
		{
			// Values that are not a T, including nulls, are dropped by OfType, so HasSelection<T>
			// is false when no selected row holds a T value for the property.
			return SelectedItems.OfType<GridRowViewModel>()
				.Select(row => iPropertyDefinition == null ? (object)row.Id : row.GetValue(iPropertyDefinition))
				.OfType<T>()
				.ToArray();
		}

		protected override void Dispose(bool disposing)
		{
			foreach (var column in GridColumnViewModels)
			{
				column.Dispose();
			}
			SelectedItems.Clear();
			_rows.Clear();
			base.Dispose(disposing);
		}

		private void EnsureLoaded()
		{
			if (!_loaded && _deferCount == 0)
			{
				Refresh();
			}
		}

		private sealed class DeferredRefresh : IDisposable
		{
			/// <summary>
			/// Set to null on the first Dispose, so disposing the same token twice lowers the count
			/// only once.
			/// </summary>
			private GridViewModel _grid;
			private readonly bool _refreshOnDispose;

			public DeferredRefresh(GridViewModel grid, bool refreshOnDispose)
			{
				_grid = grid;
				_refreshOnDispose = refreshOnDispose;
			}

			public void Dispose()
			{
				if (_grid != null)
				{
					_grid._deferCount--;
					// Only the token that brings the count to zero can refresh, and only if it was
					// created with refreshOnDispose. For example, if an outer token with the flag
					// set is disposed after an inner one without it, the outer token refreshes;
					// with the flags the other way round, nothing refreshes.
					if (_grid._deferCount == 0 && _refreshOnDispose)
					{
						_grid.Refresh();
					}
					_grid = null;
				}
			}
		}
	}

	/// <summary>
	/// Whether the grid is reading its rows.
	/// </summary>
	public class GridProgress : HBViewModel
	{
		private bool _isBusy;

		public bool IsBusy
		{
			get { return _isBusy; }
			set { SetProperty(ref _isBusy, value); }
		}
	}
}
