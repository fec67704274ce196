/*
 * Lists the drawing's alignments and lets a new one be made from a picked line; the new alignment
 * is added to the list and selected. OK needs a selection. Cancel clears the selection before
 * finishing, so a caller that reads SelectedAlignment after Finished gets null on cancel.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// Chooses the alignment a modelling section is created along: one of the drawing's, or a new
	/// one made from a line picked in the drawing. Cancelling leaves no alignment chosen.
	/// </summary>
	public class InterpretedDataCreateSectionViewModel : HBViewModel, IModalViewModel
	{
		private ObjectIdToName _selectedAlignment;
		private bool _finished;
		private RelayCommand _createAlignmentFromLineCommand;
		private RelayCommand _okCommand;
		private RelayCommand _cancelCommand;

		public InterpretedDataCreateSectionViewModel()
		{
			// Filled once at construction; alignments created here are appended rather than
			// reloaded.
			Alignments = new ObservableCollection<ObjectIdToName>(ObjectIdToName.GetAlignments());
		}

		public ObservableCollection<ObjectIdToName> Alignments { get; private set; }

		public ObjectIdToName SelectedAlignment
		{
			get { return _selectedAlignment; }
			set { SetProperty(ref _selectedAlignment, value); }
		}

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public RelayCommand CreateAlignmentFromLineCommand
		{
			get { return _createAlignmentFromLineCommand ?? (_createAlignmentFromLineCommand = new RelayCommand(CreateAlignmentFromLine)); }
		}

		public RelayCommand OkCommand
		{
			// Enabled only with an alignment selected, so finishing with a non-null selection
			// comes from OK or from no cancel.
			get { return _okCommand ?? (_okCommand = new RelayCommand(() => Finished = true, () => _selectedAlignment != null)); }
		}

		public RelayCommand CancelCommand
		{
			// Clearing comes first, so the selection is already null when Finished changes.
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => { SelectedAlignment = null; Finished = true; })); }
		}

		private void CreateAlignmentFromLine()
		{
			ObjectId polylineId = Selector.SelectCurve(UI.Selector.SelectorManager.CommandMessageSelectPolyline);
			if (!polylineId.IsNull)
			{
				// The name is derived from the base "Section" and the alignment names already in
				// use.
				string name = Utilities.GetNewName("Section", ProfileManager.GetAllAlignmentNames());
				ObjectId alignmentId;
				using (DocumentManager.Document.LockDocument())
				{
					// Created under a document lock because it writes to the drawing.
					alignmentId = ProfileManager.CreateAlignment(polylineId, name, false);
				}
				var alignment = new ObjectIdToName(alignmentId, name);
				Alignments.Add(alignment);
				SelectedAlignment = alignment;
			}
		}
	}
}
