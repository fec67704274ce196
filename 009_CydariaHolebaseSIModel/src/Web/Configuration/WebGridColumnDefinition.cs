using System;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Grid column definition for the web client.
    /// </summary>
    public class WebGridColumnDefinition
    {
        /// <summary>
        /// The unique identifier for this grid column definition.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Indicates whether this is visible and or read only (i.e. whether it is used for display and or to change).
        /// </summary>
        public GridColumnMode? Availibility { get; set; }

        /// <summary>
        /// A default value to use for this grid column when a new grid entity is created.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// The entity name that this grid column definition displays.
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// The column header display value.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// The decimal index used to order the column headers in the grid.
        /// </summary>
        public decimal? Index { get; set; }

        /// <summary>
        /// Indicates whether this column is filterable, in the web client.
        /// </summary>
        public bool? IsFilterable { get; set; }

        /// <summary>
        /// Indicates whether this column is groupable, in the web client.
        /// </summary>
        public bool? IsGroupable { get; set; }

        /// <summary>
        /// Whether the associated entity is the main entity for this grid.
        /// </summary>
        public bool? IsMainEntityColumn { get; set; }

        /// <summary>
        /// Whether the associated entity is the parent entity for this grid.
        /// </summary>
        public bool? IsParentEntityColumn { get; set; }

        /// <summary>
        /// Identifies this column as a read only column.
        /// </summary>
        public bool? IsReadOnly { get; set; }

        /// <summary>
        /// Identifies this column as sortable.
        /// </summary>
        public bool? IsSortable { get; set; }

        /// <summary>
        /// The name of the associated entity's property that this grid column displays.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Indicates whether the column is visible in the client.
        /// </summary>
        public GridColumnMode? Visibility { get; set; }

        /// <summary>
        /// Identifies the widget used to display this grid column.
        /// </summary>
        public DisplayType? GridDisplayType { get; set; }

        /// <summary>
        /// Whether this column uses a picklist.
        /// </summary>
        public bool? IsPicklistColumn { get; set; }

        /// <summary>
        /// The id of the picklist group uesd by this grid column.
        /// </summary>
        public Guid? PicklistGroupId { get; set; }

        /// <summary>
        /// Whether this field holds a reference to another entity.
        /// </summary>
        public bool? IsReferenceField { get; set; }

    }
}
