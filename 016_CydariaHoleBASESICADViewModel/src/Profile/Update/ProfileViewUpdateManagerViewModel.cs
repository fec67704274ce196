using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Profile.Update
{
	/// <summary>
	/// The profile manager: the drawing's geotechnical profile views, any of which can be brought
	/// up to date with the project's data.
	/// </summary>
	public class ProfileViewUpdateManagerViewModel : HBViewModel
	{
		private ProfileViewItemViewModel _selectedProfileView;
		private RelayCommand _updateCommand;

		public ProfileViewUpdateManagerViewModel()
		{
			ProfileViews = new ObservableCollection<ProfileViewItemViewModel>();
			using (DocumentManager.Document.LockDocument())
			using (AcadTransaction transaction = new NestedAcadTransaction())
			{
				var alignmentIds = CivilApplication.ActiveDocument.GetAlignmentIds().Cast<ObjectId>();
				foreach (var profileViewId in ProfileManager.GetProfileViews(alignmentIds, transaction))
				{
					var profileView = (Autodesk.Civil.DatabaseServices.ProfileView)transaction.GetObject(profileViewId, OpenMode.ForRead);
					if (ProfileManager.IsHBSIProfileView(profileView, transaction))
					{
						ProfileViews.Add(new ProfileViewItemViewModel(profileViewId, profileView.Name));
					}
				}
			}
		}

		public ObservableCollection<ProfileViewItemViewModel> ProfileViews { get; private set; }

		public ProfileViewItemViewModel SelectedProfileView
		{
			get { return _selectedProfileView; }
			set { SetProperty(ref _selectedProfileView, value); }
		}

		/// <summary>
		/// Rebuilds the selected profile view from its stored options and the project's data.
		/// </summary>
		public RelayCommand UpdateCommand
		{
			get { return _updateCommand ?? (_updateCommand = new RelayCommand(Update, () => _selectedProfileView != null)); }
		}

		private void Update()
		{
			var profileViewId = _selectedProfileView.Id;
			var options = ProfileManager.GetExistingProfileViewOptions(profileViewId);
			if (options.IsEditable && options.StripsOptions?.SearchDefinition != null)
			{
				ProfileManager.UpdateProfileView(options);
			}
			ProfileManager.ForceRebuildStrips(profileViewId);
		}
	}

	/// <summary>
	/// A profile view of the drawing, by name.
	/// </summary>
	public class ProfileViewItemViewModel
	{
		public ProfileViewItemViewModel(ObjectId id, string name)
		{
			Id = id;
			Name = name;
		}

		public ObjectId Id { get; }

		public string Name { get; }
	}
}
