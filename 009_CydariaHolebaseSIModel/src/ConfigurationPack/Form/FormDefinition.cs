using System.Collections.Generic;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Form
{
	/// <summary>
	/// Defines a form
	/// </summary>
	public class FormDefinition : CPMEntity, IEntityViewDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FormDefinition"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public FormDefinition(string name) : this()
		{
			// The chained constructor has already created the field list.
			Name = name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormDefinition"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="mainEntity">The main entity.</param>
		public FormDefinition(string name, IEntityDefinition mainEntity) : this()
		{
			// mainEntity must not be null; EntityName is read from it with no check.
			Name = name;
			EntityName = mainEntity.EntityName;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="FormDefinition"/> class.
		/// </summary>
		public FormDefinition()
		{
			// Every constructor ends up here, so FormFieldDefinitions is never null after
			// construction.
			FormFieldDefinitions = new List<FormFieldDefinition>();
		}

		/// <summary>
		/// Gets or sets the name of the entity.
		/// </summary>
		/// <value>The name of the entity.</value>
		public virtual string EntityName { get; set; }

		/// <summary>
		/// Gets or sets the form field definitions.
		/// </summary>
		/// <value>The form field definitions.</value>
		public virtual ICollection<FormFieldDefinition> FormFieldDefinitions { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public virtual string Name { get; set; }

		#region IEntityViewDefinition Members

		IEnumerable<IPropertyViewDefinition> IEntityViewDefinition.PropertyViewDefinitions
		{
			get { return FormFieldDefinitions; }
		}


		string IEntityViewDefinition.SystemArea
		{
			// Fixed area label that sets forms apart from grids and views.
			get { return "Form"; }
		}

		#endregion

		/// <summary>
		/// The key properties for this instance.
		/// </summary>
		/// <returns>A list of property names.</returns>
		public override List<string> KeyProperties()
		{
			var keys = new List<string>();
			// Forms are matched by Name, so names must be unique among forms.
			keys.Add(this.GetPropertyName<FormDefinition, string>(p => p.Name));
			return keys;
		}
	}
}
