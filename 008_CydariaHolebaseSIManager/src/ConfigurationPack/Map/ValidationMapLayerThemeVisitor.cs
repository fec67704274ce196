/*
 * Validates map layer themes for one layer definition. Built with the definition and an error
 * collection, the visitor receives each theme's Accept callback. It forwards the theme, typed by
 * its kind, along with the definition to a ValidateMapLayerTheme overload.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    internal sealed class ValidationMapLayerThemeVisitor : IMapLayerThemeVisitor {
        public ValidationMapLayerThemeVisitor(IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors) {
            _iMapLayerDefinition = iMapLayerDefinition;
            _validationErrors = validationErrors;
        }

        public void Visit(AreaMapLayerTheme areaMapLayerTheme) {
            AbstractMapCPM.ValidateMapLayerTheme(areaMapLayerTheme, _iMapLayerDefinition, _validationErrors);
        }

        public void Visit(LabelMapLayerTheme labelMapLayerTheme) {
            AbstractMapCPM.ValidateMapLayerTheme(labelMapLayerTheme, _iMapLayerDefinition, _validationErrors);
        }

        public void Visit(LineMapLayerTheme lineMapLayerTheme) {
            AbstractMapCPM.ValidateMapLayerTheme(lineMapLayerTheme, _iMapLayerDefinition, _validationErrors);
        }

        public void Visit(PointMapLayerTheme pointMapLayerTheme) {
            AbstractMapCPM.ValidateMapLayerTheme(pointMapLayerTheme, _iMapLayerDefinition, _validationErrors);
        }

        public void Visit(ToolTipMapLayerTheme toolTipMapLayerTheme) {
            // Tool-tip themes go to the Map object reached through ServiceLocator.CPM instead of
            // the static AbstractMapCPM. The as-cast yields null when the definition does not
            // implement IToolTipMapLayerThemeMapLayerDefinition. Otherwise the same object passes
            // through, since the outer cast back to IMapLayerDefinition cannot fail on it. For
            // example, a definition lacking that interface reaches the call as null.
            ServiceLocator.CPM.Map.ValidateMapLayerTheme(toolTipMapLayerTheme, (IMapLayerDefinition)(_iMapLayerDefinition as IToolTipMapLayerThemeMapLayerDefinition), _validationErrors);
        }

        private IMapLayerDefinition _iMapLayerDefinition;
        private ValidationErrors _validationErrors;
    }
}
