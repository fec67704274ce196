namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Model to represent a picklist group value.
    /// </summary>
    public class WebPicklistGroupValue
    {
        /// <summary>
        /// The value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The value description.
        /// </summary>
        public string Description { get; set; }
    }
}
