/*
 * Plain holder tying a document's metadata to an entity, object and location, together with
 * category and status text.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Documents
{
    public class DocumentLocationLink
    {
		public DocumentMetaData Document { get; set; }
		public string EntityName { get; set; }
		public Guid uui_Object { get; set; }
		public Guid uui_Location { get; set; }
		public string Category { get; set; }
		public string Status { get; set; }
    }
}
