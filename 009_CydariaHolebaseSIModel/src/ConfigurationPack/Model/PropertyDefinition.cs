/*
 * Describes one property of a model entity: its owner, name, storage type string, size, display
 * settings and several behaviour flags. A single stored string, NHibernateType, drives the type
 * views Type, SQLType, CLRType and CLRDataType, and the setters for Type and CLRType write that
 * string back. Size is shared by Precision and Length, and DecimalPlaces backs Scale. Identity is
 * the pair EntityName and PropertyName, used alike by Equals, GetHashCode and KeyProperties. The
 * static New... factories build typed properties bound to an EntityDefinition.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using NHibernate;
using NHibernate.Engine;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Dynamic;

#endregion

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
	[Serializable, DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.ConfigurationPack.Model")]
	public class PropertyDefinition : CPMEntity, IPropertyDefinition, IEntityDefinition
	{
		private string _displayType;
		[DataMember]
		public virtual Guid uui_entityDefinition { get; set; }
		[DataMember]
		public virtual string EntityName { get; set; }
		[DataMember]
		public virtual string PropertyName { get; set; }
		[DataMember]
		public virtual string Description { get; set; }
		[DataMember]
		public virtual string NHibernateType { get; set; }
		[DataMember]
		public virtual int? Size { get; set; }
		[DataMember]
		public virtual int? DecimalPlaces { get; set; }
		[DataMember]
		public virtual string DisplayFormat { get; set; }
		[DataMember]
		public virtual string DisplayNameShort { get; set; }
		[DataMember]
		public virtual string DisplayNameLong { get; set; }
		[DataMember]
		public virtual bool IsParent { get; set; }
		[DataMember]
		public virtual bool IsReference { get; set; }
		[DataMember]
		public virtual bool IsCollection { get; set; }
		[DataMember]
		public virtual bool IsCustom { get; set; }
		[DataMember]
		public virtual bool IsKeyColumn { get; set; }
		[DataMember]
		public virtual bool IsIndexed { get; set; }
		[DataMember]
		public virtual bool IsNullable { get; set; }

		/// <summary>
		/// A value stored on the entity itself rather than a link to another entity (parent,
		/// reference or collection): the map offers aggregates only for these.
		/// </summary>
		public virtual bool IsStructural => !IsParent && !IsReference && !IsCollection;

		/// <summary>
		/// Gets the field type. Eg. string, int, bool etc.
		/// </summary>
		public virtual DataType Type
		{
			// The match ignores case, so the mixed-case strings written by the setter, such as
			// PickList or TimeSpan, read back as the same DataType.
			get
			{
				if (NHibernateType == null)
				{
					return DataType.None;
				}
				// Any non-empty string not listed below stays Dynamic. A null string gives None,
				// and so does an empty one.
				var dataType = DataType.Dynamic;
				switch (NHibernateType.ToLower())
				{
					case "string":
						dataType = DataType.String;
						break;
					case "int":
						dataType = DataType.Integer;
						break;
					case "decimal":
						dataType = DataType.Decimal;
						break;
					case "datetime":
						dataType = DataType.DateTime;
						break;
					case "boolean":
						dataType = DataType.Boolean;
						break;
					case "picklist":
						dataType = DataType.PickList;
						break;
					case "boreholecaddefinition":
						dataType = DataType.BoreholeCADDefinition;
						break;
					case "guid":
						dataType = DataType.Guid;
						break;
					case "timespan":
						dataType = DataType.TimeSpan;
						break;
					case "image":
						dataType = DataType.Image;
						break;
					case "geometry":
						dataType = DataType.Geometry;
						break;
					case "":
						dataType = DataType.None;
						break;
				}
				return dataType;
			}

			// Every DataType except Dynamic maps to a string. Setting Dynamic, or any value not
			// listed here, throws.
			set
			{
				switch (value)
				{
					case DataType.String:
						NHibernateType = "string";
						break;
					case DataType.Integer:
						NHibernateType = "int";
						break;
					case DataType.Decimal:
						NHibernateType = "decimal";
						break;
					case DataType.DateTime:
						NHibernateType = "datetime";
						break;
					case DataType.Boolean:
						NHibernateType = "boolean";
						break;
					case DataType.PickList:
						NHibernateType = "PickList";
						break;
					case DataType.BoreholeCADDefinition:
						NHibernateType = "boreholecaddefinition";
						break;
					case DataType.Guid:
						NHibernateType = "guid";
						break;
					case DataType.TimeSpan:
						NHibernateType = "TimeSpan";
						break;
					case DataType.Image:
						NHibernateType = "Image";
						break;
					case DataType.Geometry:
						NHibernateType = "Geometry";
						break;
					case DataType.None:
						NHibernateType = null;
						break;

					default:
						throw new Exception("Datatype not recognised : " + value.ToString());
				}
			}
		}

		/// <summary>
		/// Derived from Type. Types with no case of their own, such as None and
		/// BoreholeCADDefinition, keep the initial Uniqueidentifier, just as Dynamic, PickList and
		/// Guid do.
		/// </summary>
		public virtual SQLDataType SQLType
		{
			get
			{
				var type = SQLDataType.Uniqueidentifier;
				switch (Type)
				{
					case DataType.String:
						type = SQLDataType.Nvarchar;
						break;
					case DataType.Integer:
						type = SQLDataType.Int;
						break;
					case DataType.Decimal:
						type = SQLDataType.Decimal;
						break;
					case DataType.DateTime:
						type = SQLDataType.DateTime;
						break;
					case DataType.Boolean:
						type = SQLDataType.Bit;
						break;
					// TimeSpan is stored as a 64-bit integer, matching the long that CLRType
					// returns for it.
					case DataType.TimeSpan:
						type = SQLDataType.BigInt;
						break;
					case DataType.Image:
						type = SQLDataType.VarBinary;
						break;
					case DataType.Geometry:
						type = SQLDataType.geometry;
						break;
					case DataType.Dynamic:
					case DataType.PickList:
					case DataType.Guid:
						type = SQLDataType.Uniqueidentifier;
						break;
				}
				return type;
			}
		}

		/// <summary>
		/// Pick-list and DynamicModel properties are reported as Guid, so callers see the column's
		/// value type rather than the model type.
		/// </summary>
		public virtual Type CLRDataType
		{
			get
			{
				var type = CLRType;
				if (type == typeof(PickList) || type == typeof(DynamicModel))
				{
					type = typeof(Guid);
				}
				return type;
			}
		}

		/// <summary>
		/// NHibernateType must not be null here, because ToLower is called on it directly. Unlisted
		/// strings such as geometry give DynamicModel. For example, TimeSpan lowercases to timespan
		/// and gives long.
		/// </summary>
		public virtual Type CLRType
		{
			get
			{
				var type = typeof(DynamicModel);
				switch (NHibernateType.ToLower())
				{
					case "string":
						type = typeof(string);
						break;
					case "int":
						type = typeof(int);
						break;
					case "decimal":
						type = typeof(decimal);
						break;
					case "datetime":
						type = typeof(DateTime);
						break;
					case "boolean":
						type = typeof(bool);
						break;
					case "picklist":
						type = typeof(PickList);
						break;
					case "guid":
						type = typeof(Guid);
						break;
					case "timespan":
						type = typeof(long);
						break;
					case "image":
						type = typeof(byte[]);
						break;

				}
				return type;
			}
			// Matches on the CLR short name, so typeof(int) arrives as "int32", typeof(bool) as
			// "boolean" and typeof(long) as "int64".
			set
			{
				// For example, typeof(string) has Name String, which lowercases to string and is
				// stored as is. typeof(byte[]) gives byte[], which is stored as image. Types not
				// listed, such as double, throw.
				switch (value.Name.ToLower())
				{
					case "string":
					case "int":
					case "decimal":
					case "datetime":
					case "boolean":
						NHibernateType = value.Name.ToLower();
						break;
					// This makes long round-trip: it is stored as timespan, and CLRType reads
					// timespan back as long.
					case "long":
					case "int64":
						NHibernateType = "timespan";
						break;
					case "int32":
						NHibernateType = "int";
						break;
					case "bool":
						NHibernateType = "boolean";
						break;
					case "picklist":
						NHibernateType = "PickList";
						break;
					case "bhcaddefinition":
						NHibernateType = "BHCADDefinition";
						break;
					case "guid":
						NHibernateType = "guid";
						break;
					case "byte[]":
						NHibernateType = "image";
						break;
					default:
						throw new Exception("Datatype not recognised : " + value.ToString());
				}
			}
		}

		/// <summary>
		/// An alias for DecimalPlaces.
		/// </summary>
		public virtual int? Scale
		{
			get
			{
				return DecimalPlaces;
			}
			set
			{
				DecimalPlaces = value;
			}
		}

		/// <summary>
		/// Precision and Length both read and write Size. Setting either one changes the other, so
		/// a decimal's significant-figure count and a string's length cannot both be held.
		/// </summary>
		public virtual int? Precision
		{
			get
			{
				return Size;
			}
			set
			{
				Size = value;
			}
		}

		public virtual int? Length
		{
			get
			{
				return Size;
			}
			set
			{
				Size = value;
			}
		}

		[DataMember]
		public virtual Guid? uui_unitDefinition { get; set; }

		[DataMember]
		public virtual Guid? uui_SecondaryUnitDefinition { get; set; }

		/// <summary>
		/// The value is kept as the enum name in a private string. Null stays null in both
		/// directions.
		/// </summary>
		[DataMember]
		public virtual DisplayType? DisplayType
		{
			get
			{
				if (_displayType == null)
				{
					return null;
				}
				var displayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.None;
				// If the stored name does not parse, TryParse overwrites its out argument with the
				// enum's default value. The getter then returns that value instead of failing.
				Enum.TryParse(_displayType, out displayType);
				return displayType;
			}
			set
			{
				if (value == null)
				{
					_displayType = null;
				}
				else
				{
					_displayType = value.ToString();
				}
			}
		}

		public virtual string AGS_Name { get; set; }

		[DataMember]
		public virtual decimal Order { get; set; }
		public virtual bool IsSystemProperty { get; set; }

		/// <summary>
		/// True if any one of the three holds: an active calculated field, a trigger result, or the
		/// restricted flag.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return HasActiveCalculatedField || IsTriggerResult || IsRestricted; }
		}

		[DataMember]
		public virtual string Expression { get; set; }

		[DataMember]
		public virtual bool IsCalculatedFieldActive { get; set; }

		[DataMember]
		public virtual bool IsDepth { get; set; }

		[DataMember]
		public virtual bool IsDepthJoin { get; set; }

		[DataMember]
		public virtual bool IsBaseDepth { get; set; }

		[DataMember]
		public virtual bool IsTopDepth { get; set; }

		[DataMember]
		public virtual bool IsTriggerResult { get; set; }

		[DataMember]
		public virtual bool IsRestricted { get; set; }

		/// <summary>
		/// Needs both the flag and a non-empty Expression. A property with the flag set but an
		/// empty Expression stays editable unless other flags apply.
		/// </summary>
		public virtual bool HasActiveCalculatedField
		{
			get { return IsCalculatedFieldActive && !String.IsNullOrEmpty(Expression); }
		}

		/// <summary>
		/// New properties start active and nullable, and every other constructor and factory
		/// inherits these defaults.
		/// </summary>
		public PropertyDefinition()
		{
			IsActive = true;
			IsNullable = true;
		}

		/// <summary>
		/// The entity must not be null. Its name, Id and project are copied, not kept as a
		/// reference, so later changes to the entity do not reach this property.
		/// </summary>
		public PropertyDefinition(EntityDefinition entity, string propertyName)
			: this()
		{
			EntityName = entity.EntityName;
			PropertyName = propertyName;
			uui_entityDefinition = entity.Id;
			uui_Project = entity.uui_Project;
		}

		/// <summary>
		/// Any IPropertyDefinition with the same EntityName and PropertyName counts as equal, even
		/// one of a different class. The strings are compared with case-sensitive ==.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			var other = obj as IPropertyDefinition;

			if (other == null)
			{
				return false;
			}

			if (EntityName == other.EntityName && PropertyName == other.PropertyName)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Hashes the same pair that Equals compares. For example, Borehole and Depth hash the
		/// string Borehole|Depth.
		/// </summary>
		public override int GetHashCode()
		{
			return (EntityName + "|" + PropertyName).GetHashCode();
		}

		public override string ToString()
		{
			return EntityName + " " + PropertyName;
		}

		/// <summary>
		/// The factories set Type through its setter, which also writes NHibernateType. Each one
		/// pairs the type with a display type that matches it.
		/// </summary>
		public static PropertyDefinition NewPropertyGuid(EntityDefinition entity, string propertyName)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.Guid, DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.ShortText };
		}

		public static PropertyDefinition NewPropertyPickList(EntityDefinition entity, string propertyName)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.PickList, DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.PickList };
		}

		public static PropertyDefinition NewPropertyString(EntityDefinition entity, string propertyName, int length, DisplayType displayType, string displayName = null)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.String, Length = length, DisplayType = displayType, DisplayNameShort = displayName };
		}

		/// <summary>
		/// The total figure count goes into Size via Length. For example, (entity, "Depth", 10, 2)
		/// gives Size 10 and DecimalPlaces 2, which read back as Precision 10 and Scale 2.
		/// </summary>
		public static PropertyDefinition NewPropertyDecimal(EntityDefinition entity, string propertyName, int totalSignificantFigures, int decimalPlaces)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.Decimal, Length = totalSignificantFigures, DecimalPlaces = decimalPlaces, DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Number };
		}

		public static PropertyDefinition NewPropertyIntegar(EntityDefinition entity, string propertyName, string displayName = null)
		{
			// F0 is the standard .NET fixed-point format with no decimal places.
			return new PropertyDefinition(entity, propertyName) { Type = DataType.Integer, DisplayFormat = "F0", DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Number, DisplayNameShort = displayName };
		}

		/// <summary>
		/// The display type defaults to DateTime, and the caller can pass another value.
		/// </summary>
		public static PropertyDefinition NewPropertyDateTime(EntityDefinition entity, string propertyName, DisplayType displayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.DateTime)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.DateTime, DisplayType = displayType };
		}

		public static PropertyDefinition NewPropertyTimeSpan(EntityDefinition entity, string propertyName)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.TimeSpan, DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Time };
		}

		public static PropertyDefinition NewPropertyBoolean(EntityDefinition entity, string propertyName)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.Boolean, DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Boolean };
		}

		public static PropertyDefinition NewPropertyImage(EntityDefinition entity, string propertyName)
		{
			return new PropertyDefinition(entity, propertyName) { Type = DataType.Image, DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Image };
		}

		public virtual PropertyDefinition Clone()
		{
			return (PropertyDefinition)MemberwiseClone();
		}

		/// <summary>
		/// This is a shallow copy. With newId set, the clone gets a fresh Id from
		/// GuidCombGenerator, called with a null session. Either way, the clone still equals the
		/// original, since Equals compares only the two names.
		/// </summary>
		public virtual PropertyDefinition Clone(bool newId)
		{
			var clone = (PropertyDefinition)MemberwiseClone();
			if (newId)
			{
				clone.Id = (Guid)Entity.GuidCombGenerator.Generate((ISessionImplementor)null, null);
			}
			
			return clone;
		}

		/// <summary>
		/// Enum.Parse matches the name case-sensitively and throws for an unknown name. The
		/// DisplayType getter, by contrast, falls back to the default value.
		/// </summary>
		public virtual void SetDisplayType(string displayType)
		{
			var newDisplayType =
				(DisplayType)Enum.Parse(typeof(DisplayType), displayType);
			DisplayType = newDisplayType;
		}


		/// <summary>
		/// Lists the same two names that Equals and GetHashCode use.
		/// </summary>
		public override List<string> KeyProperties()
		{
			var keyProps = new List<string>();
			keyProps.Add(this.GetPropertyName<PropertyDefinition, string>(this, p => p.EntityName));
			keyProps.Add(this.GetPropertyName<PropertyDefinition, string>(this, p => p.PropertyName));
			return keyProps;
		}
	}
}
