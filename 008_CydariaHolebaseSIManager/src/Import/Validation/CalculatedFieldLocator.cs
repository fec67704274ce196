/*
 * Scans an import mapping for fields whose destination property has an active calculated field,
 * and warns when the imported data actually holds values for the columns that feed them. The
 * constructor reads the mapping once, and Validate then walks each input group that has a table in
 * the dataset. For each of those groups it visits the output groups, resolved to entities through
 * ServiceLocator.CPM.Model, and each of their row fields. Copy fields contribute their source
 * column, and Evaluate fields contribute every expression token that names a column. Warnings are
 * added to the caller's result set and nothing is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI.CoreResources.UI.Import;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    public class CalculatedFieldLocator
    {
        /// <summary>
        /// Parsed once from the definition in the constructor; Validate only reads it.
        /// </summary>
        private Mappings _mapping;

        public CalculatedFieldLocator(XMLMappingDefinition mappingDefinition)
        {
            if (mappingDefinition == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "mappingDocument");
            }

            _mapping = Mappings.Read(mappingDefinition);
        }

        /// <summary>
        /// Input groups are matched to tables by name, and a group with no table of that name in
        /// the dataset is skipped entirely.
        /// </summary>
        public void Validate(DataSet source, ISet<ValidationResultEntry> results)
        {
            DataTable input = null;
            EntityDefinition output = null;
            PropertyDefinition property = null;
            // Holds the source columns of the current calculated field only; it is cleared after
            // each such field is checked, so one field's columns are never reported again under
            // the next.
            HashSet<string> columnNamesToCheck = new HashSet<string>();
            string entry = null;

            foreach (InputGroup group in _mapping.InputGroups)
            {
                if (source.Tables.Contains(group.Group))
                {
                    input = source.Tables[group.Group];
                    // loop the output groups and find what fields we are mapping too
                    foreach (OutputGroup outputGroup in group.OutputGroups)
                    {
                        // An output group whose name matches no model entity is skipped, since
                        // none of its destination properties could be looked up.
                        output = ServiceLocator.CPM.Model.GetEntity(outputGroup.Group);

                        if (output == null)
                        {
                            continue;
                        }

                        foreach (OutputGroupRow row in outputGroup.Rows)
                        {
                            foreach (OutputGroupRowField field in row.Fields)
                            {
                                // Ignored fields write nothing to the model, so they cannot clash
                                // with a calculated value.
                                if (field.Mode == OutputGroupRowField.MappingMode.Ignore)
                                {
                                    continue;
                                }

                                // get the property and check to see if its a calculated field
                                property = ServiceLocator.CPM.Model.GetProperty(output, field.Destination);
                                // if it is go see if the import contains data for this
                                if (property != null && property.IsCalculatedFieldActive)
                                {
                                    // get the column to check for direct mappings
                                    if ((field.Mode == OutputGroupRowField.MappingMode.Copy)
                                        && !string.IsNullOrWhiteSpace(field.Source)
                                        && input.Columns.Contains(field.Source))
                                    {
                                        // A Copy field counts only when its source column exists
                                        // in this input table, so a mapping that names a column
                                        // absent from the file raises no warning.
                                        columnNamesToCheck.Add(field.Source);
                                    }

                                    // get the columns to check for evaluate mappings
                                    else if ((field.Mode == OutputGroupRowField.MappingMode.Evaluate)
                                        && !string.IsNullOrWhiteSpace(field.Expression))
                                    {
                                        // Each token is trimmed and kept only if it exactly
                                        // matches a column name, so tokens that are not columns
                                        // (constants, function names and the like) drop out.
                                        foreach (string expressionParameter in field.Expression.Split(TimestampValidator.KNOWN_EXPRESSION_DELIMITERS))
                                        {
                                            entry = expressionParameter.Trim();
                                            if (input.Columns.Contains(entry))
                                            {
                                                columnNamesToCheck.Add (entry);
                                            }
                                        }
                                    }

                                    // ok we have something to check, check to see if there is data, if it is just report it once per column
                                    foreach (string check in columnNamesToCheck)
                                    {
                                        foreach (DataRow rowEntry in input.Rows)
                                        {
                                            // A column counts as holding data when any row has a
                                            // non-DBNull value with a non-empty string form; a
                                            // whitespace-only value still counts because
                                            // IsNullOrEmpty is used.
                                            if (rowEntry[check] != DBNull.Value && !string.IsNullOrEmpty(rowEntry[check].ToString()))
                                            {
                                                results.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format(ImportWizard.ImportCalculatedFieldWarning, group.Group, check)));
                                                // Stops at the first populated row, so each column
                                                // gives at most one warning for each calculated
                                                // field.
                                                break;
                                            }
                                        }
                                    }
                                    columnNamesToCheck.Clear();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
