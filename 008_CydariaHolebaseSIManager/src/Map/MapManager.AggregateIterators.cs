/*
 * Lists, for each kind of map layer property value, which aggregates may be offered for it, as a
 * lazily yielded sequence of MapLayerPropertyAggregate values in which a null element stands for
 * no aggregate. The definition, component and component list methods yield Sum, Count, Minimum,
 * Maximum and Average, and the enum method yields only Count. Each of those four yields a single
 * null instead when IsRootEntity is true for the property. The ground water, date, boolean and
 * image methods always yield exactly one null. All methods are static and touch no instance state.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region iterator methods

        /// <summary>
        /// Because this is an iterator, IsRootEntity runs only once the caller starts enumerating,
        /// and it runs again on every new enumeration.
        /// </summary>
        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromDefinition(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            if (IsRootEntity(propertyDefinitionMapLayerProperty))
            {
                // The yield break after the null keeps a root entity's sequence to exactly one
                // element, so none of the aggregates below are added.
                yield return null;
                yield break;
            }
            // The order is fixed as Sum, Count, Minimum, Maximum, Average, so a caller taking the
            // first element gets Sum.
            yield return MapLayerPropertyAggregate.Sum;
            yield return MapLayerPropertyAggregate.Count;
            yield return MapLayerPropertyAggregate.Minimum;
            yield return MapLayerPropertyAggregate.Maximum;
            yield return MapLayerPropertyAggregate.Average;
        }

        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromComponent(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            if (IsRootEntity(propertyDefinitionMapLayerProperty))
            {
                yield return null;
                yield break;
            }
            yield return MapLayerPropertyAggregate.Sum;
            yield return MapLayerPropertyAggregate.Count;
            yield return MapLayerPropertyAggregate.Minimum;
            yield return MapLayerPropertyAggregate.Maximum;
            yield return MapLayerPropertyAggregate.Average;
        }

        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromComponentList(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            if (IsRootEntity(propertyDefinitionMapLayerProperty))
            {
                yield return null;
                yield break;
            }
            yield return MapLayerPropertyAggregate.Sum;
            yield return MapLayerPropertyAggregate.Count;
            yield return MapLayerPropertyAggregate.Minimum;
            yield return MapLayerPropertyAggregate.Maximum;
            yield return MapLayerPropertyAggregate.Average;
        }

        /// <summary>
        /// A non-root enum property offers only Count, so this sequence has one element in either
        /// branch.
        /// </summary>
        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromEnum(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            if (IsRootEntity(propertyDefinitionMapLayerProperty))
            {
                yield return null;
                yield break;
            }
            yield return MapLayerPropertyAggregate.Count;
        }

        /// <summary>
        /// The argument is never read, and the result is always a single null, the same as a root
        /// entity gets from the methods above.
        /// </summary>
        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromGroundWater(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            yield return null;
        }

        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromGroundWaterMni(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            yield return null;
        }

        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromDate(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            yield return null;
        }

        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromBoolean(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            yield return null;
        }

        public static IEnumerable<MapLayerPropertyAggregate?> PropertiesFromImage(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            yield return null;
        }

        #endregion
    }
}
