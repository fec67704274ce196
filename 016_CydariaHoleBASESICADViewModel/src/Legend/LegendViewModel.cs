/*
 * Collects the legend settings in a modal dialog: which geology pick list property to show, 2D
 * hatch or 3D colour, the title, and which columns to include. Create copies these choices into
 * Options, together with the working drawing's current table style, and then finishes. Cancel
 * finishes with Options left null, which lets the caller tell the two outcomes apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager.Legend;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Legend
{
	/// <summary>
	/// Chooses what the legend table shows: the geology property whose values it lists, with their
	/// 2D hatches or 3D colours, their values and descriptions, and its title.
	/// </summary>
	public class LegendViewModel : HBViewModel, IModalViewModel, IDisposable
	{
		private PropertyDefinition _selectedProperty;
		private LegendHatchType _selectedHatchType;
		private string _legendTitle;
		private bool _hideTitle;
		/// <summary>
		/// The value and description columns are included unless the user turns them off.
		/// </summary>
		private bool _includeValue = true;
		private bool _includeDescription = true;
		private bool _finished;
		private RelayCommand _createCommand;
		private RelayCommand _cancelCommand;

		public LegendViewModel(List<PropertyDefinition> geologyPickLists)
		{
			Properties = geologyPickLists;
			// An empty list leaves no selection, which keeps Create disabled.
			_selectedProperty = geologyPickLists.FirstOrDefault();
			HatchTypes = new List<LegendHatchType>
			{
				new LegendHatchType { DisplayText = "2D Hatch", selectedHatch = LegendHatchType.SelectedHatch.TwoDimensionHatch },
				new LegendHatchType { DisplayText = "3D Colour", selectedHatch = LegendHatchType.SelectedHatch.ThreeDimensionColour }
			};
			// The 2D hatch is preselected, so Create starts enabled whenever a property exists.
			_selectedHatchType = HatchTypes[0];
		}

		public List<PropertyDefinition> Properties { get; private set; }

		public PropertyDefinition SelectedProperty
		{
			get { return _selectedProperty; }
			set { SetProperty(ref _selectedProperty, value); }
		}

		public List<LegendHatchType> HatchTypes { get; private set; }

		public LegendHatchType SelectedHatchType
		{
			get { return _selectedHatchType; }
			set { SetProperty(ref _selectedHatchType, value); }
		}

		public string LegendTitle
		{
			get { return _legendTitle; }
			set { SetProperty(ref _legendTitle, value); }
		}

		public bool HideTitle
		{
			get { return _hideTitle; }
			set { SetProperty(ref _hideTitle, value); }
		}

		public bool IncludeValue
		{
			get { return _includeValue; }
			set { SetProperty(ref _includeValue, value); }
		}

		public bool IncludeDescription
		{
			get { return _includeDescription; }
			set { SetProperty(ref _includeDescription, value); }
		}

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		/// <summary>
		/// Set once the legend is to be made.
		/// </summary>
		public LegendOptions Options { get; private set; }

		public RelayCommand CreateCommand
		{
			// Create needs both a property and a hatch type to be chosen.
			get { return _createCommand ?? (_createCommand = new RelayCommand(Create, () => _selectedProperty != null && _selectedHatchType != null)); }
		}

		public RelayCommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => Finished = true)); }
		}

		private void Create()
		{
			// The options are a snapshot of the fields, so later edits in the dialog do not change
			// them.
			Options = new LegendOptions
			{
				SelectedProperty = _selectedProperty,
				SelectedHatchType = _selectedHatchType,
				LegendTitle = _legendTitle,
				HideTitle = _hideTitle,
				IncludeValue = _includeValue,
				IncludeDescription = _includeDescription,
				SelectedTableStyle = HostApplicationServices.WorkingDatabase.Tablestyle
			};
			Finished = true;
		}

		public void Dispose()
		{
			// Releases the reference to the caller's list by swapping in an empty one; no change
			// notification is raised for it.
			Properties = new List<PropertyDefinition>();
		}
	}
}
