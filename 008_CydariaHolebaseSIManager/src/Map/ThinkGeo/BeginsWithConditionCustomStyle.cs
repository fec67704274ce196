using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// A custom style which draws contained styles based on the composite rule used
    /// </summary>
    [Serializable]
    public sealed class BeginsWithConditionCustomStyle : ConditionCustomStyle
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
            // The base clone copies the contained style; only the column name and match value are
            // added here.
            var style = base.CloneDeepCore() as BeginsWithConditionCustomStyle;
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

            // Column, value and contained style together decide equality, so two styles that
            // differ only in contained style are not equal.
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
            // A feature without the column, or with a blank value, never matches. An empty match
            // value matches every non-blank value, since every string starts with the empty
            // string.
            return feature.ColumnValues.TryGetValue(this._columnName, out compareValue)
                && !String.IsNullOrWhiteSpace(compareValue)
                && compareValue.StartsWith(_value, StringComparison.OrdinalIgnoreCase) 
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
            return String.Format("[{0}] ILIKE '{1}%'", _columnName, _value);
        }

    }
}
