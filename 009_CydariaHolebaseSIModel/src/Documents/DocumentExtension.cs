/*
 * Entity holding a name, extension, file size and optional project id, with no behaviour of its
 * own.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Documents
{
    public class DocumentExtension : Entity
	{
		public virtual string Name { get; set; }
		public virtual string Extension { get; set; }
		public virtual long FileSize { get; set; }
		public virtual Guid? uui_Project { get; set; }

	    public DocumentExtension()
	    {
	    }
    }
}
