/*
 * Lists, in a fixed order, the aggregate options a map layer property can offer, with two flags
 * adding optional entries at the front.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using Cydaria.HolebaseSI.Manager.Map.Import;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Model;
using Cydaria.HolebaseSI.Manager;
using System.Collections;
using ThinkGeo.MapSuite;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Responsible for manipulating map layers
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// A lazy iterator, so the sequence is rebuilt on each enumeration. Example: (true, true)
        /// yields null, Range, No, Average, Latest, Difference, while (false, false) yields just
        /// the last four. When present, null stands for no aggregate and always comes first.
        /// </summary>
        static IEnumerable<MapLayerPropertyAggregate?> GetMapLayerPropertyAggregates(bool allowNoMapLayerPropertyAggregate, bool allowRangeMapLayerPropertyAggregates)
        {
            if (allowNoMapLayerPropertyAggregate)
            {
                yield return null;
            }
            if (allowRangeMapLayerPropertyAggregates)
            {
                // When allowed, Range sits ahead of the four fixed options, after the optional
                // null.
                yield return MapLayerPropertyAggregate.Range;
            }
            yield return MapLayerPropertyAggregate.No;
            yield return MapLayerPropertyAggregate.Average;
            yield return MapLayerPropertyAggregate.Latest;
            yield return MapLayerPropertyAggregate.Difference;
        }
    }
}
