/*
 * NHibernate getter and setter for one mapped property of a DynamicModel. The constructor sorts
 * the property once into Id, Type or plain Property mode, and Get and Set switch on that mode to
 * reach the Id, the type name or the model's indexer. Set turns on IsLoading around each write, so
 * values coming from the database are recorded as originals instead of counting as changes.
 */
using System;
using System.Collections;
using System.Reflection;
using Cydaria.HolebaseSI.Model.Dynamic.Metadata;
using NHibernate.Engine;
using NHibernate.Mapping;
using NHibernate.Properties;

namespace Cydaria.HolebaseSI.Model.Dynamic
{
    internal sealed class DynamicModelAccessor : IGetter, ISetter
    {
        private enum PropertyMode
        {
            None,
            Id,
            Type,
            Property
        }

        private readonly PropertyMode _propertyMode;
        private readonly string _name = string.Empty;

        public DynamicModelAccessor(Property property)
        {
            _name = property.Name;

            var propertyType = NHibernateHelpers.GetPropertyType(property);
            switch (propertyType)
            {
                case PropertyTypes.Id:
                    _propertyMode = PropertyMode.Id;
                    break;
                case PropertyTypes.CoreProperties:
                case PropertyTypes.CustomProperties:
                    // A core or custom property literally named Type maps to the model's own type
                    // name, not to a dictionary entry.
                    _propertyMode = property.Name.Equals("Type") ? PropertyMode.Type : PropertyMode.Property;
                    break;
                // Guid reference columns are read and written through the dictionary, like
                // ordinary properties.
                case PropertyTypes.CoreReferences:
                case PropertyTypes.CustomReferences:
                    _propertyMode = PropertyMode.Property;
                    break;
                // Any other kind throws, so such properties must be routed elsewhere before this
                // class is built.
                default:
                    throw new NotSupportedException();
            }

            ReturnType = property.Type.ReturnedClass;
        }

        public MethodInfo Method => throw new NotSupportedException();

        public string PropertyName => _name;

        public object Get(object target)
        {
            object value = null;
            // The target must be a DynamicModel; for any other object the cast leaves null.
            var dynamicModel = target as DynamicModel;
            switch (_propertyMode)
            {
                case PropertyMode.Id:
                {
                    value = dynamicModel.Id;
                    break;
                }
                case PropertyMode.Property:
                {
                    value = dynamicModel[_name];
                    break;
                }
                case PropertyMode.Type:
                {
                    // Returns the type name given at construction, not a stored value.
                    value = dynamicModel.Type;
                    break;
                }
                default:
                    throw new NotSupportedException();
            }

            return value;
        }
        public object GetForInsert(object owner, IDictionary mergeMap, ISessionImplementor session)
        {
            return Get(owner);
        }

        public Type ReturnType { get; private set; }

        public void Set(object target, object value)
        {
            var dynamicModel = target as DynamicModel;
            // Set before the write so that the indexer's change handler stores the value as the
            // original, without touching ChangedProperties or raising PropertyChanged.
            dynamicModel.IsLoading = true;
            switch (_propertyMode)
            {
                case PropertyMode.Id:
                {
                    if (dynamicModel != null && value is Guid)
                    {
                        dynamicModel.Id = (Guid) value;
                        dynamicModel.IsLoading = false;
                        break;
                    }
                    // Reached when the id is not a Guid; IsLoading is still set at this point.
                    throw new NotSupportedException();
                }
                case PropertyMode.Property:
                {
                    dynamicModel[_name] = value;
                    dynamicModel.IsLoading = false;
						break;
				}
				case PropertyMode.Type:
				{
					// The type is fixed by the instantiator, so the incoming value is not stored;
					// only IsLoading is cleared.
					dynamicModel.IsLoading = false;
					break;
				}
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
