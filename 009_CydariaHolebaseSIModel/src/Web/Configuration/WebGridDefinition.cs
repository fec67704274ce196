using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Grid definition for the web client.
    /// </summary>
    public class WebGridDefinition
    {
        /// <summary>
        /// Unique identifier for the grid.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Display name for this grid.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The entity to use to retrieve and display with this grid.
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// Whether this grid can be used for editing.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// The type of grid to use, i.e. Property
        /// </summary>
        public GridType GridType { get; set; }

        /// <summary>
        /// Whether this grid is a data entry grid.
        /// </summary>
        public bool IsDataEntryGrid { get; set; }

        /// <summary>
        /// Collection of columns for this grid.
        /// </summary>
        public IEnumerable<WebGridColumnDefinition> Columns { get; set; }

        /// <summary>
        /// Create a new grid.
        /// </summary>
        public WebGridDefinition()
        {
            // Columns starts out empty rather than null, so a new grid can be enumerated safely. A
            // setter can still assign null.
            Columns = Enumerable.Empty<WebGridColumnDefinition>();
        }
    }
}
