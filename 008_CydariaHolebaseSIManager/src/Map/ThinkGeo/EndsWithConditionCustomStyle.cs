/*
 * A condition style that passes a feature on to its inner Style only when the named column's text
 * ends with the configured value, ignoring case. Deep cloning, equality and the required column
 * list all include the column name, the value and the inner style. ToString renders the test in
 * SQL ILIKE form, for example Name ILIKE '%stone'.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class EndsWithConditionCustomStyle : ConditionCustomStyle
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
            var clone = base.CloneDeepCore() as EndsWithConditionCustomStyle;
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
            // The tested column is appended to the inner style's columns so that it is loaded with
            // each feature. A name that already appears there is added a second time.
            Collection<string> result = Style.GetRequiredColumnNames();
            result.Add(_columnName);
            return result;
        }

        public override bool IsVisible(Feature feature)
        {
            string value;
            // A missing or whitespace-only column value hides the feature outright. Otherwise
            // 'Sandstone' with a suffix of 'STONE' passes, because the comparison ignores case,
            // and the inner style still has to accept the feature.
            if (!feature.ColumnValues.TryGetValue(_columnName, out value)) return false;
            if (string.IsNullOrWhiteSpace(value)) return false;
            return value.EndsWith(_value, StringComparison.OrdinalIgnoreCase) && Style.IsVisible(feature);
        }

        public override string ToString()
        {
            return string.Format("{0} ILIKE '%{1}'", _columnName, _value);
        }
    }
}
