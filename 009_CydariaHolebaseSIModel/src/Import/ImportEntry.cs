/*
 * Stored record of one import: upload and import users and times, origin, comment, status,
 * project, file count, compression flag, source format and task options text.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Import
{
    public class ImportEntry : Entity
    {
        public virtual Guid? User { get; set; }

        public virtual DateTime? Timestamp { get; set; }

        public virtual Guid? UploadUser { get; set; }

        public virtual DateTime? UploadTime { get; set; }

        public virtual Guid? ImportUser { get; set; }

        public virtual DateTime? ImportTime { get; set; }

        public virtual string Origin { get; set; }

        public virtual string Comment { get; set; }

        public virtual ImportStatus Status { get; set; }

        public virtual Guid? Project { get; set; }

        public virtual int FileCount { get; set; }

        public virtual bool Compressed { get; set; }

        public virtual SourceFormat Format { get; set; }

        public virtual string ImportTaskOptions { get; set; }

        /// <summary>
        /// Comment and Origin start as empty strings rather than null, Status as Unspecified and
        /// Format as AGS31, so an entry for any other source must set Format itself.
        /// </summary>
        public ImportEntry()
        {
            Comment = String.Empty;
            Status = ImportStatus.Unspecified;
            Format = SourceFormat.AGS31;
            Origin = string.Empty;
        }
    }
}
