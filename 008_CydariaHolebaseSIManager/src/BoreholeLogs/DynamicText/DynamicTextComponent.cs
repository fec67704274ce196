/*
 * Keeps a lazily created map from dynamic-text keys to values. Setting a key replaces any earlier
 * value. Reading returns an empty string for an unknown key, for a null value, or when nothing was
 * ever set. GetDynamicTextElements hands out the live dictionary itself, which is null until the
 * first SetDynamicText call.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.DynamicText {
    public class DynamicTextComponent {
        private Dictionary<string, string> _dynamicTextMap;

        public DynamicTextComponent() { }

        public void SetDynamicText(string dynamicTextKey, string initialValue = null) {
            if (_dynamicTextMap == null) {
                _dynamicTextMap = new Dictionary<string, string>();
            }
            _dynamicTextMap[dynamicTextKey] = initialValue;
        }

        public string GetDynamicText(string dynamicTextKey) {
            if (_dynamicTextMap == null || !_dynamicTextMap.ContainsKey(dynamicTextKey) ||
                _dynamicTextMap[dynamicTextKey] == null) {
                return string.Empty;
            }

            return _dynamicTextMap[dynamicTextKey];
        }

        public Dictionary<string, string> GetDynamicTextElements() {
            return _dynamicTextMap;
        }
    }
}
