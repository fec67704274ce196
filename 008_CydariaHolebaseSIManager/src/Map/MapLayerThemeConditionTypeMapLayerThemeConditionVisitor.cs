/*
 * Converts a theme condition object into the matching MapLayerThemeConditionType value, judged
 * only by the object's runtime kind. The static Visit creates a fresh instance and lets the
 * condition's Accept call one of the eleven instance overloads. It then returns the value that
 * overload stored in the private field.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class MapLayerThemeConditionTypeMapLayerThemeConditionVisitor : IMapLayerThemeConditionVisitor
    {
        /// <summary>
        /// Holds the enum's default value until an overload assigns it, so that is what the static
        /// Visit returns if Accept calls no overload.
        /// </summary>
        private MapLayerThemeConditionType _mapLayerThemeConditionType;

        /// <summary>
        /// Private, so every instance comes from the static Visit and is used for exactly one
        /// condition.
        /// </summary>
        private MapLayerThemeConditionTypeMapLayerThemeConditionVisitor() { }

        /// <summary>
        /// None of the overloads read their argument; only which overload is called decides the
        /// result.
        /// </summary>
        public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition)
        {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.BeginsWith;
        }

        public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition)
        {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.Contains;
        }

        public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition)
        {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.EndsWith;
        }

        /// <summary>
        /// Serves as the entry point. It takes the base MapLayerThemeCondition type, so it does not
        /// collide with the instance overloads, each of which takes a concrete condition class.
        /// </summary>
        public static MapLayerThemeConditionType Visit(MapLayerThemeCondition mapLayerThemeCondition)
        {
            var visitor = new MapLayerThemeConditionTypeMapLayerThemeConditionVisitor();
            mapLayerThemeCondition.Accept(visitor);
            return visitor._mapLayerThemeConditionType;
        }

        public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.EqualTo;
        }

        public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.GreaterThan;
        }

        public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.GreaterThanOrEqualTo;
        }

        public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.LessThan;
        }

        public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.LessThanOrEqualTo;
        }

        public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.NotContains;
        }

        public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.NotEqualTo;
        }

        /// <summary>
        /// A range condition maps to a single value; its bounds are not looked at here.
        /// </summary>
        public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition) {
            _mapLayerThemeConditionType = MapLayerThemeConditionType.Range;
        }
    }
}
