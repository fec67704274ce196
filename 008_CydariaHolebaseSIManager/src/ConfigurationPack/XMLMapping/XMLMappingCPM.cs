/*
 * Stores, edits and exports XML mapping definitions through the persistence service. Each
 * definition keeps four flat lists (inputs, outputs, rows and fields), and Populate loads them and
 * links them into a tree of input, then output, then row, then field, setting each child's Parent.
 * XMLToCPM rebuilds that tree from an XmlDocument, CPMToXML writes it back out, and GetExport and
 * Export build per-definition results for export. Import types keep the file group on the input
 * and the entity name on the output, while export types reverse this, so most lookups branch on
 * GetTypeGroup. Editing methods validate, change both the tree and the flat lists, queue the items
 * in the definition's AwaitingSave, AwaitingUpdate and AwaitingDelete lists, and then call Persist
 * to flush them.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CoreResources = Cydaria.HoleBASESI.CoreResources;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.XMLMapping
{
    /// <summary>
    /// Holds no instance state: everything it reads or changes lives on the XMLMappingDefinition
    /// passed in or in the persistence layer, reached through ServiceLocator.
    /// </summary>
    public class XMLMappingCPM
    {
        public const string DEFAULT_MAPPING_NAME = "Default";

        /// <summary>
        /// Output group names that ValidationXMLMapping skips. Import outputs with one of these
        /// groups are not looked up as model entities, and a field whose entity group is in this
        /// set is not checked for a matching property.
        /// </summary>
        private static readonly string[] IGNORABLE_OUTPUT_GROUPS =
        {
            "Abbreviations",
            "Dictionary",
            "Files",
            "Units",
            "Standards",
            "Transmission",
            "DataTypes"
        };

        /// <summary>
        /// Replaces every stored child of mappingDef with the tree parsed from xmlDoc, then saves
        /// the new children. Each Order comes from the running count of the matching flat list, so
        /// numbering runs across the whole definition and not per parent: two inputs with three
        /// outputs each give the outputs Order 0 to 5, not 0 to 2 twice.
        /// </summary>
        public void XMLToCPM(XMLMappingDefinition mappingDef, XmlDocument xmlDoc)
        {
            // Loads the existing children so the deletes below can find them; a definition already
            // marked Populated is not reloaded here.
            this.Populate(mappingDef);

            //Read xml mappings
            Manager.Import.Mapping.Mappings mapping = Manager.Import.Mapping.Mappings.Read (xmlDoc);

            //Delete all current mappings, key fields will be included only once
            ServiceLocator.Persistance.Delete (mappingDef.InputMappings.ToArray ());
            // The four lists are deleted separately; the new objects built below are saved with
            // the Save calls at the end of the method.
            ServiceLocator.Persistance.Delete (mappingDef.OutputMappings.ToArray ());
            // Rows go in the same pass as inputs and outputs, so nothing from the old tree is
            // kept.
            ServiceLocator.Persistance.Delete (mappingDef.RowMappings.ToArray ());
            // Fields are the last level; after this no stored child of the definition is left.
            ServiceLocator.Persistance.Delete (mappingDef.FieldMappings.ToArray ());
            // The lists are cleared after the deletes so the Count-based Order values below start
            // again at zero.
            mappingDef.InputMappings.Clear ();
            mappingDef.OutputMappings.Clear ();
            mappingDef.RowMappings.Clear ();
            // With FieldMappings empty, the first new field gets Order 0.
            mappingDef.FieldMappings.Clear ();

            // Loop through the Input Groups
            foreach (InputGroup inputGroup in mapping.InputGroups)
            {
                // Set up a new input Mapping
                XMLMappingInputDefinition input = new XMLMappingInputDefinition (mappingDef, false)
                {
                    Group = inputGroup.Group,
                    Order = mappingDef.InputMappings.Count ()
                };

                // Order was read before this Add, so the first input gets 0, the second 1, and so
                // on. Inputs and rows are built with false as the custom flag, while outputs and
                // fields take Custom from the XML.
                mappingDef.InputMappings.Add (input);

                // Loop through the output groups within each input group
                foreach (OutputGroup outputGroup in inputGroup.OutputGroups)
                {
                    // Setup the new output mapping
                    XMLMappingOutputDefinition output = new XMLMappingOutputDefinition (mappingDef, input, outputGroup.Custom)
                    {
                        Group = outputGroup.Group,
                        PreventDuplicates = outputGroup.PreventDuplicates,
                        Order = mappingDef.OutputMappings.Count ()
                    };

                    // Each new item goes into its parent's list and into the definition's flat
                    // list. CPMToXML walks the tree, while the Save calls below use the flat
                    // lists, so both must hold the same objects.
                    input.OutputMappings.Add (output);
                    // The output's Order was taken from this flat list before the Add, counting
                    // outputs from every input.
                    mappingDef.OutputMappings.Add (output);

                    // Loop through the row XML mappings from each output element
                    foreach (OutputGroupRow outputRow in outputGroup.Rows)
                    {
                        // Condition, Merge and MergeOnly are copied from the parsed row unchanged.
                        XMLMappingRowDefinition row = new XMLMappingRowDefinition (mappingDef, output, false)
                        {
                            Condition = outputRow.Condition,
                            Merge = outputRow.Merge,
                            MergeOnly = outputRow.MergeOnly,
                            Order = mappingDef.RowMappings.Count ()
                        };

                        // As with outputs, the row is linked to its parent output and to the flat
                        // RowMappings list.
                        output.RowMappings.Add (row);
                        // Row Order was read before this Add, so rows number from 0 across all
                        // outputs.
                        mappingDef.RowMappings.Add (row);

                        // Loop through the field mappings from each row mapping
                        foreach (OutputGroupRowField outputField in outputRow.Fields)
                        {
                            // Mode is cast from the reader's value to XMLMappingMode, so the two
                            // enums must share numeric values for the cast to keep meaning.
                            XMLMappingFieldDefinition field = new XMLMappingFieldDefinition (mappingDef, row, outputField.Custom)
                            {
                                Destination = outputField.Destination,
                                Key = outputField.IsKey,
                                Mode = (XMLMappingMode)outputField.Mode,
                                Source = outputField.Source,
                                Condition = outputField.Condition,
                                Default = outputField.Default,
                                Expression = outputField.Expression,
                                UnitSource = outputField.UnitSource,
                                SafeMerge = outputField.SafeMerge,
                                Order = mappingDef.FieldMappings.Count(),
                                ForcedType = outputField.ForcedType,
                                AbbreviationSource = outputField.AbbreviationSource,
                            };

                            // Field Order counts every field already added to the definition, so
                            // it is unique within the definition.
                            row.FieldMappings.Add (field);
                            // The flat list is what the final Save of fields uses.
                            mappingDef.FieldMappings.Add (field);
                        }
                    }
                }
            }

            // Saved parents first: inputs, then outputs, rows and fields, so each child is saved
            // after the item it refers to.
            ServiceLocator.Persistance.Save (mappingDef.InputMappings.ToArray ());
            ServiceLocator.Persistance.Save (mappingDef.OutputMappings.ToArray ());
            ServiceLocator.Persistance.Save (mappingDef.RowMappings.ToArray ());
            ServiceLocator.Persistance.Save (mappingDef.FieldMappings.ToArray ());
        }

        /// <summary>
        /// Looks up one definition by name and type within the current config pack filter. When
        /// none is found it logs an error and returns null; otherwise it returns the definition
        /// with its children loaded and linked by Populate.
        /// </summary>
        public XMLMappingDefinition Load(string name, XMLMappingType type)
        {
            // Matches Name and Type exactly and adds the config pack filter criteria.
            DetachedCriteria criteria = DetachedCriteria.For<XMLMappingDefinition> ()
                .Add (Restrictions.Eq ("Name", name))
                .Add (Restrictions.Eq ("Type", type))
                .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ());

            XMLMappingDefinition xmlMapping = ServiceLocator.Persistance.Load<XMLMappingDefinition> (criteria);

            // A missing definition is only logged, so callers must handle the null return.
            if (xmlMapping == null)
            {
                Log.Error (
                    "Could not find XML Mapping Definition, Name : " + name + ", type : " + type.ToString ());
            }
            else
            {
                // Populate is only called on a found definition.
                this.Populate (xmlMapping);
            }

            return xmlMapping;
        }

        /// <summary>
        /// Exports every definition that GetAllMappingDocuments returns, which uses
        /// GetMappingsForType with its default, so only active ones are included.
        /// </summary>
        public List<XMLMappingComplete> GetExport()
        {
            List<XMLMappingDefinition> mappingDefinitions = this.GetAllMappingDocuments ();
            return this.GetExport(mappingDefinitions);
        }

        /// <summary>
        /// Builds one XMLMappingComplete per definition, in the order given, holding its name, type
        /// and the XmlDocument from CPMToXML.
        /// </summary>
        public List<XMLMappingComplete> GetExport(List<XMLMappingDefinition> mappingDefinitions)
        {
            List<XMLMappingComplete> buildData = new List<XMLMappingComplete> ();

            foreach (XMLMappingDefinition mapDef in mappingDefinitions)
            {
                // CPMToXML also populates, so this call only loads the children earlier; an
                // already Populated definition is not reloaded.
                this.Populate (mapDef);
                XMLMappingComplete mappingComplete = new XMLMappingComplete ()
                {
                    Name = mapDef.Name,
                    Type = mapDef.Type,
                    XML = this.CPMToXML (mapDef)
                };

                // The result list has the same count and order as mappingDefinitions.
                buildData.Add (mappingComplete);
            }

            return buildData;
        }

        /// <summary>
        /// Runs the per-definition Export over every active definition from GetAllMappingDocuments
        /// and keeps only the results that still hold at least one input after filtering by entity
        /// and custom flag.
        /// </summary>
        public List<XMLMappingDefinition> Export(bool IsCustom, params IEntityDefinition[] filterEntity)
        {
            List<XMLMappingDefinition> mappingDefinitions = new List<XMLMappingDefinition> ();

            foreach (XMLMappingDefinition mappingDef in this.GetAllMappingDocuments ())
            {
                // The per-definition Export returns an object from GetMapping whose InputMappings
                // is the filtered list.
                XMLMappingDefinition copyMappingDef = this.Export (mappingDef, IsCustom, filterEntity);
                // A definition with no input left for the given entities is left out of the
                // result.
                if (copyMappingDef.InputMappings.Count > 0)
                {
                    mappingDefinitions.Add (copyMappingDef);
                }
            }

            return mappingDefinitions;
        }

        /// <summary>
        /// Picks the inputs that belong to the given entities and returns a definition loaded by
        /// name and type whose InputMappings is replaced by them. For import types an entity is
        /// matched on the output group and its parent input is taken; for export types it is
        /// matched on the input group directly.
        /// </summary>
        public XMLMappingDefinition Export(XMLMappingDefinition mappingDef, bool IsCustom, params IEntityDefinition[] filterEntity)
        {
            List<XMLMappingInputDefinition> mappingsToCopy = new List<XMLMappingInputDefinition> ();

            //populate the xml mapping document
            this.Populate (mappingDef);

            // populate entities being copied
            if (this.GetTypeGroup (mappingDef.Type) == XMLMappingType.Import)
            {
                // For import types the entity name sits on the output group, so the parent input
                // is what gets copied.
                foreach (IEntityDefinition entity in filterEntity)
                {
                    foreach (XMLMappingOutputDefinition output in
                        mappingDef.OutputMappings.Where (o => o.Group == entity.EntityName))
                    {
                        // Parent is null when Populate found no input with the output's input id,
                        // and such outputs are skipped.
                        if (output.Parent != null && !mappingsToCopy.Contains (output.Parent))
                        {
                            // An input with several matching outputs is added only once.
                            mappingsToCopy.Add (output.Parent);
                        }
                    }
                }
            }
            else if (this.GetTypeGroup (mappingDef.Type) == XMLMappingType.Export)
            {
                // For export types the entity name sits on the input group.
                foreach (IEntityDefinition entity in filterEntity)
                {
                    IEnumerable<XMLMappingInputDefinition> inputs =
                        mappingDef.InputMappings.Where (i => i.Group == entity.EntityName);
                    // Every input with a matching group is added, one entity after another.
                    mappingsToCopy.AddRange (inputs);
                }
            }

            // Filter out any custom
            if (IsCustom)
            {
                // Prunes from the bottom up: non-custom fields are dropped, then rows left with no
                // fields, outputs left with no rows and inputs left with no outputs. An input
                // whose only row holds a custom field A and a standard field B keeps A; if that
                // row held only B, the row, its output and the input are all dropped. These
                // removals act on the populated child lists themselves.
                foreach (XMLMappingInputDefinition input in mappingsToCopy)
                {
                    foreach (XMLMappingOutputDefinition output in input.OutputMappings)
                    {
                        foreach (XMLMappingRowDefinition row in output.RowMappings)
                        {
                            // Only fields marked IsCustom remain in each row.
                            row.FieldMappings.RemoveAll (f => !f.IsCustom);
                        }

                        // A row emptied by the step above is removed from its output.
                        output.RowMappings.RemoveAll (r => r.FieldMappings.Count () == 0);
                    }

                    // An output left with no rows is removed from its input.
                    input.OutputMappings.RemoveAll (o => o.RowMappings.Count () == 0);
                }

                // Inputs emptied by the pruning are left out of the copy.
                mappingsToCopy.RemoveAll (i => i.OutputMappings.Count () == 0);
            }

            // Clone our mapping
            XMLMappingDefinition copyMappingDef = this.GetMapping (mappingDef.Name, mappingDef.Type);
            // Only InputMappings is assigned here; the returned object's other lists are left as
            // GetMapping returned them.
            copyMappingDef.InputMappings = mappingsToCopy;

            return copyMappingDef;
        }

        /// <summary>
        /// Loads the four child lists from storage and links them into a tree. Each query is
        /// limited to this definition's id and the config pack filter and sorted ascending by
        /// Order. Nothing is loaded when Populated is already true unless refreshData is set; a
        /// refresh replaces every list, so unsaved in-memory changes to them are lost.
        /// </summary>
        public void Populate(XMLMappingDefinition mappingDef, bool refreshData = false)
        {
            // A null definition is ignored so callers can pass Load's result straight in.
            if (mappingDef == null)
            {
                return;
            }

            //Populate the xml config pack inputs - but only if we don't have children
            if (!mappingDef.Populated || refreshData)
            {
                DetachedCriteria criteria = DetachedCriteria.For<XMLMappingInputDefinition> ()
                    .Add (Restrictions.Eq ("uui_XMLMappingDefinition", mappingDef.Id))
                    .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                    .AddOrder (new Order ("Order", true));

                // The flat lists are filled first because the linking below matches children to
                // parents by id within them.
                mappingDef.InputMappings = ServiceLocator.Persistance.List<XMLMappingInputDefinition> (criteria).ToList ();

                criteria = DetachedCriteria.For<XMLMappingOutputDefinition> ()
                    .Add (Restrictions.Eq ("uui_XMLMappingDefinition", mappingDef.Id))
                    .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                    .AddOrder (new Order ("Order", true));

                mappingDef.OutputMappings = ServiceLocator.Persistance.List<XMLMappingOutputDefinition> (criteria).ToList ();

                criteria = DetachedCriteria.For<XMLMappingRowDefinition> ()
                    .Add (Restrictions.Eq ("uui_XMLMappingDefinition", mappingDef.Id))
                    .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                    .AddOrder (new Order ("Order", true));

                mappingDef.RowMappings = ServiceLocator.Persistance.List<XMLMappingRowDefinition> (criteria).ToList ();

                criteria = DetachedCriteria.For<XMLMappingFieldDefinition> ()
                    .Add (Restrictions.Eq ("uui_XMLMappingDefinition", mappingDef.Id))
                    .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                    .AddOrder (new Order ("Order", true));

                mappingDef.FieldMappings = ServiceLocator.Persistance.List<XMLMappingFieldDefinition> (criteria).ToList ();

                // link the inputs with the outputs
                foreach (XMLMappingInputDefinition input in mappingDef.InputMappings)
                {
                    // Where keeps the Order sort of the flat list, so each input's OutputMappings
                    // is also in Order.
                    input.OutputMappings = mappingDef.OutputMappings.Where (o => o.uui_XMLMappingInputDefinition == input.Id).ToList ();
                    // An input's Parent is the definition itself, which ends the Parent chain that
                    // fields and rows walk upwards.
                    input.Parent = mappingDef;
                }

                // link the outputs with the input / rows
                foreach (XMLMappingOutputDefinition output in mappingDef.OutputMappings)
                {
                    // Rows are matched to outputs by stored output id, keeping the Order sort.
                    output.RowMappings = mappingDef.RowMappings.Where (o => o.uui_XMLMappingOutputDefinition == output.Id).ToList ();
                    // An output whose input id matches no loaded input gets a null Parent.
                    output.Parent = mappingDef.InputMappings.FirstOrDefault (o => o.Id == output.uui_XMLMappingInputDefinition);
                }

                // link the rows with the outputs / fields
                foreach (XMLMappingRowDefinition row in mappingDef.RowMappings)
                {
                    // Fields are matched to rows by stored row id, so a field with no matching row
                    // is left out of every row's list but stays in the flat list.
                    row.FieldMappings = mappingDef.FieldMappings.Where (o => o.uui_XMLMappingRowDefinition == row.Id).ToList ();
                    // The row's Parent is the output with the row's stored output id, or null if
                    // there is none.
                    row.Parent = mappingDef.OutputMappings.FirstOrDefault (o => o.Id == row.uui_XMLMappingOutputDefinition);
                }

                // link the fields with the rows
                foreach (XMLMappingFieldDefinition field in mappingDef.FieldMappings)
                {
                    // With this set, field.Parent.Parent.Group is the output group and
                    // field.Parent.Parent.Parent.Group the input group, which the rest of the
                    // class relies on.
                    field.Parent = mappingDef.RowMappings.FirstOrDefault (o => o.Id == field.uui_XMLMappingRowDefinition);
                }

                // Later calls skip the queries and keep the linked objects unless refreshData is
                // set.
                mappingDef.Populated = true;
            }
        }

        /// <summary>
        /// Writes the populated tree as nested inputs, input, output, row and field elements.
        /// AddXmlAttributeToNode leaves out null strings and false booleans, so a row with Merge
        /// false and MergeOnly true gets only merge-only="true".
        /// </summary>
        public XmlDocument CPMToXML(XMLMappingDefinition mappingDefinition)
        {
            //populate the xml mapping document
            this.Populate (mappingDefinition);

            // A new document each call, with the single inputs element as its root.
            XmlDocument xmlDoc = new XmlDocument ();

            // create the container node and add it to the document.
            XmlNode mappingInputs = xmlDoc.AppendChild (xmlDoc.CreateElement ("inputs"));

            // Inputs are written in list order, which Populate sorted by Order.
            foreach (XMLMappingInputDefinition input in mappingDefinition.InputMappings)
            {
                // group and custom are the only attributes on an input element.
                XmlNode mappingInput = mappingInputs.AppendChild (xmlDoc.CreateElement ("input"));
                this.AddXmlAttributeToNode (mappingInput, "group", input.Group);
                // custom is written only when IsCustom is true.
                this.AddXmlAttributeToNode (mappingInput, "custom", input.IsCustom);
                foreach (XMLMappingOutputDefinition output in input.OutputMappings)
                {
                    // Each output becomes a child of its input's element, not of the root.
                    XmlNode mappingGroup = mappingInput.AppendChild (xmlDoc.CreateElement ("output"));
                    this.AddXmlAttributeToNode (mappingGroup, "group", output.Group);
                    // prevent-duplicates appears only when it is true.
                    this.AddXmlAttributeToNode (mappingGroup, "prevent-duplicates", output.PreventDuplicates);
                    this.AddXmlAttributeToNode (mappingGroup, "custom", output.IsCustom);

                    foreach (XMLMappingRowDefinition row in output.RowMappings)
                    {
                        // Rows are nested under their output, in Order.
                        XmlNode groupRow = mappingGroup.AppendChild (xmlDoc.CreateElement ("row"));
                        this.AddXmlAttributeToNode (groupRow, "condition", row.Condition);
                        this.AddXmlAttributeToNode (groupRow, "merge", row.Merge);
                        this.AddXmlAttributeToNode (groupRow, "merge-only", row.MergeOnly);
                        // The bool overload leaves custom out when it is false.
                        this.AddXmlAttributeToNode (groupRow, "custom", row.IsCustom);

                        foreach (XMLMappingFieldDefinition field in row.FieldMappings)
                        {
                            // Fields are nested under their row, in Order.
                            XmlNode groupField = groupRow.AppendChild (xmlDoc.CreateElement ("field"));
                            // Mode is written as the enum member's name, not its number.
                            this.AddXmlAttributeToNode (groupField, "mode", field.Mode.ToString ());
                            this.AddXmlAttributeToNode (groupField, "condition", field.Condition);
                            this.AddXmlAttributeToNode (groupField, "default", field.Default);
                            this.AddXmlAttributeToNode (groupField, "destination", field.Destination);
                            this.AddXmlAttributeToNode (groupField, "source", field.Source);
                            this.AddXmlAttributeToNode (groupField, "unit-source", field.UnitSource);
                            this.AddXmlAttributeToNode (groupField, "custom", field.IsCustom);
                            // key, like the other bool attributes, is written only as "true".
                            this.AddXmlAttributeToNode (groupField, "key", field.Key);
                            this.AddXmlAttributeToNode (groupField, "expression", field.Expression);
                            this.AddXmlAttributeToNode (groupField, "safe-merge", field.SafeMerge);
                            this.AddXmlAttributeToNode (groupField, "forced-type", field.ForcedType);
                            this.AddXmlAttributeToNode (groupField, "abbreviation-source", field.AbbreviationSource);
                        }
                    }
                }
            }

            // The caller owns the returned document; nothing here saves it.
            return xmlDoc;
        }

        /// <summary>
        /// Loads a definition by type and name under the config pack filter without calling
        /// Populate, unlike Load, and logs nothing when it finds none.
        /// </summary>
        public XMLMappingDefinition GetMapping(string name, XMLMappingType type)
        {
            // Same filters as Load, added in a different order.
            DetachedCriteria criteria = DetachedCriteria.For<XMLMappingDefinition> ()
                .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                .Add (Restrictions.Eq ("Type", type))
                .Add (Restrictions.Eq ("Name", name));

            return ServiceLocator.Persistance.Load<XMLMappingDefinition> (criteria);
        }

        /// <summary>
        /// Shared by GetMapping(Guid) and IsMappingAvailable so both apply the same config pack
        /// filter to the id lookup.
        /// </summary>
        private DetachedCriteria GetMappingByIdCriteria(Guid id)
        {
            return DetachedCriteria.For<XMLMappingDefinition> ()
                .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                .Add (Restrictions.IdEq (id));
        }

        /// <summary>
        /// Returns the definition with this id only if the config pack filter allows it; its
        /// children are not populated.
        /// </summary>
        public XMLMappingDefinition GetMapping(Guid id)
        {
            DetachedCriteria criteria = this.GetMappingByIdCriteria (id);
            return ServiceLocator.Persistance.Load<XMLMappingDefinition> (criteria);
        }

        /// <summary>
        /// Counts rather than loads, using a row count projection over the same id criteria.
        /// </summary>
        public bool IsMappingAvailable(Guid id)
        {
            DetachedCriteria criteria = this.GetMappingByIdCriteria (id).
                                            SetProjection (Projections.RowCount ());
            // The projected count comes back as an int.
            int result = ServiceLocator.Persistance.Load<int> (criteria);

            // Any count above zero means the mapping is visible in the current config pack.
            return result > 0;
        }

        /// <summary>
        /// Lists the definitions of one type under the config pack filter, adding IsActive = true
        /// unless GetOnlyActive is false. The results are not populated.
        /// </summary>
        public IList<XMLMappingDefinition> GetMappingsForType(XMLMappingType type, bool GetOnlyActive = true)
        {
            DetachedCriteria criteria = DetachedCriteria.For<XMLMappingDefinition> ()
                .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                .Add (Restrictions.Eq ("Type", type));

            // With the default of true, inactive definitions are left out.
            if (GetOnlyActive)
                criteria.Add (Restrictions.Eq ("IsActive", true));

            return ServiceLocator.Persistance.List<XMLMappingDefinition> (criteria);
        }

        /// <summary>
        /// Counts with the same criteria as GetMappingsForType, so the count matches that list's
        /// length for the same arguments.
        /// </summary>
        public int CountMappingsForType(XMLMappingType type, bool GetOnlyActive = true)
        {
            DetachedCriteria criteria = DetachedCriteria.For<XMLMappingDefinition> ()
                .Add (ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria ())
                .Add (Restrictions.Eq ("Type", type));

            if (GetOnlyActive)
                criteria.Add (Restrictions.Eq ("IsActive", true));

            // Counting is done by the persistence layer, not by loading the list.
            return ServiceLocator.Persistance.Count<XMLMappingDefinition> (criteria);
        }

        /// <summary>
        /// Saves or updates only the definition itself, after ValidationXMLMapping passes; its
        /// child lists are not written here. It throws HBValidationFailedException carrying every
        /// collected error.
        /// </summary>
        public void Save(XMLMappingDefinition mappingDef)
        {
            //validation
            ValidationErrors errors = this.ValidationXMLMapping (mappingDef);
            if (errors.HasValidationErrors)
            {
                // Nothing is written when validation fails.
                throw new HBValidationFailedException ("XML Mapping does not validate", errors);
            }

            // The stored copy is looked up by id only to decide between inserting and updating.
            XMLMappingDefinition dbToUpdate = ServiceLocator.Persistance.Load<XMLMappingDefinition> ("XMLMappingDefinition", mappingDef.Id);
            if (dbToUpdate == null)
            {
                // No stored row with this id, so the definition is inserted.
                ServiceLocator.Persistance.Save (mappingDef);
            }
            else
            {
                // The row exists, so the passed object is written over it.
                ServiceLocator.Persistance.Update (mappingDef);
            }
        }

        /// <summary>
        /// Saves the definition first so it exists before XMLToCPM writes children that refer to
        /// its id.
        /// </summary>
        public void Save(XMLMappingDefinition mappingDef, XmlDocument xmlDoc)
        {
            this.Save (mappingDef);
            // XMLToCPM deletes the old children and saves the new tree parsed from xmlDoc.
            this.XMLToCPM (mappingDef, xmlDoc);
        }

        #region Public Methods

        /// <summary>
        /// Returns the file-side group name mapped to an entity, or null when the entity is not
        /// mapped. Import: the first output whose group is the entity name gives its parent input's
        /// group. Export: the first output whose parent input's group is the entity name gives the
        /// output's own group. For example, with an import input "G1" holding output "EntityA",
        /// entity EntityA yields "G1".
        /// </summary>
        public string GetSourceGroup(XMLMappingDefinition mappingDefinition, IEntityDefinition entity)
        {
            // Populate is needed because both branches read Parent links.
            this.Populate (mappingDefinition);

            String group = null;

            // GetTypeGroup throws for a type with neither the Import nor the Export bit.
            XMLMappingType group_type = GetTypeGroup (mappingDefinition.Type);
            if (group_type == XMLMappingType.Import)
            {
                // On import the output group holds the entity name.
                XMLMappingOutputDefinition output = mappingDefinition.OutputMappings.FirstOrDefault (o => o.Group == entity.EntityName);
                if (output != null)
                {
                    group = output.Parent.Group;
                }
            }
            else if (group_type == XMLMappingType.Export)
            {
                // On export the input group holds the entity name and the output group holds the
                // file-side name.
                XMLMappingOutputDefinition output = mappingDefinition.OutputMappings.FirstOrDefault (o => o.Parent.Group == entity.EntityName);
                if (output != null)
                {
                    group = output.Group;
                }
            }
            else
            {
                throw new XMLMappingCPMException (XMLMappingCPMException.ErrorType.InvalidType, group_type + "is invalid type group");
            }

            return group;
        }

        /// <summary>
        /// Returns every field under an entity's group: on import those whose output group is the
        /// entity name, on export those whose input group is. It does not call Populate, so the
        /// definition's Parent links must already be set.
        /// </summary>
        public List<XMLMappingFieldDefinition> GetGroupFields(XMLMappingDefinition mappingDefinition, IEntityDefinition entity)
        {
            IEnumerable<XMLMappingFieldDefinition> fields = null;

            XMLMappingType group_type = GetTypeGroup (mappingDefinition.Type);
            if (group_type == XMLMappingType.Import)
            {
                // Parent.Parent is the output, where import keeps the entity name.
                fields = mappingDefinition.FieldMappings.Where (f => f.Parent.Parent.Group == entity.EntityName);
            }
            else if (group_type == XMLMappingType.Export)
            {
                // Parent.Parent.Parent is the input, where export keeps the entity name.
                fields = mappingDefinition.FieldMappings.Where (f => f.Parent.Parent.Parent.Group == entity.EntityName);
            }
            else
            {
                throw new XMLMappingCPMException (XMLMappingCPMException.ErrorType.InvalidType, group_type + "is invalid type group");
            }

            // ToList runs the query now, so later changes to FieldMappings don't change the
            // result.
            return fields.ToList ();
        }

        /// <summary>
        /// Returns the file-side name mapped to a property, or null. The property name is trimmed
        /// of its id prefix and matched against Destination on import or Source on other types,
        /// within the entity's group; the field's other end is returned.
        /// </summary>
        public string GetSourceField(XMLMappingDefinition xmlMapping, PropertyDefinition property)
        {
            this.Populate (xmlMapping);

            XMLMappingFieldDefinition result = null;
            string destination = null;

            if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
            {
                // Import fields store the property name in Destination and the file column in
                // Source.
                result = xmlMapping.FieldMappings.FirstOrDefault (f => f.Destination == ModelCPM.RemoveIdPrefixFromPropertyName (property.PropertyName) &&
                    f.Parent.Parent.Group == property.EntityName);
                if (result != null)
                {
                    // On import the file-side name is the Source, despite the variable's name.
                    destination = result.Source;
                }
            }
            else
            {
                // This branch handles every type that is not Import, reading the names the other
                // way round.
                result = xmlMapping.FieldMappings.FirstOrDefault (f => f.Source == ModelCPM.RemoveIdPrefixFromPropertyName (property.PropertyName) &&
                    f.Parent.Parent.Parent.Group == property.EntityName);
                if (result != null)
                {
                    destination = result.Destination;
                }
            }

            return destination;
        }

        /// <summary>
        /// Collects every problem with a definition into one ValidationErrors without throwing. It
        /// checks ownership or uniqueness, resolves each mapped group to a model entity, requires
        /// parent and reference-parent groups to be mapped when no error has been found so far,
        /// checks each non-constant field against the model, and on import requires a row condition
        /// where a location id is mapped.
        /// </summary>
        public ValidationErrors ValidationXMLMapping(XMLMappingDefinition xmlMappingDoc)
        {
            ValidationErrors errors = new ValidationErrors ();

            // Add the CPM validation first
            if (!ServiceLocator.CPM.Manager.CanEdit (xmlMappingDoc))
            {
                errors.Add (new ValidationError ("XML Mapping is owned by the configuration pack and is not editable via a project"));
            }
            else
            {
                // Uniqueness errors come from the CPM manager and are added as they are.
                errors.AddRange (ServiceLocator.CPM.Manager.ValidateIsUnique (xmlMappingDoc));
            }

            // A set so the many lookups below are cheap.
            HashSet<string> ignorableMappings = new HashSet<string> (XMLMappingCPM.IGNORABLE_OUTPUT_GROUPS);
            List<EntityDefinition> entityDefs = new List<EntityDefinition> ();
            XMLMappingType group_type = GetTypeGroup (xmlMappingDoc.Type);

            // On import the entity names are on the outputs, skipping the ignorable groups.
            if (group_type == XMLMappingType.Import)
            {
                foreach (XMLMappingOutputDefinition output in xmlMappingDoc.OutputMappings)
                {
                    string groupName = output.Group;
                    if (!ignorableMappings.Contains(groupName))
                    {
                        // A group that names no model entity is reported and not checked further.
                        EntityDefinition entityDef = ServiceLocator.CPM.Model.GetEntity(groupName);
                        if (entityDef == null)
                        {
                            errors.Add (new ValidationError ("Could not find group : " + groupName));
                        }
                        else
                        {
                            entityDefs.Add (entityDef);
                        }
                    }
                }
            }
            else
            {
                // On export the entity names are on the inputs, and no group is skipped here.
                foreach (XMLMappingInputDefinition input in xmlMappingDoc.InputMappings)
                {
                    string groupName = input.Group;
                    EntityDefinition entityDef = ServiceLocator.CPM.Model.GetEntity(groupName);
                    if (entityDef == null)
                    {
                        errors.Add (new ValidationError ("Could not find group : " + groupName));
                    }
                    else
                    {
                        entityDefs.Add (entityDef);
                    }
                }
            }

            //&& key fields in tree for given entity
            foreach (EntityDefinition entity in entityDefs)
            {
                // The tree from GetAllEntitiesInTree is walked below to require a mapped group for
                // each listed entity.
                IEnumerable<EntityDefinition> hierarchy = ServiceLocator.CPM.Model.GetAllEntitiesInTree (entity);

                // This check sits inside the loop, so once any error exists, including one from an
                // earlier entity, the remaining entities are not checked.
                if (!errors.HasValidationErrors)
                {
                    // key fields for every parent
                    foreach (EntityDefinition parentEntity in hierarchy)
                    {
                        // The project, the config pack type and the entity itself are not required
                        // to be mapped.
                        if (parentEntity.EntityName != ModelNames.Project.EntityName
                            && parentEntity.EntityName != typeof (ConfigPack).Name
                            && parentEntity.EntityName != entity.EntityName
                            && parentEntity.EntityName != ModelNames.Project.EntityName)
                        {
                            IEnumerable<XMLMappingItem> mappings = new List<XMLMappingItem>();

                            // Import keeps entity names on output groups, export on input groups.
                            if (group_type == XMLMappingType.Import)
                            {
                                mappings = xmlMappingDoc.OutputMappings
                                    .Where(i => i.Group == parentEntity.EntityName);
                            }
                            else
                            {
                                mappings = xmlMappingDoc.InputMappings
                                    .Where(i => i.Group == parentEntity.EntityName);
                            }

                            // No mapped group for this tree entity gives a Group_MapParent error
                            // with the entity's title.
                            if (mappings.Count() == 0)
                            {
                                errors.Add(new ValidationError(string.Format(CoreResources.ValidationMessages.Import.XMLValidationResources.Group_MapParent, parentEntity.Title)));
                            }
                        }
                    }

                    // key fields for reference prop
                    IEnumerable<PropertyDefinition> references = ServiceLocator.CPM.Model.GetReferencePropertiesForEntity (entity)
                    .Where (p => p.IsKeyColumn);
                    // Only reference properties that are key columns count, and each referenced
                    // entity's tree must be mapped too.
                    foreach (PropertyDefinition referenceProperty in references)
                    {
                        // The referenced entity is found by the property's NHibernateType name.
                        EntityDefinition refEntity = ServiceLocator.CPM.Model.GetEntity (referenceProperty.NHibernateType);
                        IEnumerable<EntityDefinition> refEntityHierarchy = ServiceLocator.CPM.Model.GetAllEntitiesInTree (refEntity);

                        foreach (EntityDefinition parentEntity in refEntityHierarchy)
                        {
                            // As above, but a MapCoordinateSystem entity in the referenced tree is
                            // not required either.
                            if (parentEntity.EntityName != ModelNames.Project.EntityName
                            && parentEntity.EntityName != typeof (ConfigPack).Name
                            && parentEntity.EntityName != entity.EntityName
                            && parentEntity.EntityName != ModelNames.Project.EntityName
                            && parentEntity.EntityName != typeof (MapCoordinateSystem).Name)
                            {
                                IEnumerable<XMLMappingItem> mappings = new List<XMLMappingItem> ();

                                if (group_type == XMLMappingType.Import)
                                {
                                    mappings = xmlMappingDoc.OutputMappings
                                        .Where(i => i.Group == parentEntity.EntityName);
                                }
                                else
                                {
                                    mappings = xmlMappingDoc.InputMappings
                                    .Where(i => i.Group == parentEntity.EntityName);
                                }

                                // A missing group for a referenced tree entity gives
                                // Group_MapReference.
                                if (mappings.Count() == 0)
                                {
                                    errors.Add(new ValidationError(string.Format(CoreResources.ValidationMessages.Import.XMLValidationResources.Group_MapReference, 
                                        parentEntity.Title)));
                                } 
                            }
                        }
                    }
                }
            }

            // Validate each field that is not a constant: it needs a property or an expression, and the property must exist
            List<Guid> rowsWithLocation = new List<Guid>();
            // Checks each field. Import reads the entity from the output group, the file group
            // from the input group, the property from Destination and the file name from Source;
            // export swaps each pair. The row id of each import field whose Destination is the
            // location id is kept for the row condition check below.
            foreach (XMLMappingFieldDefinition field in xmlMappingDoc.FieldMappings)
            {
                // Constant fields are not checked, since they need neither a property nor an
                // expression.
                if (field.Mode != XMLMappingMode.Constant)
                {
                    string entityName = string.Empty;
                    string propertyName = string.Empty;
                    string groupName = string.Empty;
                    string fieldName = string.Empty;
                    string expression = field.Expression;

                    // Each parent step assumes Populate has linked this field's row, output and
                    // input.
                    if (group_type == XMLMappingType.Import)
                    {
                        entityName = field.Parent.Parent.Group;
                        groupName = field.Parent.Parent.Parent.Group;
                        propertyName = field.Destination;
                        fieldName = field.Source;

                        if (field.Destination == ModelNames.Location.LOCATION_ID)
                        {
                            // The row id is a nullable Guid read with Value, so each such field
                            // must carry its row id.
                            rowsWithLocation.Add(field.uui_XMLMappingRowDefinition.Value); 
                        }
                    }
                    else
                    {
                        entityName = field.Parent.Parent.Parent.Group;
                        groupName = field.Parent.Parent.Group;
                        propertyName = field.Source;
                        fieldName = field.Destination;
                    }

                    // A field under an output or input with an empty group is reported by its
                    // file-side group name.
                    if (string.IsNullOrEmpty(entityName))
                    {
                        errors.Add (new ValidationError ("Group is not set for: " + groupName));
                    }
                    else if (string.IsNullOrEmpty(propertyName) && string.IsNullOrEmpty(expression))
                    {
                        // A field with neither a property name nor an expression has nothing to
                        // map.
                        errors.Add (new ValidationError ("Field is not set for: " + groupName + "." + fieldName));
                    }
                    else if (!string.IsNullOrEmpty(propertyName) && !ignorableMappings.Contains(entityName))
                    {
                        // The property is looked up in three steps, stopping at the first match:
                        // the entity's own property, then a key property in its tree named either
                        // the same or "uui_" plus the name, then the same search in the tree of
                        // each entity the entity references. A Destination "X" with no property
                        // "X" but an ancestor key "uui_X" is found in the second step.
                        PropertyDefinition prop = ServiceLocator.CPM.Model.GetProperty(entityName, propertyName);
                        if (prop == null)
                        {
                            // then lets try and find a key field :(
                            EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity (entityName);

                            // The key search runs only when the entity itself exists.
                            if (ed != null)
                            {
                                prop = ServiceLocator.CPM.Model.GetKeyPropertiesForTree (ed, false, false)
                                     .FirstOrDefault (p => p.PropertyName == propertyName || p.PropertyName.Equals ("uui_" + propertyName));
                            }

                            if (prop == null && ed != null)
                            {
                                foreach (PropertyDefinition refprop in ServiceLocator.CPM.Model.GetReferencePropertiesForEntity(ed))
                                {
                                    // Each referenced entity comes from its reference property's
                                    // NHibernateType.
                                    EntityDefinition refentity = ServiceLocator.CPM.Model.GetEntity(refprop.NHibernateType);
                                    prop = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(refentity, false, false)
                                        .FirstOrDefault(p => p.PropertyName == propertyName || p.PropertyName.Equals("uui_" + propertyName));

                                    if (prop != null)
                                    {
                                        // The first referenced tree with a matching key ends the
                                        // search.
                                        break;
                                    }
                                }
                            }

                            // All three lookups failed, so the mapped name is reported as an
                            // unknown header.
                            if (prop == null)
                            {
                                errors.Add (new ValidationError ("Unable to find header : " + entityName + "." + propertyName));
                            }
                        }
                    }
                }
            }

            // Locations Rows need to be validated for IsLocationValid in either the Row Condition
            if (group_type == XMLMappingType.Import)
            {
                // Import only: every row holding a location id field must have a non-null
                // Condition. The file column name in the message comes from the first location
                // field anywhere in the definition, so a Source "ID1" gives
                // "IsLocationValid('ID1') is missing". Only a null Condition is flagged; its text
                // is not inspected.
                String locationFieldName = String.Empty;

                // Find the Location Field
                XMLMappingFieldDefinition locationField = xmlMappingDoc.FieldMappings.FirstOrDefault(i => i.Destination == ModelNames.Location.LOCATION_ID);
                // With no location field anywhere there is nothing to check.
                if(locationField != null)
                {
                    locationFieldName = locationField.Source;
                    // A blank Source also skips the check.
                    if (!String.IsNullOrWhiteSpace(locationFieldName))
                    {
	                    foreach (XMLMappingRowDefinition row in xmlMappingDoc.RowMappings)
	                    {
	                        // rowsWithLocation holds rows whose location field passed the Constant
	                        // filter above.
	                        if(rowsWithLocation.Contains(row.Id) && row.Condition == null)
	                        {
	                            // The group named is the input-level group of the row's first
	                            // field, which on import is the file-side group.
	                            String outputGroupName = xmlMappingDoc.FieldMappings.FirstOrDefault(i => i.uui_XMLMappingRowDefinition == row.Id).Parent.Parent.Parent.Group;
		                        errors.Add (new ValidationError (String.Format("IsLocationValid('{0}') is missing from the row condition for {1}"
		                            , locationFieldName, outputGroupName)));
	                        }
	                    }
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Validates renaming or adding an entity's file-side group; an empty newGroupName is
        /// treated as a delete. Each later stage runs only while no error exists, so one stage's
        /// errors are returned: ownership, name format, mapped parents, mapped parent key fields,
        /// then whether currentGroupName matches the group actually mapped.
        /// </summary>
        public ValidationErrors ValidateGroupMapping(XMLMappingDefinition xmlMappingDoc, string currentGroupName, string newGroupName, IEntityDefinition entity)
        {
            if (String.IsNullOrEmpty (newGroupName))
            {
                // Deleting has its own rules, so none of the checks below apply.
                return this.ValidateDeleteGroup (xmlMappingDoc, entity);
            }

            ValidationErrors errors = new ValidationErrors ();
            IEnumerable<EntityDefinition> hierarchy = ServiceLocator.CPM.Model.GetAllEntitiesInTree (entity);

            // was it mapped on this document and does the user own it?
            if (!errors.HasValidationErrors)
            {
                // Ownership is checked on the model entity, not on the mapping.
                EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity(entity);

                if (!ServiceLocator.CPM.Manager.CanEdit (ed))
                    errors.Add (new ValidationError ("Current project/config pack does not own this group"));
            }

            // is it the correct name and valid chars
            if (!errors.HasValidationErrors)
            {
                // AGS names are checked against the AGS regex and other names against the general
                // one, as in ValidateFieldMapping.
                if (this.IsAGSType (xmlMappingDoc.Type) && !ModelNames.AGSNAME_REGEX.IsMatch (newGroupName))
                {
                    // AGS types must match AGSNAME_REGEX, other types NAME_REGEX; both failures
                    // use the same message.
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_InvalidChars));
                }
                else if (!this.IsAGSType (xmlMappingDoc.Type) && !ModelNames.NAME_REGEX.IsMatch (newGroupName))
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_InvalidChars));
                }

                // AGS group names are limited to four characters, so "ABCDE" also gets
                // Group_AGSMaxChars.
                if (this.IsAGSType (xmlMappingDoc.Type) && newGroupName.Length > 4)
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_AGSMaxChars));
                }
            }

            //&& key fields in tree for given entity
            if (!errors.HasValidationErrors)
            {
                // key fields for every parent
                foreach (EntityDefinition parentEntity in hierarchy)
                {
                    // The same parent rule as in ValidationXMLMapping: every tree entity except
                    // the project, the config pack type and the entity itself needs a mapped
                    // group.
                    if (parentEntity.EntityName != ModelNames.Project.EntityName
                        && parentEntity.EntityName != typeof(ConfigPack).Name
                        && parentEntity.EntityName != entity.EntityName
                        && parentEntity.EntityName != ModelNames.Project.EntityName)
                    {
                        IEnumerable<XMLMappingItem> mappings = new List<XMLMappingItem> ();

                        if (this.GetTypeGroup(xmlMappingDoc.Type) == XMLMappingType.Import)
                        {
                            mappings = xmlMappingDoc.OutputMappings.Where (i => i.Group == parentEntity.EntityName);
                        }
                        else
                        {
                            mappings = xmlMappingDoc.InputMappings.Where (i => i.Group == parentEntity.EntityName);
                        }

                        // A missing group for a tree entity is reported with Group_MapParent.
                        if (mappings.Count () == 0)
                        {
                            errors.Add (new ValidationError (string.Format (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_MapParent, parentEntity.Title)));
                        }
                    }
                }
            }

            // If we added a group, we must have key fields from the parent of that group too.
            if (!errors.HasValidationErrors)
            {
                // Every ancestor key property must already be mapped in its own entity's group,
                // since AddParentKeyFields copies those fields into the new group.
                errors.AddRange (this.ValidateParentKeyFieldsAreMapped(xmlMappingDoc, entity));
            }

            if (!errors.HasValidationErrors)
            {
                // The caller's current name must equal the mapped one. For an unmapped entity
                // GetSourceGroup returns null, so adding a new group needs currentGroupName null;
                // an empty string fails here.
                if (GetSourceGroup(xmlMappingDoc, entity) != currentGroupName)
                {
                    errors.Add (new ValidationError (string.Format (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_NotFoundToRename, currentGroupName)));
                }
            }

            // are we changing the name and trying to rename something that already exists
            if (!errors.HasValidationErrors)
            {
                if (currentGroupName != newGroupName)
                {
                    // The mapped name is read again for the already-mapped test.
                    string groupName = GetSourceGroup (xmlMappingDoc, entity);

                    if (groupName != null && groupName == newGroupName)
                    {
                        errors.Add (new ValidationError (string.Format (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_AlreadyMapped, newGroupName)));
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Validates removing an entity's group: the entity must be editable, and no direct child
        /// in the model hierarchy may still have a group in this definition, since child groups
        /// hold copies of this entity's key fields.
        /// </summary>
        public ValidationErrors ValidateDeleteGroup(XMLMappingDefinition xmlMappingDoc, IEntityDefinition entity)
        {
            ValidationErrors errors = new ValidationErrors ();

            // does the user own it?
            if (!errors.HasValidationErrors)
            {
                // Ownership is checked on the model entity.
                EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity(entity);

                if (!ServiceLocator.CPM.Manager.CanEdit (ed))
                    errors.Add (new ValidationError ("Current project/config pack does not own this group"));
            }

            // We cannot delete a group that has child mappings for that group
            if (!errors.HasValidationErrors)
            {
                // Only direct children are checked; their own children are not visited here.
                HierarchyEntityDefinition currentHierarchyEntity = ServiceLocator.CPM.Model.GetHierarchy(entity);

                bool hasMappingForChild = false;
                foreach (HierarchyEntityDefinition childEntity in currentHierarchyEntity.ChildrenEntities)
                {
                    IEnumerable<XMLMappingOutputDefinition> childMappings = new List<XMLMappingOutputDefinition> ();

                    if (this.GetTypeGroup(xmlMappingDoc.Type) == XMLMappingType.Import)
                    {
                        // On import a child is mapped when an output's group is the child's name.
                        childMappings =  xmlMappingDoc.OutputMappings.Where (o => o.Group == childEntity.EntityName);
                    }
                    else
                    {
                        // On export a child is mapped when an output's parent input has the
                        // child's name.
                        childMappings = xmlMappingDoc.OutputMappings.Where (o => o.Parent.Group == childEntity.EntityName);
                    }

                    if (childMappings.Count () > 0)
                    {
                        hasMappingForChild = true;
                    }
                }

                // One error is added however many children are mapped.
                if (hasMappingForChild)
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_DeleteWhenfChildGroups));
                }
            }

            return errors;
        }

        /// <summary>
        /// Validates renaming or adding the file-side name of a property's field; an empty
        /// newFieldName is treated as a delete. Stages run only while no error exists: property
        /// present, editable or system level, name format, the entity's group mapped, and the new
        /// name not already used by another field in the same entity group.
        /// </summary>
        public ValidationErrors ValidateFieldMapping(XMLMappingDefinition xmlMapping, PropertyDefinition property, string currentFieldName, string newFieldName)
        {
            if (string.IsNullOrEmpty (newFieldName))
            {
                return this.ValidateDeleteField (xmlMapping, property);
            }

            ValidationErrors errors = new ValidationErrors ();
            EntityDefinition ed = null;

            // was it mapped on this document?
            if (property == null)
            {
                // A null property stops every later stage, since each reads it.
                errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Field_PropertyNotFound));
            }

            // can we alter it - might be config pack property
            if (!errors.HasValidationErrors && !ServiceLocator.CPM.Manager.CanEdit (property) && !ServiceLocator.CPM.Manager.IsSystemLevel (property))
            {
                // System-level properties may be mapped even where CanEdit is false.
                errors.Add (new ValidationError ("Current project/config pack does not own this field"));
            }

            // is it the correct name and valid chars
            if (!errors.HasValidationErrors)
            {
                if (this.IsAGSType (xmlMapping.Type) && !ModelNames.AGSNAME_REGEX.IsMatch (newFieldName))
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Field_InvalidChars));
                }
                else if (!this.IsAGSType (xmlMapping.Type) && !ModelNames.NAME_REGEX.IsMatch (newFieldName))
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Field_InvalidChars));
                }

                // AGS field names are limited to nine characters, so a ten-character name gives
                // Field_AGSMaxChars.
                if (this.IsAGSType (xmlMapping.Type) && newFieldName.Length > 9)
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Field_AGSMaxChars));
                }
            }

            // Thoe validation above are dependant on null checks.
            if (!errors.HasValidationErrors)
            {
                // The entity is read only after the checks above, which need a non-null property.
                ed = ServiceLocator.CPM.Model.GetEntity(property.EntityName);
            }

            // Check that we have the item mapped that we want to create a relationship for
            if (!errors.HasValidationErrors)
            {
                // A field can only be added once its entity has a group in this definition.
                if (String.IsNullOrEmpty (this.GetSourceGroup (xmlMapping, ed)))
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Field_MapGroupFirst));
                }
            }

            // Stop if this is trying to save the same name as another that already exists
            if (!errors.HasValidationErrors)
            {
                // Keeping the same name skips the duplicate check, so a field may be re-saved
                // unchanged.
                if (currentFieldName != newFieldName)
                {
                    IEnumerable<XMLMappingFieldDefinition> endFields = null;
                    if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                    {
                        // Import compares the file name with Source inside the entity's output
                        // group.
                        endFields = xmlMapping.FieldMappings.Where (f => f.Source == newFieldName && f.Parent.Parent.Group == property.EntityName);
                    }
                    else
                    {
                        // This AnyExport branch compares Destination with the new field name and the
                        // input group with the entity name.
                        endFields = xmlMapping.FieldMappings.Where (f => f.Destination == newFieldName && f.Parent.Parent.Parent.Group == property.EntityName);
                    }

                    // Any existing field with the new name in this group blocks the rename.
                    if (endFields.Count () > 0)
                    {
                        errors.Add (new ValidationError (string.Format (CoreResources.ValidationMessages.Import.XMLValidationResources.Field_FieldnameAlreadyInUse, newFieldName)));
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Validates removing a property's field: it must be editable or system level, and for a
        /// key column no child entity may have a group in this definition. Unlike
        /// ValidateFieldMapping, the ownership error does not stop the key check.
        /// </summary>
        public ValidationErrors ValidateDeleteField(XMLMappingDefinition xmlMapping, PropertyDefinition property)
        {
            ValidationErrors errors = new ValidationErrors ();

            // can we alter it - might be config pack property
            if (!errors.HasValidationErrors && !ServiceLocator.CPM.Manager.CanEdit (property) && !ServiceLocator.CPM.Manager.IsSystemLevel (property))
            {
                errors.Add (new ValidationError ("Current project/config pack does not own this field"));
            }

            // is this part of a relationship etc and can we delete it or not.
            if (property.IsKeyColumn)
            {
                // is it mapped up the chain and we cant delete because we dont own the child group
                EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity(property.EntityName);
                // The children come from GetChildrenForEntity with true as its second argument.
                EntityDefinition[] children = ServiceLocator.CPM.Model.GetChildrenForEntity(ed, true);

                bool hasFieldsForChilren = false;
                foreach (EntityDefinition child in children)
                {
                    // A child whose group is mapped holds a copy of this key, so the key cannot be
                    // removed.
                    if (this.GetSourceGroup(xmlMapping, child) != null)
                    {
                        hasFieldsForChilren = true;
                    }
                }

                if (hasFieldsForChilren)
                {
                    errors.Add (new ValidationError (CoreResources.ValidationMessages.Import.XMLValidationResources.Field_DeleteWhenChildGroups));
                }
            }

            return errors;
        }

        public void UpdateGroup(XMLMappingDefinition xmlMappingDoc, string currentGroupName, string newGroupName, EntityDefinition entity)
        {
            // Populated first because the group lookups and the validation below read the tree.
            this.Populate (xmlMappingDoc);

            // An empty group name removes the group
            if (String.IsNullOrEmpty(newGroupName))
            {
                // DeleteGroup runs its own validation and persists by itself.
                this.DeleteGroup (xmlMappingDoc, entity);
                return;
            }

            // Check if we can do this
            ValidationErrors validationErrors = this.ValidateGroupMapping (xmlMappingDoc, currentGroupName, newGroupName, entity);

            // Nothing is changed when validation fails.
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException ("Validation failed trying to add XML mapping group. Doc type : " + xmlMappingDoc.Type.ToString () + " NewGroupName : " + newGroupName, validationErrors);
            }

            if (this.IsAGSType (xmlMappingDoc.Type))
            {
                // AGS names are upper-cased after validation, so the regex sees the name as typed;
                // "abc" is stored as "ABC".
                newGroupName = newGroupName.ToUpper ();
            }

            // Check if we already have that group mapped - just update name
            XMLMappingGroup group = null;
            if (this.GetTypeGroup (xmlMappingDoc.Type) == XMLMappingType.Import)
            {
                // On import the file-side name is on the input, so the input group is what gets
                // renamed.
                group = xmlMappingDoc.InputMappings.FirstOrDefault (g => g.Group == currentGroupName);
            }
            else
            {
                // On export the file-side name is on the output.
                group = xmlMappingDoc.OutputMappings.FirstOrDefault (g => g.Group == currentGroupName);
            }

            if (group != null)
            {
                group.Group = newGroupName;
                // Only the name changes, so the existing group is queued for update.
                xmlMappingDoc.AwaitingUpdate.Add (group);
            }
            else
            {
                // Else nothing found yet lets create a default new XML group
                XMLMappingInputDefinition inputGroup = new XMLMappingInputDefinition (xmlMappingDoc, entity.IsCustom);
                // No group found, so a new input, output and single row are built, taking the
                // entity's custom flag.
                XMLMappingOutputDefinition outputGroup = new XMLMappingOutputDefinition (xmlMappingDoc, inputGroup, entity.IsCustom);
                XMLMappingRowDefinition row = new XMLMappingRowDefinition (xmlMappingDoc, outputGroup, entity.IsCustom);

                // Set the default mapping values inline
                if (this.GetTypeGroup (xmlMappingDoc.Type) == XMLMappingType.Import)
                {
                    inputGroup.Group = newGroupName;
                    outputGroup.Group = entity.EntityName;

                    // When IsAncestorOf reports true for the entity and the Location entity, the
                    // new row gets an IsLocationValid condition naming the Source of the first
                    // location id field in the definition; with none, no condition is set.
                    if (ServiceLocator.CPM.Model.IsAncestorOf(entity, ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName)))
                    {
                        // Check the input group has the required location fields
                        XMLMappingFieldDefinition locationField = xmlMappingDoc.FieldMappings.FirstOrDefault(i => i.Destination == ModelNames.Location.LOCATION_ID);
                        if(locationField != null)
                        {
                            String locationFieldName = locationField.Source;
                            // A location field with Source "ID1" gives the condition
                            // IsLocationValid('ID1').
                            row.Condition = String.Format("IsLocationValid('{0}')", locationFieldName);
                        }
                    }

                }
                else
                {
                    // Export is the other way round: the input carries the entity name and the
                    // output the file-side name.
                    inputGroup.Group = entity.EntityName;
                    outputGroup.Group = newGroupName;
                }

                // Link it to the document and set for saving 
                xmlMappingDoc.InputMappings.Add (inputGroup);
                // The new items are linked into both the tree and the flat lists so UpdateFieldXML
                // can find the row through RowMappings and its Parent chain.
                inputGroup.OutputMappings.Add (outputGroup);
                outputGroup.RowMappings.Add (row);
                xmlMappingDoc.OutputMappings.Add (outputGroup);
                xmlMappingDoc.RowMappings.Add (row);
                // Queued parent first, so Persist saves the input before the output and row that
                // refer to it.
                xmlMappingDoc.AwaitingSave.Add (inputGroup);
                xmlMappingDoc.AwaitingSave.Add (outputGroup);
                xmlMappingDoc.AwaitingSave.Add (row);
            }

            // Copies each ancestor's key fields into this group's row before anything is written.
            this.AddParentKeyFields (xmlMappingDoc, newGroupName, entity);
            // Persist writes every queued save, update and delete in one pass.
            this.Persist (xmlMappingDoc);
        }

        public void UpdateField(XMLMappingDefinition xmlMappingDoc, PropertyDefinition property, string groupName, string currentFieldName, string newFieldName)
        {
            // Loaded first because both validation and UpdateFieldXML read the tree.
            this.Populate (xmlMappingDoc);

            // AGS names are upper-cased before validation here, so duplicate and format checks see
            // the stored form.
            if (this.IsAGSType (xmlMappingDoc.Type))
            {
                newFieldName = newFieldName.ToUpper ();
            }

            ValidationErrors errors = this.ValidateFieldMapping (xmlMappingDoc, property, currentFieldName, newFieldName);
            if (errors.HasValidationErrors)
            {
                // Nothing is changed when validation fails.
                throw new HBValidationFailedException ("Validation failed trying to add XML mapping field. Doc type : " + xmlMappingDoc.Type.ToString () + " newFieldName : " + newFieldName, errors);
            }

            String entityName = property.EntityName;
            // Field mappings store property names trimmed of the id prefix.
            String propertyName = ModelCPM.RemoveIdPrefixFromPropertyName (property.PropertyName);
            bool isKey = property.IsKeyColumn;

            // Handle a delete
            if (newFieldName == String.Empty)
            {
                // The delete path reloads the property by entity and trimmed name before removing
                // its fields.
                PropertyDefinition prop = ServiceLocator.CPM.Model.GetProperty(entityName, propertyName);
                this.DeleteField (xmlMappingDoc, prop);
                return;
            }

            // Updates the field found under currentFieldName or adds a new Copy field to the
            // group's row.
            this.UpdateFieldXML (xmlMappingDoc, groupName, entityName, propertyName, currentFieldName, newFieldName, isKey);

            // If we are changing the source key column name - then anything mapped below it must also change!
            if (isKey && (currentFieldName != newFieldName))
            {
                // Child groups hold copies of this key's file name. For example, renaming a key
                // column from "A" to "B" leaves child rows with "A"; the rebuild deletes their
                // copies and re-adds them from the renamed field.
                EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity(entityName);

                // rebuild the key fields under all entities the group has been mapped to and all their children!
                this.RebuildKeyFieldsOnAllChildren (ed, xmlMappingDoc);
            }

            // Flushes this field's change; the rebuild above persists each child group as it goes.
            this.Persist (xmlMappingDoc);
        }

        /// <summary>
        /// Completely deletes a mapping from the system without any validation
        /// </summary>
        public void DeleteMapping(XMLMappingDefinition xmlMapping)
        {
            // refreshData forces a reload, so every stored child is found whatever in-memory
            // changes the object holds.
            this.Populate (xmlMapping, true);
            // The definition is deleted before its children.
            ServiceLocator.Persistance.Delete (xmlMapping);
            ServiceLocator.Persistance.Delete (xmlMapping.InputMappings.ToArray ());
            ServiceLocator.Persistance.Delete (xmlMapping.OutputMappings.ToArray ());
            ServiceLocator.Persistance.Delete (xmlMapping.RowMappings.ToArray ());
            ServiceLocator.Persistance.Delete (xmlMapping.FieldMappings.ToArray ());
        }

        /// <summary>
        /// Deletes all mappings of an entity's group
        /// </summary>
        public void DeleteGroup(XMLMappingDefinition xmlMappingDoc, EntityDefinition entity)
        {
            // See if we can delete
            ValidationErrors errors = this.ValidateDeleteGroup (xmlMappingDoc, entity);

            // A failed check throws before anything is changed.
            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException ("Validation failed trying to delete group XML mapping. Doc type : " + xmlMappingDoc.Type.ToString () + " EntityName : " + entity.EntityName, errors);
            }

            // Get all the outputs mapped to the entity
            IEnumerable<XMLMappingOutputDefinition> outputsToDelete = null;
            // On import the entity's outputs are matched by their own group, on export by their
            // input's group.
            if (this.GetTypeGroup (xmlMappingDoc.Type) == XMLMappingType.Import)
            {
                outputsToDelete = xmlMappingDoc.OutputMappings.Where (o => o.Group == entity.EntityName);
            }
            else
            {
                outputsToDelete = xmlMappingDoc.OutputMappings.Where (o => o.Parent.Group == entity.EntityName);
            }

            // list for removal after all enumerations are doen
            List<XMLMappingOutputDefinition> removeFromEnumeration = new List<XMLMappingOutputDefinition> ();

            // Remove all mappings
            foreach (XMLMappingOutputDefinition outputMapping in outputsToDelete)
            {
                // Fields are removed from the flat list and queued, then their row is queued and
                // removed from RowMappings.
                foreach (XMLMappingRowDefinition rowMapping in outputMapping.RowMappings)
                {
                    // Cascade Delete Output Mappings
                    foreach (XMLMappingFieldDefinition fieldMapping in rowMapping.FieldMappings)
                    {
                        xmlMappingDoc.FieldMappings.Remove(fieldMapping);
                    }

                    xmlMappingDoc.AwaitingDelete.AddRange (rowMapping.FieldMappings);
                    xmlMappingDoc.AwaitingDelete.Add (rowMapping);
                    xmlMappingDoc.RowMappings.Remove(rowMapping);
                }


                // The output's input is queued and removed as well, so the entity's whole group
                // goes.
                xmlMappingDoc.AwaitingDelete.Add (outputMapping.Parent);
                xmlMappingDoc.InputMappings.Remove(outputMapping.Parent);
                xmlMappingDoc.AwaitingDelete.Add (outputMapping);
                // outputsToDelete is a lazy query over OutputMappings, so the outputs are removed
                // in a second loop rather than during this enumeration.
                removeFromEnumeration.Add (outputMapping);
            }

            // delete the rows while we are no longer enumerate the collection on top of them
            foreach (XMLMappingOutputDefinition omToDelete in removeFromEnumeration)
            {
                xmlMappingDoc.OutputMappings.Remove(omToDelete);
            }

            // Persist checks ownership of every queued item and throws before issuing any delete
            // if one fails.
            this.Persist (xmlMappingDoc);
        }

        /// <summary>
        /// Delete a field mapping from an xml mapping
        /// </summary>
        public void DeleteField(XMLMappingDefinition xmlMappingDoc, PropertyDefinition property)
        {
            // A failed check throws before anything is changed.
            ValidationErrors errors = this.ValidateDeleteField (xmlMappingDoc, property);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException ("Validation failed trying to delete field XML mapping. Doc type : " + xmlMappingDoc.Type.ToString () + " EntityName : " + property.EntityName + " Property : " + property.PropertyName, errors);
            }

            // Was this the source end of a relationship
            if (property.IsKeyColumn)
            {
                // For a key column, the copies of the key held by the entity and every entity in
                // its tree are removed too, matched by trimmed property name in each entity's
                // group.
                EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity(property.EntityName);

                // Loop through this entity and all its decendents removing any entry in the xml fields for that relationship
                foreach (EntityDefinition childEntity in ServiceLocator.CPM.Model.GetAllEntitiesInTree(ed))
                {
                    IEnumerable<XMLMappingFieldDefinition> fieldsToDelete = null;
                    if (this.GetTypeGroup (xmlMappingDoc.Type) == XMLMappingType.Import)
                    {
                        // ToList takes a snapshot so the removals in the loop don't change the
                        // sequence being read.
                        fieldsToDelete = xmlMappingDoc.FieldMappings
                        .Where (f => f.Destination == ModelCPM.RemoveIdPrefixFromPropertyName (property.PropertyName) &&
                        f.Parent.Parent.Group == childEntity.EntityName).ToList ();
                    }
                    else
                    {
                        fieldsToDelete = xmlMappingDoc.FieldMappings
                        .Where (f => f.Source == ModelCPM.RemoveIdPrefixFromPropertyName (property.PropertyName) &&
                        f.Parent.Parent.Parent.Group == childEntity.EntityName).ToList ();
                    }

                    // Each field is taken out of its row, the flat list and queued for delete.
                    foreach (XMLMappingFieldDefinition field in fieldsToDelete)
                    {
                        xmlMappingDoc.FieldMappings.Remove(field);
                        field.Parent.FieldMappings.Remove(field);
                        xmlMappingDoc.AwaitingDelete.Add (field);
                    }
                }
            }

            // Then the property's own field in its entity's group is removed, matched the same
            // way.
            IEnumerable<XMLMappingFieldDefinition> mappingsToDelete = null;
            if (this.GetTypeGroup (xmlMappingDoc.Type) == XMLMappingType.Import)
            {
                mappingsToDelete = xmlMappingDoc.FieldMappings
                .Where (f => f.Destination == ModelCPM.RemoveIdPrefixFromPropertyName (property.PropertyName) &&
                f.Parent.Parent.Group == property.EntityName).ToList ();
            }
            else
            {
                mappingsToDelete = xmlMappingDoc.FieldMappings
                .Where (f => f.Source == ModelCPM.RemoveIdPrefixFromPropertyName (property.PropertyName) &&
                f.Parent.Parent.Parent.Group == property.EntityName).ToList ();
            }

            // mappingsToDelete is already a list; the fields are queued first and unlinked in a
            // second loop.
            List<XMLMappingFieldDefinition> removeFromEnumeration = new List<XMLMappingFieldDefinition> ();

            // Remove all mappings
            foreach (XMLMappingFieldDefinition fieldMapping in mappingsToDelete)
            {
                removeFromEnumeration.Add (fieldMapping);
                xmlMappingDoc.AwaitingDelete.Add(fieldMapping);
            }

            // Each field is unlinked from its row and from the definition's flat list.
            foreach (XMLMappingFieldDefinition mtd in removeFromEnumeration)
            {
                mtd.Parent.FieldMappings.Remove(mtd);
                xmlMappingDoc.FieldMappings.Remove(mtd);
            }

            // Persist writes the queued deletes.
            this.Persist (xmlMappingDoc);
        }

        /// <summary>
        /// Runs DeleteField on every active definition; a validation failure throws and stops the
        /// loop, and definitions handled before it stay changed.
        /// </summary>
        public void DeleteFieldFromAllMappings(PropertyDefinition property)
        {
            foreach (XMLMappingDefinition mappingDef in this.GetAllMappingDocuments ())
            {
                this.DeleteField (mappingDef, property);
            }
        }

        /// <summary>
        /// Runs DeleteGroup on every active definition and stops at the first one that fails
        /// validation.
        /// </summary>
        public void DeleteGroupFromAllMappings(EntityDefinition entity)
        {
            foreach (XMLMappingDefinition mappingDef in this.GetAllMappingDocuments ())
            {
                this.DeleteGroup (mappingDef, entity);
            }
        }

        /// <summary>
        /// Repoints existing fields from originalProperty to property in every active, populated
        /// definition. UpdateField is called with the same current and new name, so the file name
        /// stays and only the property name and key flag change: a field with Source "COL" mapped
        /// to property "A" becomes "COL" mapped to "B".
        /// </summary>
        public void UpdatePropertyOnAllMappings(PropertyDefinition property, PropertyDefinition originalProperty)
        {
            List<XMLMappingDefinition> xMLMappings = this.GetAllMappingDocuments (true);
            // The entity comes from the new property's uui_entityDefinition.
            EntityDefinition originalDefinition = ServiceLocator.CPM.Model.GetEntity(property.uui_entityDefinition);
            foreach (XMLMappingDefinition mappingDef in xMLMappings)
            {
                string groupName = this.GetSourceGroup (mappingDef, originalDefinition);
                string currentName = this.GetSourceField(mappingDef, originalProperty);

                // Definitions where the entity has no group or the property no field are skipped.
                if (groupName != null && currentName != null)
                {
                    this.UpdateField (mappingDef, property, groupName, currentName, currentName);
                }
            }
        }

        /// <summary>
        /// For active CSV import mappings, renames the column when it still equals the original
        /// property's DisplayNameShort, so a column the user renamed by hand is kept. Key columns
        /// with children also have their children's copies rebuilt.
        /// </summary>
        public void UpdatePropertyOnCSV(PropertyDefinition property, PropertyDefinition originalProperty, bool hasChildren)
        {

            IList<XMLMappingDefinition> xMLMappings = this.GetMappingsForType (XMLMappingType.ImportCSV);
            EntityDefinition originalDefinition = ServiceLocator.CPM.Model.GetEntity(property.uui_entityDefinition);
            foreach (XMLMappingDefinition mappingDef in xMLMappings)
            {
                string groupName = this.GetSourceGroup (mappingDef, originalDefinition);
                string currentName = this.GetSourceField(mappingDef, originalProperty);
                // Both display names must be non-null for the rename.
                string originalColumnName = originalProperty.DisplayNameShort;
                string newColumnName = property.DisplayNameShort;

                if (groupName != null && originalColumnName != null && newColumnName != null && currentName != null && currentName == originalProperty.DisplayNameShort)
                {
                    this.UpdateField (mappingDef, property, groupName, originalColumnName, newColumnName);

                    // Only do this if its a key and has children as this effects mappings for all children further in the tree
                    if (property.IsKeyColumn && hasChildren)
                    {
                        // UpdateField already rebuilds children when a key is renamed; this call
                        // also runs when the name is unchanged.
                        ServiceLocator.CPM.XMLMapping.RebuildKeyFieldsOnAllChildren(originalDefinition, mappingDef);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a column for a new property to every active CSV import mapping where its entity's
        /// group is mapped, named after DisplayNameShort. If a field with that Source already
        /// exists in the group it is repointed instead of added.
        /// </summary>
        public void AddPropertyOnCSV(PropertyDefinition property, bool hasChildren)
        {

            IList<XMLMappingDefinition> xMLMappings = this.GetMappingsForType (XMLMappingType.ImportCSV);
            EntityDefinition definition = ServiceLocator.CPM.Model.GetEntity(property.uui_entityDefinition);
            foreach (XMLMappingDefinition mappingDef in xMLMappings)
            {
                string groupName = this.GetSourceGroup (mappingDef, definition);
                string newColumnName = property.DisplayNameShort;

                if (groupName != null && newColumnName != null)
                {
                    // Current and new name are the same, so UpdateFieldXML updates the field with
                    // that Source if there is one and otherwise adds a new Copy field.
                    this.UpdateField (mappingDef, property, groupName, newColumnName, newColumnName);

                    // Only do this if its a key and has children as this effects mappings for all children further in the tree
                    if (property.IsKeyColumn && hasChildren)
                    {
                        // Child groups of a key column get the new key copied in.
                        ServiceLocator.CPM.XMLMapping.RebuildKeyFieldsOnAllChildren(definition, mappingDef);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuild all key fields under an entity
        /// </summary>
        /// <param name="entity"></param>
        public void RebuildKeyFieldsOnAllChildren(EntityDefinition entity, XMLMappingDefinition mapping = null)
        {
            // Walks the model hierarchy depth first, rebuilding each child before its own
            // children, so a child's key fields are rewritten before its descendants copy from
            // them.
            foreach (HierarchyEntityDefinition hierarchy in ServiceLocator.CPM.Model.GetHierarchy(entity).ChildrenEntities)
            {
                // A null mapping rebuilds every active definition, otherwise only the given one.
                if (mapping == null)
                {
                    this.RebuildParentKeyFieldsOnAllMappings(hierarchy.Entity);
                }
                else
                {
                    this.RebuildParentKeyFields(mapping, hierarchy.Entity);
                }

                // As part of the delete and add of the new custom group child mappings break the enumeration
                if (hierarchy.ChildrenEntities.Count() > 0)
                {
                    // Recursion repeats the same choice of definitions for the next level down.
                    this.RebuildKeyFieldsOnAllChildren(hierarchy.Entity, mapping);
                }
            }
        }

        /// <summary>
        /// Assigns all the key proeprties for a parent entity. Re-assigns key properties for child entities
        /// </summary>
        /// <param name="entity"></param>
        public void RebuildParentKeyFieldsOnAllMappings(EntityDefinition entity)
        {
            // Definitions are loaded populated so GetSourceGroup and the Parent chains work.
            foreach (XMLMappingDefinition mappingDef in this.GetAllMappingDocuments (true))
            {
                this.RebuildParentKeyFields(mappingDef, entity);
            }
        }

        public void RebuildParentKeyFields(XMLMappingDefinition xmlMappingDoc, EntityDefinition entity)
        {
            // A definition where the entity has no group is left alone.
            string groupName = GetSourceGroup (xmlMappingDoc, entity);

            if (null != groupName)
            {
                // If an ancestor key field is no longer mapped, the group cannot keep valid keys
                // and is deleted; DeleteGroup throws when children of the entity are still mapped.
                ValidationErrors errors = this.ValidateParentKeyFieldsAreMapped (xmlMappingDoc, entity);
                if (errors.HasValidationErrors)
                {
                    // Parent key fields are not mapped, so the group cannot stay
                    this.DeleteGroup (xmlMappingDoc, entity);
                    return;
                }

                // Key fields that are not the entity's own are removed and then copied back from
                // their ancestors' current file names, so renamed ancestor keys are picked up.
                this.DeleteParentKeyFields (xmlMappingDoc, groupName, entity);
                this.AddParentKeyFields (xmlMappingDoc, groupName, entity);

                this.Persist (xmlMappingDoc);
            }
        }

        /// <summary>
        /// XMLMappingType is used as flags. The Import bit is tested first, so a value with both
        /// bits returns Import; a value with neither throws.
        /// </summary>
        public XMLMappingType GetTypeGroup(XMLMappingType type)
        {
            if ((type & XMLMappingType.Import) != 0)
            {
                return XMLMappingType.Import;
            }

            if ((type & XMLMappingType.Export) != 0)
            {
                return XMLMappingType.Export;
            }

            throw new XMLMappingCPMException (XMLMappingCPMException.ErrorType.InvalidType, type + "is invalid type");
        }

        /// <summary>
        /// True when the AGS bit is set, whatever the direction.
        /// </summary>
        public bool IsAGSType(XMLMappingType type)
        {
            return (type & XMLMappingType.AGS) != 0;
        }

        /// <summary>
        /// Loads an XML file into document and reports success. The document is always non-null and
        /// returned empty on failure. A missing file or an XmlException is logged and gives false;
        /// other exceptions from Load are not caught.
        /// </summary>
        public bool TryReadXmlDocument(String path, out XmlDocument document)
        {
            document = new XmlDocument ();
            // With no resolver, external references in the file are not fetched during Load.
            document.XmlResolver = null;

            if (File.Exists(path))
            {
                try
                {
                    document.Load(path);
                    return true;
                }
                catch (XmlException e)
                {
                    Log.Error ("Could not read XML document: {0}", e, path);
                }
            }
            else
            {
                Log.Error ("Specified file cannot be found {0}", path);
            }

            return false;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Gathers the active definitions of ten fixed types, import types first, optionally
        /// populating each. Types not named here are left out of every method that calls this.
        /// </summary>
        private List<XMLMappingDefinition> GetAllMappingDocuments(bool populate = false)
        {
            List<XMLMappingDefinition> mappingDefinitions = new List<XMLMappingDefinition> ();

            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ImportAGS31));
            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ImportAGS4));
            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ImportGint));
            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ImportGeodasy));

            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ImportPLog));
            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ImportCSV));

            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ImportRapidCPT));

            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ExportAGS31));
            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ExportAGS4));
            mappingDefinitions.AddRange (this.GetMappingsForType (XMLMappingType.ExportAGS4_NZ));

            // Without populate the definitions come back with unlinked child lists.
            if (populate)
            {
                foreach (XMLMappingDefinition xmlMapping in mappingDefinitions)
                {
                    this.Populate (xmlMapping);
                }
            }

            return mappingDefinitions;
        }

        /// <summary>
        /// A false value writes nothing, so readers must treat an absent attribute as false.
        /// </summary>
        private void AddXmlAttributeToNode(XmlNode node, String name, bool value)
        {
            if (value)
                this.AddXmlAttributeToNode (node, name, "true");
        }

        /// <summary>
        /// A null value writes nothing; an empty string is still written as an empty attribute.
        /// </summary>
        private void AddXmlAttributeToNode(XmlNode node, String name, String value)
        {
            if (value != null)
                node.Attributes.Append (node.OwnerDocument.CreateAttribute (name)).Value = value;
        }

        /// <summary>
        /// Requires each ancestor key property (from the entity's tree, except the entity's own
        /// keys and the project's) to have a field in that ancestor's own group, matched by trimmed
        /// name; each missing one adds a Group_MapKeyField error naming the property and the
        /// ancestor.
        /// </summary>
        private ValidationErrors ValidateParentKeyFieldsAreMapped(XMLMappingDefinition xmlMapping, IEntityDefinition entity)
        {
            ValidationErrors errors = new ValidationErrors ();

            foreach (PropertyDefinition propertyDef in ServiceLocator.CPM.Model.GetKeyPropertiesForTree (entity, false, false))
            {
                if (propertyDef.EntityName != entity.EntityName && propertyDef.EntityName != ModelNames.Project.EntityName)
                {
                    IEnumerable<XMLMappingFieldDefinition> foundFields = new List<XMLMappingFieldDefinition> ();

                    if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                    {
                        // Import matches the output group and Destination.
                        foundFields = xmlMapping.FieldMappings.Where (f => f.Parent.Parent.Group == propertyDef.EntityName &&
                        f.Destination == ModelCPM.RemoveIdPrefixFromPropertyName (propertyDef.PropertyName));
                    }
                    else
                    {
                        // Export matches the input group and Source.
                        foundFields = xmlMapping.FieldMappings.Where (f => f.Parent.Parent.Parent.Group == propertyDef.EntityName &&
                        f.Source == ModelCPM.RemoveIdPrefixFromPropertyName (propertyDef.PropertyName));
                    }

                    if (foundFields.Count () == 0)
                    {
                        // The entity is only looked up to put its title in the message.
                        EntityDefinition childEntityName = ServiceLocator.CPM.Model.GetEntity(propertyDef.EntityName);
                        errors.Add (new ValidationError (string.Format (CoreResources.ValidationMessages.Import.XMLValidationResources.Group_MapKeyField, propertyDef.DisplayNameShort, childEntityName.Title)));
                    }
                }
            }

            return errors;
        }

        ///<summary>
        /// This method adds a group (input and output together) with all the parent key fields for that entity
        ///</summary>
        private void AddParentKeyFields(XMLMappingDefinition xmlMapping, String groupName, EntityDefinition entity)
        {
            // Get the parent key field groups for this xml mapping
            IEnumerable<XMLMappingFieldDefinition> parentKeyFields = null;

            // parentKeyFields is a lazy query over the key fields already in the target group, so
            // fields added by UpdateFieldXML in the loop below are seen on later passes.
            if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
            {
                parentKeyFields = xmlMapping.FieldMappings.Where (f => f.Key && f.Parent.Parent.Group == entity.EntityName && f.Parent.Parent.Parent.Group == groupName);
            }
            else
            {
                parentKeyFields = xmlMapping.FieldMappings.Where (f => f.Key && f.Parent.Parent.Group == groupName && f.Parent.Parent.Parent.Group == entity.EntityName);
            }

            // Loop through all the props in the parent hiearchy to see if they are in the map
            foreach (PropertyDefinition propertyDef in ServiceLocator.CPM.Model.GetKeyPropertiesForTree (entity, false, false))
            {
                // For each key property in the entity's tree, a match is looked for among those
                // key fields by trimmed name.
                bool foundKeys = false;

                // Is there a single property for an entity that doesnt exist?
                if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                {
                    foreach (XMLMappingFieldDefinition xmlField in parentKeyFields)
                    {
                        if (xmlField.Destination == ModelCPM.RemoveIdPrefixFromPropertyName (propertyDef.PropertyName))
                        {
                            foundKeys = true;
                        }
                    }
                }
                else
                {
                    foreach (XMLMappingFieldDefinition xmlField in parentKeyFields)
                    {
                        if (xmlField.Source == ModelCPM.RemoveIdPrefixFromPropertyName (propertyDef.PropertyName))
                        {
                            foundKeys = true;
                        }
                    }
                }

                // If the prop cant be found and its not the same entity we are updating add them in to the mapping doc
                if (!foundKeys && propertyDef.EntityName != entity.EntityName)
                {
                    XMLMappingFieldDefinition existingField = null;
                    if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                    {
                        existingField = xmlMapping.FieldMappings.FirstOrDefault (f => f.Parent.Parent.Group == propertyDef.EntityName &&
                        f.Destination == ModelCPM.RemoveIdPrefixFromPropertyName (propertyDef.PropertyName));
                    }
                    else
                    {
                        existingField = xmlMapping.FieldMappings.FirstOrDefault (f => f.Parent.Parent.Parent.Group == propertyDef.EntityName &&
                        f.Source == ModelCPM.RemoveIdPrefixFromPropertyName (propertyDef.PropertyName));
                    }

                    // Callers validate ancestor keys first; an unmapped one here throws a
                    // MappingException.
                    if (null == existingField)
                    {
                        throw new Manager.Import.Mapping.MappingException (Manager.Import.Mapping.MappingException.Type.MalformedXml, "Could not find parent key field for property : " + propertyDef.ToString ());
                    }

                    string fieldName = null;
                    if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                    {
                        fieldName = existingField.Source;
                    }
                    else
                    {
                        fieldName = existingField.Destination;
                    }

                    // Current and new name are the same file name, so UpdateFieldXML adds a key
                    // field to the group's row or updates one already there.
                    this.UpdateFieldXML (xmlMapping, groupName, entity.EntityName, ModelCPM.RemoveIdPrefixFromPropertyName (propertyDef.PropertyName),
                    fieldName, fieldName, true);
                }
            }
        }

        ///<summary>
        /// This method deletes the group from an xml mapping thats not required when the column headers have been renamed
        ///</summary>
        private void DeleteParentKeyFields(XMLMappingDefinition xmlMapping, String groupName, EntityDefinition entity)
        {
            // Get the parent key field groups for this xml mapping
            IEnumerable<XMLMappingFieldDefinition> keyFields = null;

            // Selects key fields in the entity's group and deletes those that are not one of the
            // entity's own key properties, meaning the copies of ancestor keys. The changes are
            // only queued; the caller persists.
            if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
            {
                keyFields = xmlMapping.FieldMappings.Where (f => f.Key && f.Parent.Parent.Parent.Group == groupName && f.Parent.Parent.Group == entity.EntityName);
            }
            else
            {
                keyFields = xmlMapping.FieldMappings.Where (f => f.Key && f.Parent.Parent.Parent.Group == entity.EntityName && f.Parent.Parent.Group == groupName);
            }

            // Loop through all the props in the parent hierarchy to see if they are in the map
            PropertyDefinition[] keyProps = ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(entity);
            List<XMLMappingFieldDefinition> entriesToDelete = new List<XMLMappingFieldDefinition> ();
            // keyFields is read fully here before any removal below.
            foreach (XMLMappingFieldDefinition field in keyFields)
            {
                string destinationProp = null;
                if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                {
                    destinationProp = field.Destination;
                }
                else
                {
                    destinationProp = field.Source;
                }

                bool isKeyField = false;
                foreach (PropertyDefinition keyDef in keyProps)
                {
                    // The stored name is trimmed of the id prefix, so the key's name is trimmed too.
                    if (ModelCPM.RemoveIdPrefixFromPropertyName (keyDef.PropertyName) == destinationProp)
                    {
                        isKeyField = true;
                    }
                }

                // Fields named after the entity's own keys are kept.
                if (!isKeyField)
                {
                    entriesToDelete.Add (field);
                }
            }

            // Remove existing
            foreach (XMLMappingFieldDefinition mappingField in entriesToDelete)
            {
                // Each copy is removed from its row and the flat list and queued for delete.
                mappingField.Parent.FieldMappings.Remove(mappingField);
                xmlMapping.FieldMappings.Remove(mappingField);
                xmlMapping.AwaitingDelete.Add (mappingField);
            }
        }

        /// <summary>
        /// Adds or updates one field in the first row under the entity's group. The custom flag
        /// comes from the property if it exists, otherwise from its entity, and the call throws if
        /// neither exists. The changes are only queued; the caller persists.
        /// </summary>
        private void UpdateFieldXML(XMLMappingDefinition xmlMapping, String groupName, String entityName, String propertyName, String currentFieldName, String newFieldName, bool isKey)
        {
            bool isCustom = false;
            PropertyDefinition propertyDef = ServiceLocator.CPM.Model.GetProperty(entityName, propertyName);

            if (propertyDef != null)
            {
                isCustom = propertyDef.IsCustom;
            }
            else
            {
                EntityDefinition ed = ServiceLocator.CPM.Model.GetEntity(entityName);

                if (ed == null)
                {
                    throw new XMLMappingCPMException (XMLMappingCPMException.ErrorType.nullItem, "Could not find entity : " + entityName);
                }

                isCustom = ed.IsCustom;
            }

            // Remove the ID prefix from the property name
            String trimmedPropertyName = ModelCPM.RemoveIdPrefixFromPropertyName (propertyName);

            // Construct the field mapping.
            IEnumerable<XMLMappingFieldDefinition> foundFields = null;
            XMLMappingRowDefinition locationRow = null;
            if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
            {
                // With a null currentFieldName no existing field is searched for, so a new one is
                // always added.
                if (currentFieldName != null)
                {
                    foundFields = xmlMapping.FieldMappings.Where (f => f.Source == currentFieldName && f.Parent.Parent.Group == entityName && f.Parent.Parent.Parent.Group == groupName);
                }

                // The first row whose output and input match the entity and group receives new
                // fields.
                locationRow = xmlMapping.RowMappings.FirstOrDefault (r => r.Parent != null && r.Parent.Group == entityName && r.Parent.Parent.Group == groupName);
            }
            else
            {
                if (currentFieldName != null)
                {
                    foundFields = xmlMapping.FieldMappings.Where (f => f.Destination == currentFieldName && f.Parent.Parent.Group == groupName && f.Parent.Parent.Parent.Group == entityName);
                }

                locationRow = xmlMapping.RowMappings.FirstOrDefault (r => r.Parent != null && r.Parent.Group == groupName && r.Parent.Parent.Group == entityName);
            }

            // A group with no row throws a RowMissing MappingException.
            if (locationRow == null)
            {
                throw new Manager.Import.Mapping.MappingException (Manager.Import.Mapping.MappingException.Type.RowMissing, "Could not find row for entity : " + entityName);
            }

            if (foundFields != null && foundFields.Count () != 0)
            {
                // Only the first field with the current name is updated.
                XMLMappingFieldDefinition mtd = foundFields.First();

                if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                {
                    mtd.Source = newFieldName;
                    mtd.Destination = trimmedPropertyName;
                }
                else
                {
                    mtd.Destination = newFieldName;
                    mtd.Source = trimmedPropertyName;
                }

                mtd.Key = isKey;
                // Name and key changes are queued as an update.
                xmlMapping.AwaitingUpdate.Add (mtd);
            }
            else
            {
                // Add it to the row mappings
                XMLMappingFieldDefinition fd = new XMLMappingFieldDefinition (xmlMapping, locationRow, isCustom);
                // New fields are always Copy mode.
                fd.Mode = XMLMappingMode.Copy;

                if (this.GetTypeGroup (xmlMapping.Type) == XMLMappingType.Import)
                {
                    fd.Source = newFieldName;
                    fd.Destination = ModelCPM.RemoveIdPrefixFromPropertyName (trimmedPropertyName);
                }
                else
                {
                    fd.Source = ModelCPM.RemoveIdPrefixFromPropertyName (trimmedPropertyName);
                    fd.Destination = newFieldName;
                }

                fd.Key = isKey;
                if (locationRow.FieldMappings.Count > 0)
                {
                    // Order follows the row's last field by list position: a row whose last field
                    // has Order 7 gives the new field Order 8.
                    fd.Order = locationRow.FieldMappings.Last().Order + 1;
                }

                locationRow.FieldMappings.Add (fd);
                xmlMapping.FieldMappings.Add (fd);
                // Linked into the row and the flat list and queued for save.
                xmlMapping.AwaitingSave.Add (fd);
            }
        }

        /// <summary>
        /// Flushes the definition's queues. Deletes are checked for ownership and uniqueness and
        /// then issued; saves are checked for uniqueness; updates for ownership and uniqueness;
        /// then saves and updates are written. Deletes are issued before the save and update items
        /// are checked, so a failure there throws after the deletes were sent. A throw leaves the
        /// queues as they were.
        /// </summary>
        private void Persist(XMLMappingDefinition xmlMappingDefinition)
        {
            // loop though and do a mass validation on all the stuff to commit
            foreach (CPMEntity entity in xmlMappingDefinition.AwaitingDelete)
            {
                // Any queued delete the current project or config pack does not own throws before
                // anything is written.
                if (!ServiceLocator.CPM.Manager.CanEdit (entity))
                {
                    throw new XMLMappingCPMException (XMLMappingCPMException.ErrorType.InvalidOwner, "Current project / config pack does not own this item : " + entity.ToString ());
                }

                ValidationErrors errors = ServiceLocator.CPM.Manager.ValidateIsUnique(entity);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException ("Validation failed on XML delete item", errors);
                }
            }

            // do all updates
            ServiceLocator.Persistance.Delete (xmlMappingDefinition.AwaitingDelete.ToArray ());

            foreach (CPMEntity entity in xmlMappingDefinition.AwaitingSave)
            {
                ValidationErrors errors = ServiceLocator.CPM.Manager.ValidateIsUnique(entity);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException ("Validation failed on XML save item", errors);
                }
            }

            foreach (CPMEntity entity in xmlMappingDefinition.AwaitingUpdate)
            {
                if (!ServiceLocator.CPM.Manager.CanEdit (entity))
                {
                    throw new XMLMappingCPMException (XMLMappingCPMException.ErrorType.InvalidOwner, "Current project / config pack does not own this item : " + entity.ToString ());
                }

                ValidationErrors errors = ServiceLocator.CPM.Manager.ValidateIsUnique(entity);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException ("Validation failed on XML update item", errors);
                }
            }

            // Saves are written before updates, in the order they were queued.
            ServiceLocator.Persistance.Save (xmlMappingDefinition.AwaitingSave.ToArray ());
            ServiceLocator.Persistance.Update (xmlMappingDefinition.AwaitingUpdate.ToArray ());

            // Remove the objects from the update
            xmlMappingDefinition.AwaitingDelete.Clear ();
            xmlMappingDefinition.AwaitingSave.Clear ();
            // The queues are cleared only after every write, ready for the next edit.
            xmlMappingDefinition.AwaitingUpdate.Clear ();
        }

        #endregion Private Methods
    }
}
