/*
 * Entity describing a temporary file by name, optional length and owning user; Created defaults to
 * local time at construction.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Documents.Temporary
{
    public class TemporaryDocument : Entity
	{
		public virtual string Name { get; set; }
		public virtual long? Length { get; set; }
		public virtual DateTime? Created { get; set; }
		public virtual Guid? User { get; set; }

	    public TemporaryDocument()
	    {
            Created = DateTime.Now;
	    }
	}
}
