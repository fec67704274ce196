using System;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Holds a pair of map layer styles, one for the selected feature, and one for feature that are not selected.
    /// </summary>
    public sealed class MapLayerStylePair : IDisposable, IEquatable<MapLayerStylePair>
    {
        #region Fields

        /// <summary>
        /// The pair owns both styles and Dispose releases them. A style must not stay in use
        /// elsewhere after its pair is disposed.
        /// </summary>
        private CustomStyle _deSelectedStyle;
        private readonly bool _isLabelStyle;
        /// <summary>
        /// Either limit may be null or set on its own. Nothing here checks that the minimum does
        /// not exceed the maximum.
        /// </summary>
        private readonly MapZoomLevel? _maximumMapZoomLevel;
        private readonly MapZoomLevel? _minimumMapZoomLevel;
        private CustomStyle _selectedStyle;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLayerStylePair"/> class.
        /// </summary>
        /// <param name="deSelectedStyle">The map layer style applied to feature that are not selected.</param>
        /// <param name="selectedStyle">The map layer style applied to selected features.</param>
        /// <param name="isLabelStyle">True if the style is for labels</param>
        /// <param name="maximumMapZoomLevel">The maximum map zoom level before withholding the application of this map layer style.</param>
        /// <param name="minimumMapZoomLevel">The minimum map zoom level before withholding the application of this map layer style.</param>
        public MapLayerStylePair(
            CustomStyle deSelectedStyle, CustomStyle selectedStyle, bool isLabelStyle,
            MapZoomLevel? maximumMapZoomLevel = null, MapZoomLevel? minimumMapZoomLevel = null)
        {
            _deSelectedStyle = deSelectedStyle;
            _isLabelStyle = isLabelStyle;
            _maximumMapZoomLevel = maximumMapZoomLevel;
            _minimumMapZoomLevel = minimumMapZoomLevel;
            _selectedStyle = selectedStyle;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the map layer style applied to feature that are not selected.
        /// </summary>
        /// <value>The de selected style.</value>
        public CustomStyle DeSelectedStyle
        {
            get { return _deSelectedStyle; }
        }

        /// <summary>
        /// True if the style is for labels
        /// </summary>
        /// <value><c>true</c> if [is label style]; otherwise, <c>false</c>.</value>
        public bool IsLabelStyle
        {
            get { return _isLabelStyle; }
        }

        /// <summary>
        /// Gets the maximum map zoom level before withholding the application of this map layer style.
        /// </summary>
        /// <value>The maximum map zoom level.</value>
        public MapZoomLevel? MaximumMapZoomLevel
        {
            get { return _maximumMapZoomLevel; }
        }

        /// <summary>
        /// Gets the minimum map zoom level before withholding the application of this map layer style.
        /// </summary>
        /// <value>The minimum map zoom level.</value>
        public MapZoomLevel? MinimumMapZoomLevel
        {
            get { return _minimumMapZoomLevel; }
        }

        /// <summary>
        /// Gets the map layer style applied to selected features.
        /// </summary>
        /// <value>The selected style.</value>
        public CustomStyle SelectedStyle
        {
            get { return _selectedStyle; }
        }

        #endregion Properties
        
        #region Operators

        public static bool operator ==(MapLayerStylePair left, MapLayerStylePair right)
        {
            // object.Equals handles null and identical references before calling the instance
            // Equals. So null == null is true, and the null check inside Equals does not loop back
            // into itself.
            return Equals(left, right);
        }

        public static bool operator !=(MapLayerStylePair left, MapLayerStylePair right)
        {
            return !(left == right);
        }

        #endregion Operators
        
        #region Public methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Public methods

        #region Private Methods

        /// <summary>
        /// Only Dispose() calls this, and it always passes true. Both styles are released together,
        /// so one style cannot outlive the pair.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if(disposing)
            {
                Disposable.Dispose(ref _deSelectedStyle);
                Disposable.Dispose(ref _selectedStyle);
            }
        }

        #endregion Private Methods

        #region Overriding

        public override bool Equals(object obj)
        {
            return Equals(obj as MapLayerStylePair);
        }

        /// <summary>
        ///   Determines whether the specified <see cref = "MapLayerStylePair" /> is equal to this instance.
        /// </summary>
        /// <param name = "other">The <see cref = "MapLayerStylePair" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref = "MapLayerStylePair" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(MapLayerStylePair other)
        {
            // The styles compare with CustomStyle's == operator, which is reference equality
            // unless CustomStyle overloads it. Zoom levels compare as nullables: two nulls are
            // equal, and null never equals a set level. For example, one pair with no maximum and
            // another with a maximum are unequal even when everything else matches.
            return (other != null &&
                    (ReferenceEquals(this, other) ||
                     (_deSelectedStyle == other._deSelectedStyle && _isLabelStyle == other._isLabelStyle &&
                      _maximumMapZoomLevel == other._maximumMapZoomLevel &&
                      _minimumMapZoomLevel == other._minimumMapZoomLevel && _selectedStyle == other._selectedStyle)));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = _isLabelStyle.GetHashCode();
                hash = (hash * 397) ^ (_deSelectedStyle != null ? _deSelectedStyle.GetHashCode() : 0);
                hash = (hash * 397) ^ (_selectedStyle != null ? _selectedStyle.GetHashCode() : 0);
                hash = (hash * 397) ^ _maximumMapZoomLevel.GetHashCode();
                hash = (hash * 397) ^ _minimumMapZoomLevel.GetHashCode();
                return hash;
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        #endregion Overriding
    }
}
