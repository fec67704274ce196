/*
 * Validates one map layer theme tool tip against an IToolTipMapLayerThemeMapLayerDefinition. The
 * static Visit wraps that definition and an error collection in a new visitor and passes it to the
 * tool tip's Accept. The callback reaches the overload for the tool tip's concrete kind. Each
 * overload forwards to AbstractMapCPM.ValidateMapLayerThemeToolTip with the stored definition.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map {
    internal sealed class ValidationMapLayerThemeToolTipMapLayerThemeToolTipVisitor : IMapLayerThemeToolTipVisitor {
        private ValidationMapLayerThemeToolTipMapLayerThemeToolTipVisitor(IToolTipMapLayerThemeMapLayerDefinition iMapLayerThemeToolTipMapLayerDefinition, ValidationErrors validationErrors) {
            _iToolTipMapLayerThemeMapLayerDefinition = iMapLayerThemeToolTipMapLayerDefinition;
            _validationErrors = validationErrors;
        }

        /// <summary>
        /// The only way to obtain an instance, since the constructor is private. Creating one
        /// visitor per call keeps the definition and errors paired with this tool tip alone.
        /// </summary>
        public static void Visit(MapLayerThemeToolTip mapLayerThemeToolTip, IToolTipMapLayerThemeMapLayerDefinition iMapLayerThemeToolTipMapLayerDefinition, ValidationErrors validationErrors) {
            ValidationMapLayerThemeToolTipMapLayerThemeToolTipVisitor visitor = new ValidationMapLayerThemeToolTipMapLayerThemeToolTipVisitor(iMapLayerThemeToolTipMapLayerDefinition, validationErrors);
            mapLayerThemeToolTip.Accept(visitor);
        }

        public void Visit(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip) {
            AbstractMapCPM.ValidateMapLayerThemeToolTip(propertyDefinitionMapLayerThemeToolTip, _iToolTipMapLayerThemeMapLayerDefinition, _validationErrors);
        }

        public void Visit(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip) {
            AbstractMapCPM.ValidateMapLayerThemeToolTip(tableColumnMapLayerThemeToolTip, _iToolTipMapLayerThemeMapLayerDefinition, _validationErrors);
        }

        public void Visit(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip) {
            AbstractMapCPM.ValidateMapLayerThemeToolTip(xmlMapLayerThemeToolTip, _iToolTipMapLayerThemeMapLayerDefinition, _validationErrors);
        }

        /// <summary>
        /// Typed as the tool-tip definition interface rather than IMapLayerDefinition, so the
        /// validation overloads receive that narrower type.
        /// </summary>
        private IToolTipMapLayerThemeMapLayerDefinition _iToolTipMapLayerThemeMapLayerDefinition;
        private ValidationErrors _validationErrors;
    }
}
