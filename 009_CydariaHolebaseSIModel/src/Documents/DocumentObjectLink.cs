/*
 * Data-contract link between a document and an object of a named entity. KeyProperties names the
 * object id and the document id as the identifying pair and leaves EntityName out of it.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Documents
{
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.Documents")]
	public class DocumentObjectLink : CPMEntity
	{
		[DataMember]
		public virtual string EntityName { get; set; }
		[DataMember]
		public virtual Guid? ObjectId { get; set; }
		[DataMember]
		public virtual Guid? uui_document { get; set; }

		public override List<string> KeyProperties()
		{
			return new List<string>
			{
				this.GetPropertyName<DocumentObjectLink, Guid?>(p => p.ObjectId),
				this.GetPropertyName<DocumentObjectLink, Guid?>(p => p.uui_document)
			};
		}
    }
}
