/*
 * Decides whether a wrapped Style draws a feature by checking that the feature's value in a named
 * column does not contain a given text, ignoring case. A feature whose column is missing, or whose
 * value is empty or whitespace, is never drawn. For example, with Value "clay", "Sandy CLAY" is
 * hidden, while "Gravel" is drawn if the wrapped style also accepts it. ToString writes the
 * condition as SQL-like ILIKE text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    public sealed class NotContainsConditionCustomStyle : ConditionCustomStyle
    {
        private string _columnName;
        private string _value;

        public NotContainsConditionCustomStyle()
        {
        }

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
            // The base clone makes the instance; only this class's two fields are copied here.
            NotContainsConditionCustomStyle notContainsConditionCustomStyle = base.CloneDeepCore() as NotContainsConditionCustomStyle;
            // ReSharper disable once PossibleNullReferenceException
            notContainsConditionCustomStyle._columnName = _columnName;
            notContainsConditionCustomStyle._value = _value;
            return notContainsConditionCustomStyle;
        }

        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _columnName;
            yield return _value;
            yield return Style;
        }

        /// <summary>
        /// The tested column is added to the wrapped style's columns so that the feature carries
        /// its value. It is added even if the wrapped style already lists it.
        /// </summary>
        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            Collection<string> columnNames = Style.GetRequiredColumnNames();
            columnNames.Add(_columnName);
            return columnNames;
        }
 
        /// <summary>
        /// The tests run in order and stop at the first one that fails, so IndexOf is never reached
        /// for a missing or blank value.
        /// </summary>
        public override bool IsVisible(Feature feature)
        {
            string columnValue;
            return
                feature.ColumnValues.TryGetValue(_columnName, out columnValue) &&
                !String.IsNullOrWhiteSpace(columnValue) &&
                columnValue.IndexOf(_value, StringComparison.OrdinalIgnoreCase) < 0 &&
                Style.IsVisible(feature);
        }

        public override string ToString()
        {
            return String.Format("{0} NOT ILIKE '%{1}%'", _columnName, _value);
        }
    }
}
