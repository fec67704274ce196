/*
 * Bundles a map query: the shape to search with, the map parameters in effect, whether theme
 * bounds are hit-tested, and an optional shape to order results by.
 */
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Model.Map
{
    public sealed class MapQuery
    {
        private readonly bool _hitTestThemeBounds;
        private readonly MapParameters _mapParameters;
        private readonly BaseShape _orderByBaseShape;
        private readonly BaseShape _queryBaseShape;

        #region Constructors

        public MapQuery(BaseShape queryBaseShape, MapParameters mapParameters, bool hitTestThemeBounds,
            BaseShape orderByBaseShape = null)
        {
            _hitTestThemeBounds = hitTestThemeBounds;
            _mapParameters = mapParameters;
            _orderByBaseShape = orderByBaseShape;
            _queryBaseShape = queryBaseShape;
        }

        #endregion Constructors

        #region Properties

        public bool HitTestThemeBounds => _hitTestThemeBounds;

        public MapParameters MapParameters => _mapParameters;

        /// <summary>
        /// Returns a deep clone on each read, so callers cannot alter the stored shape; it is null
        /// when no ordering shape was given.
        /// </summary>
        public BaseShape OrderByBaseShape => _orderByBaseShape?.CloneDeep();

        public BaseShape QueryBaseShape => _queryBaseShape.CloneDeep();

        #endregion Properties
    }
}
