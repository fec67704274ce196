using System;

namespace Cydaria.HoleBASESI.Web.Model.Import
{
    /// <summary>
    /// One import in a project's import history, with the users given by name.
    /// </summary>
    public class ImportEntry
    {
        public Guid Id { get; set; }

        public string Comment { get; set; }

        public int FileCount { get; set; }

        public DateTime? UploadTime { get; set; }

        public string UploadUser { get; set; }

        public DateTime? ImportTime { get; set; }

        public string ImportUser { get; set; }

        public string Origin { get; set; }

        public ImportStatus Status { get; set; }

        public bool CanDownloadSource { get; set; }
    }
}
