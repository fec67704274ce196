using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Profile.Wizard
{
	/// <summary>
	/// Creates or edits a geotechnical profile view: its alignment, name and styles, then the
	/// locations whose strips it shows. Finishing fills in the profile view options.
	/// </summary>
	public class ProfileViewWizardViewModel : WizardViewModel, IDisposable
	{
		private readonly ProfileStepViewModel _profile;
		private readonly LocationsStepViewModel _locations;
		private bool _isFinished;

		public ProfileViewWizardViewModel(ProfileViewOptions options)
			: base(UI.Import.ImportWizard.Next, UI.Wizard.WizardView.FinishButton)
		{
			_profile = new ProfileStepViewModel(options);
			_locations = new LocationsStepViewModel(options);
			Steps.Add(_profile);
			Steps.Add(_locations);
			_profile.PropertyChanged += (sender, e) => RaisePropertyChanged(nameof(CanContinue));
		}

		public bool IsFinished
		{
			get { return _isFinished; }
			set { SetProperty(ref _isFinished, value); }
		}

		protected override void Finish()
		{
			_profile.Apply();
			_locations.Locations.CreateProfileView();
			IsFinished = true;
		}

		public void Dispose()
		{
			_locations.Dispose();
		}
	}

	/// <summary>
	/// The alignment the profile view is along (fixed when editing), its name and its styles.
	/// </summary>
	public class ProfileStepViewModel : WizardStepViewModel
	{
		private readonly ProfileViewOptions _options;
		private ObjectIdToName _alignment;
		private string _name;
		private ObjectIdToName _profileViewStyle;
		private ObjectIdToName _profileViewBandSet;

		public ProfileStepViewModel(ProfileViewOptions options)
		{
			_options = options;
			Alignments = ObjectIdToName.GetAlignments();
			ProfileViewStyles = ObjectIdToName.GetProfileViewStyles();
			ProfileViewBandSets = ObjectIdToName.GetProfileViewBands();

			_alignment = options.Alignment == null ? null : Alignments.FirstOrDefault(x => x.Id == options.Alignment.Id);
			_name = options.ProfileViewName;
			_profileViewStyle = ProfileViewStyles.FirstOrDefault(x => x.Id == options.ProfileViewStyle?.Id) ?? ProfileViewStyles.FirstOrDefault();
			_profileViewBandSet = ProfileViewBandSets.FirstOrDefault(x => x.Id == options.ProfileViewBandSet?.Id) ?? ProfileViewBandSets.FirstOrDefault();
		}

		/// <summary>
		/// An existing profile view keeps its alignment.
		/// </summary>
		public bool CanChooseAlignment
		{
			get { return !_options.Modifying; }
		}

		public IList<ObjectIdToName> Alignments { get; private set; }

		public ObjectIdToName Alignment
		{
			get { return _alignment; }
			set
			{
				if (CanChooseAlignment && SetProperty(ref _alignment, value))
				{
					// The locations are found along the alignment, so they are chosen after it.
					_options.Alignment = value;
					Validated();
				}
			}
		}

		public string Name
		{
			get { return _name; }
			set
			{
				if (SetProperty(ref _name, value))
				{
					Validated();
				}
			}
		}

		public ObjectIdToName[] ProfileViewStyles { get; private set; }

		public ObjectIdToName ProfileViewStyle
		{
			get { return _profileViewStyle; }
			set { SetProperty(ref _profileViewStyle, value); }
		}

		public ObjectIdToName[] ProfileViewBandSets { get; private set; }

		public ObjectIdToName ProfileViewBandSet
		{
			get { return _profileViewBandSet; }
			set { SetProperty(ref _profileViewBandSet, value); }
		}

		public override bool IsValid()
		{
			return _alignment != null && !string.IsNullOrWhiteSpace(_name) && _profileViewStyle != null;
		}

		internal void Apply()
		{
			_options.Alignment = _alignment;
			_options.ProfileViewName = _name.Trim();
			_options.PreviousProfileViewBandSet = _options.ProfileViewBandSet?.Id ?? ObjectId.Null;
			_options.ProfileViewStyle = _profileViewStyle;
			_options.ProfileViewBandSet = _profileViewBandSet;
		}
	}

	/// <summary>
	/// The locations of the profile view, chosen once its alignment is known.
	/// </summary>
	public class LocationsStepViewModel : WizardStepViewModel, IDisposable
	{
		private readonly ProfileViewOptions _options;
		private LocationsViewModel _locations;

		public LocationsStepViewModel(ProfileViewOptions options)
		{
			_options = options;
		}

		public LocationsViewModel Locations
		{
			get { return _locations ?? (_locations = new LocationsViewModel(_options)); }
		}

		public override bool IsValid()
		{
			return _options.Alignment != null;
		}

		public void Dispose()
		{
			_locations?.Dispose();
		}
	}
}
