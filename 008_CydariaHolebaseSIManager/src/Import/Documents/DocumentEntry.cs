using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Import.Documents
{
    /// <summary>
    /// Holds the data for one document being imported, including the key field name and value pairs
    /// that identify its record.
    /// </summary>
    public class DocumentEntry
    {
        /// <summary>
        /// Gets or sets the project id.
        /// </summary>
        /// <value>The project id.</value>
        public string ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>The path.</value>
        public string Path
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the absolute path.
        /// </summary>
        /// <value>The absolute path.</value>
        public string AbsolutePath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the entity.
        /// </summary>
        /// <value>The name of the entity.</value>
        public string EntityName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the stored id.
        /// </summary>
        /// <value>The stored id.</value>
        public Guid? StoredInstanceId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        /// <value>The category id.</value>
        public Guid? CategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status id.
        /// </summary>
        /// <value>The status id.</value>
        public Guid? StatusId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the key fields.
        /// </summary>
        /// <value>The key fields.</value>
        public IList<KeyValuePair<string, object>> KeyFields
        {
            get;
            private set;
        }

        public DocumentEntry()
        {
            // KeyFields starts empty, never null, and it can only be replaced from within the
            // class.
            this.KeyFields = new List<KeyValuePair<string, object>>();
        }
    }
}
