using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Model;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Form
{
	/// <summary>
	/// Defines a form file definition, holds information about a PropertyDefinitionMetadata and a FormDefinition
	/// to understand if a field should be shown on a form and its properties
	/// </summary>
	public class FormFieldDefinition : CPMEntity, IPropertyViewDefinition, IComparable<FormFieldDefinition>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FormFieldDefinition"/> class.
		/// </summary>
		/// <param name="propertyDefinitionMetadata">The property definition metadata.</param>
		public FormFieldDefinition(PropertyDefinitionMetadata propertyDefinitionMetadata)
			: this()
		{
			// Both modes are left at None, unlike the form-based constructor.
			EntityName = propertyDefinitionMetadata.EntityName;
			PropertyName = propertyDefinitionMetadata.PropertyName;
			Header = propertyDefinitionMetadata.Title;
			Index = propertyDefinitionMetadata.Order;
			IsReadonly = false;
			Visibility = GridColumnMode.None;
		}

		/// <summary>
		/// Creates a new instance of the FormFieldDefinition class based upon the form parameters.
		/// Can be used when creating a form without a custom schema
		/// </summary>
		/// <param name="form">Form that the property belongs to.</param>
		/// <param name="propertyDefinition">The property definition</param>
		public FormFieldDefinition(FormDefinition form, PropertyDefinition propertyDefinition)
			: this()
		{
			EntityName = propertyDefinition.EntityName;
			PropertyName = propertyDefinition.PropertyName;
			// Uses the property name when there is no short display name, so the header is never
			// left empty.
			if (string.IsNullOrEmpty(propertyDefinition.DisplayNameShort))
			{
				Header = propertyDefinition.PropertyName;
			}
			else
			{
				Header = propertyDefinition.DisplayNameShort;
			}
			
			Index = propertyDefinition.Order;
			IsReadonly = false;
			// Fields built this way are visible and editable and go into the "Details" section.
			Visibility = GridColumnMode.ViewAndEdit;
			Availability = GridColumnMode.ViewAndEdit;
			// The form's Id is copied now, so the form must already have its Id set.
			uui_FormDefinition = form.Id;
			SectionName = "Details";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormFieldDefinition"/> class.
		/// </summary>
		public FormFieldDefinition()
		{
		}

		/// <summary>
		/// Gets or sets the name of the entity.
		/// </summary>
		/// <value>The name of the entity.</value>
		public virtual string EntityName { get; set; }

		/// <summary>
		/// Gets or sets the name of the property.
		/// </summary>
		/// <value>The name of the property.</value>
		public virtual string PropertyName { get; set; }

		/// <summary>
		/// Gets or sets the name of the section.
		/// </summary>
		/// <value>The name of the section.</value>
		public virtual string SectionName { get; set; }

		/// <summary>
		/// Gets or sets the index.
		/// </summary>
		/// <value>The index.</value>
		public virtual decimal Index { get; set; }

		/// <summary>
		/// Gets or sets the header.
		/// </summary>
		/// <value>The header.</value>
		public virtual string Header { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is readonly.
		/// </summary>
		/// <value><c>true</c> if this instance is readonly; otherwise, <c>false</c>.</value>
		public virtual bool IsReadonly { get; set; }

		/// <summary>
		/// Gets or sets the uui_ FormDefinition.
		/// </summary>
		/// <value>The uui_ FormDefinition.</value>
		public virtual Guid? uui_FormDefinition { get; set; }

		/// <summary>
		/// Gets or sets the default value.
		/// </summary>
		/// <value>The default value.</value>
		public virtual string DefaultValue { get; set; }

		/// <summary>
		/// Gets or sets whether this field shows or hides the column.
		/// </summary>
		public virtual GridColumnMode Availability { get; set; }

		/// <summary>
		/// Gets or sets the GridColumnMode.
		/// </summary>
		public virtual GridColumnMode Visibility { get; set; }

		#region IComparable<FormFieldDefinition> Members

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this instance.</param>
		/// <returns>
		/// Returns an int showing comparison between two instances.
		/// </returns>
		int IComparable<FormFieldDefinition>.CompareTo(FormFieldDefinition other)
		{
			// A null other sorts first. Index is a decimal, so fields can be placed between
			// others.
			return other != null ? Index.CompareTo(other.Index) : 1;
		}

		#endregion

		/// <summary>
		/// The key properties for this instance.
		/// </summary>
		/// <returns>A list of property names.</returns>
		public override List<string> KeyProperties()
		{
			// Returns null, so a field has no key properties and belongs to its form through
			// uui_FormDefinition.
			return null;
		}
	}
}
