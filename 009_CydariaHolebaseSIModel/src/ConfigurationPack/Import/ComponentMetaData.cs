/*
 * A plain holder of strings naming a configuration pack, its key name, author and region, plus a
 * code version and product code.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	public class ComponentMetaData
	{
		public string CodeVersion { get; set; }

		public string ProductCode { get; set; }
		
		public string ConfigPack_Name { get; set; }

		public string ConfigPack_KeyName { get; set; }

		public string ConfigPack_Author { get; set; }

		public string ConfigPack_Region { get; set; }
	}
}
