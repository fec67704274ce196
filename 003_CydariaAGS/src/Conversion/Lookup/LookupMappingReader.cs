/*
 * Loads lookup mappings that pair a set of source field values with destination field values, and
 * writes them back out. Read prefers an XML file under the common application data folder and
 * falls back to the embedded resource. It collects each mapping element into a LookupMapping, and
 * GetIndexedLookupMappings then turns that list into a two-level dictionary. Write saves the same
 * two-level dictionary to the path Read checks first, so a saved file overrides the embedded copy
 * on the next Read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Cydaria.AGS.Conversion.Lookup
{
    /// <summary>
    /// Deserializes mappings from a set of XML mapping files.
    /// </summary>
    public class LookupMappingReader
    {
        /// <summary>
        /// This relative path is joined to the common application data folder by
        /// GetMappingFilePath, and both Read and Write use the result.
        /// </summary>
        private const string ERES_MAPPING_PATH = @"cydaria\keyags4\conversion\eres-mappings.xml";

        /*
         * <mappings>
         *  <mapping>
         *      <sources>
         *          <source field="ABBR_QUANTITY" value="..."/>
         *      </sources>
         *      <destinations>
         *          <destination field="Interpretation Code" value="..."/>
         *      </destinations>
         *  </mapping>
         * </mappings>
         */
        private const string XPATH_MAPPINGS = "/mappings/mapping";
        /// <summary>
        /// These paths are evaluated against each mapping element, and a source or destination that
        /// lacks either attribute, or has an empty one, is skipped rather than reported.
        /// </summary>
        private const string XPATH_SOURCES = "sources/source[(string-length(@field) > 0) and (string-length(@value) > 0)]";
        private const string XPATH_DESTINATIONS = "destinations/destination[(string-length(@field) > 0) and (string-length(@value) > 0)]";
        private const string ATTRIBUTE_FIELD = "field";
        private const string ATTRIBUTE_VALUE = "value";

        /// <summary>
        /// Returns null when the XML is malformed, but file or stream errors are not caught here
        /// and reach the caller after the stream is disposed.
        /// </summary>
        public static Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>> Read()
        {
            string filePath = GetMappingFilePath();
            Stream mappingStream = null;

            // A file on disk wins over the embedded resource, which is used only as the default
            // when no file has been saved.
            if (File.Exists(filePath))
            {
                mappingStream = File.OpenRead(filePath);
            }
            else
            {
                // get the xml stream from the resources
                Assembly thisAsm = Assembly.GetAssembly(typeof(Mappings));
                mappingStream = thisAsm.GetManifestResourceStream("Cydaria.AGS.Conversion.Lookup.eres-mappings.xml");
            }

            try
            {
                // open and then parse xml using lookups
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external DTDs or entities that the file references are not
                // fetched while it loads.
                doc.XmlResolver = null;
                // The stream is disposed once reading finishes.
                doc.Load(mappingStream);

                List<LookupMapping> result = new List<LookupMapping>();
                LookupMapping currentMapping = null;

                // A mapping element with no valid sources or destinations still yields an entry,
                // with empty collections.
                foreach (XmlNode node in doc.SelectNodes(XPATH_MAPPINGS))
                {
                    // start a new mapping
                    currentMapping = new LookupMapping();

                    // add a new mapping for each match
                    foreach (XmlNode sourceFieldNode in node.SelectNodes(XPATH_SOURCES))
                    {
                        currentMapping.Sources.Add(sourceFieldNode.Attributes[ATTRIBUTE_FIELD].Value, sourceFieldNode.Attributes[ATTRIBUTE_VALUE].Value);
                    }

                    // destinations
                    foreach (XmlNode destFieldNode in node.SelectNodes(XPATH_DESTINATIONS))
                    {
                        currentMapping.Destinations.Add(destFieldNode.Attributes[ATTRIBUTE_FIELD].Value, destFieldNode.Attributes[ATTRIBUTE_VALUE].Value);
                    }

                    // add the new mapping to the list
                    result.Add(currentMapping);
                }

                // return the Lookup structure
                return GetIndexedLookupMappings(result);
            }
            catch (XmlException xe)
            {
                System.Console.WriteLine(xe.ToString());
                // Callers must handle null here, whereas a well-formed document with no mapping
                // elements yields an empty dictionary.
                return null;
            }
            finally
            {
                // GetManifestResourceStream returns null when the resource name is not found, so
                // this guard avoids disposing null.
                if (mappingStream != null)
                {
                    mappingStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes a [mapping] hierarchy to an XML file.
        /// </summary>
        /// <param name="input">Mapping lookups to write.</param>
        public static void Write(Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>> input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "\t";

            // This overwrites the file that Read prefers, so the data written here replaces the
            // embedded defaults on the next Read.
            XmlWriter writer = XmlWriter.Create(GetMappingFilePath(), settings);
            writer.WriteStartElement("mappings");
            // Only the inner keys and values are written: each inner key's ForwardLookup supplies
            // the source field/value pairs and its dictionary supplies the destinations, mirroring
            // how GetIndexedLookupMappings built them. An empty input produces an empty mappings
            // element.
            foreach (Dictionary<CombinedStringSet, Dictionary<string, string>> secondLevelMappings in input.Values)
            {
                // for each thing in the set
                // create a new mapping
                foreach (CombinedStringSet fsomething in secondLevelMappings.Keys)
                {
                    // create new mapping
                    writer.WriteStartElement("mapping");
                    writer.WriteStartElement("sources");
                    foreach (string field in fsomething.ForwardLookup.Keys)
                    {
                        writer.WriteStartElement("source");
                        writer.WriteAttributeString(ATTRIBUTE_FIELD, field);
                        writer.WriteAttributeString(ATTRIBUTE_VALUE, fsomething.ForwardLookup[field]);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("destinations");
                    foreach (string field in secondLevelMappings[fsomething].Keys)
                    {
                        writer.WriteStartElement("destination");
                        writer.WriteAttributeString(ATTRIBUTE_FIELD, field);
                        writer.WriteAttributeString(ATTRIBUTE_VALUE, secondLevelMappings[fsomething][field]);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    // end new mapping tag
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();  // finish off mappings
            writer.Flush();
            writer.Close();

        }

        /// <summary>
        /// Generates a indexed [mappings] structure from a read [mappings] structure.
        /// </summary>
        /// <param name="mappings"></param>
        /// <returns></returns>
        private static Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>> GetIndexedLookupMappings(List<LookupMapping> mappings)
        {
            if (mappings == null)
            {
                throw new ArgumentNullException("mappings");
            }

            // create the hierarchical lookup structure
            Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>> result = new Dictionary<CombinedStringSet, Dictionary<CombinedStringSet, Dictionary<string, string>>>();
            CombinedStringSet sourceSet = null;
            CombinedStringSet destinationSet = null;
            foreach (LookupMapping current in mappings)
            {
                // The outer key is the set of source field names, and the inner key is the set of
                // their values plus a field-to-value ForwardLookup. For sources ABBR_QUANTITY=A
                // and CODE=B, the outer key holds ABBR_QUANTITY and CODE, and the inner key holds
                // A and B with ABBR_QUANTITY→A and CODE→B.
                sourceSet = new CombinedStringSet(current.Sources.Keys);
                destinationSet = new CombinedStringSet(current.Sources.Values);

                foreach (string key in current.Sources.Keys)
                {
                    destinationSet.ForwardLookup.Add(key, current.Sources[key]);
                }

                // Mappings that share the same source field names are grouped under one outer
                // entry.
                if (!result.ContainsKey(sourceSet))
                {
                    result.Add(sourceSet, new Dictionary<CombinedStringSet, Dictionary<string, string>>());
                }
                // When two mappings have equal inner keys, the first one read keeps its
                // destinations and later ones are dropped without error.
                if (!result[sourceSet].ContainsKey(destinationSet))
                {
                    result[sourceSet].Add(destinationSet, current.Destinations);
                }
            }
            return result;
        }

        private static string GetMappingFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ERES_MAPPING_PATH);
        }
    }
}
