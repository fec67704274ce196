using System.Data;
using Cydaria.HolebaseSI.Manager.Import.Locations.Access;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Validation.gINT
{
	/// <summary>
	/// Validates an input gINT database.
	/// </summary>
	public class GintValidator : IFormatValidator
	{
		/// <summary>
		/// Path of the file that will be validated.
		/// </summary>
		public string Path { get; private set; }

		/// <summary>
		/// Initialises a new GintValidator.
		/// </summary>
		/// <param name="path">Path of the database to validate.</param>
		public GintValidator(string path)
		{
			this.Path = path;
		}

		/// <summary>
		/// Checks to see if the database is valid.
		/// </summary>
		/// <returns>True if can be opened and tables can be read, false otherwise.</returns>
		public bool IsValid()
		{
			ValidationResult result = null;

			return this.IsValid(out result);
		}

		/// <summary>
		/// Checks to see if the database is valid.
		/// </summary>
		/// <param name="result">Results of checks.</param>
		/// <returns>True if can be opened and tables can be read, false otherwise.</returns>
		public bool IsValid(out ValidationResult result)
		{
			result = new ValidationResult();

			DataSet dataset = null;
			// Data is set even when reading fails, so callers must check the return value before
			// trusting it.
			bool validResult = AccessDatabaseReader.TryRead(this.Path, out dataset);
			result.Data = dataset;

			return validResult;
		}
	}
}
