/*
 * A condition style that passes a feature to its inner Style only when the named column's text
 * equals the configured value exactly. The column name, the value and the inner style drive deep
 * cloning, equality and the required column list. ToString renders the test as column = 'value'.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    [DebuggerDisplay("{ColumnName} = {Value}")]
    public sealed class EqualToConditionCustomStyle : ConditionCustomStyle
    {
        private string _columnName;
        private string _value;

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        protected override Style CloneDeepCore()
        {
            var clone = base.CloneDeepCore() as EqualToConditionCustomStyle;
            clone._columnName = _columnName;
            clone._value = _value;
            return clone;
        }

        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _columnName;
            yield return _value;
            yield return Style;
        }

        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            // The tested column is appended to the inner style's columns so that it is fetched
            // with each feature. A duplicate name is not removed.
            Collection<string> result = Style.GetRequiredColumnNames();
            result.Add(_columnName);
            return result;
        }

        public override bool IsVisible(Feature feature)
        {
            string value;
            // The match is ordinal and case-sensitive: a configured 'Clay' matches 'Clay' but not
            // 'clay'. A missing column hides the feature, and the inner style must also accept it.
            return feature.ColumnValues.TryGetValue(_columnName, out value) && string.Equals(value, _value) && Style.IsVisible(feature);
        }

        public override string ToString()
        {
            return string.Format("{0} = '{1}'", _columnName, _value);
        }
    }
}
