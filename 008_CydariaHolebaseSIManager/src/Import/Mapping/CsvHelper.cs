namespace Cydaria.HolebaseSI.Manager.Import.Mapping
{
    using System.IO;
    using LumenWorks.Framework.IO.Csv;

    /// <summary>
    /// Assistance class for parsing CSV values from files or byte arrays
    /// </summary>
    public class CsvHelper
    {
        /// <summary>
        /// The delimiter and quote character are fixed per instance, so one helper reads one file
        /// format.
        /// </summary>
        private readonly string _path;
        private readonly char _delimiter;
        private readonly char _quoteCharacter;

        /// <summary>
        /// Initialises a new instance of the <see cref="CsvHelper"/> class.
        /// </summary>
        /// <param name="path">The path to the csv file</param>
        /// <param name="delimiter">Field delimiter (optional, default comma)</param>
        /// <param name="quoteCharacter">Character used for quoting fields (optional, default double-quote)</param>
        public CsvHelper(string path, char delimiter = ',', char quoteCharacter = '"')
        {
            // A null, empty or whitespace path fails here, so GetHeaders can rely on a non-empty
            // path; a path to a file that does not exist is still accepted.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ImportException(ImportException.Type.InvalidPath, "path = " + path);
            }

            this._path = path;
            this._delimiter = delimiter;
            this._quoteCharacter = quoteCharacter;
        }

        /// <summary>
        /// Gets the fields headers from the import setup and created based on the import output. 
        /// </summary>
        /// <returns>Headers columns as array of strings</returns>
        public string[] GetHeaders()
        {
            string[] headers = null;
            // A missing file is not an error: GetHeaders then returns null rather than an empty
            // array, so callers must check for null.
            if (File.Exists(this._path))
            {
                var name = Path.GetFileName(this._path);
                // FileShare.ReadWrite lets the header be read while another process still has the
                // file open for writing.
                using (var stream = new FileStream(this._path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The second argument says the first record holds headers; the quote character
                    // also serves as the escape, so a doubled quote is a literal quote, lines
                    // starting with '#' are comments, and values are not trimmed.
                    using (var csvReader = new CachedCsvReader(new StreamReader(stream, true), true, this._delimiter, this._quoteCharacter, this._quoteCharacter, '#', ValueTrimmingOptions.None))
                    {
                        //headers
                        headers = csvReader.GetFieldHeaders();            
                    }
                }
            }
            // Null when the file does not exist, otherwise the header names as read from the first
            // record.
            return headers;
        }
    }
}
