/*
 * Holds the 3D stick style chosen for each data Type, with a default for Types that have none.
 * Separately, it caches the geology colours and materials used for stick layers. The colour map is
 * loaded lazily from ServiceLocator.CPM.CivilStyles on the first lookup. Names missing from it get
 * a colour from DocumentManager.State; that colour is cached and recorded in MissingStyles, and
 * ResetStickColours forces the map to reload.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class Stick3dComponent
    {
        private Dictionary<string, GeologyStyle> _stickColours;

        /// <summary>
        /// Null until the first missing name after a load; it maps each missing key to the colour
        /// that key was given.
        /// </summary>
        private Dictionary<string, int> _missingStyles;

        private GeotechnicalStickStyle _defaultStickStyle;
        public Dictionary<string, int> MissingStyles => _missingStyles;
        public GeotechnicalStickStyle DefaultStickStyle
        {
            get { return _defaultStickStyle; }
            set { _defaultStickStyle = value; }
        }

        public Dictionary<string, GeotechnicalStickStyle> StickStyles
        {
            get { return _stickStyles; }
            set { _stickStyles = value; }
        }

        private Dictionary<string, GeotechnicalStickStyle> _stickStyles = new Dictionary<string, GeotechnicalStickStyle>();
        public Stick3dComponent()
        {
        }

        public GeotechnicalStickStyle GetStickStyle(string type)
        {
            // The type argument must not be null, because Dictionary.ContainsKey throws on a null
            // key. Types with no entry get the default, which is null if it was never set.
            if (_stickStyles.ContainsKey(type))
            {
                return _stickStyles[type];
            }

            return _defaultStickStyle;
        }

        public string GetLayerMaterialFromGeotechnicalHatch(string name)
        {
            // Goes through Get3DStickStyle, so reading only the material of an unknown name still
            // gives that name a colour and adds it to MissingStyles.
            return Get3DStickStyle(name).Material;
        }

        public int GetLayerColourFromGeotechnicalHatch(string name)
        {
            return Get3DStickStyle(name).Colour;
        }

        public GeologyStyle Get3DStickStyle(string name)
        {
            // A null name uses the empty-string key, but a new entry made for it keeps Geology as
            // null.
            var key = name ?? string.Empty;

            // Build and cache the colour map
            if (_stickColours == null)
            {
                try
                {
                    _stickColours = ServiceLocator.CPM.CivilStyles.Get3DStickColours();
                    _missingStyles = null;
                }
                catch (Exception e)
                {
                    // After a failed load the map is empty, so every name gets a generated colour;
                    // this branch does not clear _missingStyles.
                    Log.Error("Failed to retrieve geology colours.", e);
                    _stickColours = new Dictionary<string, GeologyStyle>();
                }
            }

            // Return the colour map or cache a colour for style
            if (!_stickColours.ContainsKey(key))
            {
                // Each new key gets its colour only once. Later calls return the cached entry, so
                // a name keeps the same colour until the map is reset.
                var randomColour = DocumentManager.State.GetColour();
                _stickColours.Add(key, new GeologyStyle {Geology = name, Colour = randomColour});
                if(_missingStyles == null)
                {
                    _missingStyles = new Dictionary<string, int>();
                }
                _missingStyles[key] = randomColour;
            }

            return _stickColours[key];
        }

        public void ResetStickColours()
        {
            // The next Get3DStickStyle call reloads the map, and a successful reload also clears
            // MissingStyles.
            _stickColours = null;
        }
    }
}
