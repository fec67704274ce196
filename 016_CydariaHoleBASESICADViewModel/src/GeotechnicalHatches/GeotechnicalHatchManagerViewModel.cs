/*
 * Keeps one view model per stored hatch, all sharing one options object whose material table comes
 * from the drawing. It also serves as the validation callback that hatch view models call when a
 * name changes. Edits happen in the hatch and component view models, while this class records
 * stored hatches removed since the last save. GetChanges sorts the edited hatches into new ones
 * (no sysDate) and stored ones. Save writes removals, then new hatches, then updates. Only when
 * none of these throws does it push colour and material changes to the drawing's layers, mark
 * everything saved and notify listeners.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalHatch;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
	/// <summary>
	/// The hatch manager: lists the stored hatches, optionally only those of the project's geology
	/// types, creates, copies, edits and removes them, and saves the changes, giving the drawing's
	/// geology layers the hatches' new colours and materials.
	/// </summary>
	public class GeotechnicalHatchManagerViewModel : HBViewModel, IGeotechnicalHatchValidation
	{
		private readonly INotifications _notifications;
		private readonly HashSet<string> _projectTypes;
		private readonly GeotechnicalHatchOptions _options;
		/// <summary>
		/// Holds only hatches that were already stored; an unsaved hatch that is removed has
		/// nothing to delete and is simply dropped.
		/// </summary>
		private readonly List<GeotechnicalHatch> _removedHatches = new List<GeotechnicalHatch>();
		private GeotechnicalHatchViewModel _selectedHatch;
		private bool _filterByProject;
		private RelayCommand _addCommand;
		private RelayCommand _copyCommand;
		private RelayCommand _removeCommand;
		private RelayCommand _saveCommand;

		public GeotechnicalHatchManagerViewModel(INotifications notifications, HashSet<string> projectTypes)
		{
			_notifications = notifications;
			_projectTypes = projectTypes;
			// The material table, keyed by name, is built once here and shared by every hatch view
			// model through _options.
			_options = new GeotechnicalHatchOptions
			{
				Materials = StrataManager.GetMaterials().ToDictionary(x => x.Key, x => new MaterialViewModel(x.Key, x.Value.ObjectId))
			};
			// Hatches are sorted by name only at load; hatches added later are appended at the
			// end.
			Hatches = new ObservableCollection<GeotechnicalHatchViewModel>(
				ServiceLocator.CPM.CivilStyles.GetAndInitialiseGeotechnicalHatches().OrderBy(x => x.Name).Select(x => new GeotechnicalHatchViewModel(x, _options, this)));
			// Filtering starts switched on only when the project has geology types, so an empty
			// set shows every hatch.
			_filterByProject = projectTypes.Count > 0;
			// Flags duplicate names that are already in the stored data before any edit.
			Validate();
		}

		public ObservableCollection<GeotechnicalHatchViewModel> Hatches { get; }

		/// <summary>
		/// The hatches shown: all of them, or only those named after the project's geology types.
		/// </summary>
		public IEnumerable<GeotechnicalHatchViewModel> FilteredHatches
		{
			// Contains uses whatever comparer the caller's set was built with.
			get { return _filterByProject ? Hatches.Where(x => _projectTypes.Contains(x.Name)) : Hatches; }
		}

		public bool FilterByProject
		{
			get { return _filterByProject; }
			set
			{
				if (SetProperty(ref _filterByProject, value))
				{
					// FilteredHatches is computed, so its change is raised here, and only when the
					// flag really changed.
					RaisePropertyChanged(nameof(FilteredHatches));
				}
			}
		}

		public GeotechnicalHatchViewModel SelectedHatch
		{
			get { return _selectedHatch; }
			set { SetProperty(ref _selectedHatch, value); }
		}

		public bool HasChanges
		{
			// A removal counts as a change even when no remaining hatch is edited.
			get { return _removedHatches.Count > 0 || Hatches.Any(x => x.HasChanges); }
		}

		public RelayCommand AddCommand
		{
			get { return _addCommand ?? (_addCommand = new RelayCommand(Add)); }
		}

		public RelayCommand CopyCommand
		{
			get { return _copyCommand ?? (_copyCommand = new RelayCommand(Copy, () => _selectedHatch != null)); }
		}

		public RelayCommand RemoveCommand
		{
			get { return _removeCommand ?? (_removeCommand = new RelayCommand(Remove, () => _selectedHatch != null)); }
		}

		public RelayCommand SaveCommand
		{
			// Saving needs at least one change and no error on any hatch or on any of its
			// components.
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(() => Save(), () => HasChanges && !Hatches.Any(x => x.HasErrors))); }
		}

		/// <summary>
		/// What saving would store: removed hatches, new hatches, component changes of stored
		/// hatches, and the colours and materials that changed, by hatch name.
		/// </summary>
		public GeotechnicalHatchChangesReport GetChanges()
		{
			// A hatch with no sysDate has never been stored and is written whole, while a stored
			// hatch contributes only its component changes.
			var changed = Hatches.Where(x => x.HasChanges).ToList();
			// Colour and material entries compare against the values at the last load or save. A
			// colour changed from 3 to 5 gives (name, 5), but one changed back to 3 gives nothing.
			// A cleared material (null) gives no entry.
			return new GeotechnicalHatchChangesReport
			{
				RemovedHatches = _removedHatches.ToList(),
				NewHatchesAndComponents = changed.Where(x => !x.Source.sysDate.HasValue).Select(x => x.Source).ToList(),
				UpdatedHatches = changed.Where(x => x.Source.sysDate.HasValue).Select(x => x.GetUpdates()).ToList(),
				NewColours = changed.Where(x => x.Colour != x.OriginalColour).Select(x => new KeyValuePair<string, int>(x.Name, x.Colour)).ToList(),
				NewMaterials = changed.Where(x => x.Source.Material != x.OriginalMaterial && x.Source.Material != null).Select(x => new KeyValuePair<string, string>(x.Name, x.Source.Material)).ToList()
			};
		}

		public bool Save()
		{
			var changes = GetChanges();
			try
			{
				// The remove call is skipped when nothing was removed.
				if (changes.RemovedHatches.Count > 0)
				{
					ServiceLocator.CPM.CivilStyles.RemoveHatch(changes.RemovedHatches);
				}
				foreach (var hatch in changes.NewHatchesAndComponents)
				{
					// Each new hatch is saved together with its component list and the current
					// user's id.
					ServiceLocator.CPM.CivilStyles.SaveHatch(hatch, hatch.Components, ServiceLocator.Manager.Auth.CurrentUserId);
				}
				foreach (var update in changes.UpdatedHatches)
				{
					ServiceLocator.CPM.CivilStyles.UpdateHatch(update.Hatch, update.NewComponents, update.UpdatedComponents, update.RemovedComponents);
				}
			}
			catch (Exception e)
			{
				// Nothing is marked saved on failure: the removed list and change flags stay, so a
				// later Save sends the same changes again.
				Log.Error("Saving geotechnical hatches failed", e);
				Interactions.ShowMessage(GeotechnicalHatchView.GeotechnicalHatchEditorTitle, GeotechnicalHatchView.FailedToSaveCriticalMessage, MessageType.Warning);
				return false;
			}

			// Layer colours and materials are touched only for hatches whose values differ from
			// the baseline.
			if (changes.NewColours.Any())
			{
				GeotechnicalHatchManager2.UpdateLayerColours(changes.NewColours);
			}
			if (changes.NewMaterials.Any())
			{
				GeotechnicalHatchManager2.UpdateLayerMaterials(changes.NewMaterials);
			}
			_removedHatches.Clear();
			// Saved gives new hatches a sysDate and resets the baselines, so the next GetChanges
			// treats them as stored and unchanged.
			foreach (var hatch in Hatches.Where(x => x.HasChanges))
			{
				hatch.Saved();
			}
			// Listeners are told only after a successful save.
			_notifications.NotifyStrataChanged();
			return true;
		}

		/// <summary>
		/// Reports hatches with the same name.
		/// </summary>
		public void Validate()
		{
			foreach (var hatch in Hatches)
			{
				// The comparison ignores case and counts the hatch itself, hence > 1. For example,
				// "Clay" and "clay" both get the duplicate message.
				hatch.Error = Hatches.Count(x => string.Equals(x.Name, hatch.Name, StringComparison.OrdinalIgnoreCase)) > 1 ? GeotechnicalHatchView.DuplicateHatchNameMessage : null;
			}
		}

		private void Add()
		{
			// GetNewName keeps the default name unique. The new hatch gets one empty component
			// linked by the hatch's Id, and isNew makes it count as a change at once.
			var hatch = new GeotechnicalHatch { Name = GetNewName(GeotechnicalHatchView.HatchText), Colour = 7, Components = new List<GeotechnicalHatchComponent>() };
			var component = GeotechnicalHatchManager2.CreateEmptyComponent();
			component.uui_GeotechnicalHatch = hatch.Id;
			hatch.Components.Add(component);
			AddHatch(new GeotechnicalHatchViewModel(hatch, _options, this, true));
		}

		private void Copy()
		{
			var source = _selectedHatch.Source;
			// The name gets the copy text appended and is made unique, so copying "Clay" twice can
			// give "Clay copy" and then "Clay copy 2".
			var hatch = new GeotechnicalHatch
			{
				Name = GetNewName(source.Name + " " + GeotechnicalHatchView.CopyText),
				Category = source.Category,
				Description = source.Description,
				Colour = source.Colour,
				Material = source.Material,
				Components = new List<GeotechnicalHatchComponent>()
			};
			foreach (var component in _selectedHatch.Components)
			{
				// Values are read through the component view models, so unsaved edits are copied
				// too. Each copy keeps its Order and links to the new hatch's Id.
				hatch.Components.Add(new GeotechnicalHatchComponent(component.Source.Order, component.HatchName, component.HatchPatternType, component.Colour, component.Angle, component.Scale) { uui_GeotechnicalHatch = hatch.Id });
			}
			AddHatch(new GeotechnicalHatchViewModel(hatch, _options, this, true));
		}

		private void Remove()
		{
			// Only a stored hatch is queued for deletion.
			if (_selectedHatch.Source.sysDate.HasValue)
			{
				_removedHatches.Add(_selectedHatch.Source);
			}
			Hatches.Remove(_selectedHatch);
			// Clearing the selection disables Copy and Remove until another hatch is chosen.
			SelectedHatch = null;
			RaisePropertyChanged(nameof(FilteredHatches));
			Validate();
		}

		private void AddHatch(GeotechnicalHatchViewModel hatch)
		{
			Hatches.Add(hatch);
			// The filter is switched off so that the new hatch is shown before it is selected,
			// even if its name is not a project type.
			FilterByProject = false;
			RaisePropertyChanged(nameof(FilteredHatches));
			SelectedHatch = hatch;
			Validate();
		}

		private string GetNewName(string name)
		{
			var newName = name;
			// Suffixes start at 2. If "Hatch" and "Hatch 2" exist, the result is "Hatch 3". The
			// check here is case-sensitive, so a name differing only in case passes it and is then
			// flagged by Validate.
			for (int i = 2; Hatches.Any(x => x.Name == newName); i++)
			{
				newName = name + " " + i;
			}
			return newName;
		}
	}
}
