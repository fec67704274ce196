/*
 * Exposes one alias of a DynamicModelViewModel subclass as a PropertyDescriptor, so components
 * that bind through descriptors can read and write dynamic values. GetValue and SetValue cast the
 * component to T and pass the descriptor's Name as the alias. Instances are created only through
 * GetItemPropertyInfo, which pairs the descriptor with the name and type in an ItemPropertyInfo.
 */
using System;
using System.ComponentModel;

namespace Cydaria.HoleBASESI_CAD.ViewModel.PropertyView
{
    public sealed class PropertyViewDefinitionPropertyDescriptor<T> : PropertyDescriptor where T : DynamicModelViewModel<T>
    {
        #region Private Fields

        /// <summary>
        /// Store the property type so we can return it to the RadPivotGridItemPropertyRow.
        /// </summary>
        private readonly Type _propertyType;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Components are expected to be the concrete row view model type.
        /// </summary>
        public override Type ComponentType => typeof (T);

        public override bool IsReadOnly => false;

        /// <summary>
        /// Comes from the caller, not from the stored value; for a TimeSpan alias the dictionary
        /// holds a long, but GetValue returns a TimeSpan.
        /// </summary>
        public override Type PropertyType => _propertyType;

        #endregion Public Properties

        #region Public Methods

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return (component as T).GetValue(Name);
        }

        /// <summary>
        /// Get the <see cref="ItemPropertyInfo"/> neccessary for the RadPivotGridItemPropertyRow.
        /// </summary>
        /// <param name="propertyName"> </param>
        /// <param name="propertyType"> </param>
        /// <returns></returns>
        public static ItemPropertyInfo GetItemPropertyInfo(string propertyName, Type propertyType)
        {
            var propertyViewDefinitionPropertyDescriptor = new PropertyViewDefinitionPropertyDescriptor<T>(propertyName, propertyType);
            return new ItemPropertyInfo(propertyName, propertyType, propertyViewDefinitionPropertyDescriptor);
        }

        /// <summary>
        /// Consistent with CanResetValue returning false, so no reset path is offered.
        /// </summary>
        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Values are never marked for serialization through this descriptor.
            return false;
        }

        public override void SetValue(object component, object value)
        {
            (component as T).SetValue(Name, value);
        }

        #endregion Public Methods

        #region Private Constructors

        /// <summary>
        /// Passing null attributes gives the descriptor no attributes.
        /// </summary>
        private PropertyViewDefinitionPropertyDescriptor(string propertyName, Type propertyType)
            : base(propertyName, null)
        {
            _propertyType = propertyType;
        }

        #endregion Private Constructors
    }
}
