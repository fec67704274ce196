/*
 * Works out which theme condition types apply to a map layer property by dispatching twice: first
 * on the runtime kind of the property's type, then on the runtime kind of its aggregate. The
 * static Visit turns the optional aggregate into an IMapLayerPropertyAggregate through MapManager
 * and seeds a first-stage visitor. The property type's Accept then picks one of that visitor's
 * overloads. Each overload builds a second-stage visitor whose property-type field has the
 * concrete type. The aggregate's Accept then picks an overload that hands both concrete objects to
 * MapManager.GetMapLayerThemeConditionTypes. Both stages share the fields of Parameters, and the
 * result travels back up through them.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// The private constructor leaves the static Visit as the only way in, and all the work happens
    /// in the nested visitors.
    /// </summary>
    internal sealed class MapLayerThemeConditionTypeMapLayerPropertyVisitor
    {
        private MapLayerThemeConditionTypeMapLayerPropertyVisitor() { }

        /// <summary>
        /// Returns whatever sequence the second stage stored. The aggregate argument may be null;
        /// MapManager.GetIMapLayerPropertyAggregate, not this method, decides what aggregate is
        /// dispatched on in that case. An exception from an unsupported property type passes
        /// straight to the caller.
        /// </summary>
        public static IEnumerable<MapLayerThemeConditionType> Visit(
            MapLayerProperty mapLayerProperty,
            MapLayerPropertyAggregate? mapLayerPropertyAggregate)
        {
            // Both fields are set in the initializer because VisitMapLayerPropertyType copies the
            // aggregate from this instance into the next stage, so Accept must not run before they
            // are set.
            var visitor = new MapLayerPropertyTypeVisitor
            {
                IMapLayerPropertyAggregate = MapManager.GetIMapLayerPropertyAggregate(mapLayerPropertyAggregate),
                IMapLayerPropertyType = mapLayerProperty.IMapLayerPropertyType,
            };

            // Runs the first dispatch. By the time it returns, the overload it reached has copied
            // the second stage's result into this visitor, which is why the read below has to come
            // after it.
            mapLayerProperty.IMapLayerPropertyType.Accept(visitor);
            return visitor.MapLayerThemeConditionTypes;
        }

        /// <summary>
        /// Holds the state shared by both dispatch stages: the aggregate to dispatch on, the
        /// property type with the static type each stage needs, and the result slot. The generic
        /// parameters let a second-stage visitor hold, for example, a BooleanMapLayerPropertyType
        /// rather than the interface, so its calls to MapManager are bound using that concrete
        /// type.
        /// </summary>
        private abstract class Parameters<TMapLayerPropertyType, TMapLayerPropertyAggregate>
            where TMapLayerPropertyType : IMapLayerPropertyType
            where TMapLayerPropertyAggregate : IMapLayerPropertyAggregate
        {
            /// <summary>
            /// These are filled through object initializers rather than constructors, which is why
            /// they are public fields and why the derived visitors need parameterless constructors.
            /// </summary>
            public TMapLayerPropertyAggregate IMapLayerPropertyAggregate;

            public TMapLayerPropertyType IMapLayerPropertyType;

            /// <summary>
            /// Stays null until a second-stage Visit overload assigns it; VisitMapLayerPropertyType
            /// then copies it up to the first stage.
            /// </summary>
            public IEnumerable<MapLayerThemeConditionType> MapLayerThemeConditionTypes;

            protected Parameters() { }

            /// <summary>
            /// Performs the second dispatch for one concrete property type. The constraints require
            /// the visitor type to derive from Parameters with that same property type and the
            /// unchanged aggregate type. They also require it to implement
            /// IMapLayerPropertyAggregateVisitor so the aggregate can accept it, and to have a
            /// parameterless constructor so it can be created here.
            /// </summary>
            protected void VisitMapLayerPropertyType<TMapLayerPropertyType2, TMapLayerPropertyAggregateVisitor>(TMapLayerPropertyType2 mapLayerPropertyType)
                where TMapLayerPropertyType2 : IMapLayerPropertyType
                where TMapLayerPropertyAggregateVisitor : Parameters<TMapLayerPropertyType2, TMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor, new()
            {
                // Creates a new second-stage visitor and gives it the concretely typed property
                // type in place of the interface value held by this instance.
                var visitor = new TMapLayerPropertyAggregateVisitor
                {
                    IMapLayerPropertyAggregate = IMapLayerPropertyAggregate,
                    IMapLayerPropertyType = mapLayerPropertyType,
                };

                // The aggregate's runtime kind picks one of the visitor's six overloads, each of
                // which stores its MapManager result on that visitor.
                IMapLayerPropertyAggregate.Accept(visitor);
                // Copies the result up to this first-stage instance, where the static Visit reads
                // it.
                MapLayerThemeConditionTypes = visitor.MapLayerThemeConditionTypes;
            }
        }

        /// <summary>
        /// Acts as the first-stage visitor, with one overload per property type kind; each forwards
        /// to VisitMapLayerPropertyType with the matching second-stage visitor class.
        /// </summary>
        private sealed class MapLayerPropertyTypeVisitor : Parameters<IMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyTypeVisitor
        {
            public MapLayerPropertyTypeVisitor() { }

            public void Visit(BooleanMapLayerPropertyType booleanMapLayerPropertyType)
            {
                // For a boolean property with a Count aggregate, Accept calls this overload, which
                // builds a BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor. The
                // aggregate's Accept then calls that visitor's Count overload, which stores
                // MapManager.GetMapLayerThemeConditionTypes(BooleanMapLayerPropertyType,
                // CountMapLayerPropertyAggregate).
                VisitMapLayerPropertyType<BooleanMapLayerPropertyType, BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor>(booleanMapLayerPropertyType);
            }

            public void Visit(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType)
            {
                VisitMapLayerPropertyType<DateTimeMapLayerPropertyType, DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor>(dateTimeMapLayerPropertyType);
            }

            public void Visit(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType)
            {
                VisitMapLayerPropertyType<NaturalNumberMapLayerPropertyType, NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor>(naturalNumberMapLayerPropertyType);
            }

            public void Visit(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType)
            {
                VisitMapLayerPropertyType<RealNumberMapLayerPropertyType, RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor>(realNumberMapLayerPropertyType);
            }

            public void Visit(StringMapLayerPropertyType stringMapLayerPropertyType)
            {
                VisitMapLayerPropertyType<StringMapLayerPropertyType, StringMapLayerPropertyTypeMapLayerThemeConditionVisitor>(stringMapLayerPropertyType);
            }

            /// <summary>
            /// XML property types get no second stage, so the exception leaves the static Visit
            /// before any result is set.
            /// </summary>
            public void Visit(XmlMapLayerPropertyType xmlMapLayerPropertyType)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Acts as the second stage for boolean properties. Its six overloads have the same
            /// bodies as those of the other four classes; what differs is the static type of the
            /// inherited IMapLayerPropertyType field, which changes the MapManager call each body
            /// binds to.
            /// </summary>
            private sealed class BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<BooleanMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                public BooleanMapLayerPropertyTypeMapLayerThemeConditionVisitor() { }

                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, averageMapLayerPropertyAggregate);
                }

                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, countMapLayerPropertyAggregate);
                }

                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, maximumMapLayerPropertyAggregate);
                }

                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, minimumMapLayerPropertyAggregate);
                }

                /// <summary>
                /// The None aggregate is not special-cased here; it is passed to MapManager like
                /// the other five.
                /// </summary>
                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, noneMapLayerPropertyAggregate);
                }

                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, sumMapLayerPropertyAggregate);
                }
            }

            /// <summary>
            /// Acts as the second stage for date-time properties, with the same shape as the
            /// boolean class, binding its MapManager calls with DateTimeMapLayerPropertyType.
            /// </summary>
            private sealed class DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<DateTimeMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                public DateTimeMapLayerPropertyTypeMapLayerThemeConditionVisitor() { }

                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, averageMapLayerPropertyAggregate);
                }

                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, countMapLayerPropertyAggregate);
                }

                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, maximumMapLayerPropertyAggregate);
                }

                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, minimumMapLayerPropertyAggregate);
                }

                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, noneMapLayerPropertyAggregate);
                }

                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, sumMapLayerPropertyAggregate);
                }
            }

            /// <summary>
            /// Acts as the second stage for natural-number properties, binding its MapManager calls
            /// with NaturalNumberMapLayerPropertyType.
            /// </summary>
            private sealed class NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<NaturalNumberMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                public NaturalNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor() { }

                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, averageMapLayerPropertyAggregate);
                }

                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, countMapLayerPropertyAggregate);
                }

                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, maximumMapLayerPropertyAggregate);
                }

                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, minimumMapLayerPropertyAggregate);
                }

                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, noneMapLayerPropertyAggregate);
                }

                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, sumMapLayerPropertyAggregate);
                }
            }

            /// <summary>
            /// Acts as the second stage for real-number properties, binding its MapManager calls
            /// with RealNumberMapLayerPropertyType.
            /// </summary>
            private sealed class RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<RealNumberMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                public RealNumberMapLayerPropertyTypeMapLayerThemeConditionVisitor() { }

                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, averageMapLayerPropertyAggregate);
                }

                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, countMapLayerPropertyAggregate);
                }

                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, maximumMapLayerPropertyAggregate);
                }

                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, minimumMapLayerPropertyAggregate);
                }

                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, noneMapLayerPropertyAggregate);
                }

                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, sumMapLayerPropertyAggregate);
                }
            }

            /// <summary>
            /// Acts as the second stage for string properties, binding its MapManager calls with
            /// StringMapLayerPropertyType.
            /// </summary>
            private sealed class StringMapLayerPropertyTypeMapLayerThemeConditionVisitor : Parameters<StringMapLayerPropertyType, IMapLayerPropertyAggregate>, IMapLayerPropertyAggregateVisitor
            {
                public StringMapLayerPropertyTypeMapLayerThemeConditionVisitor() { }

                /// <summary>
                /// Every pairing of property and aggregate is forwarded, including string with
                /// Average or Sum; which condition types such a pairing yields is decided in
                /// MapManager.
                /// </summary>
                public void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, averageMapLayerPropertyAggregate);
                }

                public void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, countMapLayerPropertyAggregate);
                }

                public void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, maximumMapLayerPropertyAggregate);
                }

                public void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, minimumMapLayerPropertyAggregate);
                }

                public void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, noneMapLayerPropertyAggregate);
                }

                public void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate)
                {
                    MapLayerThemeConditionTypes = MapManager.GetMapLayerThemeConditionTypes(IMapLayerPropertyType, sumMapLayerPropertyAggregate);
                }
            }
        }
    }
}
