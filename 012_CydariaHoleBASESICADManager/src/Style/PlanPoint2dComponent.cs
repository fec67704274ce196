/*
 * Maps a type name to a pair of style names, where Item1 is the point style and Item2 the label
 * style, and falls back to DefaultPointStyle for any type not in PointStyles.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class PlanPoint2dComponent
    {
        /// <summary>
        /// Null until set. If it is still null, asking for a type with no entry returns null from
        /// GetPointAndLabelStyle and throws in the two single-name getters.
        /// </summary>
        Tuple<string, string> _defaultPointStyle;
        public Tuple<string, string> DefaultPointStyle { get { return _defaultPointStyle; } set { _defaultPointStyle = value; } }

        Dictionary<string, Tuple<string, string>> _pointStyles = new Dictionary<string, Tuple<string, string>>();
        public Dictionary<string, Tuple<string, string>> PointStyles { get { return _pointStyles; } set { _pointStyles = value; } }

        public Tuple<string, string> GetPointAndLabelStyle(string type)
        {
            // Type names are matched exactly with the dictionary's default comparer, and a null
            // type throws.
            if (_pointStyles.ContainsKey(type))
            {
                return _pointStyles[type];
            }
            else
            {
                return _defaultPointStyle;
            }
        }

        public string GetPointStyle(string type)
        {
            if (_pointStyles.ContainsKey(type))
            {
                return _pointStyles[type].Item1;
            }
            else
            {
                return _defaultPointStyle.Item1;
            }
        }

        public string GetPointLabelStyle(string type)
        {
            if (_pointStyles.ContainsKey(type))
            {
                return _pointStyles[type].Item2;
            }
            else
            {
                return _defaultPointStyle.Item2;
            }
        }
    }
}
