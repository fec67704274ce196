/*
 * Validates one map layer definition by double dispatch. The static entry point wraps a caller's
 * ValidationErrors in a new visitor and hands it to the definition's Accept, whose visitor-pattern
 * callback lands in the Visit overload for the definition's concrete type. Each overload forwards
 * the typed definition to AbstractMapCPM.ValidateMapLayerDefinition, so the checks themselves live
 * there. Any findings collect in the caller's collection, and the visitor holds no other state.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map {
    internal sealed class ValidationMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor {
        /// <summary>
        /// Private, so instances come only from the static Visit. Each instance is bound to one
        /// error collection for its whole life.
        /// </summary>
        private ValidationMapLayerDefinitionVisitor(ValidationErrors validationErrors) {
            _validationErrors = validationErrors;
        }

        /// <summary>
        /// Entry point for callers. A fresh visitor per call keeps state from carrying over between
        /// definitions. A null definition throws on the Accept call before any validation runs.
        /// </summary>
        public static void Visit(IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors) {
            ValidationMapLayerDefinitionVisitor visitor = new ValidationMapLayerDefinitionVisitor(validationErrors);
            iMapLayerDefinition.Accept(visitor);
        }

        /// <summary>
        /// Each overload passes its parameter with its concrete static type. C# overload resolution
        /// then picks the ValidateMapLayerDefinition overload that best matches that layer type,
        /// falling back to a broader overload if no exact one exists.
        /// </summary>
        public void Visit(BingMapLayerDefinition bingMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(bingMapLayerDefinition, _validationErrors);
        }

        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(dxfDatasetMapLayerDefinition, _validationErrors);
        }

        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(locationCentroidSqlMapLayerDefinition, _validationErrors);
        }

        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition, _validationErrors);
        }

        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition, _validationErrors);
        }

        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(projectBoundsSqlMapLayerDefinition, _validationErrors);
        }

        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(projectCentroidSqlMapLayerDefinition, _validationErrors);
        }

        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(savedSearchCentroidSqlMapLayerDefinition, _validationErrors);
        }

        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(shpDatasetMapLayerDefinition, _validationErrors);
        }

        public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(userDefinedWmsMapLayerDefinition, _validationErrors);
        }

        public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition) {
            AbstractMapCPM.ValidateMapLayerDefinition(wmsMapLayerDefinition, _validationErrors);
        }

        /// <summary>
        /// Shared sink for every overload. It is set only in the constructor and never reassigned.
        /// </summary>
        private ValidationErrors _validationErrors;
    }
}
