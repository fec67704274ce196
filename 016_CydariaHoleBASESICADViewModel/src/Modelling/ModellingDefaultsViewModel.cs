/*
 * Edits two groups of cross-section options and writes back only the groups that changed. The
 * first group is the modelling defaults from DocumentManager.ModellingSectionDefaults, and the
 * second is the edit-mode cross-section settings. The constructor copies both stored objects into
 * backing fields. Each property setter then recomputes one of two change flags by comparing the
 * current values with the stored object. SaveCommand is enabled while either flag is set. Save
 * persists the flagged groups and sets Finished. Geotechnical styles and geology bands load
 * asynchronously the first time GeotechnicalStyles is read, and that load selects the stored
 * defaults through the setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Modelling.EditCrossSection;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles;
using Cydaria.HoleBASESI_CAD.Resources.UI.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	public class ModellingDefaultsViewModel : HBViewModel, IModalViewModel
	{
		#region Fields

		private EditCrossSectionSettings _settings;
		private ModellingSectionDefaults _defaults;

		/// <summary>
		/// Set by comparing buffer, hatch, profile view style, band set, strip style and band
		/// against _defaults.
		/// </summary>
		private bool _hasModellingChanges;
		/// <summary>
		/// Set by comparing the transparencies, strip offset and both profile styles against
		/// _settings.
		/// </summary>
		private bool _hasTransparencyChanges;

		/// <summary>
		/// Makes the first read of GeotechnicalStyles start the style and band load once; later
		/// reads return the current list.
		/// </summary>
		private bool _loaded;
		private bool _finished;

		private bool _isBusy;

		private ObjectIdToName[] _profileViewStyles;
		private ObjectIdToName _selectedProfileViewStyle;

		private ObjectIdToName[] _profileViewBandSets;
		private ObjectIdToName _selectedProfileViewBandSet;

		private StyleComponentViewModel _selectedGeotechnicalStyle;
		/// <summary>
		/// Starts empty, so reads made before the asynchronous load finishes get an empty list
		/// rather than null.
		/// </summary>
		private List<StyleComponentViewModel> _geotechnicalStyles = new List<StyleComponentViewModel>();

		private PicklistPropertyDefinitionViewModel _selectedBand;
		private IEnumerable<PicklistPropertyDefinitionViewModel> _bands;

		private double _buffer;
		private bool _hatch;
		private int _selectedStratumTransparency;
		private int _strataTransparency;
		private int _stripTransparency;
		private double _stripOffset;

		private List<ObjectIdToName> _profileStyles;
		private ObjectIdToName _selectedProfileStyle;
		private ObjectIdToName _otherProfileStyle;

		private RelayCommand _saveCommand;

		#endregion

		#region Public Properties

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			set { SetProperty(ref _isBusy, value); }
		}

		public ObjectIdToName[] ProfileViewStyles
		{
			get { return _profileViewStyles; }
			set { _profileViewStyles = value; }
		}

		public ObjectIdToName SelectedProfileViewStyle
		{
			get { return _selectedProfileViewStyle; }
			set
			{
				SetProperty(ref _selectedProfileViewStyle, value);
				// The flag is recomputed in full rather than set to true, so choosing the original
				// value again clears it. If the default is style A and the user picks B then A,
				// the flag goes true and then false.
				_hasModellingChanges = HasModellingChanges();
			}
		}

		public ObjectIdToName[] ProfileViewBandSets
		{
			get { return _profileViewBandSets; }
			set { _profileViewBandSets = value; }
		}

		public ObjectIdToName SelectedProfileViewBandSet
		{
			get { return _selectedProfileViewBandSet; }
			set
			{
				SetProperty(ref _selectedProfileViewBandSet, value);
				_hasModellingChanges = HasModellingChanges();
			}
		}

		public List<StyleComponentViewModel> GeotechnicalStyles
		{
			get
			{
				// Initialise only starts the load; this getter returns before the load's awaits
				// complete, and the list is replaced later through the setter.
				if (!_loaded)
				{
					Initialise();
				}
				return _geotechnicalStyles;
			}
			set { SetProperty(ref _geotechnicalStyles, value); }
		}

		public StyleComponentViewModel SelectedGeotechnicalStyle
		{
			get { return _selectedGeotechnicalStyle; }
			set
			{
				SetProperty(ref _selectedGeotechnicalStyle, value);
				_hasModellingChanges = HasModellingChanges();
			}
		}

		public PicklistPropertyDefinitionViewModel SelectedBand
		{
			get { return _selectedBand; }
			set
			{
				SetProperty(ref _selectedBand, value);
				_hasModellingChanges = HasModellingChanges();
			}
		}

		public IEnumerable<PicklistPropertyDefinitionViewModel> Bands
		{
			get { return _bands; }
			set { SetProperty(ref _bands, value); }
		}

		public double Buffer
		{
			get { return _buffer; }
			set
			{ 
				SetProperty(ref _buffer, value);
				_hasModellingChanges = HasModellingChanges();
			}
		}

		public bool Hatch
		{
			get { return _hatch; }
			set
			{
				SetProperty(ref _hatch, value);
				_hasModellingChanges = HasModellingChanges();
			}
		}

		public int SelectedStratumTransparency
		{
			get { return _selectedStratumTransparency; }
			set
			{ 
				SetProperty(ref _selectedStratumTransparency, value);
				_hasTransparencyChanges = HasTransparencyChanges();
			}
		}

		public int StrataTransparency
		{
			get { return _strataTransparency; }
			set
			{
				SetProperty(ref _strataTransparency, value);
				_hasTransparencyChanges = HasTransparencyChanges();
			}
		}

		public int StripTransparency
		{
			get { return _stripTransparency; }
			set
			{
				SetProperty(ref _stripTransparency, value);
				_hasTransparencyChanges = HasTransparencyChanges();
			}
		}

		public double StripOffset
		{
			get { return _stripOffset; }
			set
			{
				SetProperty(ref _stripOffset, value);
				_hasTransparencyChanges = HasTransparencyChanges();
			}
		}

		public List<ObjectIdToName> ProfileStyles
		{
			get { return _profileStyles; }
			set { _profileStyles = value; }
		}

		public ObjectIdToName SelectedProfileStyle
		{
			get { return _selectedProfileStyle; }
			set
			{
				SetProperty(ref _selectedProfileStyle, value);
				_hasTransparencyChanges = HasTransparencyChanges();
			}
		}

		public ObjectIdToName OtherProfileStyle
		{
			get { return _otherProfileStyle; }
			set
			{
				SetProperty(ref _otherProfileStyle, value);
				_hasTransparencyChanges = HasTransparencyChanges();
			}
		}

		public RelayCommand SaveCommand
		{
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save, CanSave)); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Both initialisers write backing fields directly, so no setter runs and both change flags
		/// stay false; saving is disabled until the user edits something.
		/// </summary>
		public ModellingDefaultsViewModel()
		{
			InitialiseDefaults();
			InitialiseSettings();
		}

		#endregion

		#region Public Methods

		private void InitialiseDefaults()
		{
			_defaults = DocumentManager.ModellingSectionDefaults;
			_profileViewStyles = ObjectIdToName.GetProfileViewStyles();
			if (!string.IsNullOrEmpty(_defaults.ProfileViewStyleName))
			{
				// A stored name with no matching style leaves the selection null.
				_selectedProfileViewStyle = _profileViewStyles.FirstOrDefault(x => x.Name == _defaults.ProfileViewStyleName);
			}
			else
			{
				_selectedProfileViewStyle = _profileViewStyles.FirstOrDefault();
			}

			_profileViewBandSets = ObjectIdToName.GetProfileViewBands();
			if (!string.IsNullOrEmpty(_defaults.ProfileViewBandSetName))
			{
				_selectedProfileViewBandSet = _profileViewBandSets.FirstOrDefault(x => x.Name == _defaults.ProfileViewBandSetName);
			}
			else
			{
				_selectedProfileViewBandSet = _profileViewBandSets.FirstOrDefault();
			}

			_hatch = _defaults.Hatch;
			// Reading Value requires the stored Buffer to hold a value.
			_buffer = _defaults.Buffer.Value;
		}

		private void InitialiseSettings()
		{
			_settings = DocumentManager.CrosSectionSettingsInEditMode;
			_selectedStratumTransparency = _settings.SelectedStratumTransparency;
			_strataTransparency = _settings.StrataTransparency;
			_stripOffset = _settings.StripOffset;
			_stripTransparency = _settings.StripTransparency;

			_profileStyles = ProfileManager.GetAllProfileStyleNames().ToList();
			// A "not set" entry with a default ObjectId goes at index 0, so the FirstOrDefault
			// fallbacks below pick it, and a stored default ObjectId matches it.
			_profileStyles.Insert(0, new ObjectIdToName(new Autodesk.AutoCAD.DatabaseServices.ObjectId(), Resources.UI.Common.Resources.NotSet));
			_otherProfileStyle = _profileStyles.FirstOrDefault(x => x.Id == _settings.ProfileStyle);

			// if none selected pick first
			if (_otherProfileStyle == null)
			{
				_otherProfileStyle = _profileStyles.FirstOrDefault();
			}

			// Matched by ObjectId, unlike the profile view style above, which is matched by name.
			_selectedProfileStyle = _profileStyles.FirstOrDefault(x => x.Id == _settings.SelectedProfileStyle);

			if (_selectedProfileStyle == null)
			{
				_selectedProfileStyle = _profileStyles.FirstOrDefault();
			}
		}

		private bool CanSave()
		{
			return _hasModellingChanges || _hasTransparencyChanges;
		}

		private void Save()
		{
			// Each group is written only when its own flag is set; Finished becomes true in either
			// case.
			if (_hasModellingChanges)
			{
				SaveDefaults();
			}
			if (_hasTransparencyChanges)
			{
				SaveTransparency();
			}
			Finished = true;
		}

		private void SaveDefaults()
		{
			// A stored name with no matching style leaves the selection null; the stored name is
			// then saved again unchanged.
			ModellingSectionDefaults defaults = new ModellingSectionDefaults { Buffer = _buffer, Hatch = _hatch, ProfileViewStyleName = _selectedProfileViewStyle?.Name ?? _defaults.ProfileViewStyleName, ProfileViewBandSetName = _selectedProfileViewBandSet?.Name ?? _defaults.ProfileViewBandSetName };

			// The "Default" entry carries Guid.Empty, which is stored as a null strip style. This
			// is the same mapping HasModellingChanges uses, so the two stay consistent.
			if (_selectedGeotechnicalStyle == null || _selectedGeotechnicalStyle.Id ==  Guid.Empty)
			{
				defaults.StripStyle = null;
			}
			else
			{
				defaults.StripStyle = _selectedGeotechnicalStyle.Id;
			}

			// There is no Guid.Empty-to-null mapping here; the filter is null only when no band is
			// selected.
			defaults.StrataGroupFilter = _selectedBand?.PicklistGroupId;

			DocumentManager.SaveModellingSectionDefaults(defaults);
		}

		private void SaveTransparency()
		{
			_settings.StripOffset = _stripOffset;
			_settings.StripTransparency = _stripTransparency;
			_settings.SelectedStratumTransparency = _selectedStratumTransparency;
			_settings.StrataTransparency = _strataTransparency;
            // After InitialiseSettings both profile style selections are non-null, because the
            // list holds at least the "not set" entry.
            _settings.ProfileStyle = _otherProfileStyle.Id;
            _settings.SelectedProfileStyle = _selectedProfileStyle.Id;
			DocumentManager.SaveEditModeCrossSectionSettings(_settings);
		}

		private bool HasModellingChanges()
		{
			// Maps Guid.Empty, the "Default" entry, to null so that entry compares equal to a
			// stored null strip style.
			Guid? selectedGeotechnicalStyleGuid = (_selectedGeotechnicalStyle != null && _selectedGeotechnicalStyle.Id != Guid.Empty) ? _selectedGeotechnicalStyle?.Id : null;
			return _defaults.ProfileViewStyleName != _selectedProfileViewStyle?.Name ||
				   _defaults.ProfileViewBandSetName != _selectedProfileViewBandSet?.Name ||
				   _defaults.StripStyle != selectedGeotechnicalStyleGuid ||
				   _defaults.StrataGroupFilter != _selectedBand?.PicklistGroupId ||
				   _defaults.Buffer != _buffer ||
				   _defaults.Hatch != _hatch;
		}

		private bool HasTransparencyChanges()
		{
			// Reads _otherProfileStyle.Id and _selectedProfileStyle.Id directly, so both
			// selections must be non-null whenever a transparency setter runs.
			return _settings.StripOffset != _stripOffset ||
				   _settings.StripTransparency != _stripTransparency ||
				   _settings.SelectedStratumTransparency != _selectedStratumTransparency ||
				   _settings.StrataTransparency != _strataTransparency ||
				   _settings.ProfileStyle != _otherProfileStyle.Id ||
				   _settings.SelectedProfileStyle != _selectedProfileStyle.Id;
		}
		#endregion

		#region Private Members
		private void Initialise()
		{
			_loaded = true;

			// Installs a dispatcher context on the current thread, so the code after each await in
			// LoadStyles resumes on this thread's dispatcher and the property setters run there.
			SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
			LoadStyles();
		}

		/// <summary>
		/// Load the geotechnical style groups and the geology pick lists
		/// </summary>
		private async void LoadStyles()
		{
			// Stay null if loading fails; the null-conditional checks below then skip building the
			// lists.
			IList<GeotechnicalStyleGroup> styleGroups = null;
			IEnumerable<PropertyDefinition> bands = null;
			var propertyDefinitionToPicklistGroup = new Dictionary<PropertyDefinition, Guid>();

			IsBusy = true;

			try
			{
				// Both requests start before either is awaited, so the two loads can run at the
				// same time.
				Task<IList<GeotechnicalStyleGroup>> getStylesTask = GeotechnicalHatchManager2.GetAllGeotechnicalStyleGroupsAsync();
				Task<IEnumerable<PropertyDefinition>> geologyPicklistsTask = StrataManager.GetGeologyPicklistsAsync();

				styleGroups = await getStylesTask;
				bands = await geologyPicklistsTask;

				foreach (PropertyDefinition propertyDefinition in bands)
				{
					PickListGroupDefinition pickListGroup = ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition);
					// A property definition with no pick list group is recorded with Guid.Empty.
					// Every band is added, so the lookup when building view models finds each one.
					propertyDefinitionToPicklistGroup.Add(propertyDefinition, pickListGroup?.Id ?? Guid.Empty);
				}
			}
			catch (Exception e)
			{
				// A failure is logged and not rethrown. Any lists loaded before the failure are
				// still used below.
				Log.Error("Could not retrieve Geotechnical Style Groups. Exception: {0}", e);
			}

			// Cleared whether or not loading succeeded.
			IsBusy = false;

			// If no groups loaded, the list stays empty and the selection is left as it was.
			if (styleGroups?.Count > 0)
			{
				List<StyleComponentViewModel> components = new List<StyleComponentViewModel>();
				// The "Default" entry at index 0 stands for no strip style and maps to null when
				// saved.
				components.Add(new StyleComponentViewModel(Resources.UI.Common.Resources.Default, Guid.Empty));
				foreach (GeotechnicalStyleGroup sg in styleGroups)
				{
					components.Add(new StyleComponentViewModel(sg.Name, sg.Id));
				}

				GeotechnicalStyles = components;

				if (_defaults.StripStyle.HasValue)
				{
					// Assigning through the setter recomputes _hasModellingChanges. A stored id
					// with no matching group gives a null selection, which compares as null
					// against the stored id and so sets the flag.
					SelectedGeotechnicalStyle = GeotechnicalStyles.FirstOrDefault(x => x.Id == _defaults.StripStyle.Value);
				}
				else
				{
					SelectedGeotechnicalStyle = GeotechnicalStyles.FirstOrDefault();
				}
			}

			// Count() enumerates the sequence returned by the picklist request.
			if (bands?.Count() > 0)
			{
				List<PicklistPropertyDefinitionViewModel> viewModels = new List<PicklistPropertyDefinitionViewModel>();
				// A placeholder definition labelled "not set" with Guid.Empty as its group id
				// gives the user a way to clear the band filter.
				PropertyDefinition nullPropertyDefinition = new PropertyDefinition();
				nullPropertyDefinition.DisplayNameShort = Resources.UI.Common.Resources.NotSet;
				viewModels.Add(new PicklistPropertyDefinitionViewModel(nullPropertyDefinition, Guid.Empty));
				foreach (var band in bands)
				{
					viewModels.Add(new PicklistPropertyDefinitionViewModel(band, propertyDefinitionToPicklistGroup[band]));
				}

				Bands = viewModels;

				if (_defaults.StrataGroupFilter.HasValue)
				{
					// Matching is by pick list group id, so if two definitions share a group the
					// first one is selected.
					SelectedBand = _bands.FirstOrDefault(x => x.PicklistGroupId == _defaults.StrataGroupFilter.Value);
				}
				else
				{
					SelectedBand = _bands.FirstOrDefault();
				}
			}
		}
		#endregion
	}
}
