using System;
using System.Collections.Generic;

using Cydaria.HolebaseSI.Model.Map;


namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    /// <summary>
    /// Defines how the map display on a particular zoom level appears.
    /// </summary>
    public abstract class MapLayerTheme : CPMEntity, IMapLayerTheme, IMapZoomLevelRange
    {
        /// <summary>
        /// Protected so only concrete theme kinds are built; NHibernate can still call it through a
        /// proxy subclass.
        /// </summary>
        protected MapLayerTheme()
        {
        }

        #region IMapLayerTheme Members

        /// <summary>
        /// The maximum zoom level to apply this theme. Null meaning it always applies.
        /// </summary>
        public virtual MapZoomLevel? MaximumMapZoomLevel { get; set; }

        /// <summary>
        /// The minimum zoom level to apply this theme. Null meaning it always applies.
        /// </summary>
        public virtual MapZoomLevel? MinimumMapZoomLevel { get; set; }

        /// <summary>
        /// The name of this theme.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// The order to apply this item relative to the other themes.
        /// </summary>
        public virtual decimal? Order { get; set; }

        /// <summary>
        /// The map layer definition this item applies to.
        /// </summary>
        public virtual Guid? uui_MapLayerDefinition { get; set; }

        /// <summary>
        /// Returns null, so no property is named as a key and themes are not matched by name.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return null;
        }

        #region IVisitable Members

        /// <summary>
        /// Accepts a visit from an IMapLayerThemeVisitor.
        /// </summary>
        /// <param name="iMapLayerThemeVisitor">The IMapLayerThemeVisitor.</param>
        public abstract void Accept(IMapLayerThemeVisitor iMapLayerThemeVisitor);

        #endregion

        #endregion
    }
}
