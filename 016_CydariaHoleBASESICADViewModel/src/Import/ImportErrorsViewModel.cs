using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// The errors and warnings of one validated file. Reporting a changed model asks for the files
	/// to be validated again.
	/// </summary>
	public class ImportErrorsViewModel : HBViewModel
	{
		private readonly FileValidationEntry _entry;
		private bool _hasModelChanged;

		public ImportErrorsViewModel(FileValidationEntry entry)
		{
			_entry = entry;
			ImportOptions = entry.ImportOptions;
		}

		public ImportOptions ImportOptions { get; set; }

		public IEnumerable<ValidationResultViewModel> Results
		{
			get { return _entry.Results; }
		}

		public bool HasModelChanged
		{
			get { return _hasModelChanged; }
			set
			{
				if (SetProperty(ref _hasModelChanged, value) && value)
				{
					_entry.OnModelChanged();
				}
			}
		}

		public IEnumerable<MissingColumn> GetMissingHeadersForGroup(string group)
		{
			return GetMissingHeadersForGroup(new List<string> { group });
		}

		/// <summary>
		/// The file's columns that the model lacks, in any of the named groups.
		/// </summary>
		public IEnumerable<MissingColumn> GetMissingHeadersForGroup(List<string> groups)
		{
			if (_entry.ValidationResult == null || _entry.ValidationResult.MissingColumns == null)
			{
				return Enumerable.Empty<MissingColumn>();
			}
			return _entry.ValidationResult.MissingColumns.Where(x => groups.Contains(x.Table)).ToList();
		}
	}
}
