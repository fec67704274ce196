/*
 * Abstract base for a map configuration manager. Subclasses implement the loading, theme-ordering
 * and persistence members; this class provides map settings and seeds default map data. Each
 * setting property reads ServiceLocator.GlobalConfiguration again on every get and falls back to a
 * fixed value when a key is absent, blank or unparsable. CreateDefaultData creates the project map
 * and the BGS WMS layer definitions once. It then switches ServiceLocator to each config pack in
 * turn and calls CreateDefaultMap, which saves a MapDefinition and attaches its legend groups in a
 * set sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Project;
using NHibernate;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
	public abstract partial class AbstractMapCPM
	{
		/// <summary>
		/// Readonly fields can be assigned only in a constructor, so the service addresses, the AGS
		/// layer name and the fallback Bing key are fixed for the instance once this runs.
		/// </summary>
		public AbstractMapCPM()
		{
			BGS_BOREHOLES_URI = "https://map.bgs.ac.uk/arcgis/services/GeoIndex_Onshore/boreholes/MapServer/WMSServer?";
			BGS_GEOLOGY_URI = "https://map.bgs.ac.uk/ArcGIS/services/BGS_Detailed_Geology/MapServer/WMSServer?";
			BGS_AGS_URI = "https://map.bgs.ac.uk/arcgis/services/AGS/AGS_Export/MapServer/WmsServer?";
			BGS_AGS_NAME = "BGS AGS";
			BING_MAP_KEY = "YOUR_BING_MAPS_KEY";
		}

		#region fields

		/// <summary>
		/// Fallback key used by BingMapKey when no key is configured and the status lookup returns
		/// default. A configured key equal to this value is reported as the publisher key.
		/// </summary>
		protected readonly string BING_MAP_KEY;
		/// <summary>
		/// These three URIs also act as lookup keys: CreateDefaultMap() matches
		/// WmsMapLayerDefinition.Uri against them. If one is changed, layer definitions saved with
		/// the old value are no longer found, and their legend groups are skipped.
		/// </summary>
		protected readonly string BGS_BOREHOLES_URI;
		protected readonly string BGS_GEOLOGY_URI;
		protected readonly string BGS_AGS_URI;
		protected readonly string BGS_AGS_NAME;

		#endregion fields

		#region Map

		public abstract void LoadMapDefinition(string name, out MapDefinition mapDefinition);

		#endregion Map

		#region Map layers

		public abstract void LoadMapLayerDefinition(out ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition);

		public abstract void LoadMapLayerDefinition(out LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition);

		public abstract void LoadMapLayerDefinition(DynamicModel locationGroup, out LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition, out LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition);

		public abstract void LoadMapLayerDefinition(Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition searchDefinition, out ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition);

		/// <summary>
		/// Create only if it does not already exist
		/// </summary>
		protected abstract void LoadMapLayerDefinition(Guid mapDatasetIndex, out IDatasetMapLayerDefinition iDatasetMapLayerDefinition);

		protected abstract void LoadMapLayerDefinitionWithoutValidation(Guid id, out MapLayerDefinition mapLayerDefinition);

		#endregion Map layers

		#region Map layer themes

		/// <summary>
		/// Calculated by group
		/// </summary>
		public abstract decimal GetNextMapLayerThemeOrder<TMapLayerTheme>(IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition) where TMapLayerTheme : MapLayerTheme;

		/// <summary>
		/// Between zero and one
		/// </summary>
		public abstract decimal GetNextMapLayerThemeToolTipOrder(ToolTipMapLayerTheme toolTipMapLayerTheme);

		protected abstract void LoadMapLayerThemeWithoutValidation<TMapLayerTheme>(Guid id, out TMapLayerTheme mapLayerTheme) where TMapLayerTheme : MapLayerTheme;

		protected abstract void LoadMapLayerThemesWithoutValidation<TMapLayerTheme>(Guid iMapLayerDefinition, out ICollection<TMapLayerTheme> mapLayerThemes) where TMapLayerTheme : MapLayerTheme;

		public abstract void LoadMapLayerThemeCondition(MapLayerTheme mapLayerTheme, out MapLayerThemeCondition mapLayerThemeCondition);

		protected abstract void LoadMapLayerThemeToolTipsWithoutValidation(ToolTipMapLayerTheme toolTipMapLayerTheme, out ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips);

		#endregion Map layer themes

		#region Map legend groups

		public abstract void LoadMapLegendGroups(MapDefinition mapDefinition, MapLayerDefinitionSelector mapLayerDefinitionSelector, out ICollection<MapLegendGroup> mapLegendGroups);

		#endregion Map legend groups

		#region Common methods of data access

		protected abstract void MapCPMSave(HolebaseSI.Model.Entity entity);

		protected abstract void MapCPMUpdate(HolebaseSI.Model.Entity entity);

		protected abstract void MapCPMDelete(HolebaseSI.Model.Entity entity);

		#endregion Common methods of data access

		#region Properties

		/// <summary>
		/// Resolves the key in steps. Take MAP_BING_KEY if it is present. If it is blank, query the
		/// status, and fall back to BING_MAP_KEY only when that status is default. For example,
		/// with no key configured and a default status, the result is the publisher key with a
		/// status fetched again at the pubMapKey check. With a user key configured, the status
		/// stays default.
		/// </summary>
		public BingMapKey BingMapKey
		{
			get
			{
				string configuredBingMapKey = null;
				if (ServiceLocator.GlobalConfiguration.ContainsKey("MAP_BING_KEY"))
				{
					configuredBingMapKey = ServiceLocator.GlobalConfiguration.GetConfiguration("MAP_BING_KEY");
				}

				// Stays at default unless one of the GetBingMapStatus calls below replaces it. A
				// user-configured key that differs from BING_MAP_KEY is therefore returned with a
				// default status.
				BingMapStatus bingMapStatus = default(BingMapStatus);

				if (string.IsNullOrWhiteSpace(configuredBingMapKey))
				{
					bingMapStatus = ServiceLocator.Manager.Map.GetBingMapStatus();

					if (bingMapStatus == default(BingMapStatus))
					{
						// set a good default bing map key if none is configured by user
						configuredBingMapKey = BING_MAP_KEY;
					}
				}

				// True whenever the resolved key equals BING_MAP_KEY, whether it came from the
				// fallback or was configured explicitly. string.Equals also accepts a null
				// configured key and then yields false.
				var pubMapKey = string.Equals(BING_MAP_KEY, configuredBingMapKey);

				if (pubMapKey)
				{
					bingMapStatus = ServiceLocator.Manager.Map.GetBingMapStatus();
				}

				// even though publisher key still exists, tell the user that the key is expired (if it is)
				var bingMapKey = new BingMapKey(pubMapKey, configuredBingMapKey, bingMapStatus);

				return bingMapKey;
			}
		}

		/// <summary>
		/// Built from TileCacheDirectory, so it follows any MAP_TILE_CACHE_DIRECTORY override. With
		/// no override, it resolves to UserDataDirectory\Tiles\Bing.
		/// </summary>
		public string BingMapTileCacheDirectory
		{
			get
			{
				return Path.Combine(this.TileCacheDirectory, "Bing");
			}
		}

		/// <summary>
		/// Defaults to 10 seconds. A MAP_CONNECTION_TIMEOUT_IN_SECONDS of "30" gives 30 seconds,
		/// and "abc" gives 10 seconds.
		/// </summary>
		public TimeSpan ConnectionTimeout
		{
			get
			{
				var mapConnectionTimeoutInSeconds = 10;
				if (ServiceLocator.GlobalConfiguration.ContainsKey("MAP_CONNECTION_TIMEOUT_IN_SECONDS"))
				{
					// int.TryParse writes 0 to its out argument when parsing fails. Without this
					// reset, an unparsable setting would give a zero timeout instead of 10
					// seconds.
					if (!int.TryParse(ServiceLocator.GlobalConfiguration.GetConfiguration("MAP_CONNECTION_TIMEOUT_IN_SECONDS"), out mapConnectionTimeoutInSeconds))
					{
						mapConnectionTimeoutInSeconds = 10;
					}
				}

				return TimeSpan.FromSeconds(mapConnectionTimeoutInSeconds);
			}
		}

		/// <summary>
		/// Starts from the default proxy returned by WebProxy.GetDefaultProxy. It is replaced only
		/// when MAP_PROXY_URI holds non-blank text. The WebProxy(string) constructor throws
		/// UriFormatException if that text is not a valid URI.
		/// </summary>
		public WebProxy Proxy
		{
			get
			{
				var myProxy = WebProxy.GetDefaultProxy();

				if (ServiceLocator.GlobalConfiguration.ContainsKey("MAP_PROXY_URI"))
				{
					var mapProxyUri = ServiceLocator.GlobalConfiguration.GetConfiguration("MAP_PROXY_URI");

					if (!string.IsNullOrWhiteSpace(mapProxyUri))
					{
						myProxy = new WebProxy(mapProxyUri);
					}
				}

				return myProxy;
			}
		}

		/// <summary>
		/// A blank or whitespace setting counts as unset, and the path becomes
		/// UserDataDirectory\Tiles. Nothing here creates the directory.
		/// </summary>
		public string TileCacheDirectory
		{
			get
			{
				string mapTileCacheDirectory = null;
				if (ServiceLocator.GlobalConfiguration.ContainsKey("MAP_TILE_CACHE_DIRECTORY"))
				{
					mapTileCacheDirectory = ServiceLocator.GlobalConfiguration.GetConfiguration("MAP_TILE_CACHE_DIRECTORY");
				}

				if (string.IsNullOrWhiteSpace(mapTileCacheDirectory))
				{
					mapTileCacheDirectory = Path.Combine(ServiceLocator.UserDataDirectory, "Tiles");
				}

				return mapTileCacheDirectory;
			}
		}

		/// <summary>
		/// The || short-circuits, so the setting is parsed only when the key exists. A missing key
		/// or text such as "" gives 256. Any value that parses, for example "512" or "0", is
		/// returned unchanged.
		/// </summary>
		public int TileSizeInPixels
		{
			get
			{
				var tileSizeInPixels = 0;
				if (!ServiceLocator.GlobalConfiguration.ContainsKey("MAP_TILE_SIZE_PIXELS") || !int.TryParse(ServiceLocator.GlobalConfiguration.GetConfiguration("MAP_TILE_SIZE_PIXELS"),
					out tileSizeInPixels))
				{
					tileSizeInPixels = 256;
				}
				return tileSizeInPixels;
			}
		}

		/// <summary>
		/// Gets the bgs boreholes URI (online map service).
		/// </summary>
		/// <remarks>By 'online map service', we can link our Layer to one of our BGSs WMS services for adding High Resolution Imagery etc to the screen.
		/// You can URL encode this to make the URL RESTFul (although not necessary). Although BGS are yet to confrim how RESTful their URLs are. </remarks>
		public string BgsBoreholeUri
		{
			get { return BGS_BOREHOLES_URI; }
		}

		/// <summary>
		/// Gets the bgs geology URI (online map service).
		/// </summary>
		public string BgsGeologyUri
		{
			get { return BGS_GEOLOGY_URI; }
		}

		/// <summary>
		/// Gets the bgs ags URI (online map service).
		/// </summary>
		public string BgsAgsUri
		{
			get { return BGS_AGS_URI; }
		}

		/// <summary>
		/// Used by CreateBgsMapLayerDefinitions as the name of the AGS WMS layer definition.
		/// </summary>
		public string BgsAgsName
		{
			get { return BGS_AGS_NAME; }
		}

		#endregion Properties

		#region Create default map configuration

		/// <summary>
		/// Adds the background layer to a map as a legend group that is initially visible with
		/// Order 0. The layer definition is saved before its Id is used to link the legend group to
		/// mapDefinition.
		/// </summary>
		protected void CreateBackgroundMappingMapLegendGroup(MapDefinition mapDefinition)
		{
			var bingMapLayerDefinition = new BingMapLayerDefinition { Name = Cydaria.HoleBASESI.CoreResources.UI.Map.MapResources.BingLayerName };
			ServiceLocator.CPM.Map.SaveMapLayerDefinition(bingMapLayerDefinition);
			ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup { InitiallyVisible = true, Order = 0, uui_MapDefinition = mapDefinition.Id, uui_MapLayerDefinition = bingMapLayerDefinition.Id });
		}

		/// <summary>
		/// Creates three WMS layer definitions (boreholes, geology, AGS) and gives each a "Default
		/// ToolTip" theme. Each layer and theme is saved before its Id is referenced by the next
		/// entity. Tooltips are added only to the boreholes theme (four) and the geology theme
		/// (one). All three ids are returned, so CreateBgsMapLegendGroups receives every value set.
		/// </summary>
		protected BgsMapLayerDefinitions CreateBgsMapLayerDefinitions()
		{
			var wmsBoreholesMapLayerDefinition = new WmsMapLayerDefinition { Name = "British Geological Survey (BGS) GeoIndex - Boreholes data theme", Uri = BGS_BOREHOLES_URI };
			ServiceLocator.CPM.Map.SaveMapLayerDefinition(wmsBoreholesMapLayerDefinition);
			var toolTipMapLayerTheme = new ToolTipMapLayerTheme { Name = "Default ToolTip", uui_MapLayerDefinition = wmsBoreholesMapLayerDefinition.Id };
			ServiceLocator.CPM.Map.SaveMapLayerTheme(toolTipMapLayerTheme);
			// Each XPath selects an attribute of the FIELDS element in the WMS
			// FeatureInfoResponse. Order 0 to 3 gives the tooltip sequence within the theme.
			ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new XmlMapLayerThemeToolTip { Name = "Name", Order = 0, XPath = "/esri_wms:FeatureInfoResponse/esri_wms:FIELDS/@NAME", uui_MapLayerTheme = toolTipMapLayerTheme.Id });
			ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new XmlMapLayerThemeToolTip { Name = "Reference", Order = 1, XPath = "/esri_wms:FeatureInfoResponse/esri_wms:FIELDS/@REFERENCE", uui_MapLayerTheme = toolTipMapLayerTheme.Id });
			ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new XmlMapLayerThemeToolTip { Name = "Grid Reference", Order = 2, XPath = "/esri_wms:FeatureInfoResponse/esri_wms:FIELDS/@GRID_REF", uui_MapLayerTheme = toolTipMapLayerTheme.Id });
			// The predicate matches only FIELDS elements whose LENGTH_SCAN_CAT differs from '0_Y',
			// and selects their BGS_ID. Format carries a {0} slot for that value.
			ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new XmlMapLayerThemeToolTip { Format = "http://scans.bgs.ac.uk/sobi_scans/boreholes/{0}/", Name = "View borehole record...", Order = 3, XPath = "/esri_wms:FeatureInfoResponse/esri_wms:FIELDS[@LENGTH_SCAN_CAT != '0_Y']/@BGS_ID", uui_MapLayerTheme = toolTipMapLayerTheme.Id });
			var wmsGeologyMapLayerDefinition = new WmsMapLayerDefinition { Name = "BGS 50000 scale digital geology", Opacity = 128, Uri = BGS_GEOLOGY_URI };
			ServiceLocator.CPM.Map.SaveMapLayerDefinition(wmsGeologyMapLayerDefinition);
			var toolTipMapLayerGeologyTheme = new ToolTipMapLayerTheme { Name = "Default ToolTip", uui_MapLayerDefinition = wmsGeologyMapLayerDefinition.Id };
			ServiceLocator.CPM.Map.SaveMapLayerTheme(toolTipMapLayerGeologyTheme);
			// The | union in the XPath matches either the LEX_RCS_D or the FEATURE_D attribute, so
			// the single Title tooltip covers both kinds of feature.
			ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(new XmlMapLayerThemeToolTip { Name = "Title", Order = 0, XPath = "/esri_wms:FeatureInfoResponse/esri_wms:FIELDS/@LEX_RCS_D|/esri_wms:FeatureInfoResponse/esri_wms:FIELDS/@FEATURE_D", uui_MapLayerTheme = toolTipMapLayerGeologyTheme.Id });
			// The name and URI are read through ServiceLocator.CPM.Map, not through this
			// instance's fields, so they come from whichever instance that returns.
			var wmsAgsMapLayerDefinition = new WmsMapLayerDefinition { Name = ServiceLocator.CPM.Map.BgsAgsName, Uri = ServiceLocator.CPM.Map.BgsAgsUri };
			ServiceLocator.CPM.Map.SaveMapLayerDefinition(wmsAgsMapLayerDefinition);
			var toolTipMapLayerAgsTheme = new ToolTipMapLayerTheme { Name = "Default ToolTip", uui_MapLayerDefinition = wmsAgsMapLayerDefinition.Id };
			ServiceLocator.CPM.Map.SaveMapLayerTheme(toolTipMapLayerAgsTheme);
			return new BgsMapLayerDefinitions(wmsBoreholesMapLayerDefinition.Id, wmsGeologyMapLayerDefinition.Id, wmsAgsMapLayerDefinition.Id);
		}

		/// <summary>
		/// Adds one hidden legend group for each BGS layer id that has a value. The orders are
		/// fixed regardless of which ids are present: boreholes 0, geology 1, AGS 2. For example,
		/// without a geology id the groups use orders 0 and 2.
		/// </summary>
		protected void CreateBgsMapLegendGroups(MapDefinition mapDefinition, BgsMapLayerDefinitions bgsMapLayerDefinitions)
		{
			var geologyOrder = 1;
			var agsDownloadOrder = 2;
			if (bgsMapLayerDefinitions.Boreholes.HasValue)
			{
				ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup { InitiallyVisible = false, Order = 0, uui_MapDefinition = mapDefinition.Id, uui_MapLayerDefinition = bgsMapLayerDefinitions.Boreholes.Value });
			}
			if (bgsMapLayerDefinitions.Geology.HasValue)
			{
				ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup { InitiallyVisible = false, Order = geologyOrder, uui_MapDefinition = mapDefinition.Id, uui_MapLayerDefinition = bgsMapLayerDefinitions.Geology.Value });
			}
			if (bgsMapLayerDefinitions.BgsAgsDownload.HasValue)
			{
				ServiceLocator.CPM.Map.SaveMapLegendGroup(new MapLegendGroup { InitiallyVisible = false, Order = agsDownloadOrder, uui_MapDefinition = mapDefinition.Id, uui_MapLayerDefinition = bgsMapLayerDefinitions.BgsAgsDownload.Value });
			}
		}

		/// <summary>
		/// Optionally empties the map tables. It then creates the project map with no config pack
		/// selected, and builds one default map per config pack. All of those maps reuse the same
		/// BGS layer definition ids returned by CreateProjectMap.
		/// </summary>
		public void CreateDefaultData(bool clearTablesFirst)
		{
			if (clearTablesFirst)
			{
				// These DELETE statements have no WHERE clause, so they remove the rows of every
				// config pack.
				ServiceLocator.DirectSQLManager.ExecuteNonQuery(
@"
DELETE FROM CPM_MapDefinition          ;
DELETE FROM CPM_MapLegendGroup         ;
DELETE FROM CPM_MapLayerDefinition     ;
DELETE FROM CPM_MapLayerTheme          ;
DELETE FROM CPM_MapLayerThemeCondition ;
DELETE FROM CPM_MapLayerThemeToolTip   ;
");
			}
			ServiceLocator.Reset(false);
			ServiceLocator.ConfigPackId = null;
			var bgsMapLayerDefinitions = CreateProjectMap();
			var configPacks = ServiceLocator.CPM.Manager.GetAllConfigPacks();
			foreach (var configPack in configPacks)
			{
				// The reset runs before each CreateDefaultMap call, so each pass runs with that
				// pack's id set in ServiceLocator.
				ServiceLocator.Reset(false, configPack.Id);
				CreateDefaultMap(bgsMapLayerDefinitions);
			}
		}

		public void CreateDefaultMap()
		{
			// Looks up the existing BGS WMS layer definitions of the current config pack by their
			// Uri, projecting only the Id. The three criteria are passed to a single List call.
			var borehole = DetachedCriteria.For<WmsMapLayerDefinition>()
				.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
				.Add(Restrictions.Eq("Uri", BGS_BOREHOLES_URI))
				.SetProjection(Projections.Id());
			var geology = DetachedCriteria.For<WmsMapLayerDefinition>()
				.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
				.Add(Restrictions.Eq("Uri", BGS_GEOLOGY_URI))
				.SetProjection(Projections.Id());
			var ags = DetachedCriteria.For<WmsMapLayerDefinition>()
				.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
				.Add(Restrictions.Eq("Uri", BGS_AGS_URI))
				.SetProjection(Projections.Id());
			var results = ServiceLocator.Persistance.List(Tuple.Create(typeof(Guid), borehole), Tuple.Create(typeof(Guid), geology), Tuple.Create(typeof(Guid), ags));
			// The results are indexed in the same order as the tuples passed to List: boreholes,
			// geology, then AGS.
			var boreholesMapLayerDefinitionIds = results[0] as IList<Guid>;
			var geologyMapLayerDefinitionIds = results[1] as IList<Guid>;
			var agsMapLayerDefinitionIds = results[2] as IList<Guid>;
			Guid? boreholesId = null;
			Guid? geologyId = null;
			Guid? agsId = null;
			// When several definitions share a Uri, the first returned id is used. When none
			// match, the id stays null, and CreateBgsMapLegendGroups skips that group.
			if (boreholesMapLayerDefinitionIds.Count > 0)
			{
				boreholesId = boreholesMapLayerDefinitionIds[0];
			}
			if (geologyMapLayerDefinitionIds.Count > 0)
			{
				geologyId = geologyMapLayerDefinitionIds[0];
			}
			if (agsMapLayerDefinitionIds.Count > 0)
			{
				agsId = agsMapLayerDefinitionIds[0];
			}
			var bgsMapLayerDefinitions = new BgsMapLayerDefinitions(boreholesId, geologyId, agsId);
			CreateDefaultMap(bgsMapLayerDefinitions);
		}

		/// <summary>
		/// Uses the Bing map coordinate system. The config pack id is assigned before the save.
		/// Legend groups are then added in sequence: locations, projects (with true passed), the
		/// BGS groups, and finally the background layer.
		/// </summary>
		public void CreateDefaultMap(BgsMapLayerDefinitions bgsMapLayerDefinitions)
		{
			var mapDefinition = new MapDefinition { Name = Cydaria.HoleBASESI.CoreResources.UI.Map.MapResources.DefaultMapName, uui_MapCoordinateSystem = ServiceLocator.Manager.Map.BingMapCoordinateSystemKnownGuid };
			ServiceLocator.CPM.Manager.SetConfigPackId(mapDefinition);
			ServiceLocator.CPM.Map.SaveMapDefinition(mapDefinition);
			CreateLocationsMapLegendGroup(mapDefinition);
			CreateProjectsMapLegendGroup(mapDefinition, true);
			CreateBgsMapLegendGroups(mapDefinition, bgsMapLayerDefinitions);
			CreateBackgroundMappingMapLegendGroup(mapDefinition);
		}

		#endregion Create default map configuration
	}
}
