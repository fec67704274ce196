/*
 * Lets a wrapped Style draw only those features whose named column parses as a decimal within a
 * half-open range: the minimum is included and the maximum is not. A null bound leaves that side
 * open. The value is parsed with the invariant culture and NumberStyles.Any, so "1,000" reads as
 * 1000. With a minimum of 10 and a maximum of 20, the values 10 and 19.99 pass, while 20 and 9.5
 * do not. A missing column or a value that does not parse is not drawn. ToString gives text such
 * as "10 <= Depth < 20", and a null bound prints as empty.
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
    public sealed class RangeConditionCustomStyle : ConditionCustomStyle
    {
        private string _columnName;
        private decimal? _maximumValue;
        private decimal? _minimumValue;

        public RangeConditionCustomStyle()
        {
        }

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

        public decimal? MinimumValue
        {
            get { return _minimumValue; }
            set { _minimumValue = value; }
        }

        protected override Style CloneDeepCore()
        {
            // The base clone creates the instance; only the column name and the two bounds are
            // copied here.
            RangeConditionCustomStyle rangeConditionCustomStyle = base.CloneDeepCore() as RangeConditionCustomStyle;
            // ReSharper disable once PossibleNullReferenceException
            rangeConditionCustomStyle._columnName = _columnName;
            rangeConditionCustomStyle._maximumValue = _maximumValue;
            rangeConditionCustomStyle._minimumValue = _minimumValue;
            return rangeConditionCustomStyle;
        }

        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _columnName;
            yield return _maximumValue;
            yield return _minimumValue;
            yield return Style;
        }
 
        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            // A HashSet adds the tested column without duplicating one the wrapped style already
            // needs; the order of the names may change.
            return new Collection<string>(new HashSet<string>(Style.GetRequiredColumnNames()) { _columnName }.ToList());
        }

        public override bool IsVisible(Feature feature = null)
        {
            string columnValue;
            decimal columnDecimalValue;
            if (feature.ColumnValues.TryGetValue(_columnName, out columnValue) &&
                Decimal.TryParse(columnValue, NumberStyles.Any, CultureInfo.InvariantCulture, out columnDecimalValue))
            {
                // Each bound is checked only when it has a value. The wrapped style is consulted
                // only after the value passes both bounds.
                if (!(_minimumValue.HasValue && _minimumValue > columnDecimalValue) &&
                    !(_maximumValue.HasValue && _maximumValue <= columnDecimalValue))
                {
                    return Style.IsVisible(feature);
                }
            }

            return false;
        }

        public override string ToString()
        {
            return String.Format("{0} <= {1} < {2}", _minimumValue, _columnName, _maximumValue);
        }
    }
}
