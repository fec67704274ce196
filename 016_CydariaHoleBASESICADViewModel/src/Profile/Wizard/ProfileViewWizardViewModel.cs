using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Profile.Wizard
{
	/// <summary>
	/// Creates or edits a geotechnical profile view: its alignment, name and styles, the ground
	/// surface, strata and surfaces it shows profiles of, then the locations whose strips it shows.
	/// Finishing fills in the profile view options.
	/// </summary>
	public class ProfileViewWizardViewModel : WizardViewModel, IDisposable
	{
		private readonly ProfileStepViewModel _profile;
		private readonly GeotechnicalProfilesStepViewModel _geotechnicalProfiles;
		private readonly LocationsStepViewModel _locations;
		private bool _isFinished;

		public ProfileViewWizardViewModel(ProfileViewOptions options)
			: base(UI.Import.ImportWizard.Next, UI.Wizard.WizardView.FinishButton)
		{
			_profile = new ProfileStepViewModel(options);
			_geotechnicalProfiles = new GeotechnicalProfilesStepViewModel(options);
			_locations = new LocationsStepViewModel(options);
			Steps.Add(_profile);
			Steps.Add(_geotechnicalProfiles);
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
	/// The ground surface, strata and surfaces of the drawing whose profiles the view shows. The
	/// choice goes into the options as it is made; a view being edited starts from the profiles it
	/// already has, which keep their profile ids so that they are kept rather than made again.
	/// </summary>
	public class GeotechnicalProfilesStepViewModel : WizardStepViewModel
	{
		private readonly ProfileViewOptions _options;
		private GeotechnicalProfileData _groundSurface;

		public GeotechnicalProfilesStepViewModel(ProfileViewOptions options)
		{
			_options = options;
			var previous = options.PreviousProfiles ?? new GeotechnicalProfiles();

			Dictionary<Guid, List<ExistingStratumSurface>> strata;
			using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				strata = StrataManager.GetStrataSurfaces(transaction);
				transaction.Commit();
			}
			List<ObjectIdToName> surfaces;
			using (var transaction = new NestedAcadTransaction())
			{
				surfaces = StrataManager.GetNonStrataSurfaces(transaction);
			}

			Profiles = new List<GeotechnicalProfileData>();
			foreach (var stratum in strata)
			{
				StrataManager.ExtractTopAndBaseSurfaces(stratum.Value, out ExistingStratumSurface topSurface, out ExistingStratumSurface baseSurface);
				// The view draws a stratum between its top and base profiles, so one lacking either is not offered.
				if (topSurface == null || baseSurface == null)
				{
					continue;
				}
				var existing = previous.StrataProfiles?.FirstOrDefault(x => x.StratumId == stratum.Key);
				var geology = new Geology
				{
					StratumId = stratum.Key,
					StratumName = Strata.StrataManagerViewModel.GetName(stratum.Value),
					TopSurface = topSurface,
					BaseSurface = baseSurface,
					Hatch = existing?.Hatched ?? (topSurface != null && baseSurface != null)
				};
				Profiles.Add(new GeotechnicalProfileData(geology) { IsChecked = existing != null });
			}

			// The first choice, null, is no ground surface.
			GroundSurfaces = new List<GeotechnicalProfileData> { null };
			foreach (var surface in surfaces)
			{
				var existing = previous.SurfaceProfiles?.FirstOrDefault(x => x.SurfaceId == surface.Id);
				Profiles.Add(new GeotechnicalProfileData(GeotechnicalProfileType.Surface, new SelectedSurfaceProfile { SurfaceId = surface.Id, SurfaceName = surface.Name, ProfileId = existing?.ProfileId ?? ObjectId.Null }) { IsChecked = existing != null });

				bool isPreviousGround = previous.GroundSurface?.SurfaceId == surface.Id;
				var ground = new GeotechnicalProfileData(GeotechnicalProfileType.GroundSurface, new SelectedSurfaceProfile { SurfaceId = surface.Id, SurfaceName = surface.Name, ProfileId = isPreviousGround ? previous.GroundSurface.ProfileId : ObjectId.Null });
				GroundSurfaces.Add(ground);
				// A new view starts from the drawing's ground surface; an edited one from its own.
				if (isPreviousGround || (!options.Modifying && surface.Id == DocumentManager.GetGroundSurface()))
				{
					_groundSurface = ground;
				}
			}

			foreach (var profile in Profiles)
			{
				profile.PropertyChanged += (sender, e) => Apply();
			}
			Apply();
		}

		public List<GeotechnicalProfileData> GroundSurfaces { get; private set; }

		public GeotechnicalProfileData GroundSurface
		{
			get { return _groundSurface; }
			set
			{
				if (SetProperty(ref _groundSurface, value))
				{
					Apply();
				}
			}
		}

		/// <summary>
		/// The strata, then the other surfaces.
		/// </summary>
		public List<GeotechnicalProfileData> Profiles { get; private set; }

		public override bool IsValid()
		{
			return true;
		}

		private void Apply()
		{
			var selected = new SelectedGeotechnicalProfiles { GroundSurface = _groundSurface?.Surface };
			foreach (var profile in Profiles.Where(x => x.IsChecked))
			{
				if (profile.Type == GeotechnicalProfileType.Stratum)
				{
					profile.Geology.Hatch = profile.Hatch && profile.CanHatch;
					selected.Geologies.Add(profile.Geology);
				}
				else
				{
					selected.Surfaces.Add(profile.Surface);
				}
			}
			_options.CheckedGeotechnicalSurfaces = selected;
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
