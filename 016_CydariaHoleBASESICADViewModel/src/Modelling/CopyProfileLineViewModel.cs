/*
 * Collects one source line and a set of target polylines picked in the drawing, then copies the
 * source's modelling line onto each target through the section profile model. The labels report
 * how much has been picked, and the copy command stays disabled until there is a source and at
 * least one target.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// Copies a modelled line of the edited section onto other lines picked in the drawing.
	/// </summary>
	public class CopyProfileLineViewModel : HBViewModel, IModalViewModel
	{
		private readonly SectionProfileModel2 _sectionProfileModel;
		private ObjectId _sourceLineId;
		/// <summary>
		/// Starts empty so that TargetLabel and CopyCommand work before any pick.
		/// </summary>
		private List<ObjectId> _targetLineIds = new List<ObjectId>();
		private bool _finished;
		private RelayCommand _selectSourceCommand;
		private RelayCommand _selectTargetCommand;
		private RelayCommand _copyCommand;

		public CopyProfileLineViewModel(SectionProfileModel2 sectionProfileModel)
		{
			_sectionProfileModel = sectionProfileModel;
		}

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public string SourceLabel
		{
			get { return _sourceLineId.IsNull ? UI.Modelling.CopyProfileLineView.SourceProfileIsNotSelectedLabel : UI.Modelling.CopyProfileLineView.SourceProfileIsSelectedLabel; }
		}

		public string TargetLabel
		{
			get
			{
				// Three states: nothing picked, exactly one target, or several.
				return _targetLineIds.Count == 0 ? UI.Modelling.CopyProfileLineView.TargetProfilesIsNotSelectedLabel
					: _targetLineIds.Count == 1 ? UI.Modelling.CopyProfileLineView.TargetProfileIsSelectedSelectedLabel
					: UI.Modelling.CopyProfileLineView.TargetProfilesAreSelectedLabel;
			}
		}

		public RelayCommand SelectSourceCommand
		{
			get { return _selectSourceCommand ?? (_selectSourceCommand = new RelayCommand(SelectSource)); }
		}

		public RelayCommand SelectTargetCommand
		{
			get { return _selectTargetCommand ?? (_selectTargetCommand = new RelayCommand(SelectTarget)); }
		}

		public RelayCommand CopyCommand
		{
			get { return _copyCommand ?? (_copyCommand = new RelayCommand(Copy, () => !_sourceLineId.IsNull && _targetLineIds.Count > 0)); }
		}

		private void SelectSource()
		{
			// If the pick returns a null id, the label goes back to the not-selected text and
			// copying is disabled.
			_sourceLineId = Selector.SelectCurve(UI.Modelling.CopyProfileLineView.CommandBarSelectSourceModellingLine);
			RaisePropertyChanged(nameof(SourceLabel));
		}

		private void SelectTarget()
		{
			var selection = Selector.SelectPolylines();
			// Each pick replaces the earlier targets rather than adding to them, and a null
			// selection clears them. The current source is filtered out, so picking the source
			// plus two other lines leaves two targets.
			_targetLineIds = selection == null ? new List<ObjectId>() : selection.GetObjectIds().Where(x => x != _sourceLineId).ToList();
			RaisePropertyChanged(nameof(TargetLabel));
		}

		private void Copy()
		{
			foreach (var targetLineId in _targetLineIds)
			{
				_sectionProfileModel.CopyModellingLine(_sourceLineId, targetLineId);
			}
			// Set only after the loop, once every target has been copied to.
			Finished = true;
		}
	}
}
