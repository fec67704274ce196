/*
 * Builds a read-only snapshot of a property definition for use through IPropertyDefinition. Most
 * values are copied from the supplied PropertyDefinition at construction. The title, alias,
 * resolved type, display format, limits and units come in as separate arguments. After
 * construction nothing changes, and every getter simply returns its stored field.
 */
using System;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;

namespace Cydaria.HolebaseSI.Model.Model
{
    public sealed class PropertyDefinitionMetadata : IPropertyDefinition
    {
        private readonly string _alias;
        private readonly DataType _dataType;
        private readonly int? _decimalPlaces;
        private readonly string _description;
        private readonly string _displayFormat;
        /// <summary>
        /// Keeps the definition's own display format, whereas _displayFormat holds the one the
        /// caller passes in.
        /// </summary>
        private readonly string _displayFormatRaw;
        private readonly DisplayType? _displayType;
        private readonly string _entityName;
        private readonly bool _isActive;
        private readonly bool _isKeyColumn;
        private readonly bool _isNullable;
        private readonly bool _isReadOnly;
        private readonly int? _length;
        /// <summary>
        /// Typed as object so that any kind of value fits; stored exactly as passed, including
        /// null.
        /// </summary>
        private readonly object _maximum;
        private readonly object _minimum;
        private readonly decimal _order;
        private readonly int? _precision;
        private readonly string _propertyName;
        /// <summary>
        /// Title and alias are supplied by the caller rather than read from the definition.
        /// </summary>
        private readonly string _title;
        private readonly Type _type;
        /// <summary>
        /// _unit and _unitDescription are filled only when a unit definition is supplied; otherwise
        /// they stay null.
        /// </summary>
        private readonly string _unit;
        private readonly string _unitDescription;
        /// <summary>
        /// These two fields are public readonly, so they can be read directly as well as through
        /// the UnitDefinition and SecondaryUnitDefinition properties.
        /// </summary>
        public readonly UnitDefinition _unitDefinition;
        public readonly UnitDefinition _secondaryUnitDefinition;

        public PropertyDefinitionMetadata(PropertyDefinition propertyDefinition, string title, string alias, Type type,
            string displayFormat, object maximum, object minimum, UnitDefinition unitDefinition,
            UnitDefinition secondaryUnitDefinition)
        {
            _alias = alias;
            // The definition's data type goes into DataType, while the separate type argument goes
            // into Type; the two are not reconciled here.
            _dataType = propertyDefinition.Type;
            _decimalPlaces = propertyDefinition.DecimalPlaces;
            _description = propertyDefinition.Description;
            _displayFormat = displayFormat;
            _displayFormatRaw = propertyDefinition.DisplayFormat;
            _displayType = propertyDefinition.DisplayType;
            _entityName = propertyDefinition.EntityName;
            _isActive = propertyDefinition.IsActive;
            _isKeyColumn = propertyDefinition.IsKeyColumn;
            _isNullable = propertyDefinition.IsNullable;
            _isReadOnly = propertyDefinition.IsReadOnly;
            _length = propertyDefinition.Length;
            _maximum = maximum;
            _minimum = minimum;
            _order = propertyDefinition.Order;
            _precision = propertyDefinition.Precision;
            _propertyName = propertyDefinition.PropertyName;
            _title = title;
            _type = type;

            // Without a primary unit, no unit data is kept at all: the unit, its description and
            // both unit definitions stay null.
            if (unitDefinition != null)
            {
                _unit = unitDefinition.Value;
                _unitDescription = unitDefinition.Description;
                _unitDefinition = unitDefinition;

                // A secondary unit is kept only alongside a primary one; a secondary passed
                // without a primary is dropped.
                if (secondaryUnitDefinition != null)
                {
                    _secondaryUnitDefinition = secondaryUnitDefinition;
                }
            }
        }

        #region IPropertyDefinition Members

        public string Alias
        {
            get { return _alias; }
        }

        /// <summary>
        /// DataType
        /// </summary>
        public DataType DataType
        {
            get { return _dataType; }
        }

        public int? DecimalPlaces
        {
            get { return _decimalPlaces; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string DisplayFormat
        {
            // Returns the caller-supplied format, not the definition's raw one exposed by
            // DisplayFormatRaw.
            get { return _displayFormat; }
        }

        public string DisplayFormatRaw
        {
            get { return _displayFormatRaw; }
        }

        public DisplayType? DisplayType
        {
            get { return _displayType; }
        }

        public string EntityName
        {
            get { return _entityName; }
        }

        public bool IsActive
        {
            get { return _isActive; }
        }

        public bool IsKeyColumn
        {
            get { return _isKeyColumn; }
        }

        public bool IsNullable
        {
            get { return _isNullable; }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public int? Length
        {
            get { return _length; }
        }

        public object Maximum
        {
            get { return _maximum; }
        }

        public object Minimum
        {
            get { return _minimum; }
        }

        /// <summary>
        /// Copied from the definition as a decimal, so fractional ordering positions are possible.
        /// </summary>
        public decimal Order
        {
            get { return _order; }
        }

        public int? Precision
        {
            get { return _precision; }
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>
        /// Scale reuses the decimal places field, so it always matches DecimalPlaces.
        /// </summary>
        public int? Scale
        {
            get { return _decimalPlaces; }
        }

        public string Title
        {
            get { return _title; }
        }

        public Type Type
        {
            get { return _type; }
        }

        public string Unit
        {
            // Taken from the primary unit definition's Value; null when no unit was given.
            get { return _unit; }
        }

        public string UnitDescription
        {
            get { return _unitDescription; }
        }

        public UnitDefinition UnitDefinition => _unitDefinition;

        /// <summary>
        /// Null unless both a primary and a secondary unit were supplied.
        /// </summary>
        public UnitDefinition SecondaryUnitDefinition => _secondaryUnitDefinition;

        #endregion IPropertyDefinition Members
    }
}
