using Cydaria.HolebaseSI.Model.ConfigurationPack;

namespace Cydaria.HolebaseSI.Model.Map
{
	/// <summary>
	/// A layer that can be offered on the selection element.
	/// </summary>
	public interface ISelectionMapLayerDefinition : IMapLayerDefinition, ICPMEntity, IEntity,IMapZoomLevelRange
	{
        /// <summary>
        /// Whether or not this map layer should be shown on the select selection element.
        /// </summary>
        bool? IsSelectionLayer { get; set; }
	}
}
