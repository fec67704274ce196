using System.Collections.Generic;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Grid
{
	/// <summary>
	/// A read-only grid definition.
	/// </summary>
	public class ViewGridDefinition : CPMEntity, IGridDefinition
	{
		/// <summary>
		/// Creates a new instance of the <see cref="ViewGridDefinition"/> class.
		/// </summary>
		public ViewGridDefinition()
		{
			// Starts empty so callers can add columns without a null check.
			GridColumnDefinitions = new List<GridColumnDefinition>();
		}

		/// <summary>
		/// Gets or set the descriptive text associated with the grid.
		/// </summary>
		public virtual string Description { get; set; }

		/// <summary>
		/// Gets the entity name associated with this grid.
		/// </summary>
		string IEntityDefinition.EntityName
		{
			get { return EntityName; }
		}

		/// <summary>
		/// Gets or sets the grid columns.
		/// </summary>
		public virtual ICollection<GridColumnDefinition> GridColumnDefinitions { get; set; }

		/// <summary>
		/// Gets the grid type.
		/// </summary>
		public virtual GridType GridType
		{
			// Fixed value that marks this as a view grid rather than a dynamic model grid.
			get { return GridType.ViewGrid; }
		}

		/// <summary>
		/// Gets whether this grid is a data entry grid
		/// </summary>
		public virtual bool IsDataEntryGrid
		{
			// A view grid is never a data entry grid.
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the entityname that this grid applies to.
		/// </summary>
		public virtual string EntityName { get; set; }

		/// <summary>
		/// Gets or sets the name of the grid to use in the user interface.
		/// </summary>
		public virtual string Name { get; set; }

		/// <summary>
		/// Gets the property view definitions.
		/// </summary>
		IEnumerable<IPropertyViewDefinition> IEntityViewDefinition.PropertyViewDefinitions
		{
			get { return GridColumnDefinitions; }
		}

		/// <summary>
		/// Gets the system area.
		/// </summary>
		string IEntityViewDefinition.SystemArea
		{
			// Fixed area label that sets view grids apart from the "Grid" and "Form" areas.
			get { return "View"; }
		}

		/// <summary>
		/// Gets or sets the name of the view used to populate this grid.
		/// </summary>
		public virtual string ViewName { get; set; }

		/// <summary>
		/// Gets or sets the view hash assigned by the server to this grid def.
		/// Used internally of communication between client and server.
		/// </summary>
		public virtual string ViewHash { get; protected set; }

		/// <summary>
		/// View grids are always readonly.
		/// </summary>
		public virtual bool IsReadOnly { get { return true; } }

		/// <summary>
		/// The key properties for this instance.
		/// </summary>
		/// <returns>A list of property names.</returns>
		public override List<string> KeyProperties()
		{
			// Matched by ViewName, not Name, so two view grids on the same view would clash.
			var keys = new List<string>();
			keys.Add(this.GetPropertyName<ViewGridDefinition, string>(g => g.ViewName));
			return keys;
		}
	}
}
