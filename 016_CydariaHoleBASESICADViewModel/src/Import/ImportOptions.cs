using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// What the import wizard's steps share: the chosen files, their format and mapping, the
	/// validation of each file, the import settings and the prepared import.
	/// </summary>
	public class ImportOptions
	{
		public ImportOptions()
		{
			Files = new List<string>();
			FormatOptions = new FormatOptions();
			ValidationResultTable = new Dictionary<string, ValidationResult>();
			Mode = ImportMode.InsertNewMergeExisting;
		}

		public List<string> Files { get; private set; }

		public SourceFormat Format { get; set; }

		public XMLMappingDefinition XMLMapping { get; set; }

		public FormatOptions FormatOptions { get; set; }

		/// <summary>
		/// The validation of each file, by path.
		/// </summary>
		public Dictionary<string, ValidationResult> ValidationResultTable { get; private set; }

		public bool ProcessProject { get; set; }

		public bool OverwriteWithBlanks { get; set; }

		public IEnumerable<string> Locations { get; set; }

		public ImportMode Mode { get; set; }

		public string ExternalProjectId { get; set; }

		public bool ImportDocuments { get; set; }

		public ImportPreparationResult ImportPreparationResult { get; set; }

		/// <summary>
		/// The data read from every validated file, merged into one set.
		/// </summary>
		public DataSet Combined
		{
			get
			{
				var combined = new DataSet();
				foreach (var file in Files)
				{
					ValidationResult result;
					if (ValidationResultTable.TryGetValue(file, out result) && result.Data != null)
					{
						combined.Merge(result.Data);
					}
				}
				return combined;
			}
		}
	}
}
