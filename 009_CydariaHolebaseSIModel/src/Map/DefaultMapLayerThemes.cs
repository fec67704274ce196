/*
 * An immutable pair of collections, map layer themes and their conditions, supplied together and
 * exposed unchanged.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System.Collections.Generic;
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

	public sealed class DefaultMapLayerThemes
	{
		private readonly ICollection<MapLayerTheme> _mapLayerThemes;
		private readonly ICollection<MapLayerThemeCondition> _mapLayerThemeConditions;

		/// <summary>
		/// Both collections are kept by reference, not copied, so later changes made through the
		/// caller's references or through the getters show up here.
		/// </summary>
		public DefaultMapLayerThemes(ICollection<MapLayerTheme> mapLayerThemes,
			ICollection<MapLayerThemeCondition> mapLayerThemeConditions)
		{
			_mapLayerThemeConditions = mapLayerThemeConditions;
			_mapLayerThemes = mapLayerThemes;
		}

		public ICollection<MapLayerTheme> MapLayerThemes
		{
			get { return _mapLayerThemes; }
		}

		public ICollection<MapLayerThemeCondition> MapLayerThemeConditions
		{
			get { return _mapLayerThemeConditions; }
		}
	}
}
