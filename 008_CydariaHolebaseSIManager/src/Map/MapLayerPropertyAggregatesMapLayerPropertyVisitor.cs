/*
 * Expands a map layer property into its aggregates through two rounds of double dispatch. The
 * property's Accept selects its kind (property definition, table column or XML). Then the property
 * type's Accept selects the value type, and MapManager computes aggregates for that exact pair.
 * The generic Parameters base carries the property, its type and the result between rounds. XML
 * properties skip the second round and produce an empty sequence.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map {
    internal sealed class MapLayerPropertyAggregatesMapLayerPropertyVisitor {
        private MapLayerPropertyAggregatesMapLayerPropertyVisitor() {}

        /// <summary>On the server, may return null (when the parent dataset is null). May return an empty enumerable (when a chain of parents reaches a null and is then followed by a property definition).</summary>
        public static IEnumerable<MapLayerPropertyAggregate?> Visit(MapLayerProperty mapLayerProperty) {
            // Seeded with both the property and its type; the type is only used in the second
            // round.
            var mapLayerPropertyVisitor = new MapLayerPropertyVisitor {
                IMapLayerPropertyType = mapLayerProperty.IMapLayerPropertyType,
                MapLayerProperty = mapLayerProperty
            };
            mapLayerProperty.Accept(mapLayerPropertyVisitor);
            return mapLayerPropertyVisitor.MapLayerPropertyAggregates;
        }

        /// <summary>
        /// Uses public fields rather than constructor arguments because VisitMapLayerProperty
        /// builds visitors through the new() constraint, which permits only a parameterless
        /// constructor.
        /// </summary>
        private abstract class Parameters<TMapLayerProperty, TMapLayerPropertyType>
            where TMapLayerProperty : MapLayerProperty where TMapLayerPropertyType : IMapLayerPropertyType {
            public TMapLayerProperty MapLayerProperty;
            public IEnumerable<MapLayerPropertyAggregate?> MapLayerPropertyAggregates;
            public TMapLayerPropertyType IMapLayerPropertyType;

            /// <summary>Always assigns to MapLayerPropertyAggregates.</summary>
            protected void VisitMapLayerProperty<TMapLayerProperty2, TMapLayerPropertyTypeVisitor>(TMapLayerProperty2 mapLayerProperty) where TMapLayerProperty2 : MapLayerProperty
                where TMapLayerPropertyTypeVisitor : Parameters<TMapLayerProperty2, TMapLayerPropertyType>, IMapLayerPropertyTypeVisitor, new() {
                // The second-round visitor receives the property as the more specific
                // TMapLayerProperty2, so its overloads reach the MapManager overload for that
                // property kind.
                var visitor = new TMapLayerPropertyTypeVisitor {
                    IMapLayerPropertyType = IMapLayerPropertyType,
                    MapLayerProperty = mapLayerProperty
                };
                // The type's Accept picks the value-type overload, and its result is copied back
                // to this first-round visitor, where the static Visit reads it.
                IMapLayerPropertyType.Accept(visitor);
                MapLayerPropertyAggregates = visitor.MapLayerPropertyAggregates;
            }
        }

        /// <summary>
        /// First round: switches on the property's kind and passes the property type on unchanged.
        /// </summary>
        private sealed class MapLayerPropertyVisitor : Parameters<MapLayerProperty, IMapLayerPropertyType>,
            IMapLayerPropertyVisitor {
            public void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty) {
                VisitMapLayerProperty<PropertyDefinitionMapLayerProperty, PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor>(propertyDefinitionMapLayerProperty);
            }

            public void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty) {
                VisitMapLayerProperty<TableColumnMapLayerProperty, TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor>(tableColumnMapLayerProperty);
            }

            public void Visit(XmlMapLayerProperty xmlMapLayerProperty) {
                // XML properties get an empty sequence rather than null, so callers can always
                // enumerate the result.
                MapLayerPropertyAggregates = System.Linq.Enumerable.Empty<MapLayerPropertyAggregate?>();
            }
        }

        /// <summary>
        /// Second round for property-definition properties: each overload passes the typed property
        /// and value type to MapManager, and overload resolution picks the aggregate routine for
        /// that pair.
        /// </summary>
        private sealed class PropertyDefinitionMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<PropertyDefinitionMapLayerProperty, IMapLayerPropertyType>,
            IMapLayerPropertyTypeVisitor {
            public void Visit(BooleanMapLayerPropertyType booleanMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, booleanMapLayerPropertyType);
            }

            public void Visit(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, dateTimeMapLayerPropertyType);
            }

            public void Visit(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, naturalNumberMapLayerPropertyType);
            }

            public void Visit(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, realNumberMapLayerPropertyType);
            }

            public void Visit(StringMapLayerPropertyType stringMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, stringMapLayerPropertyType);
            }

            public void Visit(XmlMapLayerPropertyType xmlMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, xmlMapLayerPropertyType);
            }
        }

        /// <summary>
        /// The same six value-type cases as above, but MapManager receives a
        /// TableColumnMapLayerProperty instead.
        /// </summary>
        private sealed class TableColumnMapLayerPropertyMapLayerPropertyTypeVisitor : Parameters<TableColumnMapLayerProperty, IMapLayerPropertyType>,
            IMapLayerPropertyTypeVisitor {
            public void Visit(BooleanMapLayerPropertyType booleanMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, booleanMapLayerPropertyType);
            }

            public void Visit(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, dateTimeMapLayerPropertyType);
            }

            public void Visit(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, naturalNumberMapLayerPropertyType);
            }

            public void Visit(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, realNumberMapLayerPropertyType);
            }

            public void Visit(StringMapLayerPropertyType stringMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, stringMapLayerPropertyType);
            }

            public void Visit(XmlMapLayerPropertyType xmlMapLayerPropertyType) {
                MapLayerPropertyAggregates = MapManager.GetMapLayerPropertyAggregates(MapLayerProperty, xmlMapLayerPropertyType);
            }
        }
    }
}
