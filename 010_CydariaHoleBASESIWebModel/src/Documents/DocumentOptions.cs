using System;

namespace Cydaria.HoleBASESI.Web.Model.Documents
{
    /// <summary>
    /// The Document record sent before its file. The client chooses the Id, and the upload routes
    /// are keyed by it.
    /// </summary>
    public class DocumentOptions
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        public DocumentOptionsType? Type { get; set; }

        public long FileSize { get; set; }

        public int Version { get; set; }

        public Guid? ParentVersionId { get; set; }

        public Guid? Project { get; set; }

        public Guid? ConfigPack { get; set; }
    }

    /// <summary>
    /// A Document record with its extended metadata; it is persisted through the extended route.
    /// </summary>
    public class DocumentMetadataOptions : DocumentOptions
    {
        public string ParentProgram { get; set; }

        public string FileFSETReference { get; set; }

        public bool Secured { get; set; }

        public bool ReportOutput { get; set; }

        public bool IncludeInAGSExport { get; set; }

        public Guid? uui_Status { get; set; }

        public Guid? uui_Category { get; set; }

        public Guid UserUploaded { get; set; }

        public DateTime DateUploaded { get; set; }
    }
}
