/*
 * Pairs a string value with a description; Char reads the value as a single character and throws
 * unless it holds exactly one.
 */
namespace Cydaria.HolebaseSI.Model.Common.CSV
{
    public class CSVOption
    {
        public string Value { get; set; }
        public string Description { get; set; }

        public char Char
        {
            get { return char.Parse(Value); }
        }

        public CSVOption(string value, string description)
        {
            Value = value;
            Description = description;
        }
    }
}
