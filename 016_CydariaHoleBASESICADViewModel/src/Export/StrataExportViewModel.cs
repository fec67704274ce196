/*
 * Dialog view model for a strata export. Its three option flags and its path read and write
 * straight through to the StrataExportOptions object passed in, so the caller finds the choices in
 * that same object once Finished becomes true. Export is enabled only with a non-blank path and at
 * least one output chosen. Cancel clears the path before finishing, so a null Path is what tells
 * the caller nothing is to be written.
 */
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Export
{
	/// <summary>
	/// Chooses what the strata export writes (plan boreholes, model boreholes, fence diagrams) and
	/// the drawing it writes to. Cancelling leaves no drawing chosen.
	/// </summary>
	public class StrataExportViewModel : HBViewModel, IModalViewModel
	{
		private readonly StrataExportOptions _options;
		private bool _finished;
		private RelayCommand _browseCommand;
		private RelayCommand _exportCommand;
		private RelayCommand _cancelCommand;

		public StrataExportViewModel(StrataExportOptions options)
		{
			_options = options;
		}

		public bool Finished
		{
			get { return _finished; }
			set { SetProperty(ref _finished, value); }
		}

		public bool PlanBoreholes
		{
			get { return _options.PlanBoreholes; }
			// Writing into the shared options object means no copy step is needed when the dialog
			// closes.
			set { _options.PlanBoreholes = value; RaisePropertyChanged(nameof(PlanBoreholes)); }
		}

		public bool ModelBoreholes
		{
			get { return _options.ModelBoreholes; }
			set { _options.ModelBoreholes = value; RaisePropertyChanged(nameof(ModelBoreholes)); }
		}

		public bool FenceDiagrams
		{
			get { return _options.FenceDiagrams; }
			set { _options.FenceDiagrams = value; RaisePropertyChanged(nameof(FenceDiagrams)); }
		}

		public string Path
		{
			get { return _options.Path; }
			set { _options.Path = value; RaisePropertyChanged(nameof(Path)); }
		}

		public RelayCommand BrowseCommand
		{
			get { return _browseCommand ?? (_browseCommand = new RelayCommand(Browse)); }
		}

		public RelayCommand ExportCommand
		{
			// For example, Path "C:\a.dwg" with only FenceDiagrams set enables Export, while a
			// whitespace-only path or all three flags false disables it.
			get { return _exportCommand ?? (_exportCommand = new RelayCommand(() => Finished = true, () => !string.IsNullOrWhiteSpace(Path) && (PlanBoreholes || ModelBoreholes || FenceDiagrams))); }
		}

		public RelayCommand CancelCommand
		{
			// Path is cleared before Finished is raised, so anything reacting to Finished already
			// sees the cancelled state.
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => { Path = null; Finished = true; })); }
		}

		private void Browse()
		{
			// Title, start folder and default name are all left null, and only DWG files are
			// offered; when null comes back, Path keeps its earlier value.
			var file = Interactions.GetSaveFile(null, null, null, FileType.DWG_FILES);
			if (file != null)
			{
				Path = file.FullName;
			}
		}
	}
}
