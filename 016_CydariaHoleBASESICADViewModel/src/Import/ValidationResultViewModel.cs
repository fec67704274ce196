using System.Data;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// The validation of one file, with its entries as a table for the error viewer.
	/// </summary>
	public class ValidationResultViewModel
	{
		private readonly ValidationResult _result;

		public ValidationResultViewModel(ValidationResult result)
		{
			_result = result;
		}

		public string Name
		{
			get { return _result.Name; }
		}

		public DataTable Entries
		{
			get { return ErrorListingUtilities.GetValidationResultsDataTable(_result.Entries); }
		}
	}
}
