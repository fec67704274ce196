using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Criteria for picking map layer definitions: an optional definition id and a list of allowed
    /// definition types.
    /// </summary>
    public sealed class MapLayerDefinitionSelector
    {
        private Guid? _mapLayerDefinitionId;
        private readonly List<Type> _mapLayerDefinitionTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLayerDefinitionSelector" /> class.
        /// </summary>
        public MapLayerDefinitionSelector()
        {
            _mapLayerDefinitionTypes = new List<Type>();
        }

        /// <summary>
        /// Gets or sets the map layer definition identifier.
        /// </summary>
        /// <value>
        /// The map layer definition identifier.
        /// </value>
        public Guid? MapLayerDefinitionId
        {
            get { return _mapLayerDefinitionId; }
            set { _mapLayerDefinitionId = value; }
        }

        /// <summary>
        /// Gets the map layer definition types.
        /// </summary>
        /// <value>
        /// The map layer definition types.
        /// </value>
        public IEnumerable<Type> MapLayerDefinitionTypes => _mapLayerDefinitionTypes;

        /// <summary>
        /// The constraint limits entries to MapLayerDefinition types. Adding the same type twice
        /// stores it twice.
        /// </summary>
        public void Add<T>() where T : MapLayerDefinition
        {
            _mapLayerDefinitionTypes.Add(typeof(T));
        }
    }
}
