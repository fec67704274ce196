/*
 * Describes one component file in an index by import type, file name and display name, with an
 * optional version and mapping type.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	public class ComponentIndexItem
	{
		public ConfigImportType TypeCode { get; set; }

		public string FileName { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Stays null when the three-argument constructor is used; the four-argument constructor
		/// chains to it and then sets this.
		/// </summary>
		public int? Version { get; set; }

		public string XMLMappingType { get; set; }

		public ComponentIndexItem(ConfigImportType typeCode, string fileName, string name)
		{
			TypeCode = typeCode;
			FileName = fileName;
			Name = name;
		}

		public ComponentIndexItem(ConfigImportType typeCode, string fileName, string name, int version)
			: this(typeCode, fileName, name)
		{
			Version = version;
		}
	}
}
