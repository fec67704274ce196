/*
 * Wraps one GeotechnicalHatch for editing. Property setters write straight into the source object
 * and mark the hatch changed only when the value differs. Each component gets its own view model,
 * sorted by Order, which calls this class's Validate after every edit. Name changes also call the
 * manager's validation, so duplicate names across hatches are caught. The class tracks stored
 * components removed since the last save and reports new, updated and removed components through
 * GetUpdates. After a save, Saved dates the hatch and its written components and resets the
 * baseline that the manager compares colours and materials against.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalHatch;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
	/// <summary>
	/// Edits one hatch: its name, category, description, colour, material and components. The
	/// components are validated together: two alike are reported.
	/// </summary>
	public class GeotechnicalHatchViewModel : HBViewModel, IGeotechnicalHatchValidation
	{
		private readonly GeotechnicalHatchOptions _options;
		private readonly IGeotechnicalHatchValidation _hatchesValidation;
		private readonly List<GeotechnicalHatchComponent> _removedComponents = new List<GeotechnicalHatchComponent>();
		private GeotechnicalHatchComponentViewModel _selectedComponent;
		private string _error;
		private bool _hasChanges;
		private RelayCommand _addComponentCommand;
		private RelayCommand _removeComponentCommand;

		public GeotechnicalHatchViewModel(GeotechnicalHatch source, GeotechnicalHatchOptions options, IGeotechnicalHatchValidation hatchesValidation, bool isNew = false)
		{
			Source = source;
			_options = options;
			_hatchesValidation = hatchesValidation;
			// A new or copied hatch counts as changed before any edit, so it can be saved as it
			// is.
			_hasChanges = isNew;
			// These baselines drive the manager's NewColours and NewMaterials lists and are reset
			// only by Saved.
			OriginalColour = source.Colour;
			OriginalMaterial = source.Material;
			// A null component list is treated as empty.
			Components = new ObservableCollection<GeotechnicalHatchComponentViewModel>(
				(source.Components ?? new List<GeotechnicalHatchComponent>()).OrderBy(x => x.Order).Select(x => new GeotechnicalHatchComponentViewModel(x, this)));
		}

		public GeotechnicalHatch Source { get; }

		public int OriginalColour { get; private set; }

		public string OriginalMaterial { get; private set; }

		public ObservableCollection<GeotechnicalHatchComponentViewModel> Components { get; }

		public GeotechnicalHatchComponentViewModel SelectedComponent
		{
			get { return _selectedComponent; }
			set { SetProperty(ref _selectedComponent, value); }
		}

		public bool HasChanges
		{
			// True for the hatch's own edits, for removed stored components, or for any edited
			// component.
			get { return _hasChanges || _removedComponents.Count > 0 || Components.Any(x => x.HasChanges); }
		}

		public string Name
		{
			get { return Source.Name; }
			set
			{
				if (Source.Name != value)
				{
					Source.Name = value;
					Changed(nameof(Name));
					// Runs after the new name is set, so the manager's duplicate check already
					// sees it.
					_hatchesValidation.Validate();
				}
			}
		}

		public string Category
		{
			get { return Source.Category; }
			set { if (Source.Category != value) { Source.Category = value; Changed(nameof(Category)); } }
		}

		public string Description
		{
			get { return Source.Description; }
			set { if (Source.Description != value) { Source.Description = value; Changed(nameof(Description)); } }
		}

		public int Colour
		{
			get { return Source.Colour; }
			set { if (Source.Colour != value) { Source.Colour = value; Changed(nameof(Colour)); } }
		}

		public bool IsProtected
		{
			get { return Source.IsProtected; }
			set { if (Source.IsProtected != value) { Source.IsProtected = value; Changed(nameof(IsProtected)); } }
		}

		public IEnumerable<MaterialViewModel> Materials
		{
			// With no material table, the choice list is empty rather than null.
			get { return _options.Materials?.Values ?? Enumerable.Empty<MaterialViewModel>(); }
		}

		public MaterialViewModel Material
		{
			get
			{
				MaterialViewModel material = null;
				// Null when the hatch names no material or the name is not in the table. In that
				// case Source.Material keeps the name while the view shows none.
				if (Source.Material != null && _options.Materials != null)
				{
					_options.Materials.TryGetValue(Source.Material, out material);
				}
				return material;
			}
			set
			{
				// Compared by name; choosing null clears the material.
				if (Source.Material != value?.Name)
				{
					Source.Material = value?.Name;
					Changed(nameof(Material));
				}
			}
		}

		/// <summary>
		/// Set by validation; null when the hatch is valid.
		/// </summary>
		public string Error
		{
			get { return _error; }
			set { SetProperty(ref _error, value); }
		}

		public bool HasErrors
		{
			// Covers component errors too, which the manager's save check relies on.
			get { return _error != null || Components.Any(x => x.Error != null); }
		}

		public RelayCommand AddComponentCommand
		{
			get { return _addComponentCommand ?? (_addComponentCommand = new RelayCommand(AddComponent)); }
		}

		public RelayCommand RemoveComponentCommand
		{
			// Removal needs a selection and always leaves at least one component.
			get { return _removeComponentCommand ?? (_removeComponentCommand = new RelayCommand(RemoveComponent, () => _selectedComponent != null && Components.Count > 1)); }
		}

		/// <summary>
		/// The component changes to store for a hatch that is already stored.
		/// </summary>
		public GeotechnicalHatchUpdateReport GetUpdates()
		{
			// Only meaningful for a stored hatch; the manager uses Source directly for a new one.
			var report = new GeotechnicalHatchUpdateReport { Hatch = Source, RemovedComponents = _removedComponents.ToList() };
			// The sysDate of each component sorts it. For example, an edited stored component goes
			// to UpdatedComponents, while an added one has no sysDate and goes to NewComponents
			// whether edited or not.
			foreach (var component in Components.Where(x => x.HasChanges || !x.Source.sysDate.HasValue))
			{
				(component.Source.sysDate.HasValue ? report.UpdatedComponents : report.NewComponents).Add(component.Source);
			}
			return report;
		}

		/// <summary>
		/// Reports components alike in pattern, colour, angle and scale.
		/// </summary>
		public void Validate()
		{
			// Grouping by an anonymous type compares all five values. For example, two components
			// with the same pattern name, type 1, colour 2, angle 0 and scale 1 are both flagged,
			// while changing one angle clears both.
			var duplicates = Components.GroupBy(x => new { x.HatchName, x.HatchPatternType, x.Colour, x.Angle, x.Scale })
				.Where(x => x.Count() > 1).SelectMany(x => x).ToList();
			foreach (var component in Components)
			{
				component.Error = duplicates.Contains(component) ? GeotechnicalHatchView.DuplicateHatchComponentMessage : null;
			}
			// HasErrors is computed, so it is raised here after the component errors are reset.
			RaisePropertyChanged(nameof(HasErrors));
		}

		/// <summary>
		/// The hatch's changes have been stored, and its colour and material given to the drawing's
		/// layers: the hatch and the components written with it are stored rows from now on, dated
		/// as the database dates them, and nothing is left to save.
		/// </summary>
		internal void Saved()
		{
			// Read before sysDate is set, since afterwards every hatch looks stored.
			var isNew = !Source.sysDate.HasValue;
			var date = System.DateTime.Now;
			Source.sysDate = date;
			// Every component of a new hatch was written with it. For a stored hatch, only the
			// changed or undated components were written.
			foreach (var component in Components.Where(x => isNew || x.HasChanges || !x.Source.sysDate.HasValue))
			{
				component.Saved(date);
			}
			_removedComponents.Clear();
			_hasChanges = false;
			// Resets the baseline so the manager reports no colour or material change until the
			// next edit.
			OriginalColour = Source.Colour;
			OriginalMaterial = Source.Material;
		}

		private void AddComponent()
		{
			var component = GeotechnicalHatchManager2.CreateEmptyComponent();
			component.uui_GeotechnicalHatch = Source.Id;
			// The new Order is the highest Order plus one. For example, orders 0, 1 and 3 give 4,
			// and an empty list gives 0.
			component.Order = Components.Count == 0 ? 0 : Components.Max(x => x.Source.Order) + 1;
			var viewModel = new GeotechnicalHatchComponentViewModel(component, this);
			Components.Add(viewModel);
			// A new hatch is stored with its source's components.
			Source.Components?.Add(component);
			// The hatch itself is flagged, so the change still counts if the component is later
			// removed again.
			_hasChanges = true;
			SelectedComponent = viewModel;
			Validate();
		}

		private void RemoveComponent()
		{
			// Only a stored component is queued for deletion; an unsaved one is simply dropped.
			if (_selectedComponent.Source.sysDate.HasValue)
			{
				_removedComponents.Add(_selectedComponent.Source);
			}
			// Keeps the source list in step, so a new hatch is saved without the removed
			// component.
			Source.Components?.Remove(_selectedComponent.Source);
			Components.Remove(_selectedComponent);
			SelectedComponent = null;
			Validate();
		}

		private void Changed(string propertyName)
		{
			_hasChanges = true;
			RaisePropertyChanged(propertyName);
		}
	}
}
