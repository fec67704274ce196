using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Documents
{
    /// <summary>
    /// What reading one document list file gave: whether it is valid, its validation errors, and the
    /// entries whose records were found and those that were not.
    /// </summary>
    public class ReadResult
    {
        public string Path { get; set; }

        public bool Valid { get; set; }

        public ValidationErrors ValidationErrors { get; set; }

        public IEnumerable<HolebaseSI.Model.Import.Files.DocumentEntry> Entries { get; set; }

        public IEnumerable<HolebaseSI.Model.Import.Files.DocumentEntry> InvalidEntries { get; set; }
    }
}
