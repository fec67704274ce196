/*
 * Entity whose properties live in a string-keyed dictionary instead of fields, so one class can
 * stand for any entity type named by a string. Every read and write goes through the indexer. A
 * write that changes a value calls OnPropertyChanged. While IsLoading is set, that call records
 * the value as the original. Otherwise it updates ChangedProperties and raises the static
 * PropertyChanged event, unless events are disabled. The audit and snapshot overrides are stored
 * in the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Model.Dynamic
{
	[Serializable]
	public sealed class DynamicModel : Entity, IEntityDefinition
	{
		/// <summary>
		/// Static hook that both constructors run, if it is set, to fill defaults on each new
		/// instance. IsLoading is still false at that point, so its writes count as changes and
		/// raise events.
		/// </summary>
		public static Action<DynamicModel> INITIALISE_PROPERTIES_TO_DEFAULT_VALUES;

		private bool _disableEvents;
		private ValidationErrors _validationErrors;

		private string _type;
		private readonly Dictionary<string, object> _properties;

		/// <summary>
		/// Holds values written while IsLoading was set; later writes compare against them to tell
		/// when a property is back at its loaded value.
		/// </summary>
		Dictionary<string, object> _originalValues = new Dictionary<string, object>();

        public List<DynamicModel> InMemoryDataSource;
        public List<DynamicModel> LinkedData = new List<DynamicModel>();
        public HashSet<string> ChangedProperties = new HashSet<string>();

        public DynamicModel(string type, Guid id) : this(type)
        {
            Id = id;
        }

        public DynamicModel(string type)
        {
				_type = type;
				_properties = new Dictionary<string, object>();
				if(INITIALISE_PROPERTIES_TO_DEFAULT_VALUES != null)
				{
					INITIALISE_PROPERTIES_TO_DEFAULT_VALUES(this);
				}
        }

        string IEntityDefinition.EntityName => _type;

        public override SysAction? sysAction
		{
			// The as cast yields null when the value is missing or of another type, so reading
			// never throws here.
			get => this["sysAction"] as SysAction?;
			set => this["sysAction"] = value;
		}
		public override DateTime? sysDate
		{
			get => this["sysDate"] as DateTime?;
			set => this["sysDate"] = value;
		}
		public override Guid? sysUser 
		{ 
			get => this["sysUser"] as Guid?; 
			set => this["sysUser"] = value;
		}
		public override string sysActionDesc 
		{
			get => this["sysActionDesc"] as string;
			set => this["sysActionDesc"] = value;
		}
		public string Type => _type;
		public object this[string property] 
		{
			get 
			{
				object value = null;
				_properties.TryGetValue(property, out value);
				return value;
			}
			set 
			{
				// Adds the key first, so that setting a new property to null creates the key
				// without raising a change, because null equals the placeholder.
				if (!_properties.ContainsKey(property))
				{
					_properties[property] = null;
				}

				// Object.Equals compares boxed values, so writing 5 over a stored 5 raises
				// nothing.
				if (!Equals(_properties[property], value))
				{
					var oldValue = _properties[property];
					_properties[property] = value;
					OnPropertyChanged(this, property, oldValue, value);
				}
			}
		}
		public Dictionary<string, object>.KeyCollection Keys => _properties.Keys;
        public override Guid? uui_Snapshot
        {
            get => this["uui_Snapshot"] as Guid?;
            set => this["uui_Snapshot"] = value;
        }

        public EntityDefinition EntityDefinition { get; set; }	
		public bool IsPerformingPluginUpdate { get; set; }
		/// <summary>
		/// Reading ValidationErrors creates the collection, so this becomes true after the first
		/// read even if no error was added.
		/// </summary>
		public bool HasValidationErrors => _validationErrors != null;
		public bool IsNew => !sysDate.HasValue;
		public ValidationErrors ValidationErrors
		{
			get
			{
				if(_validationErrors == null)
				{
					_validationErrors = new ValidationErrors();
				}

				return _validationErrors;
			}
		}
		public bool IsLoading { get; set; }

        public void DisableEvents()
		{
			_disableEvents = true;
		}

		/// <summary>
		/// Acts only if events were disabled, and then raises one event flagged
		/// AllPropertiesChanged in place of the per-property events suppressed meanwhile.
		/// </summary>
		public void EnableEvents()
		{
			if (_disableEvents)
			{
				_disableEvents = false;
				if (PropertyChanged != null)
					PropertyChanged(this, new DynamicPropertyEventArgs(true));
			}
		}

		public T Get<T>(string property)
		{
			// Casts directly: a missing property read as a non-nullable value type throws
			// NullReferenceException, and a value of another type throws InvalidCastException.
			return (T)this[property];
		}

		private void OnPropertyChanged(DynamicModel dynamicModel, string property, object oldValue, object newValue)
		{
			// Only log changed properties not loaded properties
			if (!IsLoading)
			{
				// The property leaves ChangedProperties when it is already listed and the new
				// value equals its loaded value, or when it is set to null and had no loaded
				// value. Any other change adds it. Example: Depth is loaded as 5; setting 7 adds
				// Depth, and setting 5 again removes it.
				if (ChangedProperties.Contains(property)
                    && _originalValues.ContainsKey(property) 
                    && Equals(_originalValues[property], newValue) 
                    || (newValue == null && ChangedProperties.Contains(property) && !_originalValues.ContainsKey(property)))
	            {
	                ChangedProperties.Remove(property);
	            }
	            else
	            {
	                ChangedProperties.Add(property);
	            }

				if (PropertyChanged != null && !dynamicModel._disableEvents)
					PropertyChanged(dynamicModel,
						new DynamicPropertyEventArgs(property, newValue, oldValue));
			}
			// If the value is not null store it as an original value
			else if (newValue != null)
			{
				// Null loaded values are not stored, so for those properties the null test above
				// decides removal.
				_originalValues[property] = newValue;
			}
		}
		public void Set<T>(string property, T value)
		{
			this[property] = value;
		}

		public override string ToString()
		{
			return Type + " " + Id;
		}

		public override bool Equals(object obj)
		{
			var otherDynamicModel = obj as DynamicModel;
			return otherDynamicModel != null &&
				otherDynamicModel.Id == Id;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		public bool ContainsKey(string propertyName)
		{
			return _properties.ContainsKey(propertyName);
		}

		public bool ContainsKey(IPropertyDefinition propertyDefinition)
		{
			return _properties.ContainsKey(propertyDefinition.PropertyName);
		}

		public delegate void DynamicPropertyChangedHandler(DynamicModel entity, DynamicPropertyEventArgs e);

		public class DynamicPropertyEventArgs : EventArgs
		{
			public readonly string Propertyname;
			public readonly object Value;
			public readonly object OriginalValue;
			public readonly bool AllPropertiesChanged;

			public DynamicPropertyEventArgs(bool allPropertiesChanged)
			{
				AllPropertiesChanged = allPropertiesChanged;
				Propertyname = null;
				Value = null;
				OriginalValue = null;
			}

			public DynamicPropertyEventArgs(string propertyname)
			{
				Propertyname = propertyname;
				Value = null;
			}

			public DynamicPropertyEventArgs(string propertyname, object value, object originalValue)
			{
				Propertyname = propertyname;
				Value = value;
				OriginalValue = originalValue;
			}
		}

		/// <remarks>
		/// Static event because NHibernate is incapable of sensibly constructing anything with non-trivial construction.
		/// </remarks>
		public static event DynamicPropertyChangedHandler PropertyChanged;
	}
}
