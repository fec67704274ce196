/*
 * Loads the project's layer naming pattern asynchronously when constructed and exposes its fields
 * for editing; every setter goes through Set, which writes into the loaded pattern and marks it
 * changed. Save stores the pattern as new or as an update, depending on whether one was found,
 * then reloads the geotechnical layer settings into the document manager. Failures in loading or
 * saving are logged and shown as messages. The dialog finishes only on a successful save or on
 * cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;

namespace Cydaria.HoleBASESI_CAD.ViewModel.LayerManagement
{
	/// <summary>
	/// Edits the pattern the geotechnical layer names are built from (prefix, three components
	/// with their delimiters, suffix and refinement by hatch), saves it and reloads the document's
	/// layer naming settings.
	/// </summary>
	public class LayerNamingViewModel : HBViewModel, IModalViewModel
	{
		/// <summary>
		/// When true, Refresh installs a dispatcher synchronization context for the constructing
		/// thread, so the code after each await resumes on that thread's dispatcher.
		/// </summary>
		private readonly bool _setSynchronisationContext;
		private CivilLayerNamingPattern _pattern;
		/// <summary>
		/// True when no stored pattern was found, so Save adds the pattern instead of updating it.
		/// </summary>
		private bool _isNew;
		private bool _hasChanges;
		private bool _isBusy;
		private bool _finished;
		private bool _saved;
		private RelayCommand _saveCommand;
		private RelayCommand _cancelCommand;

		public LayerNamingViewModel(bool setSynchronizationContext = true)
		{
			_setSynchronisationContext = setSynchronizationContext;
			Refresh();
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			set { SetProperty(ref _isBusy, value); }
		}

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public bool Saved
		{
			get { return _saved; }
		}

		public IEnumerable<CivilLayerNamingComponent> Components
		{
			// Every value of the component enum, offered as the choices for each of the three
			// components.
			get { return Enum.GetValues(typeof(CivilLayerNamingComponent)).Cast<CivilLayerNamingComponent>(); }
		}

		public string Prefix
		{
			get { return _pattern?.Prefix; }
			set { Set(value, x => x.Prefix, (x, v) => x.Prefix = v, nameof(Prefix)); }
		}

		public CivilLayerNamingComponent Component1
		{
			get { return _pattern?.Component1 ?? CivilLayerNamingComponent.None; }
			set { Set(value, x => x.Component1, (x, v) => x.Component1 = v, nameof(Component1)); }
		}

		public string Delimiter1
		{
			get { return _pattern?.Delimiter1; }
			set { Set(value, x => x.Delimiter1, (x, v) => x.Delimiter1 = v, nameof(Delimiter1)); }
		}

		public CivilLayerNamingComponent Component2
		{
			get { return _pattern?.Component2 ?? CivilLayerNamingComponent.None; }
			set { Set(value, x => x.Component2, (x, v) => x.Component2 = v, nameof(Component2)); }
		}

		public string Delimiter2
		{
			get { return _pattern?.Delimiter2; }
			set { Set(value, x => x.Delimiter2, (x, v) => x.Delimiter2 = v, nameof(Delimiter2)); }
		}

		public CivilLayerNamingComponent Component3
		{
			get { return _pattern?.Component3 ?? CivilLayerNamingComponent.None; }
			set { Set(value, x => x.Component3, (x, v) => x.Component3 = v, nameof(Component3)); }
		}

		public string Suffix
		{
			get { return _pattern?.Suffix; }
			set { Set(value, x => x.Suffix, (x, v) => x.Suffix = v, nameof(Suffix)); }
		}

		public bool RefineByHatch
		{
			get { return _pattern?.RefineByHatch ?? false; }
			set { Set(value, x => x.RefineByHatch, (x, v) => x.RefineByHatch = v, nameof(RefineByHatch)); }
		}

		public RelayCommand SaveCommand
		{
			// Save is offered only after an edit, and not while a load or save is running.
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save, () => _hasChanges && !_isBusy)); }
		}

		public RelayCommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => Finished = true)); }
		}

		/// <summary>
		/// Reads the stored pattern; a project without one starts from an empty pattern, which is
		/// added when saved.
		/// </summary>
		private async void Refresh()
		{
			if (_setSynchronisationContext)
			{
				SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
			}

			IsBusy = true;
			CivilLayerNamingPattern pattern = null;
			bool retrievingError = false;
			try
			{
				pattern = await LayerNamingManager.GetLayerNamingPatternAsync();
			}
			catch (Exception e)
			{
				retrievingError = true;
				Log.Error("Error retrieving the layer naming pattern asynchronously: ", e);
			}

			// A failed load also leaves pattern null, so the user edits an empty pattern that is
			// then saved as new.
			_isNew = pattern == null;
			_pattern = pattern ?? new CivilLayerNamingPattern();
			_hasChanges = false;
			IsBusy = false;
			// All fields are announced at once because the whole pattern was replaced.
			foreach (var property in new[] { nameof(Prefix), nameof(Component1), nameof(Delimiter1), nameof(Component2), nameof(Delimiter2), nameof(Component3), nameof(Suffix), nameof(RefineByHatch) })
			{
				RaisePropertyChanged(property);
			}

			if (retrievingError)
			{
				Interactions.ShowMessage(null, Resources.UI.Layers.Terms.UnableToRetrieveMessage, MessageType.Information);
			}
		}

		private async void Save()
		{
			IsBusy = true;
			_saved = false;
			try
			{
				// A false result without an exception keeps the changes pending and the dialog
				// open.
				_saved = _isNew ? await LayerNamingManager.SaveAsync(_pattern) : await LayerNamingManager.UpdateAsync(_pattern);
				if (_saved)
				{
					_isNew = false;
					_hasChanges = false;
				}
				// The settings are reloaded even when the save returned false, so the document
				// reflects what is stored.
				var layerNamingSettings = await LayerNamingManager.GetGeotechnicalLayerSettingsAsync();
				DocumentManager.SetLayerNamingSettings(layerNamingSettings);
			}
			catch (Exception e)
			{
				_saved = false;
				Log.Error("Error saving the layer naming pattern asynchronously: ", e);
			}

			IsBusy = false;

			if (!_saved)
			{
				Interactions.ShowMessage(null, Resources.UI.Layers.Terms.UnableToSaveMessage, MessageType.Information);
			}

			// The dialog closes only after a successful save; on failure it stays open with the
			// edits kept.
			Finished = _saved;
		}

		private void Set<T>(T value, Func<CivilLayerNamingPattern, T> get, Action<CivilLayerNamingPattern, T> set, string propertyName)
		{
			// Nothing happens while the pattern is null or the value is unchanged. Setting Prefix
			// to the same text, for example, neither marks a change nor raises a notification.
			if (_pattern != null && !EqualityComparer<T>.Default.Equals(get(_pattern), value))
			{
				set(_pattern, value);
				_hasChanges = true;
				RaisePropertyChanged(propertyName);
			}
		}
	}
}
