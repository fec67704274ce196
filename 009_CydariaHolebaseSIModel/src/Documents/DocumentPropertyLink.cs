/*
 * Data-contract record attaching a named property value of an entity to a document. KeyProperties
 * names entity, property and value as the identifying set, so the document id is not part of it.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Documents
{
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.Documents")]
    public class DocumentPropertyLink : CPMEntity
	{
		[DataMember]
		public virtual string EntityName { get; set; }
		[DataMember]
		public virtual string PropertyName { get; set; }
		[DataMember]
		public virtual string Value { get; set; }
		[DataMember]
		public virtual Guid? uui_document { get; set; }

		public override List<string> KeyProperties()
		{
			return new List<string>
			{
				this.GetPropertyName<DocumentPropertyLink, string>(p => p.EntityName),
				this.GetPropertyName<DocumentPropertyLink, string>(p => p.PropertyName),
				this.GetPropertyName<DocumentPropertyLink, string>(p => p.Value)
			};
		}
	}
}
