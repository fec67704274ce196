using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;


namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Grid
{
    /// <summary>
    /// Class to hold a definition of how a grid will appear and behave in the UI.
    /// </summary>
	[DebuggerDisplay("{Name}")]
	[DataContract]
    public class GridDefinition : CPMEntity, IEntityViewDefinition, IGridDefinition
    {
        #region CTORS
            /// <summary>
            /// Creates a new instance of the <see cref="GridDefinition"/> class.
            /// </summary>
            /// <param name="name">The name of the Grid, needs to be unique within the grids.</param>
            public GridDefinition(string name) : this()
            {
                this.Name = name;
            }

            /// <summary>
            /// Creates a new instance of the <see cref="GridDefinition"/> class.
            /// </summary>
            /// <param name="name">The name of the Grid, needs to be unique within the grids.</param> 
            /// <param name="mainEntity">The Main Entity that the grid is associated with.</param>
            public GridDefinition(string name, IEntityDefinition mainEntity): this()
            {
                // mainEntity must not be null; EntityName is read from it with no check.
                this.Name = name;
                this.EntityName = mainEntity.EntityName;
            }

            /// <summary>
            /// Creates a new instance of the <see cref="GridDefinition"/> class.
            /// </summary>
            /// <param name="name">The name of the Grid, needs to be unique within the grids.</param>
            /// <param name="mainEntity">The Main Entity that the grid is associated with.</param>
            /// <param name="isDataEntryGrid">The Grid is for data entry</param> 
            public GridDefinition(string name,IEntityDefinition mainEntity,bool isDataEntryGrid)
                : this(name,mainEntity)
            { 
                // The flag is set after the chained constructor has set name and entity.
                this.IsDataEntryGrid = isDataEntryGrid;
            }
        #endregion
         /// <summary>
        /// Prevent NHibernate from calling default constructor
        /// </summary>
        protected GridDefinition()
        {
            // Every constructor chains here, so GridColumnDefinitions is never null after
            // construction.
            this.GridColumnDefinitions = new List<GridColumnDefinition>();
        }

        /// <summary>
        /// Gets or set the entity name that this grid is associated with.
        /// </summary>
        [DataMember]
        public virtual string EntityName { get; set; }

		/// <summary>
		/// Gets or sets the GridColumnDefinitions that form part of the grid.
		/// </summary>
		[DataMember]
		public virtual ICollection<GridColumnDefinition> GridColumnDefinitions { get; set; }

        /// <summary>
        /// Gets the GridType.
        /// </summary>
        public virtual GridType GridType
        {
            get
            {
                // Fixed value, never stored, which sets this grid apart from ViewGridDefinition.
                return GridType.DynamicModelGrid;
            }
        }

        /// <summary>
        /// Gets or sets whether the grid is for Data Entry. If so if cannot be re-ordered or deleted.
        /// </summary>
        [DataMember]
        public virtual bool IsDataEntryGrid { get; set; }

        /// <summary>
        /// Gets or sets the name of the grid.
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets whether a grid is readonly.
        /// </summary>
        [DataMember]
        public virtual bool IsReadOnly { get; set; }

        #region IGridDefinition Members

        IEnumerable<IPropertyViewDefinition> IEntityViewDefinition.PropertyViewDefinitions
        {
            get
            {
                return GridColumnDefinitions;
            }
        }

        string IEntityViewDefinition.SystemArea
        {
            get
            {
                // Fixed area label that tells grid definitions apart from form and view
                // definitions.
                return "Grid";
            }
        }

        #endregion

        /// <summary>
        /// The key properties for this instance.
        /// </summary>
        /// <returns>A list of property names.</returns>
        public override List<string> KeyProperties()
        {
            // Grids are matched by Name, so names must be unique among grids.
            var keys = new List<string>();
            keys.Add(this.GetPropertyName<GridDefinition,string>(p => p.Name));
            return keys;
        }
    }
}
