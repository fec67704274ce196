/*
 * Lets a wrapped Style draw only those features whose value in a named column differs from a given
 * string. The comparison is ordinal and case-sensitive, so "Clay" and "clay" count as different
 * and that feature is drawn. A feature whose column is missing is not drawn. A null column value
 * differs from any non-null Value, so such a feature can still be drawn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    [Serializable]
    [DebuggerDisplay("{ColumnName} != {Value}")]
    public sealed class NotEqualToConditionCustomStyle : ConditionCustomStyle
    {
        private string _columnName;
        private string _value;

        public NotEqualToConditionCustomStyle()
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
            // The base clone makes the instance; only the column name and value are copied here.
            NotEqualToConditionCustomStyle notEqualToConditionCustomStyle = base.CloneDeepCore() as NotEqualToConditionCustomStyle;
            // ReSharper disable once PossibleNullReferenceException
            notEqualToConditionCustomStyle._columnName = _columnName;
            notEqualToConditionCustomStyle._value = _value;
            return notEqualToConditionCustomStyle;
        }

        protected override IEnumerable<object> GetEqualityFields()
        {
            yield return _columnName;
            yield return _value;
            yield return Style;
        }
 
        /// <summary>
        /// The wrapped style's columns plus the tested column, so the feature carries that column's
        /// value.
        /// </summary>
        protected override Collection<string> GetRequiredColumnNamesCore()
        {
            Collection<string> columnNames = Style.GetRequiredColumnNames();
            columnNames.Add(_columnName);
            return columnNames;
        }

        /// <summary>
        /// String.Equals accepts nulls, so a null stored value is compared rather than rejected.
        /// </summary>
        public override bool IsVisible(Feature feature)
        {
            string columnValue;
            return
                feature.ColumnValues.TryGetValue(_columnName, out columnValue) &&
                !String.Equals(columnValue, _value) &&
                Style.IsVisible(feature);
        }

        public override string ToString()
        {
            return String.Format("{0} != {1}", _columnName, _value);
        }
    }
}
