/*
 * Validates theme conditions against the theme that owns them. A caller builds the visitor with a
 * MapLayerTheme and a ValidationErrors collection, then passes it to a condition's Accept. The
 * visitor-pattern callback lands in the Visit overload for the condition's concrete kind. Every
 * overload forwards the typed condition, together with the stored theme, to
 * AbstractMapCPM.ValidateMapLayerThemeCondition, so the checks live there and results collect in
 * the supplied errors.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    internal sealed class ValidationMapLayerThemeConditionVisitor : IMapLayerThemeConditionVisitor {
        /// <summary>
        /// Public, unlike the definition and tool-tip visitors here, which hide their constructors
        /// behind a static Visit. The theme stays fixed for the instance's life, so conditions of
        /// another theme need a new visitor. One instance can serve all conditions of the same
        /// theme.
        /// </summary>
        public ValidationMapLayerThemeConditionVisitor(MapLayerTheme mapLayerTheme, ValidationErrors validationErrors) {
            _mapLayerTheme = mapLayerTheme;
            _validationErrors = validationErrors;
        }

        /// <summary>
        /// Passing the parameter with its concrete type lets overload resolution pick the
        /// ValidateMapLayerThemeCondition overload that best fits this condition kind. The stored
        /// theme is supplied as context.
        /// </summary>
        public void Visit(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(beginsWithMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(ContainsMapLayerThemeCondition containsMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(containsMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(endsWithMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(EqualToMapLayerThemeCondition equalToMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(equalToMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(greaterThanMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(greaterThanOrEqualToMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(lessThanMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(lessThanOrEqualToMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(notContainsMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(notEqualToMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        public void Visit(RangeMapLayerThemeCondition rangeMapLayerThemeCondition) {
            AbstractMapCPM.ValidateMapLayerThemeCondition(rangeMapLayerThemeCondition, _mapLayerTheme, _validationErrors);
        }

        /// <summary>
        /// Context handed to every condition check alongside the condition. Both fields are set
        /// only in the constructor.
        /// </summary>
        private MapLayerTheme _mapLayerTheme;
        private ValidationErrors _validationErrors;
    }
}
