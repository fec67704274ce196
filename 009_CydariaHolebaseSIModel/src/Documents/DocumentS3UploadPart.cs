/*
 * Entity recording one uploaded part of a document by its part number and ETag; ToString returns
 * the ETag.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Documents
{
    public class DocumentS3UploadPart : Entity
	{
		public virtual Guid? Document { get; set; }
		public virtual string ETag { get; set; }
		public virtual int PartNumber { get; set; }

	    public DocumentS3UploadPart()
	    {
	    }

	    public override string ToString()
	    {
		    return ETag;
	    }
    }
}
