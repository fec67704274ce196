using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Model.Documents;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	/// <summary>
	/// Class containing details about a configuration pack import type.
	/// </summary>
	public class ConfigImportTypeDetails
	{
		/// <summary>
		/// Gets or sets the import type.
		/// </summary>
		public ConfigImportType ImportType { get; set; }

		/// <summary>
		/// Gets or sets the document type of the import target.
		/// </summary>
		public DocumentType? DocumentType { get; set; }

		/// <summary>
		/// Gets or sets the description of the import type.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="Cydaria.HolebaseSI.Model.Common.IO.FileType" /> of the import target.
		/// </summary>
		public FileType FileType { get; set; }

		/// <summary>
		/// Gets a friendly name for this import type.
		/// </summary>
		public string ImportTitle { get; set; }

		/// <summary>
		/// Gets or sets whether this import requires a project to be loaded.
		/// </summary>
		public bool ProjectRequired { get; set; }

		/// <summary>
		/// Gets or sets whether the project must be refreshed after this import.
		/// </summary>
		public bool ProjectRefreshRequired { get; set; }

		/// <summary>
		/// Gets the version of the import type
		/// </summary>
		public int RequiredVersion { get; set; }

		/// <summary>
		/// Constructs a new instance of the <see cref="ConfigImportTypeDetails" />
		/// class.
		/// </summary>
		/// <param name="version">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.RequiredVersion"
		///  /> property.</param>
		private ConfigImportTypeDetails(int version)
		{
			// Every public constructor chains here, so RequiredVersion is set before the other
			// fields.
			RequiredVersion = version;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="ConfigImportTypeDetails" />
		/// class.
		/// </summary>
		/// <param name="type">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.ImportType"
		///  /> property.</param>
		/// <param name="description"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.Description"
		/// /> property.</param>
		/// <param name="fileType"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.FileType"
		/// /> property.</param>
		/// <param name="projectRequired"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.ProjectRequired"
		/// /> property.</param>
		/// <param name="projectRefreshRequired"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.ProjectRefreshRequired"
		/// /> property.</param>
		/// <param name="version">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.RequiredVersion"
		///  /> property.</param>
		public ConfigImportTypeDetails(ConfigImportType type, string description, FileType fileType, bool projectRequired, bool projectRefreshRequired, int version) : this(version)
		{
			// DocumentType stays null with this constructor; only the document constructor sets
			// it.
			ImportType = type;
			Description = description;
			FileType = fileType;
			ProjectRequired = projectRequired;
			ProjectRefreshRequired = projectRefreshRequired;
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="ConfigImportTypeDetails" />
		/// class.
		/// </summary>
		/// <param name="type">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.ImportType"
		///  /> property.</param>
		/// <param name="description"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.Description"
		/// /> property.</param>
		/// <param name="fileType"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.FileType"
		/// /> property.</param>
		/// <param name="documentType"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.DocumentType"
		/// /> property.</param>
		/// <param name="version">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImportTypeDetails.RequiredVersion"
		///  /> property.</param>
		public ConfigImportTypeDetails(ConfigImportType type, string description, FileType fileType, DocumentType documentType, int version) : this(version)
		{
			// Document imports never require a project or a refresh.
			ImportType = type;
			Description = description;
			DocumentType = documentType;
			FileType = fileType;
			// Set explicitly, though these are already false by default.
			ProjectRequired = false;
			ProjectRefreshRequired = false;
		}
	}
}
