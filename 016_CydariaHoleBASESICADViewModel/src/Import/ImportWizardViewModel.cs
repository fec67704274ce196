/*
 * Drives the import wizard through five steps that share one ImportOptions, so each step reads
 * what earlier steps filled in. Show moves between steps and flags only the displayed one. The
 * wizard re-raises the current step's CanCancel and CanContinue changes so its buttons follow that
 * step. Next advances to the following step, or on the last step runs the import of the prepared
 * result once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.ViewModel.Import.Steps;
using ImportWizardResources = Cydaria.HoleBASESI_CAD.Resources.UI.Import.ImportWizard;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// The data import wizard: files, their validation, the location groups, the preparation and
	/// the plan, after which Finish imports the prepared data into the project.
	/// </summary>
	public class ImportWizardViewModel : HBViewModel, IDisposable
	{
		private readonly List<AbstractImportStep> _steps;
		/// <summary>
		/// Starts at -1 so the first Show has no previous step to hide.
		/// </summary>
		private int _index = -1;
		private bool _isFinalStep;
		private RelayCommand _nextCommand;
		private RelayCommand _backCommand;

		public ImportWizardViewModel()
		{
			Options = new ImportOptions();
			_steps = new List<AbstractImportStep>
			{
				new FileSelectionStepViewModel(Options),
				new FileValidationViewModel(Options),
				new GroupSelectionViewModel(Options),
				new ImportProcessingStepViewModel(Options),
				new ImportPlanStepViewModel(Options)
			};
			foreach (var step in _steps)
			{
				// A step can move the wizard on by itself, taking the same path as the Next
				// button.
				step.AdvanceRequested += (sender, e) => Next();
				step.PropertyChanged += Step_PropertyChanged;
			}
			Show(0);
		}

		public ImportOptions Options { get; private set; }

		public IEnumerable<AbstractImportStep> Steps
		{
			get { return _steps; }
		}

		public AbstractImportStep CurrentStep
		{
			get { return _steps[_index]; }
		}

		public bool CanCancel
		{
			get { return CurrentStep.CanCancel; }
		}

		public bool CanContinue
		{
			get { return CurrentStep.CanContinue; }
		}

		/// <summary>
		/// True once the prepared data has been imported.
		/// </summary>
		public bool IsFinalStep
		{
			get { return _isFinalStep; }
			private set { SetProperty(ref _isFinalStep, value); }
		}

		public string NextButtonText
		{
			// With five steps, index 4 shows Finish and indexes 0 to 3 show Next.
			get { return _index == _steps.Count - 1 ? ImportWizardResources.Finish : ImportWizardResources.Next; }
		}

		public RelayCommand NextCommand
		{
			get { return _nextCommand ?? (_nextCommand = new RelayCommand(Next, () => CanContinue)); }
		}

		public RelayCommand BackCommand
		{
			// Back is off on the first step and whenever the current step forbids navigation.
			get { return _backCommand ?? (_backCommand = new RelayCommand(() => Show(_index - 1), () => _index > 0 && CurrentStep.CanNavigate)); }
		}

		private void Next()
		{
			if (_index < _steps.Count - 1)
			{
				Show(_index + 1);
			}
			else if (!_isFinalStep)
			{
				// On the last step the import runs; IsFinalStep then keeps a second press from
				// importing again.
				ServiceLocator.Manager.Import.Import(Options.ImportPreparationResult, Options.ImportDocuments);
				IsFinalStep = true;
			}
		}

		private void Show(int index)
		{
			if (_index >= 0)
			{
				CurrentStep.IsDisplayed = false;
			}
			_index = index;
			CurrentStep.IsDisplayed = true;
			OnPropertyChanged(nameof(CurrentStep));
			OnPropertyChanged(nameof(NextButtonText));
			OnPropertyChanged(nameof(CanCancel));
			OnPropertyChanged(nameof(CanContinue));
		}

		private void Step_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Changes from steps that are not on screen, or to other properties, are ignored. The
			// property name is forwarded unchanged, so this works only while the step and the
			// wizard use the same names.
			if (sender == CurrentStep && (e.PropertyName == nameof(CanCancel) || e.PropertyName == nameof(CanContinue)))
			{
				OnPropertyChanged(e.PropertyName);
			}
		}

		public void Dispose()
		{
			foreach (var step in _steps)
			{
				(step as IDisposable)?.Dispose();
			}
		}
	}
}
