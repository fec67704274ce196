/*
 * Builds the AGS 3 to AGS 4 conversion rules from an XML mapping resource embedded in the
 * assembly. ReadMappingFile walks a five-level tree: input group, output group, row, header and
 * source field. It fills an object at each level and links it to its parent as it goes. It returns
 * the output groups keyed by input group name and hands back the InputGroup objects through an out
 * dictionary. When a row has a lookup child, StoreLookupMapping and AddFields copy that child's
 * source and destination field names into the row before its headers are read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Cydaria.AGS.Conversion
{
    /// <summary>
    /// Holds associations between AGS 3 and AGS 4 fields
    /// </summary>
    public class Mappings
    {
        #region Constants
        /// <summary>
        /// Attribute and element names read from the mapping XML; AUTOMATIC_COUNTER is the literal
        /// "true" that the auto and generate-abbr attributes are compared against.
        /// </summary>
        private const string ATTRIBUTE_GROUP = "group";
        private const string ATTRIBUTE_REQUIRED_VERSION = "required-version";
        private const string ATTRIBUTE_DESTINATION = "destination";
        private const string ATTRIBUTE_FIELD = "field";
        private const string ATTRIBUTE_REQUIRED = "required";
        private const string ATTRIBUTE_UNIT_SOURCE = "unit-source";
        private const string ATTRIBUTE_PREFIX = "prefix";
        private const string ATTRIBUTE_SUFFIX = "suffix";
        private const string ATTRIBUTE_SURROUND_DATA_ONLY = "surround-data-only";
        private const string ATTRIBUTE_DEFAULT = "default";
        private const string AUTOMATIC_COUNTER = "true";
        private const string ATTRIBUTE_AUTOMATIC = "auto";
        private const string ATTRIBUTE_GENERATE_ABBR = "generate-abbr";
        private const string ATTRIBUTE_LOOKUP_MODE = "lookup";
        private const string TAG_LOOKUP_SOURCES = "sources";
        private const string TAG_LOOKUP_DESTINATIONS = "destinations";
        private const string TAG_LOOKUP_SOURCE = "source";
        private const string TAG_LOOKUP_DESTINATION = "destination";
        #endregion

        /// <summary>
        /// Parse the mapping file into a Dictionary of AGS 3 Groups and what its AGS 4 
        /// outputs are.
        /// </summary>
        /// <param name="inputGroups">An output dictionary that contains the fully
        /// parsed rules objects</param>
        /// <returns>The loaded file</returns>
        public static Dictionary<string, List<OutputGroup>> ReadMappingFile(out Dictionary<string, InputGroup> inputGroups)
        {
            // Get the mapping path
            Assembly AGSAssembly = Assembly.GetAssembly(typeof(Mappings));
            
            // Open the file
            XmlDocument doc = new XmlDocument();
            // The rules come from the resource compiled into the assembly, not from a file on
            // disk, so changing the mapping means rebuilding with a new Mappings-3-to-4.xml.
            doc.Load(AGSAssembly.GetManifestResourceStream("Cydaria.AGS.Conversion.Mappings-3-to-4.xml"));
            
            Dictionary<string, List<OutputGroup>> mappings = new Dictionary<string, List<OutputGroup>>();
            // Both dictionaries are rebuilt on every call, so nothing is cached between calls.
            inputGroups = new Dictionary<string, InputGroup>();
 
            XmlNode node = doc.DocumentElement;

            InputGroup inp = null;
            OutputGroup conv = null;
            OutputGroupRow row = null;
            OutputGroupHeader seg = null;
            OutputGroupHeaderSource tf = null;
            XmlAttribute attr = null;

            // Loop over XML nodes
            foreach (XmlNode cgroup in node.ChildNodes)
            {
                // Create a dictionary entry for keyfield value pairing to conversion group list
                inp = new InputGroup(cgroup.Attributes[ATTRIBUTE_GROUP].Value);
                // required-version is optional; without it RequiredVersion keeps whatever
                // InputGroup sets by default.
                if (cgroup.Attributes[ATTRIBUTE_REQUIRED_VERSION] != null)
                {
                    inp.RequiredVersion = cgroup.Attributes[ATTRIBUTE_REQUIRED_VERSION].Value;
                }

                // If two input group elements share a name, their output groups are merged into
                // one list here.
                if (!mappings.ContainsKey(inp.Name))
                {
                    mappings.Add(inp.Name, new List<OutputGroup>());
                }
                // For a repeated name, inputGroups keeps only the first InputGroup object, so
                // output groups and the required version of later elements reach only the returned
                // dictionary.
                if (!inputGroups.ContainsKey(inp.Name))
                {
                    inputGroups.Add(inp.Name, inp);
                }

                // Loop over conversion groups
                foreach (XmlNode ogroup in cgroup.ChildNodes)
                {
                    // XML comments are skipped only at this level; the other loops read attributes
                    // from every child node they meet.
                    if (ogroup.NodeType != XmlNodeType.Comment)
                    {
                        conv = new OutputGroup(ogroup.Attributes[ATTRIBUTE_GROUP].Value);
                        // Each OutputGroup is shared by reference between the InputGroup and the
                        // returned list, so rows added to it below show up through both.
                        inp.OutputGroups.Add(conv);
                        mappings[inp.Name].Add(conv);

                        // Loop over rules in conversion groups
                        foreach (XmlNode irow in ogroup.ChildNodes)
                        {
                            // Each row element becomes one OutputGroupRow; its optional conditions
                            // (required, values, missing, skip) are stored as raw strings and left
                            // to later code to interpret.
                            row = new OutputGroupRow();
                            conv.Rows.Add(row);

                            if (irow.Attributes[ATTRIBUTE_REQUIRED] != null)
                            {
                                row.RequiredProperty = irow.Attributes[ATTRIBUTE_REQUIRED].Value;
                            }

                            if (irow.Attributes["values"] != null)
                            {
                                row.RequiredPropertyValues = irow.Attributes["values"].Value;
                            }

                            if (irow.Attributes["missing"] != null)
                            {
                                row.MissingProperty = irow.Attributes["missing"].Value;
                            }

                            if (irow.Attributes["skip"] != null)
                            {
                                row.TablesToSkip = irow.Attributes["skip"].Value;
                            }

                            // Check for lookup
                            XmlNode lookupRow = irow.SelectSingleNode(ATTRIBUTE_LOOKUP_MODE);
                            // SelectSingleNode with a bare name matches only the first direct
                            // child element called lookup.
                            row.LookupRequired = (lookupRow != null);
                            if (row.LookupRequired)
                            {
                                // The lookup child is removed after its fields are copied, so the
                                // header loop below sees only header elements, each of which must
                                // carry a destination attribute.
                                StoreLookupMapping(lookupRow, row);

                                // Remove it - everything else can be mapped
                                irow.RemoveChild(lookupRow);
                            }

                            // Loop over rule segments in rules
                            foreach (XmlNode csegment in irow.ChildNodes)
                            {
                                // Each remaining child of the row becomes one output header, named
                                // by its destination attribute.
                                seg = new OutputGroupHeader(csegment.Attributes[ATTRIBUTE_DESTINATION].Value);
                                attr = csegment.Attributes[ATTRIBUTE_AUTOMATIC];
                                // auto is matched without regard to case ("TRUE" counts), while
                                // generate-abbr below must be exactly "true".
                                seg.Auto = attr != null && attr.Value.ToLower().Equals(AUTOMATIC_COUNTER);
                                attr = csegment.Attributes[ATTRIBUTE_GENERATE_ABBR];
                                if (attr != null && attr.Value.Equals(AUTOMATIC_COUNTER))
                                {
                                    seg.GenerateABBR = true;
                                }
                                row.Headers.Add(seg);

                                // Loop over transform fields in rule segments
                                foreach (XmlNode cfield in csegment.ChildNodes)
                                {
                                    // Each source field needs a field attribute; prefix, suffix,
                                    // default and unit-source are copied only when present, so
                                    // absent ones keep the OutputGroupHeaderSource defaults.
                                    tf = new OutputGroupHeaderSource(cfield.Attributes[ATTRIBUTE_FIELD].Value);

                                    attr = cfield.Attributes[ATTRIBUTE_PREFIX];
                                    if (attr != null)
                                    {
                                        tf.Prefix = attr.Value;
                                    }

                                    attr = cfield.Attributes[ATTRIBUTE_SUFFIX];
                                    if (attr != null)
                                    {
                                        tf.Suffix = attr.Value;
                                    }

                                    attr = cfield.Attributes[ATTRIBUTE_SURROUND_DATA_ONLY];
                                    if (attr != null)
                                    {
                                        // Boolean.Parse accepts only "true" or "false" in any case
                                        // and throws FormatException otherwise, which ends the
                                        // whole load.
                                        tf.SurroundDataOnly = Boolean.Parse(attr.Value.ToString());
                                    }

                                    attr = cfield.Attributes[ATTRIBUTE_DEFAULT];
                                    if (attr != null)
                                    {
                                        tf.Default = attr.Value;
                                    }

                                    attr = cfield.Attributes[ATTRIBUTE_REQUIRED];
                                    if (attr != null)
                                    {
                                        tf.Required = Boolean.Parse(attr.Value.ToString());
                                    }

                                    attr = cfield.Attributes[ATTRIBUTE_UNIT_SOURCE];
                                    if (attr != null)
                                    {
                                        tf.UnitSource = attr.Value;
                                    }

                                    // Sources are appended in document order, so the XML order of
                                    // field elements is the order kept in the header.
                                    seg.Sources.Add(tf);
                                } // tf
                            } // csegment
                        } // irow
                    }
                } // ogroup
            } // cgroup
            // Only the name-to-output-groups map is returned; the fuller InputGroup objects reach
            // the caller through the out parameter.
            return mappings;
        }

        /// <summary>
        /// Override any existing definition with what is found here
        /// </summary>
        /// <param name="row"></param>
        /// <param name="outputGroup"></param>
        private static void StoreLookupMapping(XmlNode row, OutputGroupRow outputGroup)
        {
            // Both arguments are checked before any field name is copied.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            if (outputGroup == null)
            {
                throw new ArgumentNullException("outputGroup");
            }

            string name = null;

            // Source first
            foreach (XmlNode node in row.ChildNodes)
            {
                // Only children named sources or destinations are read; any other child of the
                // lookup element is ignored.
                name = node.Name;

                // Super, simple - record the list
                if (name.Equals(TAG_LOOKUP_SOURCES))
                {
                    // Names are appended to the row's lists, so repeated sources elements add to
                    // one list rather than replacing it.
                    AddFields(node, TAG_LOOKUP_SOURCE, ATTRIBUTE_FIELD, outputGroup.LookupSources);
                }
                else if (name.Equals(TAG_LOOKUP_DESTINATIONS))
                {
                    AddFields(node, TAG_LOOKUP_DESTINATION, ATTRIBUTE_FIELD, outputGroup.LookupDestinations);
                }
            }
        }

        /// <summary>
        /// Copies the named attribute of each direct child that has the expected tag into storage,
        /// keeping document order and duplicates; for example, two source children with field="A"
        /// and field="B" add "A" then "B".
        /// </summary>
        private static void AddFields(XmlNode parentNode, string expectedChildTag, string fieldName, List<string> storage)
        {
            XmlAttribute field = null;

            if (parentNode == null)
            {
                throw new ArgumentNullException("parentNode");
            }
            if (expectedChildTag == null)
            {
                throw new ArgumentNullException("expectedChildTag");
            }
            if (fieldName == null)
            {
                throw new ArgumentNullException("fieldName");
            }
            if (storage == null)
            {
                throw new ArgumentNullException("storage");
            }

            foreach (XmlNode node in parentNode.ChildNodes)
            {
                if (node.Name.Equals(expectedChildTag))
                {
                    // A matching child without the attribute is skipped silently instead of
                    // raising an error.
                    field = node.Attributes[fieldName];
                    if (field != null)
                    {
                        storage.Add(field.Value);
                    }
                }
            }
        }
    } 
}
