/*
 * Builds a map layer theme from an OGR style by double dispatch. GetMapLayerTheme hands this
 * visitor to the style, which calls back the Visit overload for each of its parts, and subclasses
 * override the overloads they handle. The theme comes from the abstract factory only when an
 * override first reads MapLayerTheme, so a style that touches nothing yields null.
 */
using Cydaria.HoleBASESI.GDAL.Styles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public abstract class MapLayerThemeOgrStylePartVisitor<TMapLayerTheme> : IMapLayerThemeOgrStylePartVisitor
        where TMapLayerTheme : MapLayerTheme, new()
    {
        private IMapLayerThemeMapLayerDefinition _iMapLayerThemeMapLayerDefinition;
        /// <summary>
        /// Built once in the constructor. Once a theme exists, later GetMapLayerTheme calls on the
        /// same visitor return that instance, even for styles that never touch it.
        /// </summary>
        private Lazy<TMapLayerTheme> _mapLayerTheme;

        protected MapLayerThemeOgrStylePartVisitor(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            _iMapLayerThemeMapLayerDefinition = iMapLayerThemeMapLayerDefinition;

            _mapLayerTheme = new Lazy<TMapLayerTheme>(GetNewMapLayerTheme);
        }

        protected TMapLayerTheme MapLayerTheme
        {
            get { return _mapLayerTheme.Value; }
        }

        public MapLayerTheme GetMapLayerTheme(OgrStyle ogrStyle)
        {
            ogrStyle.Accept(this);

            if (_mapLayerTheme.IsValueCreated)
            {
                return _mapLayerTheme.Value;
            }

            return null;
        }

        private TMapLayerTheme GetNewMapLayerTheme()
        {
            return GetNewMapLayerTheme(_iMapLayerThemeMapLayerDefinition);
        }

        protected abstract TMapLayerTheme GetNewMapLayerTheme(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition);

        public virtual void Visit(OgrBrushStyle ogrBrushStyle)
        {
        }

        public virtual void Visit(OgrLabelStyle ogrLabelStyle)
        {
        }

        public virtual void Visit(OgrPenStyle ogrPenStyle)
        {
        }

        public virtual void Visit(OgrSymbolStyle ogrSymbolStyle)
        {
        }
    }
}
