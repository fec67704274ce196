using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.Fences;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Fences
{
	/// <summary>
	/// The drawing's fence diagrams, of which those chosen are to be rebuilt, each with its own
	/// thickness.
	/// </summary>
	public class FenceUpdateManagerViewModel : HBViewModel, IModalViewModel, IDisposable
	{
		private bool _finished;
		private RelayCommand _rebuildCommand;
		private RelayCommand _cancelCommand;

		public FenceUpdateManagerViewModel()
		{
			var alignmentIds = CivilApplication.ActiveDocument.GetAlignmentIds().Cast<ObjectId>().ToList();
			// The manager gives null, not an empty list, when the drawing has no fences.
			var existing = new FenceDiagramManager().GetExistingFenceComponentOptionsFromMetadata(alignmentIds) ?? new List<FenceComponentOptions>();
			Fences = new ObservableCollection<FenceViewModel>(existing.Select(x => new FenceViewModel(x)));
		}

		public ObservableCollection<FenceViewModel> Fences { get; private set; }

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		/// <summary>
		/// Set once the chosen fences are to be rebuilt.
		/// </summary>
		public List<FenceComponentOptions> RebuildFences { get; private set; }

		public RelayCommand RebuildCommand
		{
			get { return _rebuildCommand ?? (_rebuildCommand = new RelayCommand(Rebuild, () => Fences.Any(x => x.Include))); }
		}

		public RelayCommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => Finished = true)); }
		}

		private void Rebuild()
		{
			RebuildFences = Fences.Where(x => x.Include).Select(x => x.GetOptions()).ToList();
			Finished = true;
		}

		public void Dispose()
		{
			Fences.Clear();
		}
	}

	/// <summary>
	/// A fence diagram of the drawing and whether it is to be rebuilt, at which thickness.
	/// </summary>
	public class FenceViewModel : HBViewModel
	{
		private readonly FenceComponentOptions _options;
		private bool _include;
		private double? _thickness;

		public FenceViewModel(FenceComponentOptions options)
		{
			_options = options;
			_thickness = options.Thickness;
		}

		public string Name
		{
			get { return _options.Name; }
		}

		public bool Include
		{
			get { return _include; }
			set { SetProperty(ref _include, value); }
		}

		public double? Thickness
		{
			get { return _thickness; }
			set { SetProperty(ref _thickness, value); }
		}

		public FenceComponentOptions GetOptions()
		{
			var options = _options.Clone();
			options.Thickness = _thickness;
			return options;
		}
	}
}
