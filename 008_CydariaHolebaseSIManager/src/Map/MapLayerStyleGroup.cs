#region Imports

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cydaria.HolebaseSI.Model.Common;

#endregion

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    ///   Holds a group of map layer style pairs.
    /// </summary>
    [DebuggerDisplay("{Name}")]
    public sealed class MapLayerStyleGroup : IDisposable, IEquatable<MapLayerStyleGroup>
    {
        #region Fields

        /// <summary>
        /// The group owns the icon pair and every pair in the sequence. Dispose releases them, so a
        /// pair must not be disposed separately or shared with another group that is disposed while
        /// it is still in use.
        /// </summary>
        private MapLayerStylePair _iconMapLayerStylePair;
        private IEnumerable<MapLayerStylePair> _mapLayerStylePairs;
        private readonly string _name;
        private readonly IEnumerable<Guid> _toolTipMapLayerThemes;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "MapLayerStyleGroup" /> class.
        /// </summary>
        /// <param name = "name">The name.</param>
        /// <param name = "mapLayerStylePairs">The map layer style pairs.</param>
        /// <param name = "toolTipMapLayerThemes">The tool tip map layer themes.</param>
        /// <param name="iconMapLayerStylePair">The icon map layer style pair.</param>
        public MapLayerStyleGroup(
            string name, IEnumerable<MapLayerStylePair> mapLayerStylePairs, IEnumerable<Guid> toolTipMapLayerThemes,
            MapLayerStylePair iconMapLayerStylePair)
        {
            _iconMapLayerStylePair = iconMapLayerStylePair;
            // The caller's sequence is stored as it is. A lazy query would run again each time it
            // is enumerated, including by Equals and Dispose.
            _mapLayerStylePairs = mapLayerStylePairs;
            _name = name;
            _toolTipMapLayerThemes = toolTipMapLayerThemes;
        }

        #endregion Constructors
        
        #region Properties

        /// <summary>
        /// Gets the icon map layer style pair.
        /// </summary>
        /// <value>The icon map layer style pair.</value>
        public MapLayerStylePair IconMapLayerStylePair
        {
            get { return _iconMapLayerStylePair; }
        }

        /// <summary>
        ///   Gets the map layer style pairs.
        /// </summary>
        /// <value>The map layer style pairs.</value>
        public IEnumerable<MapLayerStylePair> MapLayerStylePairs
        {
            get { return _mapLayerStylePairs; }
        }

        /// <summary>
        ///   Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        ///   Gets the tool tip map layer themes.
        /// </summary>
        /// <value>The tool tip map layer themes.</value>
        public IEnumerable<Guid> ToolTipMapLayerThemes
        {
            get { return _toolTipMapLayerThemes; }
        }

        #endregion Properties

        #region Operators

        public static bool operator ==(MapLayerStyleGroup left, MapLayerStyleGroup right)
        {
            // object.Equals handles null and identical references before calling the instance
            // Equals. So null == null is true, and the null check inside Equals does not loop back
            // into itself.
            return Equals(left, right);
        }

        public static bool operator !=(MapLayerStyleGroup left, MapLayerStyleGroup right)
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
        /// Only Dispose() calls this, and it always passes true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposable.Dispose(ref _iconMapLayerStylePair);
                Disposable.DisposeAll(_mapLayerStylePairs);
                // After Dispose, MapLayerStylePairs returns null and SequenceEqual would throw, so
                // a disposed group must not be compared.
                _mapLayerStylePairs = null;
            }
        }

        #endregion Private Methods
        
        #region Overriding

        public override bool Equals(object obj)
        {
            return Equals(obj as MapLayerStyleGroup);
        }

        /// <summary>
        ///   Determines whether the specified <see cref = "MapLayerStyleGroup" /> is equal to this instance.
        /// </summary>
        /// <param name = "other">The <see cref = "MapLayerStyleGroup" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref = "MapLayerStyleGroup" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(MapLayerStyleGroup other)
        {
            // The pairs and the tooltip themes must match in order as well as content, so the same
            // items in a different order are unequal. Pairs compare through their own Equals, and
            // a null icon pair equals only another null. Neither sequence may be null when this
            // runs.
            return (other != null &&
                    (ReferenceEquals(this, other) ||
                     (_iconMapLayerStylePair == other._iconMapLayerStylePair &&
                      _mapLayerStylePairs.SequenceEqual(other._mapLayerStylePairs) && _name == other._name &&
                      _toolTipMapLayerThemes.SequenceEqual(other._toolTipMapLayerThemes))));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return _name != null ? _name.GetHashCode() : 0;
        }

        public override string ToString()
        {
            return _name;
        }

        #endregion Overriding
    }
}
