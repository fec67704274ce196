using System;
using System.Collections.ObjectModel;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// One file's row in the validation step: its progress, result and summary.
	/// </summary>
	public class FileValidationEntry : HBViewModel
	{
		private bool _isValid;
		private bool _isValidating;
		private bool _isQueued;
		private bool _isFinished;
		private bool _hasWarnings;
		private string _status;
		private string _minorStatus;

		public FileValidationEntry()
		{
			Results = new ObservableCollection<ValidationResultViewModel>();
		}

		public string Path { get; set; }

		/// <summary>
		/// Rows sort invalid files first, then files with warnings, then valid files.
		/// </summary>
		public int Order
		{
			get { return !_isFinished ? 3 : !_isValid ? 0 : _hasWarnings ? 1 : 2; }
		}

		public bool IsValid
		{
			get { return _isValid; }
			set { if (SetProperty(ref _isValid, value)) OnPropertyChanged(nameof(Order)); }
		}

		public bool IsValidating
		{
			get { return _isValidating; }
			set { if (SetProperty(ref _isValidating, value) && value) IsQueued = false; }
		}

		public bool IsQueued
		{
			get { return _isQueued; }
			set { SetProperty(ref _isQueued, value); }
		}

		public bool IsFinished
		{
			get { return _isFinished; }
			set { if (SetProperty(ref _isFinished, value)) OnPropertyChanged(nameof(Order)); }
		}

		public bool HasWarnings
		{
			get { return _hasWarnings; }
			set { if (SetProperty(ref _hasWarnings, value)) OnPropertyChanged(nameof(Order)); }
		}

		public string Status
		{
			get { return _status; }
			set { SetProperty(ref _status, value); }
		}

		public string MinorStatus
		{
			get { return _minorStatus; }
			set { SetProperty(ref _minorStatus, value); }
		}

		public ObservableCollection<ValidationResultViewModel> Results { get; private set; }

		public ValidationResult ValidationResult { get; set; }

		public ImportOptions ImportOptions { get; set; }

		/// <summary>
		/// Raised when the data model was changed for this file (for example missing pick lists
		/// were added), so the files must be validated again.
		/// </summary>
		public event EventHandler ModelChanged;

		internal void OnModelChanged()
		{
			ModelChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
