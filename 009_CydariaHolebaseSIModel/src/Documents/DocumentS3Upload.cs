/*
 * Entity pairing a document id with an upload id; ToString returns the upload id, which may be
 * null.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Documents
{
    public class DocumentS3Upload : Entity
	{
		public virtual Guid? Document { get; set; }
		public virtual string UploadId { get; set; }

	    public DocumentS3Upload()
	    {
	    }

	    public override string ToString()
	    {
		    return UploadId;
	    }
	}
}
