/*
 * Keeps the list of further values a point group's points carry, each a numeric property of the
 * search entity paired with a function, and shows a preview of the points. Options are read
 * through the delegate each time they are needed, so the available values and the preview follow
 * what the wizard holds at that moment. Adding or removing a value writes the list into the
 * options' VColumns and runs the XYZ query again, keeping at most the first twenty points as
 * preview rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;

namespace Cydaria.HoleBASESI_CAD.ViewModel.XYZ
{
	/// <summary>
	/// The further values a point group's points carry, each a number of the chosen entity
	/// combined by a function, with a preview of the first points.
	/// </summary>
	public class MVPointGroupViewModel : HBViewModel
	{
		private const int PREVIEW_COUNT = 20;

		private readonly Func<XYZOptions> _getOptions;
		private PropertyDefinition _selectedAvailableValue;
		private Aggregate _selectedFunction = Aggregate.Max;
		private MVValueViewModel _selectedVValue;
		private RelayCommand _addCommand;
		private RelayCommand _removeCommand;

		/// <param name="getOptions">Gives the point group's options, without the further values.</param>
		public MVPointGroupViewModel(Func<XYZOptions> getOptions)
		{
			_getOptions = getOptions;
			IncludedVValues = new ObservableCollection<MVValueViewModel>();
			Previews = new ObservableCollection<MVPreviewViewModel>();
		}

		public IEnumerable<PropertyDefinition> AvailableValues
		{
			get
			{
				var options = _getOptions();
				// With no options or no search definition there is no entity to read, so an empty
				// list is returned instead of querying the model.
				return options?.SearchDefinition == null ? Enumerable.Empty<PropertyDefinition>()
					: ServiceLocator.CPM.Model.GetNumericProperties(ServiceLocator.CPM.Model.GetEntity(options.SearchDefinition.EntityName));
			}
		}

		public PropertyDefinition SelectedAvailableValue
		{
			get { return _selectedAvailableValue; }
			set { SetProperty(ref _selectedAvailableValue, value); }
		}

		public Aggregate SelectedFunction
		{
			get { return _selectedFunction; }
			set { SetProperty(ref _selectedFunction, value); }
		}

		public ObservableCollection<MVValueViewModel> IncludedVValues { get; private set; }

		public MVValueViewModel SelectedVValue
		{
			get { return _selectedVValue; }
			set { SetProperty(ref _selectedVValue, value); }
		}

		public ObservableCollection<MVPreviewViewModel> Previews { get; private set; }

		public RelayCommand AddCommand
		{
			// Each command is built once on first read; its predicate reads the field when it is
			// called, so it follows the current selection.
			get { return _addCommand ?? (_addCommand = new RelayCommand(Add, () => _selectedAvailableValue != null)); }
		}

		public RelayCommand RemoveCommand
		{
			get { return _removeCommand ?? (_removeCommand = new RelayCommand(Remove, () => _selectedVValue != null)); }
		}

		/// <summary>
		/// The further values as the options take them.
		/// </summary>
		public List<AggregatedPropertyDefinition> GetVColumns()
		{
			return IncludedVValues.Select(x => x.PropertyDefinition).ToList();
		}

		/// <summary>
		/// Reads the first points again with the further values.
		/// </summary>
		public void RefreshPreview()
		{
			Previews.Clear();
			var options = _getOptions();
			// Without a Z column the query is not run, and the preview stays empty because the
			// rows were already cleared.
			if (options?.ZColumn == null)
			{
				return;
			}
			// The current list is set on the options just before the query, so the preview
			// includes a value the moment it is added or removed.
			options.VColumns = GetVColumns();
			var result = ServiceLocator.Manager.XYZMV.GetXYZResult(options);
			// A null or empty result list leaves the preview empty.
			if (result.ResultsList != null && result.ResultsList.Count > 0)
			{
				foreach (var point in XYZManager.TransformToXYZMVResults(result).Take(PREVIEW_COUNT))
				{
					Previews.Add(new MVPreviewViewModel(point));
				}
			}
		}

		private void Add()
		{
			// A new row is always appended, even when that property is already listed with another
			// function.
			IncludedVValues.Add(new MVValueViewModel(new AggregatedPropertyDefinition { PropertyDefinition = _selectedAvailableValue, Function = _selectedFunction }));
			RefreshPreview();
		}

		private void Remove()
		{
			IncludedVValues.Remove(_selectedVValue);
			// Clearing the selection turns the remove command off until another row is chosen.
			SelectedVValue = null;
			RefreshPreview();
		}
	}

	/// <summary>
	/// One further value of the points.
	/// </summary>
	public class MVValueViewModel
	{
		public MVValueViewModel(AggregatedPropertyDefinition propertyDefinition)
		{
			PropertyDefinition = propertyDefinition;
		}

		public AggregatedPropertyDefinition PropertyDefinition { get; }
	}

	/// <summary>
	/// One point of the preview, with its further values.
	/// </summary>
	public class MVPreviewViewModel
	{
		public MVPreviewViewModel(Cydaria.HoleBASESI_CAD.Model.XYZ.XYZMVPointValues point)
		{
			Name = point.LocationId;
			Easting = point.X;
			Northing = point.Y;
			Elevation = point.Z;
			Vs = point.Vs;
		}

		public string Name { get; }

		public double Easting { get; }

		public double Northing { get; }

		public double Elevation { get; }

		public object[] Vs { get; }
	}
}
