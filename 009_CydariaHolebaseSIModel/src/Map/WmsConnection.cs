/*
 * Mutable settings for one WMS connection: active, change-active, project-level and styleable
 * flags, an optional order, and the layer definition.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class WmsConnection
	{
		public WmsConnection()
		{
		}

		/// <summary>
		/// ChangeIsActive is a flag separate from IsActive, and nothing in this class links the
		/// two.
		/// </summary>
		public bool ChangeIsActive { get; set; }

		public bool IsActive { get; set; }

		public bool IsProjectLevel { get; set; }

		public bool IsStyleable { get; set; }

		public IWmsMapLayerDefinition IWmsMapLayerDefinition { get; set; }

		public decimal? Order { get; set; }
	}
}
