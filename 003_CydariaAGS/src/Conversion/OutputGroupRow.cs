/*
 * Describes one row of output-group settings: a required property and its allowed values, a
 * missing property, tables to skip, headers, and lookup source and destination lists. It also
 * offers a helper that splits the allowed values.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.AGS.Conversion
{
    public class OutputGroupRow
    {
        private static readonly char[] REQUIRED_PROPERTY_VALUES_DELIMITER = new[] { ',' };
        public const string PROPERTIES_DELIMITER = "|";
        public static readonly char[] REQUIRED_PROPERTIES_DELIMITER = new[] { '|' };

        private List<OutputGroupHeader> _headers;

        /// <summary>
        /// The lists start empty rather than null, so callers can add to them at once.
        /// </summary>
        public OutputGroupRow()
        {
            Headers = new List<OutputGroupHeader>();

            LookupRequired = false;
            LookupSources = new List<string>();
            LookupDestinations = new List<string>();
        }

        public string RequiredProperty { get; set; }
        public string RequiredPropertyValues { get; set; }
        public string MissingProperty { get; set; }

        public string TablesToSkip { get; set; }

        public List<OutputGroupHeader> Headers
        {
            get { return _headers; }
            private set { _headers = value; }
        }

        public bool LookupRequired { get; set; }

        public List<string> LookupSources { get; private set; }

        public List<string> LookupDestinations { get; private set; }

        /// <summary>
        /// Splits on commas and drops empty pieces: "A,,B" gives ["A","B"], and null gives an empty
        /// array.
        /// </summary>
        public string[] GetRequiredPropertyValuesArray()
        {
            if (this.RequiredPropertyValues == null)
                return new string[] { };

            return RequiredPropertyValues.Split(REQUIRED_PROPERTY_VALUES_DELIMITER, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
