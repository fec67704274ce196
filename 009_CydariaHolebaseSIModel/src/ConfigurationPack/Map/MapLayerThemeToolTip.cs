using System;
using System.Collections.Generic;

using Cydaria.HolebaseSI.Model.Map;


namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    /// <summary>
    /// Defines a property that will be referenced in an IMapLayer.
    /// </summary>
    public abstract class MapLayerThemeToolTip : CPMEntity, IMapLayerPropertyReference
    {
        /// <summary>
        /// Protected so only concrete tooltip kinds are built; NHibernate can still call it through
        /// a proxy subclass.
        /// </summary>
        protected MapLayerThemeToolTip()
        {
        }

        #region IMapLayerPropertyReference Members

        /// <summary>
        /// The format tool tip.
        /// </summary>
        public virtual string Format { get; set; }

        /// <summary>
        /// The name of the property to show in the tooltip.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// The order to apply this item relative to the other items.
        /// </summary>
        public virtual decimal? Order { get; set; }

        /// <summary>
        /// Returns null, so no property is named as a key; tooltips are tied to a theme only
        /// through uui_MapLayerTheme.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return null;
        }

        #endregion

        #region IMapLayerPropertyReference Members

        /// <summary>
        /// Accepts an IMapLayerPropertyReferenceVisitor.
        /// </summary>
        /// <param name="iMapLayerPropertyReferenceVisitor">The IMapLayerPropertyReferenceVisitor to accept.</param>
        public abstract void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor);

        #endregion

        #region Tool Tip Members

        /// <summary>
        /// The theme this tool tip belongs to.
        /// </summary>
        public virtual Guid? uui_MapLayerTheme { get; set; }

        /// <summary>
        /// Accepts an IMapLayerThemeToolTipVisitor
        /// </summary>
        /// <param name="iMapLayerThemeToolTipVisitor">The IMapLayerThemeToolTipVisitor.</param>
        public abstract void Accept(IMapLayerThemeToolTipVisitor iMapLayerThemeToolTipVisitor);

        #endregion

    }
}
