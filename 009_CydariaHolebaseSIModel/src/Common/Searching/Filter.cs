/*
 * Describes one search condition, an entity property compared with a value by an operator, and
 * serializes it as a data contract. The value is sent as an invariant-culture string in
 * PersistedValue. On the way back it is rebuilt by parsing according to Type. When Type has not
 * been set, it is worked out on first read from the CLR type name of the value. Order = 1 places
 * PersistedValue after the members that have no order, so Type is deserialized before the string
 * is parsed.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    [Serializable]
    [DataContract(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.Common.Searching")]
    public class Filter : Entity, IPropertyDefinition
    {
        /// <summary>
        /// Type caches its result here on first read; the Value setter leaves the cache unchanged.
        /// </summary>
        private FilterValueType? _type;
        private object _value;

        protected Filter()
        {
            // The public constructor runs this first, so a new filter starts with no
            // WhereInSessionId.
            WhereInSessionId = null;
        }

        public Filter(IPropertyDefinition iPropertyDefinition, Operator @operator, object value)
            :this()
        {
            EntityName = iPropertyDefinition.EntityName;
            PropertyName = iPropertyDefinition.PropertyName;
            Operator = @operator;
            Value = value;
        }

        [DataMember]
        public virtual string EntityName { get; protected set; }
        
        [DataMember]
        public virtual string PropertyName { get; protected set; }

        [DataMember]
        public virtual Operator Operator { get; protected set; }

        [DataMember]
        protected virtual FilterValueType Type
        {
            get
            {
                if (!_type.HasValue)
                {
                    var type = FilterValueType.Null;
                    // A null value gives Null. Otherwise the CLR type name, for example "String"
                    // or "Decimal", is parsed case-insensitively as a FilterValueType, and a name
                    // that matches no member throws NotSupportedException.
                    if (_value == null || Enum.TryParse(_value.GetType().Name, true, out type))
                        _type = type;
                    else
                        throw new NotSupportedException("This type is not supported by Filter");
                }
                return _type.Value;
            }
            set
            {
                _type = value;
            }
        }

        [DataMember]
        public virtual object Value
        {
            get
            {
                return _value;
            }
            // Setting a value also clears WhereInSessionId.
            protected set
            {
                _value = value;
                WhereInSessionId = null;
            }
        }

        [DataMember(Order = 1)]
        protected virtual string PersistedValue
        {
            get 
            {
                // Formats with the invariant culture, so 1.5m becomes "1.5" whatever the current
                // culture; a null value gives an empty string.
                return Convert.ToString(_value, CultureInfo.InvariantCulture);
            }
            set
            {
                // Boolean and Guid parse without a culture, and the number and date cases use the
                // invariant culture to match the getter. A Type outside these cases throws
                // NotSupportedException.
                switch (Type)
                {
                    case FilterValueType.Boolean:
                        _value = Boolean.Parse(value);
                        break;
                    case FilterValueType.Byte:
                        _value = Byte.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case FilterValueType.DateTime:
                        _value = DateTime.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case FilterValueType.Decimal:
                        _value = Decimal.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case FilterValueType.Guid:
                        _value = Guid.Parse(value);
                        break;
                    case FilterValueType.Integer:
                        _value = Int32.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case FilterValueType.Long:
                        _value = Int64.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case FilterValueType.Null:
                        _value = null;
                        break;
                    case FilterValueType.String:
                        _value = value;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        public virtual Guid? WhereInSessionId { get; set; }
        
        public override string ToString()
        {
            // Writes entity, property, operator and value separated by spaces, with NULL for a
            // null value.
            return EntityName + " " + PropertyName + " " + Operator + " " + (Value ?? "NULL");
        }

        /// <summary>
        /// The filter passes itself as the property definition, so the names, operator and value
        /// reference carry over. Id and WhereInSessionId do not.
        /// </summary>
        public override object Clone()
        {
            return new Filter(this, Operator, Value);
        }

        /// <summary>
        /// Like the public constructor, then assigns the given Id.
        /// </summary>
        public static Filter CreateFilter(Guid id, IPropertyDefinition iPropertyDefinition, Operator @operator, object value)
        {
            return new Filter(iPropertyDefinition, @operator, value) {Id = id};
        }
    }
}
