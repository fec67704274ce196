using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    ///// <summary>
    ///// The sole purpose for this class is to keep track of the indexes of values in the result of the inside query
    ///// </summary>
    public class PropertyLookup
    {
        private Dictionary<string, int> _properties = new Dictionary<string, int>();
        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>
        /// The properties - Key is PropertyName, Value is index of that property in the distinct collection
        /// </value>
        public Dictionary<string, int> Properties { get { return _properties; } }
        /// <summary>
        /// Gets or sets the index of the entity.
        /// </summary>
        /// <value>
        /// The index of the entity.
        /// </value>
        public int EntityIndex { get; set; }

        /// <summary>
        /// Gets the property index.
        /// </summary>
        /// <param name="property">The property name.</param>
        /// <returns></returns>
        public int GetPropertyIndex(string property)
        {
            // Throws KeyNotFoundException for a property name that was never registered.
            return _properties[property];
        }

    }
}
