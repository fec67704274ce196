using System.Collections.Generic;
using System.Linq;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// Saves the interpretation of the modelled sections: tells what saving would create, update
	/// or leave, and saves it, or lets the sections to save be picked in the drawing first.
	/// </summary>
	public class InterpretedDataSaveViewModel : HBViewModel, IModalViewModel
	{
		private readonly CrossSectionStats _statistics;
		private bool _finished;
		private RelayCommand _saveCommand;
		private RelayCommand _selectCommand;
		private RelayCommand _cancelCommand;

		public InterpretedDataSaveViewModel(CrossSectionStats statistics)
		{
			_statistics = statistics;
		}

		/// <summary>
		/// True when the user chose to pick the sections to save in the drawing.
		/// </summary>
		public bool SelectMode { get; private set; }

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		/// <summary>
		/// What saving does with the sections, one line for each kind of change.
		/// </summary>
		public IEnumerable<string> Statistics
		{
			get
			{
				var lines = new List<string>();
				if (_statistics.NewCrossSections.Count > 0)
				{
					lines.Add(UI.InterpretedData.InterpretedDataView.SaveInterpretationStatisticsNewMessage + " " + _statistics.NewCrossSections.Count);
				}
				if (_statistics.UpdatedCrossSections.Count > 0)
				{
					lines.Add(UI.InterpretedData.InterpretedDataView.SaveInterpretationStatisticsUpdateMessage + " " + _statistics.UpdatedCrossSections.Count);
				}
				if (_statistics.UneffectedCrossSections.Count > 0)
				{
					lines.Add(string.Format(UI.InterpretedData.InterpretedDataView.SaveInterpretationStatisticsUnaffectedMultipleMessage, _statistics.UneffectedCrossSections.Count));
				}
				if (_statistics.IgnoredCrossSections.Count > 0)
				{
					lines.Add(UI.InterpretedData.InterpretedDataView.SaveInterpretationStatisticsIgnoreMessage + " " + _statistics.IgnoredCrossSections.Count);
				}
				return lines;
			}
		}

		public RelayCommand SaveCommand
		{
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save, () => _statistics.GetModifiedAlignmentIds().Any())); }
		}

		public RelayCommand SelectCommand
		{
			get { return _selectCommand ?? (_selectCommand = new RelayCommand(() => { SelectMode = true; Finished = true; })); }
		}

		public RelayCommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => Finished = true)); }
		}

		private void Save()
		{
			using (DocumentManager.Document.LockDocument())
			{
				InterpretedDataManager.SaveSurfaceOperations(_statistics.GetModifiedAlignmentIds().ToList());
			}
			Finished = true;
		}
	}
}
