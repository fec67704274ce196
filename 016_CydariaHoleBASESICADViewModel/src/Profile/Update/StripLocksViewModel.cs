using System;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Profile.Update
{
	/// <summary>
	/// The strips of a profile view's locations, each of which can be locked so that rebuilding
	/// the profile view keeps it as it is.
	/// </summary>
	public class StripLocksViewModel : HBViewModel, IModalViewModel, IDisposable
	{
		private readonly ObjectId _profileViewId;
		private bool _finished;
		private RelayCommand _saveCommand;

		public StripLocksViewModel(ObjectId profileViewId)
		{
			_profileViewId = profileViewId;
			var locked = StripLockManager.GetLockedStripLocationIds(profileViewId).ToList();
			Strips = new ObservableCollection<StripLockViewModel>(
				ProfileManager.GetProfileViewLocationIds(profileViewId).OrderBy(x => x).Select(x => new StripLockViewModel(x, locked.Contains(x))));
		}

		public ObservableCollection<StripLockViewModel> Strips { get; private set; }

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public RelayCommand SaveCommand
		{
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save)); }
		}

		private void Save()
		{
			StripLockManager.SetLockedStrips(_profileViewId, Strips.Where(x => x.IsLocked).Select(x => x.LocationId).ToList());
			Finished = true;
		}

		public void Dispose()
		{
			Strips.Clear();
		}
	}

	/// <summary>
	/// One location's strip and whether it is locked.
	/// </summary>
	public class StripLockViewModel : HBViewModel
	{
		private bool _isLocked;

		public StripLockViewModel(string locationId, bool isLocked)
		{
			LocationId = locationId;
			_isLocked = isLocked;
		}

		public string LocationId { get; }

		public bool IsLocked
		{
			get { return _isLocked; }
			set { SetProperty(ref _isLocked, value); }
		}
	}
}
