using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Model;


namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Grid
{
    /// <summary>
    /// Class hold information about columns within a GridDefinition, 
    /// this details how to show and display a particular PropertyDefinitionMetadata.
    /// </summary>
	[DataContract]
	[DebuggerDisplay("{Header}")]
    public class GridColumnDefinition : CPMEntity, IPropertyViewDefinition, IComparable<GridColumnDefinition>
    {
        /// <summary>
        /// Creates a new instance of the <see cref="GridColumnDefinition"/> class.
        /// </summary>
        /// <param name="propertyDefinitionMetadata">The PropertyDefinitionMetadata that this GridColumnDefinition will represent.</param>
        public GridColumnDefinition(PropertyDefinitionMetadata propertyDefinitionMetadata): this()
        {
            // Filterable, groupable, sortable and editable by default, with both modes left at
            // None.
            this.EntityName = propertyDefinitionMetadata.EntityName;
            this.PropertyName = propertyDefinitionMetadata.PropertyName;
            this.Header = propertyDefinitionMetadata.Title;
            this.Index = propertyDefinitionMetadata.Order;
            this.IsFilterable = true;
            this.IsGroupable = true;
            this.IsReadonly = false;
            this.IsSortable = true;
            this.Visibility = GridColumnMode.None;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="GridColumnDefinition"/> class.
        /// </summary>
        /// <param name="propertyDefinition">The PropertyDefinition that this will be based on</param>
        public GridColumnDefinition(ConfigurationPack.Model.PropertyDefinition propertyDefinition)
            : this()
        {
            // Same defaults as the metadata constructor, but the header comes from
            // DisplayNameShort, which may be null.
            this.EntityName = propertyDefinition.EntityName;
            this.PropertyName = propertyDefinition.PropertyName;
            this.Header = propertyDefinition.DisplayNameShort;
            this.Index = propertyDefinition.Order;
            this.IsFilterable = true;
            this.IsGroupable = true;
            this.IsReadonly = false;
            this.IsSortable = true;
            this.Visibility = GridColumnMode.None;
        }

        /// <summary>
        /// Prevent NHibernate from calling default constructor
        /// </summary>
        protected GridColumnDefinition()
        {}

        /// <summary>
        /// Gets or sets whether this GridColumnDefinition shows or hides or hide the column.
        /// </summary>
        [DataMember]
        public virtual GridColumnMode Availability { get; set; }

        /// <summary>
        /// Gets or sets the default value to show in this column.
        /// </summary>
        [DataMember]
        public virtual string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the name of the  EntityDefinition that this GridColumnDefinition represents.
        /// </summary>
        [DataMember]
        public virtual string EntityName { get; set; }

        /// <summary>
        /// Gets or sets the header of hte GridColumnDefinition that this GridColumnDefinition represents.
        /// </summary>
        [DataMember]
        public virtual string Header { get; set; }

        /// <summary>
        /// Gets or sets whether a column can be filtered on to not.
        /// </summary>
        [DataMember]
        public virtual bool IsFilterable { get; set; }

        /// <summary>
        /// Gets or sets whether a column can be groups on to not.
        /// </summary>
        [DataMember]
        public virtual bool IsGroupable { get; set; }

        /// <summary>
        /// Gets or sets whether a column is readonly in the grid.
        /// </summary>
        [DataMember]
        public virtual bool IsReadonly { get; set; }

        /// <summary>
        /// Gets or sets whether a column can be sorted on to not.
        /// </summary>
        [DataMember]
        public virtual bool IsSortable { get; set; }

        /// <summary>
        /// Gets or sets the name of the PropertyDefinition that this GridColumnDefinition represents.
        /// </summary>
        [DataMember]
        public virtual string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the GridColumnMode.
        /// </summary>
        [DataMember]
        public virtual GridColumnMode Visibility { get; set; }

        /// <summary>
        /// Gets or sets the instance of the GridDefinition that this GridColumnDefinition is associated to.
        /// </summary>
        [DataMember]
        public virtual Guid? uui_GridDefinition { get; set; }

        /// <summary>
        /// Gets or sets whether this column was auto-generated or not.
        /// </summary>
        [DataMember]
        public virtual bool IsAutoGenerated { get; set; }

        #region IComparable<GridColumnDefinition> Members

        /// <summary>
        /// Compares to a GridColumnDefinition based on its index.
        /// </summary>
        /// <param name="other">The instance of the GridColumnDefinition to compare to.</param>
        /// <returns>Returns an int showing comparison between two instancse.</returns>
        int IComparable<GridColumnDefinition>.CompareTo(GridColumnDefinition other)
        {
            // A null other sorts first. Index is a decimal, so 1.5 slots between 1 and 2.
            return other != null ? this.Index.CompareTo(other.Index) : 1;
        }

        #endregion

        /// <summary>
        /// Creates a hashcode based on EntityName and PropertyName.
        /// </summary>
        /// <returns>Returns the int has code</returns>
        public override int GetHashCode()
        {
            // Equal EntityName and PropertyName give equal hash codes, matching Equals. The "|"
            // separator keeps "ab"+"c" apart from "a"+"bc". A null name joins as empty text.
            return (this.EntityName + "|" + this.PropertyName).GetHashCode();
        }

        /// <summary>
        /// Checks if a GridColumnDefinition is equal to another class, based on EntityName and PropertyName.
        /// </summary>
        /// <param name="obj">The object to solve equality on</param>
        /// <returns>Returns the true or false if the objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // Matches any IPropertyDefinition by entity and property name, not only other columns,
            // and not by Id.
            if (obj != null)
            {
                var iPropertyDefinition = obj as IPropertyDefinition;
                if (iPropertyDefinition != null)
                {
                    return iPropertyDefinition.EntityName == this.EntityName &&
                           iPropertyDefinition.PropertyName == this.PropertyName;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets or sets the decimal index of the grid column. Used to define the order of the columns.
        /// </summary>
        [DataMember]
        public virtual decimal Index { get; set; }

        /// <summary>
        /// Gets or sets whether the entity column is a main entity column in the grid.
        /// </summary>
        [DataMember]
        public virtual bool? IsMainEntityColumn { get; set; }

        /// <summary>
        /// Gets or sets whether the entity column is a parent entity column in the grid.
        /// </summary>
        [DataMember]
        public virtual bool? IsParentEntityColumn { get; set; }

        /// <summary>
        /// The key properties for this instance.
        /// </summary>
        /// <returns>A list of property names.</returns>
        public override List<string> KeyProperties()
        {
            // Returns null, so a column has no key properties of its own and belongs to its grid
            // through uui_GridDefinition.
            return null;
        }
    }
}
