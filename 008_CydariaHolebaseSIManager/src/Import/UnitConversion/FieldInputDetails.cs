namespace Cydaria.HolebaseSI.Manager.Import.UnitConversion
{
    /// <summary>
    /// Represents a field target
    /// </summary>
    public class FieldInputDetails
    {
        /// <summary>
        /// Group source of input field.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        public string InputGroup { get; set; }

        /// <summary>
        /// Gets the name of the field.
        /// </summary>
        /// <value>
        /// The name of the field.
        /// </value>
        public string FieldSource { get; set; }
    }
}
