using System;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	/// <summary>
	/// Class representing an import that must be executed in the database.
	/// </summary>
	public class ConfigImport
	{
		/// <summary>
		/// Gets or sets the details of this import.
		/// </summary>
		public ConfigImportTypeDetails Details { get; set; }

		/// <summary>
		/// Gets or sets the data to be stored in the database.
		/// </summary>
		public byte[] Data { get; set; }

		/// <summary>
		/// Gets or sets the name of the data to be stored.
		/// </summary>
		public string DataName { get; set; }

		/// <summary>
		/// Gets or sets the version to be stored.
		/// </summary>
		public int Version { get; set; }

		/// <summary>
		/// Gets or sets the name of the file being imported.
		/// </summary>
		public string FileName { get; set;}

		/// <summary>
		/// Gets or sets the XMLMappingType of the import (if it is one that requires one)
		/// </summary>
		public XMLMappingType? XMLMappingType { get; set; }

		/// <summary>
		/// Constructs a new instance of the <see cref="ConfigImport" />
		/// class.
		/// </summary>
		/// <param name="details">This value is assigned to the <see
		///  cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImport.Details"
		///  /> property.</param>
		/// <param name="name">This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImport.DataName"
		/// /> property.</param>
		/// <param name="version"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImport.Version"
		/// /> property.</param>
		/// <param name="fileName"> This value is assigned to the <see
		/// cref="P:Cydaria.HolebaseSI.Model.ConfigurationPack.Import.ConfigImport.FileName"
		/// /> property.</param>
		public ConfigImport(ConfigImportTypeDetails details, string name, int version, string fileName)
		{
			// Data and XMLMappingType are not set here and stay null until assigned.
			Details = details;
			DataName = name;
			Version = version;
			FileName = fileName;
		}
	}
}
