/*
 * Keeps a dataset layer's on-disk tile cache in step with the database. A marker text file records
 * the themes' last-modified time, and CheckCacheIsValid clears the cached subdirectories and
 * rewrites the marker when the database time differs. The cache directory is the tile cache root
 * plus a Datasets folder and the dataset's table name, and the marker lives inside it. Timestamps
 * are written and parsed in one fixed invariant-culture format at whole-second precision.
 */
using System;
using System.Globalization;
using System.IO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map {
    public sealed class MapDatasetMapLayerCache : IMapLayerCache {
        private readonly FileInfo _cacheFile;
        private readonly IDatasetMapLayerDefinition _iDatasetMapLayerDefinition;
        private readonly DirectoryInfo _cacheDirectory;

        /// <summary>Must be in invariant culture.</summary>
        private static readonly string LAST_MODIFIED_DATETIME_FORMAT = "dd/MM/yyyy HH:mm:ss";

        public MapDatasetMapLayerCache(IDatasetMapLayerDefinition iDatasetMapLayerDefinition, MapDatasetIndex mapDatasetIndex) {
            _cacheDirectory = GetMapLayerCacheDirectory(mapDatasetIndex);
            _cacheFile = GetMapLayerCacheFile(mapDatasetIndex);
            _iDatasetMapLayerDefinition = iDatasetMapLayerDefinition;
        }

        DirectoryInfo IMapLayerCache.CacheDirectory {
            get { return _cacheDirectory; }
        }

        public static void ClearMapLayerCache(MapDatasetIndex mapDatasetIndex) {
            ClearMapLayerCache(GetMapLayerCacheDirectory(mapDatasetIndex));
        }

        /// <summary>
        /// Only subdirectories are deleted, recursively; files directly in the cache directory,
        /// including the marker file, are kept.
        /// </summary>
        private static void ClearMapLayerCache(DirectoryInfo cacheDirectory) {
            if (cacheDirectory.Exists) {
                foreach (var subDirectory in cacheDirectory.EnumerateDirectories()) {
                    subDirectory.Delete(true);
                }
            }
        }

        void IMapLayerCache.CheckCacheIsValid() {
            var databaseLastModifiedNullable = GetDatabaseLastModified();
            // When the database reports no timestamp, nothing is checked, cleared or written.
            if (databaseLastModifiedNullable != null) {
                var databaseLastModified = databaseLastModifiedNullable.GetValueOrDefault();
                var clearedCache = false;
                var cacheLastModifiedNullable = GetCacheLastModified();
                // A missing or unreadable marker only causes the marker to be written; tiles
                // already on disk are left as they are.
                if (cacheLastModifiedNullable == null) {
                    clearedCache = true;
                }
                else {
                    var cacheLastModified = cacheLastModifiedNullable.GetValueOrDefault();
                    // The database time is cut to whole seconds to match the stored precision; for
                    // example, 10:15:30.750 becomes 10:15:30 and equals a marker reading 10:15:30.
                    if (cacheLastModified != databaseLastModified.AddTicks(-(databaseLastModified.Ticks % TimeSpan.TicksPerSecond))) {
                        ClearMapLayerCache(_cacheDirectory);
                        _cacheFile.Refresh();
                        clearedCache = true;
                    }
                }
                if (clearedCache) {
                    // Formatting drops the fractional seconds, so the next check compares equal
                    // and does not clear again.
                    SetCacheLastModified(databaseLastModified);
                }
            }
        }

        private DateTime? GetCacheLastModified() {
            DateTime? result = null;
            _cacheFile.Refresh();
            if (_cacheFile.Exists) {
                var lines = File.ReadAllLines(_cacheFile.FullName);
                DateTime lastModified;
                // A marker with other than one line, or text not in the exact format, counts as
                // missing.
                if (lines.Length == 1 && DateTime.TryParseExact(lines[0], LAST_MODIFIED_DATETIME_FORMAT, GetFormatProvider(), DateTimeStyles.None, out lastModified)) {
                    result = lastModified;
                }
            }
            return result;
        }

        /// <summary>Can perform IO and hit the database, never call if offline. May return null.</summary>
        private DateTime? GetDatabaseLastModified() {
            return ServiceLocator.CPM.Map.GetIMapLayerDefinitionThemesLastModifiedDateTime(_iDatasetMapLayerDefinition);
        }

        /// <summary>Must be in invariant culture.</summary>
        private static IFormatProvider GetFormatProvider() {
            return CultureInfo.InvariantCulture;
        }

        private static DirectoryInfo GetMapLayerCacheDirectory(MapDatasetIndex mapDatasetIndex) {
            // For example, table name X gives <TileCacheDirectory>/Datasets/X.
            return new DirectoryInfo(Path.Combine(ServiceLocator.CPM.Map.TileCacheDirectory, "Datasets", mapDatasetIndex.TableName));
        }

        private static FileInfo GetMapLayerCacheFile(MapDatasetIndex mapDatasetIndex) {
            // ChangeExtension turns the combined path ending in MapDataset into MapDataset.txt
            // inside the cache directory.
            return new FileInfo(Path.ChangeExtension(Path.Combine(GetMapLayerCacheDirectory(mapDatasetIndex).FullName, "MapDataset"), "txt"));
        }

        private void SetCacheLastModified(DateTime lastModified) {
            var formattedDateTime = lastModified.ToString(LAST_MODIFIED_DATETIME_FORMAT, GetFormatProvider());
            // Creates the cache directory if needed, since the marker may be the first thing
            // written there.
            _cacheFile.Directory.Create();
            File.WriteAllText(_cacheFile.FullName, formattedDateTime);
        }
    }
}
