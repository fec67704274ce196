/*
 * Base for wizards. Subclasses fill an ordered list of step view models, and the wizard tracks the
 * current step by index and exposes Next and Back commands for binding. Next moves on only from a
 * valid step and calls Finish on the last one. Back stops at the first step. Each move raises
 * change notices for the current step, the button text and CanContinue, so the bound view
 * refreshes all three together.
 */
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	/// <summary>
	/// Walks through its steps with Next and Back; Next on the last step finishes the wizard.
	/// </summary>
	public abstract class WizardViewModel : HBViewModel
	{
		private readonly string _nextText;
		private readonly string _finishText;
		private int _index;
		private RelayCommand _nextCommand;
		private RelayCommand _backCommand;

		protected WizardViewModel(string nextText, string finishText)
		{
			_nextText = nextText;
			_finishText = finishText;
			Steps = new List<WizardStepViewModel>();
		}

		protected List<WizardStepViewModel> Steps { get; }

		public WizardStepViewModel CurrentStep
		{
			// Steps must hold at least one step before the view reads this, since index 0 of an
			// empty list is out of range.
			get { return Steps[_index]; }
		}

		public virtual bool CanCancel
		{
			get { return true; }
		}

		public bool CanContinue
		{
			get { return CurrentStep.IsValid(); }
		}

		public string NextButtonText
		{
			get { return IsLastStep ? _finishText : _nextText; }
		}

		public RelayCommand NextCommand
		{
			get { return _nextCommand ?? (_nextCommand = new RelayCommand(Next, () => CanContinue)); }
		}

		public RelayCommand BackCommand
		{
			// Back is enabled only past the first step, so Show never receives a negative index.
			get { return _backCommand ?? (_backCommand = new RelayCommand(() => Show(_index - 1), () => _index > 0)); }
		}

		protected bool IsLastStep
		{
			// With three steps, index 2 is last, so NextButtonText shows the finish text there and
			// Next calls Finish instead of moving on.
			get { return _index == Steps.Count - 1; }
		}

		protected void Next()
		{
			// The validity check is repeated here because subclasses can call Next directly, not
			// only through the command.
			if (!CurrentStep.IsValid())
			{
				return;
			}
			if (IsLastStep)
			{
				Finish();
			}
			else
			{
				Show(_index + 1);
			}
		}

		/// <summary>
		/// Runs when Next is chosen on the last, valid, step.
		/// </summary>
		protected abstract void Finish();

		private void Show(int index)
		{
			_index = index;
			RaisePropertyChanged(nameof(CurrentStep));
			RaisePropertyChanged(nameof(NextButtonText));
			RaisePropertyChanged(nameof(CanContinue));
		}
	}
}
