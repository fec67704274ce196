using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// One step of the import wizard. The wizard shows a step by setting IsDisplayed and moves on
	/// when the step asks it to advance.
	/// </summary>
	public abstract class AbstractImportStep : HBViewModel
	{
		private string _stepName;
		private bool _canContinue;
		private bool _canNavigate;
		private bool _canCancel = true;
		private bool _isDisplayed;

		public string StepName
		{
			get { return _stepName; }
			protected set { SetProperty(ref _stepName, value); }
		}

		public bool CanContinue
		{
			get { return _canContinue; }
			protected set { SetProperty(ref _canContinue, value); }
		}

		public bool CanNavigate
		{
			get { return _canNavigate; }
			protected set { SetProperty(ref _canNavigate, value); }
		}

		public bool CanCancel
		{
			get { return _canCancel; }
			protected set { SetProperty(ref _canCancel, value); }
		}

		public bool IsDisplayed
		{
			get { return _isDisplayed; }
			set { SetProperty(ref _isDisplayed, value); }
		}

		/// <summary>
		/// Raised when the step has finished its work and the wizard should show the next one.
		/// </summary>
		public event EventHandler AdvanceRequested;

		protected void Advance()
		{
			AdvanceRequested?.Invoke(this, EventArgs.Empty);
		}

		public virtual bool IsValid()
		{
			return CanContinue;
		}
	}
}
