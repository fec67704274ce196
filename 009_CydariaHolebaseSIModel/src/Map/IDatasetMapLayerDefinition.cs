/*
 * Dataset-backed map layer contract that adds a nullable caching flag and a dataset index Guid to
 * the theme and zoom-range contracts.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;

namespace Cydaria.HolebaseSI.Model.Map
{
	public interface IDatasetMapLayerDefinition : IMapLayerDefinition, ICPMEntity,
		IEntity, IMapZoomLevelRange, IMapLayerThemeMapLayerDefinition, IToolTipMapLayerThemeMapLayerDefinition
	{
		bool? IsCached { get; set; }
		Guid? uui_MapDatasetIndex { get; set; }
	}
}
