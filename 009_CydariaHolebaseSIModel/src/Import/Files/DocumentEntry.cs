/*
 * Describes one document to import: its project, name, category, status, relative and absolute
 * paths and entity name, plus optional ids for the stored instance, category and status.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Import.Files
{
    public class DocumentEntry
    {
        public string ProjectId { get; set; }

        public string Name { get; set; }

        public string Category { get; set; }

        public string Status { get; set; }

        public string Description { get; set; }

        public string Path { get; set; }

        public string AbsolutePath { get; set; }

        public string EntityName { get; set; }

        public Guid? StoredInstanceId { get; set; }
        public Guid? CategoryId { get; set; }
        public Guid? StatusId { get; set; }

        /// <summary>
        /// The list itself cannot be replaced from outside, only filled; being a list of pairs, it
        /// keeps insertion order and allows repeated keys.
        /// </summary>
        public IList<KeyValuePair<string, object>> KeyFields { get; private set; } = new List<KeyValuePair<string, object>>();

    }
}
