using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// A custom style which only draws its contained styles if customer defined condition exists
    /// </summary>
    [Serializable]
    public sealed class ContainsConditionCustomStyle : ConditionCustomStyle
    {
        private string _columnName;
        private string _value;

        /// <summary>
        /// Gets or sets the column name.
        /// </summary>
        /// <value>
        /// The column name.
        /// </value>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }


        /// <summary>
        /// Clone this instance (deep)
        /// </summary>
        /// <returns>
        /// A cloned instance (deep)
        /// </returns>
        protected override Style CloneDeepCore()
        {
            var style = base.CloneDeepCore() as ContainsConditionCustomStyle;
            style._columnName = _columnName;
            style._value = _value;
            return style;
        }


        /// <summary>
        /// Gets the equality fields.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<Object> GetEqualityFields()
        {

            yield return _columnName;
            yield return _value;
            yield return Style;
        }

        /// <summary>
        /// Returns true if the specified feature should be tested for visibility
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns></returns>
        public override bool IsVisible(Feature feature)
        {
            string compareValue;
            // A blank match value matches nothing here, unlike the begins-with style; the test is
            // case-insensitive ordinal.
            return feature.ColumnValues.TryGetValue(this._columnName, out compareValue)
                && !String.IsNullOrWhiteSpace(compareValue)
                && !String.IsNullOrWhiteSpace(_value)
                && compareValue.IndexOf(_value, StringComparison.OrdinalIgnoreCase) >= 0
                && Style.IsVisible(feature);

        }

        /// <summary>
        /// Returns a collection of the required columns for this style.
        /// </summary>
        /// <returns></returns>
        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            // The column being tested is added to the contained style's columns so the layer loads
            // it for the condition check.
            var columnNames = Style.GetRequiredColumnNames();
            columnNames.Add(_columnName);
            return columnNames;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The text has a SQL-like shape for display only; the values are inserted as they
            // stand, without quoting or escaping.
            return String.Format("{0} ILIKE '%{1}%'", _columnName, _value);
        }
    }
}
