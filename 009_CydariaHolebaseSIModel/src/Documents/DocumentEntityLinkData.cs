/*
 * Flat record joining a document's metadata to the entity, location, object, status and category
 * it is linked to, plus audit fields. The copying constructor fills the document part from a
 * DocumentMetaData and leaves the link-specific fields for the caller.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Documents
{
    public class DocumentEntityLinkData : DocumentMetaData
	{
		public Guid Id { get; set; }
		public string EntityName { get; set; }
		public string LocationId { get; set; }
		public Guid uui_Location { get; set; }
		public Guid ObjectId { get; set; }
		public string Identifier { get; set; }
		public Guid DocumentId { get; set; }
		public string StatusValue { get; set; }
		public string CategoryValue { get; set; }
		public Guid? StatusGuid { get; set; }
		public Guid? CategoryGuid { get; set; }

		public DateTime SysDate { get; set; }
		public Guid SysUser { get; set; }
		public string SysAction { get; set; }

		public DocumentEntityLinkData()
		{ }

		public DocumentEntityLinkData(DocumentMetaData document)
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
			// The source's status and category ids go into StatusGuid and CategoryGuid; the text
			// fields StatusValue and CategoryValue stay unset.
			StatusGuid = document.uui_Status;
			CategoryGuid = document.uui_Category;
			FileFSETReference = document.FileFSETReference;
			IncludeInAGSExport = document.IncludeInAGSExport;
			Secured = document.Secured;
			ReportOutput = document.ReportOutput;
			ParentProgram = document.ParentProgram;
			ParentVersionId = document.ParentVersionId;
			// DocumentId and Id both take the source document's id.
			DocumentId = document.Id;
			// Value throws InvalidOperationException when sysDate or sysUser is empty, so the
			// source must already carry audit data.
			SysDate = document.sysDate.Value;
			SysUser = document.sysUser.Value;
			SysAction = document.sysActionDesc;
			UserUploaded = document.UserUploaded;
			DateUploaded = document.DateUploaded;
		}
    }
}
