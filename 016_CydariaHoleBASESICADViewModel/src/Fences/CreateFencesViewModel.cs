/*
 * Dialog view model for creating fence diagrams. The user picks alignments or profile views in the
 * drawing, the FenceDiagramManager turns the picked ids into the list held here, and a thickness
 * may be entered. Create reads the fence options already stored in metadata for those ids, then
 * builds FenceDiagramOptions from the ids and thickness and sets Finished. Cancel only sets
 * Finished, so Options staying null means there is nothing to make. The message text follows how
 * many ids are chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.Fences;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Fences
{
	/// <summary>
	/// Chooses the sections (alignments, or profile views on them) that 3D fence diagrams are made
	/// along, and their thickness. The fences the sections already have are to be replaced.
	/// </summary>
	public class CreateFencesViewModel : HBViewModel, IModalViewModel, IDisposable
	{
		private readonly FenceDiagramManager _manager = new FenceDiagramManager();
		private List<ObjectId> _alignmentIds = new List<ObjectId>();
		private double? _thickness;
		private bool _finished;
		private RelayCommand _selectCommand;
		private RelayCommand _createCommand;
		private RelayCommand _cancelCommand;

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		/// <summary>
		/// Set once the fences are to be made.
		/// </summary>
		public FenceDiagramOptions Options { get; private set; }

		public List<FenceComponentOptions> ExistingFenceDiagramOptions { get; private set; }

		public double? Thickness
		{
			get { return _thickness; }
			set { SetProperty(ref _thickness, value); }
		}

		public string Message
		{
			get
			{
				// Zero ids shows the description, one shows the singular text, and two or more
				// show the plural text.
				return _alignmentIds.Count == 0 ? UI.Fences.Fences.Description
					: _alignmentIds.Count == 1 ? UI.Fences.Fences.OneFenceDiagramWillBeCreatedText
					: UI.Fences.Fences.ManyFenceDiagramsWillBeCreatedText;
			}
		}

		public RelayCommand SelectCommand
		{
			get { return _selectCommand ?? (_selectCommand = new RelayCommand(Select)); }
		}

		public RelayCommand CreateCommand
		{
			// Create stays disabled until a selection has produced at least one id.
			get { return _createCommand ?? (_createCommand = new RelayCommand(Create, () => _alignmentIds.Count > 0)); }
		}

		public RelayCommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => Finished = true)); }
		}

		private void Select()
		{
			// A null result leaves the earlier list and message as they were.
			var ids = Selector.Select("AECC_ALIGNMENT,AECC_PROFILE_VIEW");
			if (ids != null)
			{
				// The manager's result replaces the earlier list rather than adding to it.
				_alignmentIds = _manager.GetAlignmentIdsFromProfiles(ids).ToList();
				RaisePropertyChanged(nameof(Message));
			}
		}

		private void Create()
		{
			ExistingFenceDiagramOptions = _manager.GetExistingFenceComponentOptionsFromMetadata(_alignmentIds);
			// Thickness may be null when none was entered; it is passed on as is.
			Options = new FenceDiagramOptions { Thickness = _thickness, AlignmentIds = _alignmentIds };
			Finished = true;
		}

		public void Dispose()
		{
			// Assigning a new list, rather than clearing, leaves the list handed to Options in
			// Create unchanged.
			_alignmentIds = new List<ObjectId>();
		}
	}
}
