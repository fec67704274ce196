/*
 * Holds the CSV delimiter and quote characters, defaulting to a comma and a double quote.
 */
namespace Cydaria.HolebaseSI.Manager.Import.Formats
{
    public class FormatOptions
    {
        public char CsvDelimiter { get; set; }
        public char CsvQuote { get; set; }

        public FormatOptions()
        {
            CsvDelimiter = ',';
            CsvQuote = '"';
        }
    }
}
