/*
 * Data-contract entity describing a stored document: its name, file details, version, type and
 * free-form properties. New instances start active, KeyProperties names Name and Type as the pair
 * that identifies a document, and ToString returns the name, which may be null.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Documents
{
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.Documents")]
    public class Document : CPMEntity
	{
        [DataMember]
		public virtual string Name { get; set; }
        
		[DataMember]
		public virtual string Description { get; set; }
        
		[DataMember]
		public virtual string FileName { get; set; }
        
		[DataMember]
		public virtual string Extension { get; set; }
        
		[DataMember]
		public virtual long FileSize { get; set; }
        
        [DataMember]
		public virtual int Version { get; set; }
        
		[DataMember]
		public virtual DocumentType? Type { get; set; }
		/// <summary>
		/// Not marked DataMember, so it is left out of data-contract serialization, unlike the
		/// other document fields.
		/// </summary>
		public virtual Guid? ParentVersionId { get; set; }

		[DataMember]
		public virtual string Properties { get; set; }

        public Document()
        {
            IsActive = true;
        }

		public override List<string> KeyProperties()
		{
			return new List<string>
			{
				this.GetPropertyName<Document, string>(p => p.Name),
				this.GetPropertyName<Document, DocumentType?>(p => p.Type)
			};
		}

		public override string ToString()
		{
			return Name;
		}
    }
}
