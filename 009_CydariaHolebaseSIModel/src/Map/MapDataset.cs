using System;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// An imported dataset (DXF or shapefile) as listed for the current map: its index, its layer
    /// definition's settings and its legend group on the current map definition, one row of the
    /// query in MapManager.LoadMapDatasets. The property names are the query's aliases.
    /// </summary>
    public sealed class MapDataset : IMapZoomLevelRange
    {
        public bool ChangeIsActive { get; set; }

        public string Description { get; set; }

        public bool? IsActive { get; set; }

        public bool? IsCached { get; set; }

        public bool IsProjectLevel { get; set; }

        public bool IsStyleable { get; set; }

        public string MapCoordinateSystem { get; set; }

        public Guid MapDatasetIndex { get; set; }

        public MapZoomLevel? MaximumMapZoomLevel { get; set; }

        public MapZoomLevel? MinimumMapZoomLevel { get; set; }

        public string Name { get; set; }

        public decimal? Order { get; set; }

        public string Type { get; set; }
    }
}
