/*
 * Places on-disk caches for WMS layers under the configured tile cache directory, at
 * Wms/<definition Id>, with one subfolder per layer named from its cleaned title. The
 * GetCapabilities.xml file sits directly in the definition folder. ClearCacheDirectory deletes the
 * whole definition folder, so it removes every layer's cache and that file together.
 */
using System.IO;

using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;

using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Map
{
	public sealed class WmsMapLayerCache : IMapLayerCache
	{
		private readonly DirectoryInfo _cacheDirectory;

		public WmsMapLayerCache(IWmsMapLayerDefinition iWmsMapLayerDefinition, WmsLayer wmsLayer)
		{
			_cacheDirectory = GetMapLayerCacheDirectory(iWmsMapLayerDefinition, wmsLayer);
		}

		DirectoryInfo IMapLayerCache.CacheDirectory
		{
			get { return _cacheDirectory; }
		}

		public static void ClearCacheDirectory(IWmsMapLayerDefinition iWmsMapLayerDefinition)
		{
			var cacheDirectory = GetMapLayerCacheDirectory(iWmsMapLayerDefinition);

			// Refresh discards the DirectoryInfo's cached state, so Exists reflects the disk at
			// this moment.
			cacheDirectory.Refresh();

			if (cacheDirectory.Exists)
			{
				cacheDirectory.Delete(true);
			}
		}

		/// <summary>
		/// The validity check does nothing, so cached content stays until ClearCacheDirectory
		/// removes it.
		/// </summary>
		void IMapLayerCache.CheckCacheIsValid()
		{ }

		private static string CleanWmsUriPart(string uriPart)
		{
			// Keeps the original length, lowercasing letters and digits and turning every other
			// character into a space. For example, "Roads/Rail-2" becomes "roads rail 2".
			var cleaned = new char[uriPart.Length];

			for (var i = 0; i < uriPart.Length; i++)
			{
				char c = uriPart[i];

				if (char.IsLetterOrDigit(c))
				{
					c = char.ToLowerInvariant(c);
				}
				else
				{
					c = ' ';
				}

				cleaned[i] = c;
			}

			return new string(cleaned);
		}

		private static DirectoryInfo GetMapLayerCacheDirectory(IWmsMapLayerDefinition iWmsMapLayerDefinition)
		{
			MapManager.TryCreateUri(iWmsMapLayerDefinition.Uri, out var uri);

			return new DirectoryInfo(Path.Combine(ServiceLocator.CPM.Map.TileCacheDirectory, "Wms", ((IEntity)iWmsMapLayerDefinition).Id.ToString()));
		}

		private static DirectoryInfo GetMapLayerCacheDirectory(IWmsMapLayerDefinition iWmsMapLayerDefinition, WmsLayer wmsLayer)
		{
			var directoryInfo = GetMapLayerCacheDirectory(iWmsMapLayerDefinition);

			// The layer folder is named from the layer's Title after cleaning, so two titles that
			// differ only in case or punctuation share a folder.
			var name = CleanWmsUriPart(wmsLayer.Title);

			return new DirectoryInfo(Path.Combine(directoryInfo.FullName, name));
		}

		public static FileInfo GetMapLayerCacheFile(IWmsMapLayerDefinition iWmsMapLayerDefinition)
		{
			var fileInfo = new FileInfo(Path.ChangeExtension(Path.Combine(GetMapLayerCacheDirectory(iWmsMapLayerDefinition).FullName, "GetCapabilities"), "xml"));

			// Creates the definition folder if it is absent, so the caller can write the file
			// straight away, then refreshes the DirectoryInfo so its state matches the disk.
			fileInfo.Directory.Create();
			fileInfo.Directory.Refresh();

			return fileInfo;
		}
	}
}
