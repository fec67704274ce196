/*
 * Converts a MapLayerThemeCondition into a ConditionCustomStyle by double dispatch. The static
 * Visit creates a visitor that holds the projection set. The condition's Accept then calls back
 * the Visit overload for its concrete type, and that overload stores what
 * MapManager.GetCustomConditionStyle builds for that type. The static method returns the stored
 * style. Each instance is created for one conversion, so no result carries over between calls.
 */
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class CustomConditionStyleMapLayerThemeConditionVisitor : IMapLayerThemeConditionVisitor
    {
        /// <summary>
        /// Result of the dispatch. It stays null until an overload assigns it, so the static Visit
        /// returns null if Accept reaches no overload.
        /// </summary>
        private ConditionCustomStyle _customConditionStyle;
        /// <summary>
        /// Set once at construction and passed unchanged to every GetCustomConditionStyle call
        /// below.
        /// </summary>
        private MapLayerPropertyProjectionSet _mapLayerPropertyProjectionSet;

        /// <summary>
        /// Private, so every instance comes from the static Visit and serves exactly one Accept
        /// call.
        /// </summary>
        private CustomConditionStyleMapLayerThemeConditionVisitor(MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            _mapLayerPropertyProjectionSet = mapLayerPropertyProjectionSet;
        }

        public static ConditionCustomStyle Visit(MapLayerThemeCondition mapLayerThemeCondition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            CustomConditionStyleMapLayerThemeConditionVisitor visitor = new CustomConditionStyleMapLayerThemeConditionVisitor(mapLayerPropertyProjectionSet);
            // The declared type here is the base condition, so Accept is what selects the overload
            // that matches the runtime type.
            mapLayerThemeCondition.Accept(visitor);
            // Read only after Accept, because the field is filled inside the overload that Accept
            // called.
            return visitor._customConditionStyle;
        }

        /// <summary>
        /// Passing the parameter with its concrete type lets GetCustomConditionStyle receive the
        /// specific condition rather than the base type. Every overload below repeats this with its
        /// own type.
        /// </summary>
        public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(beginsWithMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(containsMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(endsWithMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(equalToMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(greaterThanMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(greaterThanOrEqualToMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(lessThanMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(lessThanOrEqualToMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(notContainsMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(notEqualToMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }

        public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            _customConditionStyle = MapManager.GetCustomConditionStyle(rangeMapLayerThemeCondition, _mapLayerPropertyProjectionSet);
        }
    }
}
