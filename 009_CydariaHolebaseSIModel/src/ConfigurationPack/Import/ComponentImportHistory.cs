/*
 * Pairs the name of an imported file with the kind of configuration import it was.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Import
{
	/// <summary>
	/// Auto Generated
	/// </summary>
	public class ComponentImportHistory : Entity
	{
		public virtual string FileName { get; set; }
		public virtual ConfigImportType ImportType { get; set; }
	}
}
