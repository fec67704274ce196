/*
 * Answers whether a WMS map layer definition may be deleted, using double dispatch. The static
 * entry point creates a fresh visitor and the definition calls back the Visit overload for its
 * concrete type. That overload sets the flag from the matching MapManager.CanDelete, and the entry
 * point returns the flag.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class CanDeleteIWmsMapLayerDefinitionVisitor : IWmsMapLayerDefinitionVisitor
    {
        public static bool Visit(IWmsMapLayerDefinition iWmsMapLayerDefinition)
        {
            var visitor = new CanDeleteIWmsMapLayerDefinitionVisitor();

            iWmsMapLayerDefinition.Accept(visitor);

            return visitor._canDelete;
        }

        /// <summary>
        /// Stays false if the definition's Accept calls neither overload.
        /// </summary>
        private bool _canDelete;

        private CanDeleteIWmsMapLayerDefinitionVisitor()
        {

        }

        void IWmsMapLayerDefinitionVisitor.Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            this._canDelete = MapManager.CanDelete(userDefinedWmsMapLayerDefinition);
        }

        void IWmsMapLayerDefinitionVisitor.Visit(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            this._canDelete = MapManager.CanDelete(wmsMapLayerDefinition);
        }
    }
}
