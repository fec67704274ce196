using System.Collections.Generic;

using Cydaria.HolebaseSI.Model.Map;


namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    /// <summary>
    /// Defines how the map layers looks and behaves.
    /// </summary>
    public abstract class MapLayerDefinition : CPMEntity, IMapLayerDefinition
    {
        /// <summary>
        /// Protected so only the concrete layer kinds are built; NHibernate can still call it
        /// through a proxy subclass.
        /// </summary>
        protected MapLayerDefinition()
        {
        }

        #region IMapLayerDefinition Members

        /// <summary>
        /// The maximum zoom level to show this layer.
        /// </summary>
        public virtual MapZoomLevel? MaximumMapZoomLevel { get; set; }

        /// <summary>
        /// The minimum zoom level to show this layer.
        /// </summary>
        public virtual MapZoomLevel? MinimumMapZoomLevel { get; set; }

        /// <summary>
        /// The name of this layer.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Returns null rather than an empty list, so no property is named as this entity's key.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return null;
        }

        #endregion

        #region IVisitable Members

        /// <summary>
        /// Accepts an IMapLayerDefinitionVisitor.
        /// </summary>
        /// <param name="iMapLayerDefinitionVisitor">The IMapLayerDefinitionVisitor to accept.</param>
        public abstract void Accept(IMapLayerDefinitionVisitor iMapLayerDefinitionVisitor);

        #endregion
    }
}
