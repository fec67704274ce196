/*
 * A condition style that passes a feature to its inner Style only when the named column parses as
 * a decimal strictly below MaximumValue. When no maximum is set, any parsable value passes. Deep
 * cloning and equality cover the column, the maximum and the inner style. ToString renders column
 * < maximum.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class LessThanConditionCustomStyle : ConditionCustomStyle
    {
        private string _columnName;
        private decimal? _maximumValue;

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public decimal? MaximumValue
        {
            get { return _maximumValue; }
            set { _maximumValue = value; }
        }

        protected override Style CloneDeepCore()
        {
            var clone = base.CloneDeepCore() as LessThanConditionCustomStyle;
            clone._columnName = _columnName;
            clone._maximumValue = _maximumValue;
            return clone;
        }

        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _columnName;
            yield return _maximumValue;
            yield return Style;
        }

        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            // A set merges the tested column into the inner style's columns, so the name appears
            // only once.
            return new Collection<string>(new HashSet<string>(Style.GetRequiredColumnNames()) { _columnName }.ToList());
        }

        public override bool IsVisible(Feature feature = null)
        {
            string value;
            decimal decimalValue;
            // Parsing uses the invariant culture with any number style, so '9.5' is read with a
            // dot. A missing column or unparsable text hides the feature.
            if (feature.ColumnValues.TryGetValue(_columnName, out value) && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimalValue))
            {
                // The bound is strict: with a maximum of 10, the value 9.99 passes and 10 does
                // not. The inner style must still accept the feature.
                if (!_maximumValue.HasValue || ((decimalValue < _maximumValue) == true)) return Style.IsVisible(feature);
            }
            return false;
        }

        public override string ToString()
        {
            // Prints the column first, for example 'Depth < 10'.
            return string.Format("{0} < {1}", ColumnName, MaximumValue);
        }
    }
}
