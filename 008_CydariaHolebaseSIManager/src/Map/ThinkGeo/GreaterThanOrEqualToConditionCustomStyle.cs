/*
 * A condition style that passes a feature to its inner Style only when the named column parses as
 * a decimal at or above MinimumValue. When no minimum is set, any parsable value passes. Deep
 * cloning and equality cover the column, the minimum and the inner style. ToString puts the bound
 * first.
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
    public sealed class GreaterThanOrEqualToConditionCustomStyle : ConditionCustomStyle
    {
        private string _columnName;
        private decimal? _minimumValue;

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public decimal? MinimumValue
        {
            get { return _minimumValue; }
            set { _minimumValue = value; }
        }

        protected override Style CloneDeepCore()
        {
            var clone = base.CloneDeepCore() as GreaterThanOrEqualToConditionCustomStyle;
            clone._columnName = _columnName;
            clone._minimumValue = _minimumValue;
            return clone;
        }

        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _columnName;
            yield return _minimumValue;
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
            // Parsing uses the invariant culture with any number style. A missing column or text
            // that does not parse hides the feature.
            if (feature.ColumnValues.TryGetValue(_columnName, out value) && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimalValue))
            {
                // The bound is inclusive: with a minimum of 10, the value 10 passes and 9.99 does
                // not.
                if(!_minimumValue.HasValue || (_minimumValue <= decimalValue))return Style.IsVisible(feature);
            }
            return false;
        }

        public override string ToString()
        {
            // Prints the bound first, for example '10 <= Depth', meaning the minimum is at most
            // the column value.
            return string.Format("{0} <= {1}", MinimumValue, ColumnName );
        }
    }
}
