/*
 * Loads the embedded abbreviation mapping resource into a dictionary keyed by each abbr element's
 * source attribute, with each entry holding the destination text and a copy flag.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Cydaria.AGS.Conversion.Lookup
{
    /// <summary>
    /// Deserializes mappings from a set of XML mapping files.
    /// </summary>
    public class AbbrMappingReader
    {
        private const string ATTRIBUTE_SOURCE = "source";
        private const string ATTRIBUTE_DESTINATION = "destination";

        /*
         * <mappings>
         *  <abbr source="A.1.5" destination="Abandoned Borehole Sample"/>
         *  <abbr source="CDIR" destination="Consultant Name" copy="true"/>
         * </mappings>
         */
        private const string XPATH_ABBR_NODES = @"/mappings/abbr[string-length(@source) > 0 and boolean(@destination)]";

        public static Dictionary<string, AbbrLookupEntry> Read()
        {
            // return data
            Dictionary<string, AbbrLookupEntry> mappings = new Dictionary<string,AbbrLookupEntry>();

            // get the xml stream from the resources
            Assembly thisAsm = Assembly.GetAssembly(typeof(Mappings));
            XmlDocument doc = new XmlDocument();
            doc.Load(thisAsm.GetManifestResourceStream("Cydaria.AGS.Conversion.Lookup.abbr-mappings.xml"));
            // Only abbr elements with a non-empty source and a destination attribute match, but
            // the destination text may be empty, so entries with a blank destination are kept.
            XmlNodeList abbrs = doc.SelectNodes(XPATH_ABBR_NODES);
            string source = null;
            string destination = null;
            bool copy = false;
            XmlAttribute copyAttr = null;
            foreach (XmlNode node in abbrs)
            {
                source = node.Attributes[ATTRIBUTE_SOURCE].Value;
                destination = node.Attributes[ATTRIBUTE_DESTINATION].Value;
                copyAttr = node.Attributes["copy"];
                // A missing copy attribute, or a value that Boolean.TryParse rejects such as
                // "yes", leaves copy false, while "true" or "True" gives true.
                if (copyAttr == null || !Boolean.TryParse(copyAttr.Value, out copy))
                {
                    copy = false;
                }
                // The indexer is used rather than Add, so a repeated source replaces the earlier
                // entry instead of throwing, and the last duplicate in the file wins.
                mappings[source] = new AbbrLookupEntry(destination, copy);
            }

            return mappings;
        }

    }
}
