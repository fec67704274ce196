/*
 * Parses an XML mapping document into a four-level tree: input groups contain output groups,
 * output groups contain rows, and rows contain fields, with each child holding a Parent link to
 * its container. Read accepts a file path, a configuration pack mapping definition converted to
 * XML, or an XmlDocument; the first two load the document and pass it to the third. That overload
 * walks the tree depth first, skipping comment nodes and reading attributes through GetUsableValue
 * and AssignIfValidBoolean. The result exposes the groups both as a list and as output groups
 * keyed by input group name.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Manager.IOC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Log = Cydaria.HolebaseSI.Manager.Common.Logging.Log;
using System.IO;

namespace Cydaria.HolebaseSI.Manager.Import.Mapping
{
    public class Mappings
    {
        /// <summary>
        /// Attribute names read from the mapping XML. Input and output nodes must carry group,
        /// field nodes must carry mode, and the rest are optional.
        /// </summary>
        private const string ATTRIBUTE_GROUP = "group";
        private const string ATTRIBUTE_CONDITION = "condition";
        private const string ATTRIBUTE_MERGE = "merge";
        private const string ATTRIBUTE_MERGE_ONLY = "merge-only";
        private const string ATTRIBUTE_KEY = "key";
        private const string ATTRIBUTE_SAFE_MERGE = "safe-merge";
        private const string ATTRIBUTE_FORCED_TYPE = "forced-type";
        private const string ATTRIBUTE_MODE = "mode";
        private const string ATTRIBUTE_SOURCE = "source";
        private const string ATTRIBUTE_DESTINATION = "destination";
        private const string ATTRIBUTE_DEFAULT = "default";
        private const string ATTRIBUTE_EXPRESSION = "expression";
        private const string ATTRIBUTE_PREVENT_DUPLICATES = "prevent-duplicates";
        private const string ATTRIBUTE_CUSTOM = "custom";
        private const string ATTRIBUTE_UNIT_SOURCE = "unit-source";
        private const string ATTRIBUTE_ABBREVIATION_SOURCE = "abbreviation-source";
        /// <summary>
        /// Text used when a boolean attribute is missing, so absent flags parse to false.
        /// </summary>
        private const string BOOLEAN_DEFAULT = "false";

        /// <summary>
        /// Output groups keyed by input group name. Two input groups sharing a name share one list
        /// here.
        /// </summary>
        public Dictionary<string, List<OutputGroup>> Tables { get; private set; }
        /// <summary>
        /// Input groups in document order, each owning its own output groups.
        /// </summary>
        public IList<InputGroup> InputGroups { get; private set; }
        public bool ContainsCustomItems
		{
            get
			{
				// Returns true as soon as any output group, or any field in its rows, is flagged
				// custom. Only InputGroups is scanned; Tables is not.
				foreach (var input in InputGroups)
				{
					foreach (var output in input.OutputGroups)
					{
						if (output.Custom)
                            return true;
						foreach (var outputGroupRow in output.Rows)
						{
							foreach (var outputGroupField in outputGroupRow.Fields)
							{
								if (outputGroupField.Custom)
                                    return true;
							}
						}
					}
				}
				return false;
			}
        }
        /// <summary>
        /// Leaves Tables and InputGroups null.
        /// </summary>
        public Mappings()
        {
        }

        /// <summary>
        /// Both collections are kept by reference as given, not copied.
        /// </summary>
        public Mappings(List<InputGroup> inputGroups, Dictionary<string, List<OutputGroup>> mappings)
        {
            if (inputGroups == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "inputGroups");
            }

            if (mappings == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "mappings");
            }

            InputGroups = inputGroups;
            Tables = mappings;
        }

        /// <summary>
        /// Every failure comes out as a MappingException: ArgumentNull for a null path, MissingFile
        /// when the file is absent, and MalformedXml wrapping the XmlException when the file is not
        /// well-formed.
        /// </summary>
        public static Mappings Read(string path)
        {
            if (path == null)
                throw new MappingException(MappingException.Type.ArgumentNull, "path");

            if (!System.IO.File.Exists(path))
                throw new MappingException(MappingException.Type.MissingFile, "Could not locate the specified file:" + path);

            var mappingDocument = new System.Xml.XmlDocument();
            try
            {
                Log.Debug("Loading mapping from {0}", path);
                mappingDocument.Load(path);
            }
            catch (XmlException ex)
            {
                throw new MappingException(MappingException.Type.MalformedXml, "Could not read the mapping file: " + path, ex);
            }

            return Read(mappingDocument);
        }

        public static Mappings Read(XMLMappingDefinition mappingDefinition)
        {
            // The configuration pack service turns the definition into an XmlDocument, which is
            // then parsed the same way as a loaded file.
            return Read(ServiceLocator.CPM.XMLMapping.CPMToXML(mappingDefinition));
        }

        public static Mappings Read(XmlDocument document)
        {
            if (document == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "document");
            }

            Log.Debug("Read mapping file.");
            var mappings = new Dictionary<string, List<OutputGroup>>();
            var inputGroups = new List<InputGroup>();
            var mappingElement = document.DocumentElement;

            InputGroup tempInputGroup = null;
            OutputGroup tempOutputGroup = null;
            OutputGroupRow tempOutputGroupRow = null;
            OutputGroupRowField tempOutputGroupRowField = null;
            string parsedMode = null;
            var mode = OutputGroupRowField.MappingMode.Copy;
            // Scratch variables reused across nodes. usableBool is reset before each output group.
            bool usableBool = false;

            Log.Debug("Cycling through the nodes");
            // Only the document element's direct children are input groups, and comment nodes are
            // skipped at every nesting level.
            foreach (XmlNode inputNode in mappingElement.ChildNodes)
            {
                if (inputNode.NodeType != XmlNodeType.Comment)
                {
                    tempInputGroup = new InputGroup(inputNode.Attributes[ATTRIBUTE_GROUP].Value);
                    inputGroups.Add(tempInputGroup);

                    // A repeated input group name adds another InputGroup to the list but appends
                    // to the existing dictionary entry.
                    if (!mappings.ContainsKey(tempInputGroup.Group)) mappings.Add(tempInputGroup.Group, new List<OutputGroup>());

                    foreach (XmlNode outputNode in inputNode.ChildNodes)
                    {
                        if (outputNode.NodeType != XmlNodeType.Comment)
                        {
                            usableBool = false;
                            // TryParse yields false for unparseable text, so a prevent-duplicates
                            // value of yes counts as false.
                            Boolean.TryParse(GetUsableValue(outputNode.Attributes, ATTRIBUTE_PREVENT_DUPLICATES, BOOLEAN_DEFAULT), out usableBool);
                            tempOutputGroup = new OutputGroup(outputNode.Attributes[ATTRIBUTE_GROUP].Value, usableBool, tempInputGroup);
                            // The same variable is reused for custom, and a missing or unparseable
                            // value again gives false.
                            Boolean.TryParse(GetUsableValue(outputNode.Attributes, ATTRIBUTE_CUSTOM, BOOLEAN_DEFAULT), out usableBool);
                            tempOutputGroup.Custom = usableBool;

                            tempInputGroup.OutputGroups.Add(tempOutputGroup);
                            // Each output group is added both to its InputGroup and to the
                            // dictionary list, so both views refer to the same object.
                            mappings[tempInputGroup.Group].Add(tempOutputGroup);

                            foreach (XmlNode rowNode in outputNode.ChildNodes)
                            {
                                if (rowNode.NodeType != XmlNodeType.Comment)
                                {
                                    tempOutputGroupRow = new OutputGroupRow(tempOutputGroup);
                                    tempOutputGroup.Rows.Add(tempOutputGroupRow);

                                    // A missing row condition stays null.
                                    tempOutputGroupRow.Condition = GetUsableValue(rowNode.Attributes, ATTRIBUTE_CONDITION, null);
                                    // These lambdas run inside AssignIfValidBoolean before the
                                    // loop moves on, so each one sets the row or field just
                                    // created.
                                    AssignIfValidBoolean(rowNode.Attributes, ATTRIBUTE_MERGE, value => tempOutputGroupRow.Merge = value);
                                    AssignIfValidBoolean(rowNode.Attributes, ATTRIBUTE_MERGE_ONLY, value => tempOutputGroupRow.MergeOnly = value);

                                    foreach (XmlNode fieldNode in rowNode.ChildNodes)
                                    {
                                        if (fieldNode.NodeType != XmlNodeType.Comment)
                                        {
                                            tempOutputGroupRowField = new OutputGroupRowField(tempOutputGroupRow);
                                            tempOutputGroupRow.Fields.Add(tempOutputGroupRowField);

                                            // Mode
                                            parsedMode = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_MODE, null);
                                            // Matching against MappingMode names is
                                            // case-sensitive: Copy parses and copy does not. A
                                            // field with no mode attribute passes null here and
                                            // fails as well.
                                            if (Enum.TryParse(parsedMode, false, out mode))
                                            {
                                                tempOutputGroupRowField.Mode = mode;
                                            }
                                            else
                                            {
                                                Log.Error("Unable to recognise mapping mode: " + parsedMode);
                                                // An unrecognised mode aborts the whole read, and
                                                // nothing parsed so far is returned.
                                                throw new MappingException(MappingException.Type.UnrecognisedMappingMode, "Cannot interpret mapping mode: " + parsedMode);
                                            }
                                            // A missing optional text attribute is stored as null,
                                            // while a present but empty one keeps the empty
                                            // string.
                                            tempOutputGroupRowField.Source = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_SOURCE, null);
                                            tempOutputGroupRowField.Destination = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_DESTINATION, null);
                                            tempOutputGroupRowField.Default = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_DEFAULT, null);
                                            tempOutputGroupRowField.Expression = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_EXPRESSION, null);
                                            tempOutputGroupRowField.Condition = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_CONDITION, null);
                                            tempOutputGroupRowField.UnitSource = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_UNIT_SOURCE, null);
                                            tempOutputGroupRowField.ForcedType = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_FORCED_TYPE, null);
                                            tempOutputGroupRowField.AbbreviationSource = GetUsableValue(fieldNode.Attributes, ATTRIBUTE_ABBREVIATION_SOURCE, null);

                                            // An absent flag parses the default and assigns false.
                                            // Unparseable text assigns nothing, leaving the
                                            // property at its constructed value of false.
                                            AssignIfValidBoolean(fieldNode.Attributes, ATTRIBUTE_KEY, value => tempOutputGroupRowField.IsKey = value );
                                            AssignIfValidBoolean(fieldNode.Attributes, ATTRIBUTE_CUSTOM, value => tempOutputGroupRowField.Custom = value);
                                            AssignIfValidBoolean(fieldNode.Attributes, ATTRIBUTE_SAFE_MERGE, value => tempOutputGroupRowField.SafeMerge = value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return new Mappings(inputGroups, mappings);
        }

        /// <summary>
        /// Parses the attribute, or the text false when it is missing, and calls assignmentFunction
        /// only when parsing succeeds. Returns the parsed value, or false on failure.
        /// </summary>
        private static bool AssignIfValidBoolean(XmlAttributeCollection attributes, string attributeName, Action<bool> assignmentFunction)
        {
            bool value = false;
            if (bool.TryParse(GetUsableValue(attributes, attributeName, BOOLEAN_DEFAULT), out value))
            {
                assignmentFunction(value);
            }
            return value;
        }
        private static string GetUsableValue(XmlAttributeCollection attributes, string attribute, string @default)
        {
            if (attributes == null)
                throw new ImportException(ImportException.Type.ArgumentNull, "attributes");

            if (attribute == null)
                throw new ImportException(ImportException.Type.ArgumentNull, "attribute");

            if (attributes[attribute] == null)
                return @default;
            return attributes[attribute].Value;
        }

        /// <summary>
        /// True when the configuration pack places docType in the Export type group.
        /// </summary>
        public static bool IsDocumentExport(XMLMappingType docType)
        {
            return ServiceLocator.CPM.XMLMapping.GetTypeGroup(docType) == XMLMappingType.Export;
        }
    }

    /// <summary>
    /// One target group of an input group. Rows hold the field mappings, and PreventDuplicates and
    /// Custom come from the output node's attributes.
    /// </summary>
    public class OutputGroup
    {
        public InputGroup Parent { get; private set; }
        public string Group { get; private set; }
        public IList<OutputGroupRow> Rows { get; private set; }
        public bool PreventDuplicates { get; private set; }
        public bool Custom { get; set; }

        public OutputGroup(string name, bool preventDuplicates, InputGroup parentInput)
        {
            if (name == null)
                throw new MappingException(MappingException.Type.ArgumentNull, "name");

            if (parentInput == null)
                throw new MappingException(MappingException.Type.ArgumentNull, "parentInput");

            Parent = parentInput;
            Group = name;
            PreventDuplicates = preventDuplicates;
            Rows = new List<OutputGroupRow>();
        }

        /// <summary>
        /// Key fields are taken from the first row only, so keys marked in later rows are not
        /// returned.
        /// </summary>
        public IEnumerable<OutputGroupRowField> GetKeyFields()
        {
            if (Rows.Count > 0)
            {
                Log.Debug("Match found.");
                // Where returns a lazy sequence, so it reflects the first row's Fields at the time
                // it is enumerated.
                return Rows[0].Fields.Where(field => field.IsKey);
            }
            Log.Debug("No match found. Returning empty list.");
            // An output group with no rows yields an empty list rather than null.
            return new List<OutputGroupRowField>();
        }
    }

    /// <summary>
    /// A row's Condition, Merge and MergeOnly come from its row node, and Fields keeps document
    /// order.
    /// </summary>
    public class OutputGroupRow
    {
        public OutputGroup Parent { get; private set; }
        public string Condition { get; set; }
        public IList<OutputGroupRowField> Fields { get; private set; }
        public bool Merge { get; set; }
        public bool MergeOnly { get; set; }

        public OutputGroupRow(OutputGroup parentGroup)
        {
            if (parentGroup == null)
                throw new ImportException(ImportException.Type.ArgumentNull, "parentGroup");

            Parent = parentGroup;
            Fields = new List<OutputGroupRowField>();
        }
    }

    public class OutputGroupRowField
    {
        /// <summary>
        /// The mode attribute text must match these names exactly, because Read parses it
        /// case-sensitively.
        /// </summary>
        public enum MappingMode
        {
            Copy,
            Constant,
            Evaluate,
            Ignore
        }

        public OutputGroupRow Parent { get; private set; }
        public MappingMode Mode { get; set; }
        public string Source { get; set; }
        public string Destination { get; set; }
        public string Default { get; set; }
        public string Expression { get; set; }
        public string Condition { get; set; }
        public bool IsKey { get; set; }
        public bool Custom { get; set; }
        public string UnitSource { get; set; }
        public bool SafeMerge { get; set; }
        public string ForcedType { get; set; }
        public string AbbreviationSource { get; set; }

        /// <summary>
        /// Read sets every property other than Parent afterwards. Until then, Mode is Copy, the
        /// enum's first value.
        /// </summary>
        public OutputGroupRowField(OutputGroupRow parentRow)
        {
            if (parentRow == null)
                throw new ImportException(ImportException.Type.ArgumentNull, "parentRow");

            Parent = parentRow;
        }
    }
}
