/*
 * Document extended with export, security, upload, status and category fields; the parameterless
 * constructor turns ReportOutput on.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Documents
{
    public class DocumentMetaData : Document
	{
	    public virtual string ParentProgram { get; set; }
	    public virtual string FileFSETReference { get; set; }
		public virtual bool Secured { get; set; }
		public virtual bool ReportOutput { get; set; }
		public virtual bool IncludeInAGSExport { get; set; }
		public virtual Guid? uui_Status { get; set; }
		public virtual Guid? uui_Category { get; set; }
		public virtual Guid UserUploaded { get; set; }

		public virtual DateTime DateUploaded { get; set; }
		public DocumentMetaData()
		{
			ReportOutput = true;
		}

		/// <summary>
		/// Copies only the fields Document defines and does not chain to the parameterless
		/// constructor, so ReportOutput stays false and the added fields keep their defaults.
		/// </summary>
		public DocumentMetaData(Document document)
		{
			Id = document.Id;
			Name = document.Name;
			Description = document.Description;
			FileName = document.FileName;
			Extension = document.Extension;
			FileSize = document.FileSize;
			Version = document.Version;
			Type = document.Type;
			uui_Project = document.uui_Project;
		}
    }
}
