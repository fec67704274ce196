/*
 * Dialog view model that sends a boundary, serialised by InterpretedDataManager, for BGS cross
 * sections and saves them against a ground surface. DownloadCommand runs BGSDownload, which holds
 * IsBusy true around the save and then sets Finished, the IModalViewModel completion flag.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.BGS
{
	public class BGSDownloadViewModel : HBViewModel, IModalViewModel
	{
		private ObjectId _boundaryId;
		private ObjectId _groundSurfaceId;
		private bool _finished;
		private bool _isBusy;
		private RelayCommand _downloadCommand;

		public bool Finished
		{
			get
			{
				return _finished;
			}
			set
			{
				SetProperty(ref _finished, value, "Finished");
			}
		}

		public bool IsBusy
		{
			get
			{
				return _isBusy;
			}
			set
			{
				_isBusy = value;
				RaisePropertyChanged("IsBusy");
			}
		}

		public RelayCommand DownloadCommand
		{
			get
			{
				return _downloadCommand ?? (_downloadCommand = new RelayCommand(BGSDownload));
			}
		}

		public BGSDownloadViewModel(ObjectId boundaryId, ObjectId groundSurfaceId)
		{
			_boundaryId = boundaryId;
			_groundSurfaceId = groundSurfaceId;
		}

		private void BGSDownload()
		{
			string data = InterpretedDataManager.GetBoundaryAsBGSString(_boundaryId);
			// If the boundary yields no string, nothing runs and Finished stays false.
			if (data != null)
			{
				IsBusy = true;
				try
				{
					InterpretedDataManager.SaveBGSCrossSectionsAndReload(data, _groundSurfaceId);
				}
				catch (Exception ex)
				{
					Log.Error("BGS Download crashed.", ex);
				}
				// This is reached after success or after a logged exception, so a failed save
				// still clears IsBusy and marks the dialog finished.
				IsBusy = false;
				Finished = true;
			}
		}
	}
}
