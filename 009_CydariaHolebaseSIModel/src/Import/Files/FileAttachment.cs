using System.IO;

namespace Cydaria.HolebaseSI.Model.Import.Files
{
    /// <summary>
    /// Encapsulates the file attachment data as maintained in a source format for
    /// validation and other data management external to HBSI (or ManagedStore).
    /// </summary>
    /// <remarks>
    /// <para>
    /// Note: This class has no hierarchical relationship to <see cref="Entity"/>.
    /// </para>
    /// </remarks>
    public class FileAttachment
    {
        /// <summary>
        /// Defines the uniform filename extension delimiter.
        /// </summary>
        private const string FILENAME_EXTENSION_DELIMITER = ".";

        /// <summary>
        /// Gets the absolute file path for the file.
        /// </summary>
        public string Path { get; private set; }
        /// <summary>
        /// Gets or sets the file name for the attachment (including extension).
        /// </summary>
        public string Filename { get; set; }
        /// <summary>
        /// Gets the extension for the file as indicated by the source information
        /// for the attachment.
        /// </summary>
        public string Extension { get; private set; }
        /// <summary>
        /// Gets the human readable description for the file.
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// Gets the program name as specified by the source information for the
        /// attachment.
        /// </summary>
        public string ProgramName { get; private set; }
        /// <summary>
        /// Gets the document type as it is specified in the source information
        /// for the attachment.
        /// </summary>
        public string DocumentType { get; private set; }
        /// <summary>
        /// Gets the file date as specified by the source information for the
        /// document attachment.
        /// </summary>
        public string FileDate { get; private set; }
        /// <summary>
        /// Gets the free remark for the bearings attachment as migrated with the
        /// source information.
        /// </summary>
        public string Remarks { get; private set; }
        /// <summary>
        /// Gets the length of the file in bytes.
        /// </summary>
        public long Length { get; private set; }

        /// <summary>
        /// Gets or sets the reference for the file.
        /// </summary>
        public string Reference { get; private set; }

        /// <summary>
        /// Construct a new instance of FileAttachment using given values.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="description">The file description.</param>
        /// <param name="program">The program name.</param>
        /// <param name="documentType">The document type.</param>
        /// <param name="fileDate">The file date.</param>
        /// <param name="remarks">Free text remarks.</param>
        /// <param name="reference">Link reference.</param>
        public FileAttachment(
            string path,
            string description,
            string program,
            string documentType,
            string fileDate,
            string remarks,
            string reference)
        {
            // The path is kept exactly as given. Filename and Extension are derived from it.
            Path = path;
            Filename = System.IO.Path.GetFileName(path);
            // The dot is removed: "C:\data\log.pdf" gives "pdf", and "a.tar.gz" gives "gz". A path
            // with no extension gives an empty string, not null.
            Extension = System.IO.Path.HasExtension(path) ?
                System.IO.Path.GetExtension(path).Replace(FILENAME_EXTENSION_DELIMITER, string.Empty) : string.Empty;

            Description = description;
            ProgramName = program;
            DocumentType = documentType;
            FileDate = fileDate;
            Remarks = remarks;
            Reference = reference;

            // Read once at construction. A missing file gives 0 rather than an exception, and
            // later changes to the file are not reflected.
            this.Length = File.Exists(path) ? new FileInfo(path).Length : 0;
        }
    }
}
